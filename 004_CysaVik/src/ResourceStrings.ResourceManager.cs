[global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
internal sealed partial class ResourceStrings {
    
    /// <summary>
    /// Holds the one shared manager for the whole process. It stays null until the first call to
    /// GetResourceManager creates it. Every accessor below reaches it only through that method, so
    /// none of them depends on it already being set.
    /// </summary>
    private static global::System.Resources.ResourceManager resourceManager;
    
    /// <summary>
    /// Culture passed to every lookup in this class. It stays null until SetResourceCulture assigns
    /// it. Because the field is static, one assignment affects all later lookups on every thread,
    /// not only the thread that made it.
    /// </summary>
    private static global::System.Globalization.CultureInfo resourceCulture;
    
    /// <summary>
    /// Every member of the class is static, so an instance made with this empty constructor holds
    /// no state. Creating one has no effect on lookups.
    /// </summary>
    internal ResourceStrings() {
    }
    
    /// <summary>
    /// Creates the manager lazily on the first call and hands back the same object afterwards. For
    /// example, if two accessors are called one after the other, only the first builds the manager
    /// and the second reuses it.
    /// </summary>
    internal static global::System.Resources.ResourceManager GetResourceManager() {
        // The check and the assignment are not guarded by a lock. Two first calls that overlap
        // could each build a manager, and the later assignment would then be the one kept in the
        // field.
        if (resourceManager == null) {
            // No .resources data is in this assembly: the key-name manager gives each key's name
            // as its text.
            resourceManager = new global::CysaVik.KeyNameResourceManager(ResourceKeys.dje_zZDL3L7PH_ejd(1836807535), typeof(ResourceStrings).Assembly);
        }
        // Callers receive the cached instance itself, not a copy. Anything done to it, such as a
        // culture set directly on it, is seen by all accessors in this class.
        return resourceManager;
    }
    
    /// <summary>
    /// Returns the stored field as it is, so it gives null until SetResourceCulture has been called
    /// with a culture.
    /// </summary>
    internal static global::System.Globalization.CultureInfo GetResourceCulture() {
        return resourceCulture;
    }
    
    /// <summary>
    /// Replaces the culture that all accessors pass to GetString. The value is read at lookup time,
    /// not stored inside the manager, so a lookup already finished keeps its old result and only
    /// later calls use the new culture.
    /// </summary>
    internal static void SetResourceCulture(global::System.Globalization.CultureInfo culture) {
        // The value is stored without a null check. Passing null puts the class back into the same
        // state it starts in.
        resourceCulture = culture;
    }
    
    /// <summary>
    /// Each accessor follows this pattern: get the shared manager, compute the key by passing the
    /// method's numeric suffix to ResourceKeys.dje_zZDL3L7PH_ejd, then look up that key with the
    /// current culture. Here the suffix 1836807811 is the argument passed, and the two must stay
    /// equal when an entry is added or renamed.
    /// </summary>
    internal static string LocalizedString1836807811() {
        // The key is computed again on every call, and the returned string is not cached here, so
        // each call does a full lookup through the manager.
        return GetResourceManager().GetString(ResourceKeys.dje_zZDL3L7PH_ejd(1836807811), resourceCulture);
    }
    
    internal static string LocalizedString1836807827() {
        return GetResourceManager().GetString(ResourceKeys.dje_zZDL3L7PH_ejd(1836807827), resourceCulture);
    }
    
    internal static string LocalizedString1836807865() {
        return GetResourceManager().GetString(ResourceKeys.dje_zZDL3L7PH_ejd(1836807865), resourceCulture);
    }
    
    internal static string LocalizedString1836807918() {
        return GetResourceManager().GetString(ResourceKeys.dje_zZDL3L7PH_ejd(1836807918), resourceCulture);
    }
    
    /// <summary>
    /// The accessors are not in numeric order. This one, 1836807698, comes after larger suffixes.
    /// Callers find an entry by its suffix, not by its position in the class.
    /// </summary>
    internal static string LocalizedString1836807698() {
        return GetResourceManager().GetString(ResourceKeys.dje_zZDL3L7PH_ejd(1836807698), resourceCulture);
    }
    
    internal static string LocalizedString1836807715() {
        return GetResourceManager().GetString(ResourceKeys.dje_zZDL3L7PH_ejd(1836807715), resourceCulture);
    }
    
    internal static string LocalizedString1836807733() {
        return GetResourceManager().GetString(ResourceKeys.dje_zZDL3L7PH_ejd(1836807733), resourceCulture);
    }
    
    internal static string LocalizedString1836807765() {
        return GetResourceManager().GetString(ResourceKeys.dje_zZDL3L7PH_ejd(1836807765), resourceCulture);
    }
    
    internal static string LocalizedString1836807800() {
        return GetResourceManager().GetString(ResourceKeys.dje_zZDL3L7PH_ejd(1836807800), resourceCulture);
    }
    
    /// <summary>
    /// Like every accessor, this one takes no arguments. The only inputs that can change its result
    /// are the culture field and the manager built on first use.
    /// </summary>
    internal static string LocalizedString1836808077() {
        return GetResourceManager().GetString(ResourceKeys.dje_zZDL3L7PH_ejd(1836808077), resourceCulture);
    }
    
    internal static string LocalizedString1836808093() {
        return GetResourceManager().GetString(ResourceKeys.dje_zZDL3L7PH_ejd(1836808093), resourceCulture);
    }
    
    internal static string LocalizedString1836808105() {
        return GetResourceManager().GetString(ResourceKeys.dje_zZDL3L7PH_ejd(1836808105), resourceCulture);
    }
    
    internal static string LocalizedString1836808117() {
        return GetResourceManager().GetString(ResourceKeys.dje_zZDL3L7PH_ejd(1836808117), resourceCulture);
    }
    
    internal static string LocalizedString1836808144() {
        return GetResourceManager().GetString(ResourceKeys.dje_zZDL3L7PH_ejd(1836808144), resourceCulture);
    }
    
    internal static string LocalizedString1836808167() {
        return GetResourceManager().GetString(ResourceKeys.dje_zZDL3L7PH_ejd(1836808167), resourceCulture);
    }
    
    /// <summary>
    /// Declaring the accessors in a different order does not change any result. Each one reads only
    /// shared static state and its own constant key number.
    /// </summary>
    internal static string LocalizedString1836807950() {
        return GetResourceManager().GetString(ResourceKeys.dje_zZDL3L7PH_ejd(1836807950), resourceCulture);
    }
    
    internal static string LocalizedString1836807969() {
        return GetResourceManager().GetString(ResourceKeys.dje_zZDL3L7PH_ejd(1836807969), resourceCulture);
    }
    
    internal static string LocalizedString1836808015() {
        return GetResourceManager().GetString(ResourceKeys.dje_zZDL3L7PH_ejd(1836808015), resourceCulture);
    }
    
    internal static string LocalizedString1836808022() {
        return GetResourceManager().GetString(ResourceKeys.dje_zZDL3L7PH_ejd(1836808022), resourceCulture);
    }
    
    internal static string LocalizedString1836808056() {
        return GetResourceManager().GetString(ResourceKeys.dje_zZDL3L7PH_ejd(1836808056), resourceCulture);
    }
    
    /// <summary>
    /// None of the accessor suffixes equals 1836807535, the number used to name the manager itself,
    /// so no entry here asks for the manager's base name as a string key.
    /// </summary>
    internal static string LocalizedString1836806278() {
        return GetResourceManager().GetString(ResourceKeys.dje_zZDL3L7PH_ejd(1836806278), resourceCulture);
    }
    
    internal static string LocalizedString1836806306() {
        return GetResourceManager().GetString(ResourceKeys.dje_zZDL3L7PH_ejd(1836806306), resourceCulture);
    }
    
    internal static string LocalizedString1836806333() {
        return GetResourceManager().GetString(ResourceKeys.dje_zZDL3L7PH_ejd(1836806333), resourceCulture);
    }
    
    internal static string LocalizedString1836806369() {
        return GetResourceManager().GetString(ResourceKeys.dje_zZDL3L7PH_ejd(1836806369), resourceCulture);
    }
    
    internal static string LocalizedString1836806154() {
        return GetResourceManager().GetString(ResourceKeys.dje_zZDL3L7PH_ejd(1836806154), resourceCulture);
    }
    
    internal static string LocalizedString1836806162() {
        return GetResourceManager().GetString(ResourceKeys.dje_zZDL3L7PH_ejd(1836806162), resourceCulture);
    }
    
    internal static string LocalizedString1836806189() {
        return GetResourceManager().GetString(ResourceKeys.dje_zZDL3L7PH_ejd(1836806189), resourceCulture);
    }
    
    internal static string LocalizedString1836806207() {
        return GetResourceManager().GetString(ResourceKeys.dje_zZDL3L7PH_ejd(1836806207), resourceCulture);
    }
    
    internal static string LocalizedString1836806210() {
        return GetResourceManager().GetString(ResourceKeys.dje_zZDL3L7PH_ejd(1836806210), resourceCulture);
    }
    
    internal static string LocalizedString1836806228() {
        return GetResourceManager().GetString(ResourceKeys.dje_zZDL3L7PH_ejd(1836806228), resourceCulture);
    }
    
    internal static string LocalizedString1836806259() {
        return GetResourceManager().GetString(ResourceKeys.dje_zZDL3L7PH_ejd(1836806259), resourceCulture);
    }
    
    /// <summary>
    /// If this is the first member used in the process, the call to GetResourceManager creates the
    /// manager before the lookup runs. No separate setup call is needed beforehand.
    /// </summary>
    internal static string LocalizedString1836806535() {
        return GetResourceManager().GetString(ResourceKeys.dje_zZDL3L7PH_ejd(1836806535), resourceCulture);
    }
    
    internal static string LocalizedString1836806571() {
        return GetResourceManager().GetString(ResourceKeys.dje_zZDL3L7PH_ejd(1836806571), resourceCulture);
    }
    
    internal static string LocalizedString1836806590() {
        return GetResourceManager().GetString(ResourceKeys.dje_zZDL3L7PH_ejd(1836806590), resourceCulture);
    }
    
    internal static string LocalizedString1836806598() {
        return GetResourceManager().GetString(ResourceKeys.dje_zZDL3L7PH_ejd(1836806598), resourceCulture);
    }
    
    internal static string LocalizedString1836806650() {
        return GetResourceManager().GetString(ResourceKeys.dje_zZDL3L7PH_ejd(1836806650), resourceCulture);
    }
    
    internal static string LocalizedString1836806404() {
        return GetResourceManager().GetString(ResourceKeys.dje_zZDL3L7PH_ejd(1836806404), resourceCulture);
    }
    
    internal static string LocalizedString1836806422() {
        return GetResourceManager().GetString(ResourceKeys.dje_zZDL3L7PH_ejd(1836806422), resourceCulture);
    }
    
    internal static string LocalizedString1836806439() {
        return GetResourceManager().GetString(ResourceKeys.dje_zZDL3L7PH_ejd(1836806439), resourceCulture);
    }
    
    internal static string LocalizedString1836806473() {
        return GetResourceManager().GetString(ResourceKeys.dje_zZDL3L7PH_ejd(1836806473), resourceCulture);
    }
    
    internal static string LocalizedString1836806482() {
        return GetResourceManager().GetString(ResourceKeys.dje_zZDL3L7PH_ejd(1836806482), resourceCulture);
    }
    
    /// <summary>
    /// The culture field is read while the call is being made. If another thread sets it at the
    /// same moment, this lookup may use either the old culture or the new one.
    /// </summary>
    internal static string LocalizedString1836806791() {
        return GetResourceManager().GetString(ResourceKeys.dje_zZDL3L7PH_ejd(1836806791), resourceCulture);
    }
    
    internal static string LocalizedString1836806822() {
        return GetResourceManager().GetString(ResourceKeys.dje_zZDL3L7PH_ejd(1836806822), resourceCulture);
    }
    
    internal static string LocalizedString1836806891() {
        return GetResourceManager().GetString(ResourceKeys.dje_zZDL3L7PH_ejd(1836806891), resourceCulture);
    }
    
    internal static string LocalizedString1836806656() {
        return GetResourceManager().GetString(ResourceKeys.dje_zZDL3L7PH_ejd(1836806656), resourceCulture);
    }
    
    internal static string LocalizedString1836806674() {
        return GetResourceManager().GetString(ResourceKeys.dje_zZDL3L7PH_ejd(1836806674), resourceCulture);
    }
    
    internal static string LocalizedString1836806706() {
        return GetResourceManager().GetString(ResourceKeys.dje_zZDL3L7PH_ejd(1836806706), resourceCulture);
    }
    
    internal static string LocalizedString1836806741() {
        return GetResourceManager().GetString(ResourceKeys.dje_zZDL3L7PH_ejd(1836806741), resourceCulture);
    }
    
    internal static string LocalizedString1836806773() {
        return GetResourceManager().GetString(ResourceKeys.dje_zZDL3L7PH_ejd(1836806773), resourceCulture);
    }
    
    /// <summary>
    /// The result is whatever the manager's GetString returns for the computed key. This accessor
    /// adds no fallback text and no formatting of its own.
    /// </summary>
    internal static string LocalizedString1836807080() {
        return GetResourceManager().GetString(ResourceKeys.dje_zZDL3L7PH_ejd(1836807080), resourceCulture);
    }
    
    internal static string LocalizedString1836807134() {
        return GetResourceManager().GetString(ResourceKeys.dje_zZDL3L7PH_ejd(1836807134), resourceCulture);
    }
    
    internal static string LocalizedString1836807157() {
        return GetResourceManager().GetString(ResourceKeys.dje_zZDL3L7PH_ejd(1836807157), resourceCulture);
    }
    
    internal static string LocalizedString1836806924() {
        return GetResourceManager().GetString(ResourceKeys.dje_zZDL3L7PH_ejd(1836806924), resourceCulture);
    }
    
    internal static string LocalizedString1836806930() {
        return GetResourceManager().GetString(ResourceKeys.dje_zZDL3L7PH_ejd(1836806930), resourceCulture);
    }
    
    internal static string LocalizedString1836806969() {
        return GetResourceManager().GetString(ResourceKeys.dje_zZDL3L7PH_ejd(1836806969), resourceCulture);
    }
    
    internal static string LocalizedString1836807002() {
        return GetResourceManager().GetString(ResourceKeys.dje_zZDL3L7PH_ejd(1836807002), resourceCulture);
    }
    
    internal static string LocalizedString1836807033() {
        return GetResourceManager().GetString(ResourceKeys.dje_zZDL3L7PH_ejd(1836807033), resourceCulture);
    }
    
    /// <summary>
    /// This accessor begins a run of suffixes near 1836809000 and up. It still uses the same key
    /// method and the same shared manager as the smaller numbers above.
    /// </summary>
    internal static string LocalizedString1836809355() {
        return GetResourceManager().GetString(ResourceKeys.dje_zZDL3L7PH_ejd(1836809355), resourceCulture);
    }
    
    internal static string LocalizedString1836809370() {
        return GetResourceManager().GetString(ResourceKeys.dje_zZDL3L7PH_ejd(1836809370), resourceCulture);
    }
    
    internal static string LocalizedString1836809401() {
        return GetResourceManager().GetString(ResourceKeys.dje_zZDL3L7PH_ejd(1836809401), resourceCulture);
    }
    
    internal static string LocalizedString1836809433() {
        return GetResourceManager().GetString(ResourceKeys.dje_zZDL3L7PH_ejd(1836809433), resourceCulture);
    }
    
    internal static string LocalizedString1836809471() {
        return GetResourceManager().GetString(ResourceKeys.dje_zZDL3L7PH_ejd(1836809471), resourceCulture);
    }
    
    internal static string LocalizedString1836809219() {
        return GetResourceManager().GetString(ResourceKeys.dje_zZDL3L7PH_ejd(1836809219), resourceCulture);
    }
    
    internal static string LocalizedString1836809245() {
        return GetResourceManager().GetString(ResourceKeys.dje_zZDL3L7PH_ejd(1836809245), resourceCulture);
    }
    
    internal static string LocalizedString1836809279() {
        return GetResourceManager().GetString(ResourceKeys.dje_zZDL3L7PH_ejd(1836809279), resourceCulture);
    }
    
    /// <summary>
    /// Suffixes 1836809292 and 1836809298 differ by only six, yet they are passed as separate
    /// arguments and produce separate keys. Mixing up two close numbers would silently return the
    /// wrong entry.
    /// </summary>
    internal static string LocalizedString1836809292() {
        return GetResourceManager().GetString(ResourceKeys.dje_zZDL3L7PH_ejd(1836809292), resourceCulture);
    }
    
    internal static string LocalizedString1836809298() {
        return GetResourceManager().GetString(ResourceKeys.dje_zZDL3L7PH_ejd(1836809298), resourceCulture);
    }
    
    internal static string LocalizedString1836809315() {
        return GetResourceManager().GetString(ResourceKeys.dje_zZDL3L7PH_ejd(1836809315), resourceCulture);
    }
    
    internal static string LocalizedString1836809329() {
        return GetResourceManager().GetString(ResourceKeys.dje_zZDL3L7PH_ejd(1836809329), resourceCulture);
    }
    
    /// <summary>
    /// This is the last accessor, with suffix 1836809602. A new entry needs its own method whose
    /// name suffix matches the number it passes to ResourceKeys.dje_zZDL3L7PH_ejd.
    /// </summary>
    internal static string LocalizedString1836809602() {
        return GetResourceManager().GetString(ResourceKeys.dje_zZDL3L7PH_ejd(1836809602), resourceCulture);
    }
}
