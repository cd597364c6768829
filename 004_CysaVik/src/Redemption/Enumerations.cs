using System;
using System.Runtime.InteropServices;


namespace Redemption
{
    [Guid("38F8FD34-2247-4729-BE9E-F34080C67867")]
    public enum rdoAccountCategory
    {
        /// <summary>
        /// Values are powers of two, so categories can be combined as bit flags.
        /// </summary>
        acStore = 1,   // Outlook store
        acMail = 2,   // Outlook visible e-mail account
        acAddressBook = 4,   // Outlook address book
    }

    /// <summary>
    /// Has no Guid attribute, unlike the other two enums.
    /// </summary>
    public enum rdoAttachmentType
    {
        olByValue = 1,  // Traditional Attachment.
        olByReference = 4,  //Attachment Type:  Reference.    Exchange and WebDAV protocol stores only.
        olEmbeddedItem = 5,  //Attachment Type:  Embedded message.
        olOLE = 6,  //Attachment Type:  Embedded OLE document.
        olOneDrive = 7,  // OneDrive for Business cloud storage 
        /// <summary>
        /// olByWebReference shares the value 7 with olOneDrive, so the two names compare equal and
        /// a switch cannot have case labels for both.
        /// </summary>
        olByWebReference = 7,  // Web or peer to peer File System attachment
    }

    [Guid("CA23DA0B-87D1-4FEC-AA2D-A3B634E515E9")]
    public enum rdoSaveAsType
    {
        olTXT = 0,
        olRTF = 1,
        olTemplate = 2,
        olMSG = 3,
        olDoc = 4,
        olHTML = 5,
        olVCard = 6,
        olVCal = 7,
        olICal = 8,
        olMSGUnicode = 9,
        olRFC822 = 1024,    // MIME (EML), no headers , don't use with encrypted items
        olTNEF = 1025,    // TNEF (DAT), no headers
        olRTFNoHeaders = 1026,
        /// <summary>
        /// The values are not in numeric order: 10 falls between the 1000+ codes, so a range check
        /// on "below 1024" also admits olMHTML.
        /// </summary>
        olMHTML = 10,
        /// <summary>
        /// _olMHTML must keep 1027, because stored or passed codes may still carry it; new code
        /// should use olMHTML.
        /// </summary>
        _olMHTML = 1027,    //Depreciated. Use 10 (olMHTML) instead. 1027 is for backwards compatibility.
        olMHTMLNoHeaders = 1028,
        olVToDo = 1029,
        olRFC822_Outlook = 1030,   //  MIME (EML), no headers, MAPI raw properties
        olRFC822_Redemption = 1031,   //  MIME (EML), no headers, MAPI raw properties
        olMHTMLWithAddresses = 1032,
        olHTMLEmbeddedImages = 1033,
        olFTS = 1034,   // FullTextStream 
        olMsgWithSummary = 1035,
        olRFC822_Tnef = 1036,   // MIME (EML) + TNEF.DAT, no headers
        olHTMLEmbeddedImagesNoHeaders = 1037,
    }
}
