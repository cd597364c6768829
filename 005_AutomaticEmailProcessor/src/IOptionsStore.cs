using CysaVik;

public interface IOptionsStore
{
    void Save(Options options);

    /// <summary>
    /// Fills the caller's existing Options instance rather than returning a new one.
    /// </summary>
    void Load(Options options);

    bool IsDefault();
}
