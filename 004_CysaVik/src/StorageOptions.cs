/*
 * Carries the settings for storing an email, attachment or download: destination folder and file
 * name, what to do if the file exists or the folder is missing, and text-extraction and PDF
 * conversion rules. Json.NET serializes every setting except GenerationIndex.
 * StorageOptionsSplitter copies these objects and raises GenerationIndex on each copy it derives
 * from a folder-path placeholder.
 */
using System;
using Newtonsoft.Json;
namespace CysaVik
{
    public class StorageOptions
    {
        // Enums
        public enum FileExistsOption { Overwrite, AddNumbering, Cancel, AddDateProcessed, AddTimeProcessed }
        public enum StorageObjectType { EMail, Attachment, Download }

        // Fields
        FileExistsOption mExists = FileExistsOption.AddNumbering;
        string fileName;
        string folderPath;
        StorageObjectType mObjectType;
        bool mDestinationFolderMustExist;
        /// <summary>
        /// By default a missing destination folder marks the task as Error, and an existing file
        /// gets numbering through the mExists default above.
        /// </summary>
        TaskData.TaskProcessStatus mProcessStatusIfDestinationFolderNotExists = TaskData.TaskProcessStatus.Error;
        string mParentFolderNameToStopAt = string.Empty;
        TextExtractionRules mFileContentExtractionRules = new TextExtractionRules();
        PDFConversionOptions mPDFConversionOptions = new PDFConversionOptions();
        /// <summary>
        /// Starts at 1 and is raised by one each time StorageOptionsSplitter derives a copy from a
        /// placeholder.
        /// </summary>
        int mGenerationIndex = 1;

        // Properties
        public FileExistsOption ExistsOption
        {
            get
            {
                return this.mExists;
            }
            set
            {
                this.mExists = value;
            }
        }

        public StorageObjectType ObjectType
        {
            get
            {
                return this.mObjectType;
            }
            set
            {
                this.mObjectType = value;
            }
        }

        public string FolderPath
        {
            get
            {
                // Null becomes empty and whitespace is trimmed on both read and write, so this
                // never returns null. The trim on read also covers a field that was never set.
                return (this.folderPath ?? string.Empty).Trim();
            }
            set
            {
                this.folderPath = (value ?? string.Empty).Trim();
            }
        }

        public string Filename
        {
            get
            {
                // Same null-to-empty and trim rule as FolderPath.
                return (this.fileName ?? string.Empty).Trim();
            }
            set
            {
                this.fileName = (value ?? string.Empty).Trim();
            }
        }
        public bool DestinationFolderMustExist
        {
            get
            {
                return this.mDestinationFolderMustExist;
            }
            set
            {
                this.mDestinationFolderMustExist = value;
            }
        }

        public TaskData.TaskProcessStatus ProcessStatusIfDestinationFolderNotExists
        {
            get
            {
                return this.mProcessStatusIfDestinationFolderNotExists;
            }
            set
            {
                this.mProcessStatusIfDestinationFolderNotExists = value;
            }
        }

        public string ParentFolderNameToStopAt
        {
            get
            {
                // Unlike the two paths, this value is stored exactly as given, with no trim, and
                // null is accepted.
                return this.mParentFolderNameToStopAt;
            }
            set
            {
                this.mParentFolderNameToStopAt = value;
            }
        }

        public TextExtractionRules FileContentExtractionRules
        {
            get
            {
                return this.mFileContentExtractionRules;
            }
            set
            {
                this.mFileContentExtractionRules = value;
            }
        }

        public PDFConversionOptions PDFConversionOptions
        {
            get
            {
                return this.mPDFConversionOptions;
            }
            set
            {
                this.mPDFConversionOptions = value;
            }
        }

        /// <summary>
        /// Excluded from JSON, so a deserialized instance starts again at the field default of 1.
        /// </summary>
        [JsonIgnore]
        public int GenerationIndex
        {
            get
            {
                return this.mGenerationIndex;
            }
            set
            {
                this.mGenerationIndex = value;
            }
        }
    }
}
