/*
 * Holds the settings of a download task on top of the Task base: URL options, download filter,
 * storage, execution, file copy and the handling of a missing folder. Each option object starts as
 * a fresh default instance, so a new task returns non-null objects from its getters. Every
 * property simply hands out or replaces the stored instance, with no checks and no copying.
 */
namespace CysaVik.Classes._Tasks
{
    public class TaskDownload : Task
    {
        _Profile.DownloadURLOptions urlOptions = new CysaVik.Classes._Profile.DownloadURLOptions();
        DownloadFilter filter = new DownloadFilter();
        /// <summary>
        /// Storage is preset to the Download object type, so a new task needs no further setup for
        /// this; assigning another StorageOptions through the property drops the preset unless the
        /// new object carries it.
        /// </summary>
        StorageOptions storageOptions = new StorageOptions() { ObjectType = StorageOptions.StorageObjectType.Download };
        ExecutionOptions executionOptions = new ExecutionOptions();
        FileCopyOptions fileCopyOptions = new FileCopyOptions();
        ErrorOptionsFolderDidNotExist errorOptionsFolderDidNotExist = new ErrorOptionsFolderDidNotExist();

        public _Profile.DownloadURLOptions URLOptions
        {
            get
            {
                return this.urlOptions;
            }

            set
            {
                this.urlOptions = value;
            }
        }
        public DownloadFilter Filter
        {
            get
            {
                return this.filter;
            }

            set
            {
                this.filter = value;
            }
        }
        public StorageOptions StorageOptions
        {
            get
            {
                return this.storageOptions;
            }

            set
            {
                this.storageOptions = value;
            }
        }
    
        public ExecutionOptions ExecutionOptions
        {
            get
            {
                return this.executionOptions;
            }

            set
            {
                this.executionOptions = value;
            }
        }
        public FileCopyOptions FileCopyOptions
        {
            get
            {
                return this.fileCopyOptions;
            }

            set
            {
                this.fileCopyOptions = value;
            }
        }
        /// <summary>
        /// Like the other setters, this stores whatever instance it is given, null included, and
        /// later readers see that same object.
        /// </summary>
        public ErrorOptionsFolderDidNotExist ErrorOptionsFolderDidNotExist
        {
            get
            {
                return this.errorOptionsFolderDidNotExist;
            }

            set
            {
                this.errorOptionsFolderDidNotExist = value;
            }
        }
    }
 }
