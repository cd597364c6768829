/*
 * Holds the settings for a task that saves attachments, derived from Task. It covers the
 * attachment filters, storage, execution, file copy, zip and missing-folder error options, plus an
 * inline-attachment flag. Every options object is created when the field is initialized, so the
 * getters return non-null values until a setter assigns null. The class only stores values, and
 * other code reads them when it performs the save.
 */
using Microsoft.Office.Interop.Outlook;

namespace CysaVik
{
	public class TaskSaveAttachments : Task
	{
        private AttachmentFilters                     _attachmentFilters                    = new AttachmentFilters();
        /// <summary>
        /// Storage options start with their object type set to Attachment, which separates these
        /// defaults from those of other storage users. A StorageOptions assigned through the setter
        /// replaces the object and does not keep that preset unless it sets the type itself.
        /// </summary>
        private StorageOptions                        _storageOptions                       = new StorageOptions() {ObjectType = StorageOptions.StorageObjectType.Attachment};
        private ExecutionOptions                      _executionOptions                     = new ExecutionOptions();
        private FileCopyOptions                       _fileCopyOptions                      = new FileCopyOptions();
        private ZipOptions                            _zipOptions                           = new ZipOptions();
        private ErrorOptionsFolderDidNotExist         _errorOptionsFolderDidNotExist        = new ErrorOptionsFolderDidNotExist();
        /// <summary>
        /// There is no initializer, so this starts false.
        /// </summary>
        private bool _excludeInlineAttachments;



        public TaskSaveAttachments()
		{
        }

        public AttachmentFilters AttachmentFilters
        {
            get { return _attachmentFilters; }
            set { _attachmentFilters = value; }
        }

        public StorageOptions StorageOptions
        {
            get { return _storageOptions; }
            set { _storageOptions = value; }
        }

        public ExecutionOptions ExecutionOptions
        {
            get { return _executionOptions; }
            set { _executionOptions = value; }
        }

        public FileCopyOptions FileCopyOptions
        {
            get { return _fileCopyOptions; }
            set { _fileCopyOptions = value; }
        }

        public ZipOptions ZipOptions
        {
            get
            {
                return _zipOptions;
            }
            set
            {
                _zipOptions = value;
            }
        }


        public ErrorOptionsFolderDidNotExist ErrorOptionsFolderDidNotExist
        {
            get { return _errorOptionsFolderDidNotExist; }
            set { _errorOptionsFolderDidNotExist = value; }
        }


        /// <summary>
        /// The value is stored in _excludeInlineAttachments, so this property and that field are
        /// one flag, the same pairing as in TaskPrint.
        /// </summary>
        public bool ProcessInlineAttachments
        {
            get { return _excludeInlineAttachments; }
            set { _excludeInlineAttachments = value; }
        }

	}
}
