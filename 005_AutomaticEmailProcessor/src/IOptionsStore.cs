/*
 * Declares saving and loading an Options object, and a boolean check of mappings.
 */
using CysaVik;

public interface IOptionsStore
{
    void SaveOptions(Options options);

    void LoadOptions(Options options);

    bool ValidateMappings();
}
