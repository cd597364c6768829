// Stand-ins for the lookups of hidden strings and resource texts that the Windows Forms generation 1
// calls and whose tables are not in the tree. Nothing is decoded: a number gives neutral text made
// from the number (StringDecryptor.Decrypt in 002), a named text gives its name.

/// <summary>Lookup of hidden strings by number; returns "#" and the number.</summary>
internal static class StringResourceDecoder
{
    public static string GetString(int id) => StringDecryptor.Decrypt(id);
}

/// <summary>Lookup of hidden resource keys by number; returns "#" and the number.</summary>
internal static class StringResources
{
    public static string Decrypt(int id) => StringDecryptor.Decrypt(id);

    public static string GetString(int id) => StringDecryptor.Decrypt(id);
}

/// <summary>Resource texts with no data in the tree; each returns its name.</summary>
internal static class ResourceText
{
    public static string AppDataFolder() => nameof(AppDataFolder);
    public static string CacheFolder() => nameof(CacheFolder);
    public static string ConfigFileName() => nameof(ConfigFileName);
    public static string DefaultFolder() => nameof(DefaultFolder);
    public static string GetText() => nameof(GetText);
    public static string LogFileName() => nameof(LogFileName);
    public static string MappingFieldPlaceholder() => nameof(MappingFieldPlaceholder);
    public static string MappingNameInvalidCharactersMessage() => nameof(MappingNameInvalidCharactersMessage);
    public static string MappingNameRequiredMessage() => nameof(MappingNameRequiredMessage);
    public static string TableCreatedMessage() => nameof(TableCreatedMessage);
    public static string TempFolder() => nameof(TempFolder);
    public static string dje_q6H4EFJULDCUSLR5J8BK4JD4EMP5QWH8FY5G7LMBCJKYMYVQ58DCUTDRPFVD5634N98RN2QZ2KB6BZ_ejd() => nameof(dje_q6H4EFJULDCUSLR5J8BK4JD4EMP5QWH8FY5G7LMBCJKYMYVQ58DCUTDRPFVD5634N98RN2QZ2KB6BZ_ejd);
}
