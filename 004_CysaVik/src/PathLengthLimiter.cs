namespace CysaVik;

/// <summary>
/// Path parts of a storage pattern that hold no placeholder. They are fixed by the user and are
/// kept whole when a too long path is shortened.
/// </summary>
public static class PathLengthLimiter
{
    public static List<string> CollectFixedPatternSegments(params string[] patterns)
    {
        var segments = new List<string>();
        foreach (string pattern in patterns)
        {
            if (string.IsNullOrEmpty(pattern)) continue;
            foreach (string segment in pattern.Split(new[] { '\\', '/' }, StringSplitOptions.RemoveEmptyEntries))
            {
                // Placeholders are written in square brackets, e.g. [Subject].
                if (segment.IndexOf('[') < 0 && !segments.Contains(segment, StringComparer.OrdinalIgnoreCase))
                    segments.Add(segment);
            }
        }
        return segments;
    }
}
