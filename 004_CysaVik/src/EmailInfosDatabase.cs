using Microsoft.Data.Sqlite;

using System;
using System.Collections.Generic;
using System.IO;

namespace CysaVik
{
    /// <summary>
    /// SQLite-backed storage for <see cref="EmailInfo"/> records.
    /// </summary>
    public class EmailInfosDatabase : IDisposable
    {
        /// <summary>
        /// Set once by the constructor and cleared only by Dispose; every method uses it without a
        /// null check, so no call may follow Dispose.
        /// </summary>
        private SqliteConnection m_Connection;
        private readonly string m_DbFilePath;

        public EmailInfosDatabase(string dbFilePath)
        {
            m_DbFilePath = dbFilePath;
            // Path.GetDirectoryName returns null for a bare root path, so dbFilePath must name a
            // file inside a directory.
            Directory.CreateDirectory(Path.GetDirectoryName(dbFilePath)!);

            m_Connection = new SqliteConnection($"Data Source={dbFilePath}");
            m_Connection.Open();

            // Enable WAL mode for better concurrent read/write performance.
            // WAL allows multiple readers while one writer is active and avoids
            // file locking conflicts between background batch writes and user reads.
            using (var walCmd = m_Connection.CreateCommand())
            {
                // WAL mode is stored in the database file, so it stays on after reopening; it also
                // brings the -wal file that Checkpoint truncates.
                walCmd.CommandText = "PRAGMA journal_mode=WAL;";
                walCmd.ExecuteNonQuery();
            }

            using (var createCmd = m_Connection.CreateCommand())
            {
                // The email body is stored whole as JSON keyed by its ID, so any field change
                // needs only a new Json value, never a schema change.
                createCmd.CommandText =
                    "CREATE TABLE IF NOT EXISTS emails (" +
                    "Id INTEGER PRIMARY KEY, " +
                    "Json TEXT NOT NULL" +
                    ");";
                createCmd.ExecuteNonQuery();
            }

            using (var createFoldersCmd = m_Connection.CreateCommand())
            {
                // Created here alongside the emails table; no method in this class reads or writes
                // it.
                createFoldersCmd.CommandText =
                    "CREATE TABLE IF NOT EXISTS folders (" +
                    "FullPath TEXT PRIMARY KEY, " +
                    "DisplayName TEXT NOT NULL, " +
                    "ParentPath TEXT, " +
                    "SortOrder INTEGER NOT NULL" +
                    ");";
                createFoldersCmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Insert or replace an email record by its ID.
        /// </summary>
        public void AddOrUpdate(int id, string json)
        {
            using var cmd = m_Connection.CreateCommand();
            // INSERT OR REPLACE makes a repeated ID overwrite the existing row instead of failing
            // on the primary key.
            cmd.CommandText = "INSERT OR REPLACE INTO emails (Id, Json) VALUES (@id, @json);";
            cmd.Parameters.AddWithValue("@id", id);
            cmd.Parameters.AddWithValue("@json", json);
            cmd.ExecuteNonQuery();
        }

        /// <summary>
        /// Insert or replace multiple email records in a single transaction.
        /// Significantly faster than individual inserts for bulk operations.
        /// </summary>
        public void AddOrUpdateBatch(IEnumerable<(int Id, string Json)> entries)
        {
            // If any insert throws, the transaction is disposed without Commit and rolls back, so
            // the batch is stored entirely or not at all.
            using var transaction = m_Connection.BeginTransaction();
            using var cmd = m_Connection.CreateCommand();
            cmd.CommandText = "INSERT OR REPLACE INTO emails (Id, Json) VALUES (@id, @json);";
            // The command and its parameters are built once and only their values change per
            // entry, so each row skips a fresh parse.
            var idParam = cmd.Parameters.Add("@id", Microsoft.Data.Sqlite.SqliteType.Integer);
            var jsonParam = cmd.Parameters.Add("@json", Microsoft.Data.Sqlite.SqliteType.Text);
            // An empty sequence commits an empty transaction and changes nothing.
            foreach (var entry in entries)
            {
                idParam.Value = entry.Id;
                jsonParam.Value = entry.Json;
                cmd.ExecuteNonQuery();
            }
            transaction.Commit();
        }

        /// <summary>
        /// Try to get the JSON for a given email ID. Returns null if not found.
        /// </summary>
        public string? TryGetJson(int id)
        {
            using var cmd = m_Connection.CreateCommand();
            cmd.CommandText = "SELECT Json FROM emails WHERE Id = @id;";
            cmd.Parameters.AddWithValue("@id", id);
            // No row gives a null scalar, and a Json value that is not text also yields null
            // through the 'as' cast.
            return cmd.ExecuteScalar() as string;
        }

        /// <summary>
        /// Return all JSON strings ordered by ID.
        /// </summary>
        public IEnumerable<(int Id, string Json)> GetAll()
        {
            // Iterated lazily: the command and reader stay open until the caller finishes or
            // disposes the enumeration, so the caller must not leave it half-read.
            using var cmd = m_Connection.CreateCommand();
            cmd.CommandText = "SELECT Id, Json FROM emails ORDER BY Id;";
            using var reader = cmd.ExecuteReader();
            while (reader.Read())
            {
                // GetInt32 throws if a stored Id exceeds the int range.
                yield return (reader.GetInt32(0), reader.GetString(1));
            }
        }

        /// <summary>
        /// Return the highest email ID stored, or 0 if the table is empty.
        /// </summary>
        public int GetMaxId()
        {
            using var cmd = m_Connection.CreateCommand();
            cmd.CommandText = "SELECT MAX(Id) FROM emails;";
            var result = cmd.ExecuteScalar();
            // MAX over an empty table returns SQL NULL, which arrives as DBNull, so an empty table
            // reads as 0.
            return result is DBNull or null ? 0 : Convert.ToInt32(result);
        }

        /// <summary>
        /// Delete a single email record by ID.
        /// </summary>
        public void Delete(int id)
        {
            using var cmd = m_Connection.CreateCommand();
            cmd.CommandText = "DELETE FROM emails WHERE Id = @id;";
            cmd.Parameters.AddWithValue("@id", id);
            cmd.ExecuteNonQuery();
        }

        /// <summary>
        /// Delete multiple email records by ID in a single transaction.
        /// </summary>
        public void DeleteWhere(IEnumerable<int> ids)
        {
            // One transaction for the whole list; IDs that are absent or repeated just delete zero
            // rows.
            using var transaction = m_Connection.BeginTransaction();
            using var cmd = m_Connection.CreateCommand();
            cmd.CommandText = "DELETE FROM emails WHERE Id = @id;";
            var idParam = cmd.Parameters.Add("@id", Microsoft.Data.Sqlite.SqliteType.Integer);
            foreach (var id in ids)
            {
                idParam.Value = id;
                cmd.ExecuteNonQuery();
            }
            transaction.Commit();
        }

        /// <summary>
        /// Delete all email records.
        /// </summary>
        public void DeleteAll()
        {
            using var cmd = m_Connection.CreateCommand();
            // Freed pages are kept in the file; call Vacuum afterwards to shrink it.
            cmd.CommandText = "DELETE FROM emails;";
            cmd.ExecuteNonQuery();
        }

        /// <summary>
        /// Compact the database file by rebuilding it. Reclaims free space
        /// left after large DELETE operations so disk usage matches actual data size.
        /// </summary>
        public void Vacuum()
        {
            using var cmd = m_Connection.CreateCommand();
            // VACUUM cannot run inside an open transaction and needs temporary space about the
            // size of the database.
            cmd.CommandText = "VACUUM;";
            cmd.ExecuteNonQuery();
        }

        /// <summary>
        /// Flush the WAL file into the main database and truncate it.
        /// Without this, the WAL file (-wal) can grow unbounded.
        /// </summary>
        public void Checkpoint()
        {
            using var cmd = m_Connection.CreateCommand();
            // TRUNCATE waits for readers and writers, then resets the -wal file to zero bytes.
            cmd.CommandText = "PRAGMA wal_checkpoint(TRUNCATE);";
            cmd.ExecuteNonQuery();
        }

        /// <summary>
        /// Return the number of stored email records.
        /// </summary>
        public int GetCount()
        {
            using var cmd = m_Connection.CreateCommand();
            cmd.CommandText = "SELECT COUNT(*) FROM emails;";
            return Convert.ToInt32(cmd.ExecuteScalar());
        }

        public void Dispose()
        {
            // The null check lets Dispose be called more than once without throwing.
            if (m_Connection is not null)
            {
                m_Connection.Close();
                m_Connection.Dispose();
                m_Connection = null!;
            }
        }
    }
}
