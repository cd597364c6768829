/*
 * Holds the identifiers of one received mail item (entry, store and message ids, a faulty entry id
 * and its folder path) and when it was received and detected. Every property is a plain get/set
 * with no checks.
 */
using System;

namespace CysaVik
{
 public  class ReceivedItem
  {
    private DateTime receivedDate;

    /// <summary>
    /// Until it is set, DetectedDate reads as DateTime.MaxValue rather than default(DateTime).
    /// </summary>
    private DateTime detectedDate = DateTime.MaxValue;

    public DateTime ReceivedDate {get =>this.receivedDate; set =>this.receivedDate = value;}
    public DateTime DetectedDate {get =>this.detectedDate; set =>this.detectedDate = value;}

    private string faultyEntryId;
    public string FaultyEntryId {get =>this.faultyEntryId; set =>this.faultyEntryId = value;}

    private string entryId;
    public string EntryId {get =>this.entryId; set =>this.entryId = value;}

    private string storeId;
    public string StoreId {get =>this.storeId; set =>this.storeId = value;}

    private string messageId;
    public string MessageId {get =>this.messageId; set =>this.messageId = value;}

    private string folderPath;
    public string FolderPath {get =>this.folderPath; set =>this.folderPath = value;}
  }
}
