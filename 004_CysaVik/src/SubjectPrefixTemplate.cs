namespace CysaVik;

/// <summary>
/// A subject prefix as configured in the add-prefix, forward and copy tasks. The text may hold
/// placeholders; when it holds [Subject], the subject goes there, otherwise the prefix goes in
/// front of the subject.
/// </summary>
public static class SubjectPrefixTemplate
{
    public const string SubjectPlaceholder = "[Subject]";

    /// <summary>
    /// The resolved text that stands in front of the subject.
    /// </summary>
    public static string ResolveLeadingPrefix(string template, ProcessingContext context)
    {
        if (string.IsNullOrEmpty(template)) return string.Empty;
        int index = template.IndexOf(SubjectPlaceholder, StringComparison.OrdinalIgnoreCase);
        string leading = index >= 0 ? template.Substring(0, index) : template;
        return PlaceholderReplacer.Replace(leading, context) ?? string.Empty;
    }

    /// <summary>
    /// The new subject: the resolved template with <paramref name="subject"/> at [Subject], or
    /// the resolved prefix followed by <paramref name="subject"/>.
    /// </summary>
    public static string BuildSubject(string template, string subject, ProcessingContext context)
    {
        subject ??= string.Empty;
        if (string.IsNullOrEmpty(template)) return subject;
        int index = template.IndexOf(SubjectPlaceholder, StringComparison.OrdinalIgnoreCase);
        if (index < 0)
            return ResolveLeadingPrefix(template, context) + subject;
        string trailing = PlaceholderReplacer.Replace(template.Substring(index + SubjectPlaceholder.Length), context) ?? string.Empty;
        return ResolveLeadingPrefix(template, context) + subject + trailing;
    }

    /// <summary>
    /// True when the subject already begins with the resolved prefix (case is ignored); an empty
    /// prefix never counts as present.
    /// </summary>
    public static bool StartsWithPrefix(string subject, string resolvedPrefix)
    {
        return !string.IsNullOrEmpty(resolvedPrefix)
            && (subject ?? string.Empty).StartsWith(resolvedPrefix, StringComparison.OrdinalIgnoreCase);
    }
}
