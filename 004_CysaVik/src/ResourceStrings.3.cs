internal sealed partial class ResourceStrings {
    
    /// <summary>
    /// Passes the integer to ResourceStringDecoder.GetString to get a resource name, then asks the
    /// manager returned by GetResourceManager for that name under resourceCulture; it stores no
    /// result, so both steps run again on every call.
    /// </summary>
    internal static string LookupText1() {
        return GetResourceManager().GetString(ResourceStringDecoder.GetString(1164369623), resourceCulture);
    }
    
    /// <summary>
    /// Uses the same two-step lookup as LookupText1, with its own integer argument.
    /// </summary>
    internal static string LookupText2() {
        return GetResourceManager().GetString(ResourceStringDecoder.GetString(1164369624), resourceCulture);
    }
    
    internal static string LookupText3() {
        return GetResourceManager().GetString(ResourceStringDecoder.GetString(1164366137), resourceCulture);
    }
    
    internal static string LookupText4() {
        return GetResourceManager().GetString(ResourceStringDecoder.GetString(1164366095), resourceCulture);
    }
    
    internal static string LookupText5() {
        return GetResourceManager().GetString(ResourceStringDecoder.GetString(1164366190), resourceCulture);
    }
    
    internal static string LookupText6() {
        return GetResourceManager().GetString(ResourceStringDecoder.GetString(1164366145), resourceCulture);
    }
    
    internal static string LookupText7() {
        return GetResourceManager().GetString(ResourceStringDecoder.GetString(1164366246), resourceCulture);
    }
    
    /// <summary>
    /// The returned text follows whatever resourceCulture holds at call time, so changing it alters
    /// later results.
    /// </summary>
    internal static string LookupText8() {
        return GetResourceManager().GetString(ResourceStringDecoder.GetString(1164366224), resourceCulture);
    }
}
