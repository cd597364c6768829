/*
 * Recognizes the all-accounts-suspended status by matching text against the literal start of its
 * localized template, up to the first placeholder brace.
 */
namespace CysaVik;

public static class EngineStatusClassifier
{
    public static bool IsAllAccountsSuspendedStatus(string? text)
    {
        return StartsWithFixedPrefix(text, SharedGlobalStrings.AlleKontenGesperrt);
    }

    private static bool StartsWithFixedPrefix(string? text, string template)
    {
        if (string.IsNullOrEmpty(text) || string.IsNullOrEmpty(template))
            return false;

        int placeholderIndex = template.IndexOf('{');
        // A template without a placeholder must match the whole text exactly.
        if (placeholderIndex < 0)
            return string.Equals(text, template, StringComparison.Ordinal);

        // A template starting with its placeholder ("{0}…", index 0) returns false.
        if (placeholderIndex < 4)
            return false;

        string literalHead = template.Substring(0, placeholderIndex);
        return text.StartsWith(literalHead, StringComparison.Ordinal);
    }
}
