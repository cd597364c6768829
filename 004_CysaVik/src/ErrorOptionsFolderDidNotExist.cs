/*
 * Holds two settings as plain get/set properties over backing fields, a MoveEmail flag and an
 * ErrorFolder string; a new instance starts with false and an empty string, and no validation is
 * done on the folder.
 */
using System.Text.Json;
using System.Text.Json.Serialization;

using Microsoft.Win32;

using Newtonsoft.Json;

#nullable enable
namespace CysaVik
{
    public class ErrorOptionsFolderDidNotExist
    {
        private bool _moveEmail;
        private string _errorFolder = string.Empty;

        public ErrorOptionsFolderDidNotExist()
        {
        }

        public bool MoveEmail
        {
            get => _moveEmail;
            set => _moveEmail = value;
        }

        public string ErrorFolder
        {
            get => _errorFolder;
            set => _errorFolder = value;
        }
    }
}
