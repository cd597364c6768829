/*
 * Lets the user pick a file in a save dialog and writes the profile list to it through Serializer,
 * and sorts a search criteria string by the lengths of its split parts. The verification copies
 * the whole criteria into one or both out strings, depending on which case applies.
 */
using CysaVik;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace AutomaticEmailProcessor
{
    public partial class ProfileTransferManager
    {
        #region PUBLIC METHODS

        public void Export(List<Profile> profiles)
        {
            using (SaveFileDialog dlg = new SaveFileDialog() { Filter = "xml files (*.xml)|*.xml|All files (*.*)|*.*" })
            {
                // If the dialog is cancelled, nothing is written and the method just returns.
                if(dlg.ShowDialog() == DialogResult.OK)
                    new Serializer(AppData.GetAppDataPath(dlg.FileName)).Save(profiles);
            }
        }

        public bool ExportProfileToFile(List<Profile> profiles, out string fileName)
        {
            bool wasExported = false;
            fileName = string.Empty;

            using (SaveFileDialog dlg = new SaveFileDialog() { Filter = "xml files (*.xml)|*.xml|All files (*.*)|*.*" })
            {
                if(dlg.ShowDialog() == DialogResult.OK)
                {
                    new Serializer(AppData.GetAppDataPath(dlg.FileName)).Save(profiles);

                    // This reports the name the dialog returned, not the path that
                    // AppData.GetAppDataPath built for Serializer.
                    fileName = dlg.FileName;
                    wasExported = true;
                }
            }

            return wasExported;
        }
        #endregion PUBLIC METHODS

        #region PRIVATE METHODS

        private bool VerifySearchCriteria(string searchCriteria, out string failcode, out string failcodeanderror)
        {
            failcode = string.Empty;
            failcodeanderror = string.Empty;
            // Empty or whitespace criteria pass, and both out strings stay empty.
            if (string.IsNullOrWhiteSpace(searchCriteria)) return true;

            var filtertext = Filter.GetFilterTextWithProperAndOr(searchCriteria);

            var respondcodes = filtertext.Split(TransRule.dje_wuxjbzwrGWOr, StringSplitOptions.RemoveEmptyEntries)
                                         .Select(code => code.TrimStart('.')).ToList();

            // If there are no parts, All is true, so this branch passes; ".1234" trims to "1234"
            // (length 4) and also passes.
            if (respondcodes.All(code => code.Length > 3))
            {
                failcode = searchCriteria;
                return true;
            }

            // The quote test uses the untrimmed parts, so "\"12\"" (length 4) qualifies here.
            if (respondcodes.All(code => code.Length <= 3)
                || filtertext.Split(TransRule.dje_wuxjbzwrGWOr, StringSplitOptions.RemoveEmptyEntries).All(part => part.StartsWith("\"")
                    && part.Length <= 5))
            {
                failcodeanderror = searchCriteria;
                return true;
            }

            // This covers mixed parts, such as "ABCD" with "12".
            failcode = searchCriteria;
            failcodeanderror = searchCriteria;
            return false;
        }

        #endregion PRIVATE METHODS
    }
}
