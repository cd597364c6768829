/*
 * Holds the prefixes a link must start with and the fragments that exclude it, which
 * DownloadURLManager reads when filtering links.
 */
using CysaVik;
using CsvHelper;
using Microsoft.Win32;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Net.Mail;

namespace CysaVik.Classes._Profile
{
    public class DownloadURLOptions
    {
        private List<string> mURLPrefixes = new List<string>();
        private List<string> mExcludedURLParts = new List<string>();

        public DownloadURLOptions() { }

        /// <summary>
        /// Both lists start empty, and with no prefixes no URL matches.
        /// </summary>
        public List<string> URLPrefixes
        {
            get { return mURLPrefixes; }
            set { mURLPrefixes = value; }
        }

        public List<string> ExcludedURLParts
        {
            get { return mExcludedURLParts; }
            set { mExcludedURLParts = value; }
        }
    }
}
