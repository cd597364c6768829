/*
 * Holds the settings for launching an external program: a run flag, the program file name, a
 * parameter string, and the hidden and run-once flags. All are plain settable members, so a new
 * instance has every flag false and empty strings.
 */
using System.Text.Json;
using System.Text.Json.Serialization;

using Microsoft.Win32;

using Newtonsoft.Json;

#nullable enable
namespace CysaVik
{
    /// <summary>
    /// Program and options to run (e.g. Notepad, terminal, batch).
    /// </summary>
    public class ExecutionOptions
    {   
        /// <summary>
        /// These three tokens are only declared here; this class does no substitution on
        /// ProgramFilename or ProgramParameter.
        /// </summary>
        public const string PlaceholderFullPath = ("<PathIncludingFilename>");
        public const string PlaceholderParentDirectory = ("<ParentDirectory>");
        public const string PlaceholderFilename = ("<Filename>");
        private bool _runProgram;
        private string _programFilename = string.Empty;
        private string _programParameter = string.Empty;
        private bool _runHidden;
        private bool _runOnlyOnce;

        public bool RunProgram { get => _runProgram; set => _runProgram = value; }
        /// <summary>
        /// Full path to executable, e.g. notepad.exe or batch file means: c:\example\example.bat
        /// </summary>
        public string ProgramFilename { get => _programFilename; set => _programFilename = value; }
        public string ProgramParameter { get => _programParameter; set => _programParameter = value; }
        public bool RunHidden { get => _runHidden; set => _runHidden = value; }
        public bool RunOnlyOnce { get => _runOnlyOnce; set => _runOnlyOnce = value; }
    }
}
