internal sealed partial class ResourceStrings {
    /// <summary>
    /// Gets the key from ResourceKeys.dje_zZDL3L7PH_ejd with an integer, then reads that entry
    /// through GetResourceManager(), passing the shared dje_zU6RAM8QSJEY5332_ejd.
    /// </summary>
    internal static string GetString1() {
        return GetResourceManager().GetString(ResourceKeys.dje_zZDL3L7PH_ejd(1836797091), dje_zU6RAM8QSJEY5332_ejd);
    }
    /// <summary>
    /// Same lookup as GetString1; only the integer differs.
    /// </summary>
    internal static string GetString2() {
        return GetResourceManager().GetString(ResourceKeys.dje_zZDL3L7PH_ejd(1836797134), dje_zU6RAM8QSJEY5332_ejd);
    }
    /// <summary>
    /// Same lookup, different integer.
    /// </summary>
    internal static string GetString3() {
        return GetResourceManager().GetString(ResourceKeys.dje_zZDL3L7PH_ejd(1836797163), dje_zU6RAM8QSJEY5332_ejd);
    }
    /// <summary>
    /// Same lookup, different integer.
    /// </summary>
    internal static string GetString4() {
        return GetResourceManager().GetString(ResourceKeys.dje_zZDL3L7PH_ejd(1836797181), dje_zU6RAM8QSJEY5332_ejd);
    }
}
