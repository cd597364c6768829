using System.Collections.Generic;

namespace CysaVik;

public class TextHelper
{
    /// <summary>
    /// Splits one text into the single lines. Used, for example, during text viewing.
    /// </summary>
    /// <param name="text">the body text to split at its line breaks</param>
    /// <param name="keepBlanks">if false, remove all empty entries from the result (required for saving the text)</param>
    /// <returns>the single lines for the given text</returns>
    public static List<string> GetTextAsStringList(string text, bool keepBlanks = true)
    {
        var vReturnValue = new List<string>();
        if (!string.IsNullOrEmpty(text))
        {
            // CRLF is reduced to a single CR first; otherwise the next replace would turn it into
            // two breaks and leave a blank line.
            text = text.Replace("\r\n", "\r"); // Weird messages...
            // Line ends are made uniform, so CR, LF and CRLF all split the same way.
            text = text.Replace('\n', '\r');
            vReturnValue.AddRange(text.Split("\r"));
        }

        // Null or empty text gives an empty list whatever keepBlanks is set to.
        if (!keepBlanks)
        {
            vReturnValue.RemoveAll(string.IsNullOrEmpty);
        }

        return vReturnValue;
    }
}
