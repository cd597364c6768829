// Stand-in for Rebex.IO.Compression (ZipArchive, ZipItem), written from its callers (ZipExtractor); hands on to SharpZipLib, which reads password-protected zips.
using System.Collections;
using ICSharpCode.SharpZipLib.Zip;

namespace Rebex.IO.Compression
{
    public class ZipItem
    {
        internal ZipItem(ZipEntry entry)
        {
            Entry = entry;
        }

        internal ZipEntry Entry { get; }

        /// <summary>The item's path inside the archive, with a leading slash.</summary>
        public string Path => "/" + Entry.Name.TrimEnd('/');
        public string Name => System.IO.Path.GetFileName(Entry.Name.TrimEnd('/'));
        public bool IsDirectory => Entry.IsDirectory;
        public long Length => Entry.Size;
    }

    public class ZipArchive : IEnumerable<ZipItem>, IDisposable
    {
        private readonly ZipFile _zip;

        public ZipArchive(Stream stream)
        {
            _zip = new ZipFile(stream, leaveOpen: true);
        }

        private string? _password;

        public string? Password
        {
            get => _password;
            set
            {
                _password = value;
                _zip.Password = value;
            }
        }

        public void ExtractFile(string path, Stream output)
        {
            string name = path.TrimStart('/', '\\').Replace('\\', '/');
            ZipEntry entry = _zip.GetEntry(name) ?? throw new FileNotFoundException("Item not found in the zip archive.", path);
            if (entry.IsCrypted && string.IsNullOrEmpty(_password))
                throw new InvalidOperationException("The zip item is encrypted and needs a password.");
            using (Stream input = _zip.GetInputStream(entry))
                input.CopyTo(output);
        }

        public IEnumerator<ZipItem> GetEnumerator()
        {
            foreach (ZipEntry entry in _zip)
                yield return new ZipItem(entry);
        }

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

        public void Dispose()
        {
            ((IDisposable)_zip).Dispose();
        }
    }
}
