/*
 * Holds one error record pairing a profile's id and name with a program filename and message, each
 * read and written through a plain property with no checks.
 */
namespace CysaVik
{
    public class DeferredProgramError
    {
        /// <summary>
        /// new int() is 0, so ProfileId starts at zero while the strings start empty, not null.
        /// </summary>
        private int profileId = new int();
        private string profileName = string.Empty;
        private string programFilename = string.Empty;
        private string errorMessage = string.Empty;

        public DeferredProgramError() { }

        public int ProfileId
        {
            get { return profileId; }
            set { profileId = value; }
        }

        public string ProfileName
        {
            get { return profileName; }
            set { profileName = value; }
        }
        public string ProgramFilename
        {
            get { return programFilename; }
            set { programFilename = value; }
        }

        public string ErrorMessage
        {
            get { return errorMessage; }
            set { errorMessage = value; }
        }

    }
}
