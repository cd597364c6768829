/*
 * Describes the columns of a message table as DBColumn properties, each preset with a data type, a
 * name from SharedGlobalStrings and a bracketed identifier; the profile name and every blob column
 * start disabled. GetColumns gathers the current values of these properties through a reflection
 * list built once for the type, so adding a DBColumn property is enough to make it appear in the
 * column list.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace CysaVik;

public class MessageDataTable
{
  public MessageDataTable()
  {
  }

  /// <summary>
  /// Every column property has a public setter, so callers can swap or null out a column;
  /// GetColumns reads whatever instance is current at call time.
  /// </summary>
  public DBColumn MessageId { get; set; } = new()
  {
    DataType = DBColumn.DataTypes.Text,
    Name = SharedGlobalStrings.fld_Nachrichten_ID,
    Identifier = "<MessageId>"
  };

  public DBColumn SenderAddress { get; set; } = new()
  {
    DataType = DBColumn.DataTypes.Text,
    Name = SharedGlobalStrings.fld_Absenderadresse,
    Identifier = "<SenderAddress>"
  };

  public DBColumn SenderName { get; set; } = new()
  {
    DataType = DBColumn.DataTypes.Text,
    Name = SharedGlobalStrings.fld_Absendername,
    Identifier = "<SenderName>"
  };

  public DBColumn RecipientAddresses { get; set; } = new()
  {
    DataType = DBColumn.DataTypes.Text,
    Name = SharedGlobalStrings.fld_Empfaengeradressen,
    Identifier = "<RecipientAddresses>"
  };

  public DBColumn RecipientNames { get; set; } = new()
  {
    DataType = DBColumn.DataTypes.Text,
    Name = SharedGlobalStrings.fld_Empfaengernamen,
    Identifier = "<RecipientNames>"
  };

  public DBColumn CCRecipientAddresses { get; set; } = new()
  {
    DataType = DBColumn.DataTypes.Text,
    Name = SharedGlobalStrings.fld_CC_Empfaengeradressen,
    Identifier = "<CCRecipientAddresses>"
  };

  public DBColumn CCRecipientNames { get; set; } = new()
  {
    DataType = DBColumn.DataTypes.Text,
    Name = SharedGlobalStrings.fld_CC_Empfaengernamen,
    Identifier = "<CCRecipientNames>"
  };

  public DBColumn Subject { get; set; } = new()
  {
    DataType = DBColumn.DataTypes.Text,
    Name = SharedGlobalStrings.fld_Betreff,
    Identifier = "<Subject>"
  };

  /// <summary>
  /// The only column typed DateTime2; every other column is Text or Blob.
  /// </summary>
  public DBColumn TransmissionDate { get; set; } = new()
  {
    DataType = DBColumn.DataTypes.DateTime2,
    Name = SharedGlobalStrings.fld_Uebermittlungsdatum,
    Identifier = "<TransmissionDate>"
  };

  public DBColumn MessageText { get; set; } = new()
  {
    DataType = DBColumn.DataTypes.Text,
    Name = SharedGlobalStrings.fld_Nachricht,
    Identifier = "<MessageText>"
  };

  /// <summary>
  /// Disabled from the start like the blob columns below, but GetColumns still returns it because
  /// it does not filter on Enabled.
  /// </summary>
  public DBColumn ProfileName { get; set; } = new()
  {
    DataType = DBColumn.DataTypes.Text,
    Name = SharedGlobalStrings.fld_Profilname,
    Identifier = "<ProfileName>",
    Enabled = false
  };

  public DBColumn MSGFile { get; set; } = new()
  {
    DataType = DBColumn.DataTypes.Blob,
    Name = SharedGlobalStrings.fld_MSGDatei,
    Identifier = "<MSGFile>",
    Enabled = false
  };

  public DBColumn EmlFile { get; set; } = new()
  {
    DataType = DBColumn.DataTypes.Blob,
    Name = SharedGlobalStrings.fld_EMLDatei,
    Identifier = "<EmlFile>",
    Enabled = false
  };

  public DBColumn NameOfPrimaryAttachment { get; set; } = new()
  {
    DataType = DBColumn.DataTypes.Text,
    Name = SharedGlobalStrings.fld_NameDesPrimaerenAnhangs,
    Identifier = "<NameOfPrimaryAttachment>"
  };
  
  public DBColumn PrimaryAttachment { get; set; } = new()
  {
    DataType = DBColumn.DataTypes.Blob,
    Name = SharedGlobalStrings.fld_PrimaererAnhang,
    Identifier = "<PrimaryAttachment>",
    Enabled = false
  };

  public DBColumn AttachmentsAsZIPFile { get; set; } = new()
  {
    DataType = DBColumn.DataTypes.Blob,
    Name = SharedGlobalStrings.fld_AnhaengeAlsZIPDatei,
    Identifier = "<AttachmentsAsZIPFile>",
    Enabled = false
  };

  /// <summary>
  /// Cached reflection results - properties are scanned once and reused.
  /// </summary>
  private static readonly PropertyInfo[] CachedDbColumnProperties =
    typeof(MessageDataTable)
      .GetProperties(BindingFlags.Public | BindingFlags.Instance)
      .Where(p => p.PropertyType == typeof(DBColumn))
      .ToArray();

  /// <summary>
  /// Returns the current DBColumn instances of this object, disabled ones included. Only properties
  /// declared on MessageDataTable with exactly type DBColumn count, since the cache uses
  /// typeof(MessageDataTable) and an exact type comparison, so columns added by a subclass are not
  /// returned.
  /// </summary>
  public List<DBColumn> GetColumns()
  {
    // Capacity is the upper bound of one slot per cached property, e.g. 16 for the sixteen columns
    // when none is null.
    List<DBColumn> result = new(capacity: CachedDbColumnProperties.Length);
    foreach (var prop in CachedDbColumnProperties)
    {
      // The pattern both casts and rejects null, so a property set to null is left out and the
      // list can be shorter than the cache.
      if (prop.GetValue(this) as DBColumn is { } dbColumn)
      {
        result.Add(dbColumn);
      }
    }

    // A new list on each call: changing the list leaves the properties alone, but its entries are
    // the same DBColumn objects the properties hold.
    return result;
  }
}
