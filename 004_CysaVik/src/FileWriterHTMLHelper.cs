/*
 * Rewrites an HTML file in place, moving a block matched in its body that contains "<meta" to the
 * end of the matched head group; exceptions are logged, not thrown.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;

namespace CysaVik
{
    public class FileWriterHTMLHelper
    {
        public FileWriterHTMLHelper()
        {
        }

        // Fixes elements (hopefully just meta) in the header contained within the body element instead
        public static void ReintegrateHeaderIntoBody(string path)
        {
            try
            {
                string text = File.ReadAllText(path);

                Regex pattern = new Regex(General.HtmlHeaderBodyRegex);
                var match = pattern.Match(text);
                if (!match.Success || match.Groups.Count < 4)
                {
                    return;
                }

                var bodyGroup = match.Groups[2];
                if (!bodyGroup.Value.Contains("<meta"))
                {
                    return;
                }

                var headGroup = match.Groups[match.Groups.Count - 1];

                // The block is removed first, which shifts the head's end left by the block's
                // length when the block lies before it. For example, a head group at 100 with
                // length 50 and a 20-character block give an insert at 130.
                int newindex = headGroup.Index + headGroup.Length - bodyGroup.Length;

                text = text.Remove(bodyGroup.Index, bodyGroup.Length);
                text = text.Insert(newindex, Environment.NewLine + bodyGroup.Value);

                File.WriteAllText(path, text);
            }
            catch (Exception ex)
            {
                CysaVik.ErrorLog.Instance.Add(new CysaVik.ErrorLogItem(ex, string.Empty));
            }
        }
    }
}
