/*
 * Stores notification display settings. DisplayModeIndex exposes DisplayMode as an integer, and
 * JsonIgnore leaves it out of JSON.
 */
namespace CysaVik;

public class OptionsUINotifications {
    #region enums

    public enum DisplayModeOption {
        None,
        Dialog,
        Toast
    }

    #endregion

    #region Fields

    private bool _ShowInfo;
    private bool _Enabled = true;
    private DisplayModeOption _DisplayMode = DisplayModeOption.Toast;
    private bool _WarnOnAep3Parallel = true;

    #endregion

    #region Properties

    public bool Enabled {
        get => _Enabled;
        set => _Enabled = value;
    }

    public DisplayModeOption DisplayMode {
        get => _DisplayMode;
        set => _DisplayMode = value;
    }

    public bool ShowInfo {
        get => _ShowInfo;
        set => _ShowInfo = value;
    }

    public bool WarnOnAep3Parallel {
        get => _WarnOnAep3Parallel;
        set => _WarnOnAep3Parallel = value;
    }

    /// <summary>
    /// Clamps to 0..2, the three DisplayModeOption members in order, so 5 becomes Toast and -1
    /// becomes None.
    /// </summary>
    [Newtonsoft.Json.JsonIgnore]
    public int DisplayModeIndex {
        get => (int)DisplayMode;
        set => DisplayMode = (DisplayModeOption)Math.Clamp(value, 0, 2);
    }

    #endregion
}
