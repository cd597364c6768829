/*
 * Holds a list of SimpleMapping items that starts empty; the setter replaces the whole list.
 */
namespace CysaVik;

public class OptionsSimpleMappings {
    #region Fields

    private List<SimpleMapping> _Items = [];

    #endregion

    #region Properties

    public List<SimpleMapping> Items {
        get => _Items;
        set => _Items = value;
    }

    #endregion
}
