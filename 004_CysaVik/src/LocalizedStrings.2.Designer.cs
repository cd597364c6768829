internal sealed partial class LocalizedStrings {

    internal static string LocalizedText001() {
        return GetResourceManager().GetString(StringResolver.LookupString(1195733436), resourceCulture);
    }
    
    internal static string LocalizedText002() {
        return GetResourceManager().GetString(StringResolver.LookupString(1195733399), resourceCulture);
    }
    
    internal static string LocalizedText003() {
        return GetResourceManager().GetString(StringResolver.LookupString(1195733569), resourceCulture);
    }
    
    internal static string LocalizedText004() {
        return GetResourceManager().GetString(StringResolver.LookupString(1195733538), resourceCulture);
    }
    
    internal static string LocalizedText005() {
        return GetResourceManager().GetString(StringResolver.LookupString(1195733524), resourceCulture);
    }
    
    internal static string LocalizedText006() {
        return GetResourceManager().GetString(StringResolver.LookupString(1195733751), resourceCulture);
    }
    
    internal static string LocalizedText007() {
        return GetResourceManager().GetString(StringResolver.LookupString(1195733675), resourceCulture);
    }
    
    internal static string LocalizedText008() {
        return GetResourceManager().GetString(StringResolver.LookupString(1195733642), resourceCulture);
    }
    
    internal static string LocalizedText009() {
        return GetResourceManager().GetString(StringResolver.LookupString(1195733867), resourceCulture);
    }
    
    internal static string LocalizedText010() {
        return GetResourceManager().GetString(StringResolver.LookupString(1195733835), resourceCulture);
    }
    
    internal static string LocalizedText011() {
        return GetResourceManager().GetString(StringResolver.LookupString(1195733806), resourceCulture);
    }
    
    internal static string LocalizedText012() {
        return GetResourceManager().GetString(StringResolver.LookupString(1195733787), resourceCulture);
    }
    
    internal static string LocalizedText013() {
        return GetResourceManager().GetString(StringResolver.LookupString(1195734011), resourceCulture);
    }
    
    internal static string LocalizedText014() {
        return GetResourceManager().GetString(StringResolver.LookupString(1195733978), resourceCulture);
    }
    
    internal static string LocalizedText015() {
        return GetResourceManager().GetString(StringResolver.LookupString(1195733949), resourceCulture);
    }
    
    internal static string LocalizedText016() {
        return GetResourceManager().GetString(StringResolver.LookupString(1195733905), resourceCulture);
    }
    
    internal static string LocalizedText017() {
        return GetResourceManager().GetString(StringResolver.LookupString(1195736137), resourceCulture);
    }
    
    internal static string LocalizedText018() {
        return GetResourceManager().GetString(StringResolver.LookupString(1195736098), resourceCulture);
    }
    
    internal static string LocalizedText019() {
        return GetResourceManager().GetString(StringResolver.LookupString(1195736093), resourceCulture);
    }
    
    internal static string LocalizedText020() {
        return GetResourceManager().GetString(StringResolver.LookupString(1195736271), resourceCulture);
    }
    
    internal static string LocalizedText021() {
        return GetResourceManager().GetString(StringResolver.LookupString(1195736253), resourceCulture);
    }
    
    internal static string LocalizedText022() {
        return GetResourceManager().GetString(StringResolver.LookupString(1195736222), resourceCulture);
    }
    
    internal static string LocalizedText023() {
        return GetResourceManager().GetString(StringResolver.LookupString(1195736399), resourceCulture);
    }
    
    internal static string LocalizedText024() {
        return GetResourceManager().GetString(StringResolver.LookupString(1195736353), resourceCulture);
    }
    
    internal static string LocalizedText025() {
        return GetResourceManager().GetString(StringResolver.LookupString(1195736347), resourceCulture);
    }
    
    internal static string LocalizedText026() {
        return GetResourceManager().GetString(StringResolver.LookupString(1195736573), resourceCulture);
    }
    
    internal static string LocalizedText027() {
        return GetResourceManager().GetString(StringResolver.LookupString(1195736491), resourceCulture);
    }
    
    internal static string LocalizedText028() {
        return GetResourceManager().GetString(StringResolver.LookupString(1195736465), resourceCulture);
    }
    
    internal static string LocalizedText029() {
        return GetResourceManager().GetString(StringResolver.LookupString(1195736649), resourceCulture);
    }
    
    internal static string LocalizedText030() {
        return GetResourceManager().GetString(StringResolver.LookupString(1195736620), resourceCulture);
    }
    
    internal static string LocalizedText031() {
        return GetResourceManager().GetString(StringResolver.LookupString(1195736576), resourceCulture);
    }
    
    internal static string LocalizedText032() {
        return GetResourceManager().GetString(StringResolver.LookupString(1195736804), resourceCulture);
    }
    
    internal static string LocalizedText033() {
        return GetResourceManager().GetString(StringResolver.LookupString(1195736789), resourceCulture);
    }
    
    internal static string LocalizedText034() {
        return GetResourceManager().GetString(StringResolver.LookupString(1195736713), resourceCulture);
    }
    
    internal static string LocalizedText035() {
        return GetResourceManager().GetString(StringResolver.LookupString(1195736929), resourceCulture);
    }
    
    internal static string LocalizedText036() {
        return GetResourceManager().GetString(StringResolver.LookupString(1195736914), resourceCulture);
    }
    
    internal static string LocalizedText037() {
        return GetResourceManager().GetString(StringResolver.LookupString(1195736840), resourceCulture);
    }
    
    internal static string LocalizedText038() {
        return GetResourceManager().GetString(StringResolver.LookupString(1195737064), resourceCulture);
    }
    
    internal static string LocalizedText039() {
        return GetResourceManager().GetString(StringResolver.LookupString(1195737031), resourceCulture);
    }
    
    internal static string LocalizedText040() {
        return GetResourceManager().GetString(StringResolver.LookupString(1195737003), resourceCulture);
    }
    
    internal static string LocalizedText041() {
        return GetResourceManager().GetString(StringResolver.LookupString(1195736960), resourceCulture);
    }
    
    internal static string LocalizedText042() {
        return GetResourceManager().GetString(StringResolver.LookupString(1195735142), resourceCulture);
    }
    
    internal static string LocalizedText043() {
        return GetResourceManager().GetString(StringResolver.LookupString(1195735113), resourceCulture);
    }
    
    internal static string LocalizedText044() {
        return GetResourceManager().GetString(StringResolver.LookupString(1195735108), resourceCulture);
    }
    
    internal static string LocalizedText045() {
        return GetResourceManager().GetString(StringResolver.LookupString(1195735126), resourceCulture);
    }
    
    internal static string LocalizedText046() {
        return GetResourceManager().GetString(StringResolver.LookupString(1195735077), resourceCulture);
    }
    
    internal static string LocalizedText047() {
        return GetResourceManager().GetString(StringResolver.LookupString(1195735290), resourceCulture);
    }
    
    internal static string LocalizedText048() {
        return GetResourceManager().GetString(StringResolver.LookupString(1195735260), resourceCulture);
    }
    
    internal static string LocalizedText049() {
        return GetResourceManager().GetString(StringResolver.LookupString(1195735206), resourceCulture);
    }
    
    internal static string LocalizedText050() {
        return GetResourceManager().GetString(StringResolver.LookupString(1195735183), resourceCulture);
    }
    
    internal static string LocalizedText051() {
        return GetResourceManager().GetString(StringResolver.LookupString(1195735405), resourceCulture);
    }
    
    internal static string LocalizedText052() {
        return GetResourceManager().GetString(StringResolver.LookupString(1195735423), resourceCulture);
    }
    
    internal static string LocalizedText053() {
        return GetResourceManager().GetString(StringResolver.LookupString(1195735391), resourceCulture);
    }
    
    internal static string LocalizedText054() {
        return GetResourceManager().GetString(StringResolver.LookupString(1195735354), resourceCulture);
    }
    
    internal static string LocalizedText055() {
        return GetResourceManager().GetString(StringResolver.LookupString(1195735321), resourceCulture);
    }
    
    internal static string LocalizedText056() {
        return GetResourceManager().GetString(StringResolver.LookupString(1195735523), resourceCulture);
    }
    
    internal static string LocalizedText057() {
        return GetResourceManager().GetString(StringResolver.LookupString(1195735540), resourceCulture);
    }
    
    internal static string LocalizedText058() {
        return GetResourceManager().GetString(StringResolver.LookupString(1195735512), resourceCulture);
    }
    
    internal static string LocalizedText059() {
        return GetResourceManager().GetString(StringResolver.LookupString(1195735459), resourceCulture);
    }
    
    internal static string LocalizedText060() {
        return GetResourceManager().GetString(StringResolver.LookupString(1195735426), resourceCulture);
    }
    
    internal static string LocalizedText061() {
        return GetResourceManager().GetString(StringResolver.LookupString(1195735657), resourceCulture);
    }
    
    internal static string LocalizedText062() {
        return GetResourceManager().GetString(StringResolver.LookupString(1195735664), resourceCulture);
    }
    
    internal static string LocalizedText063() {
        return GetResourceManager().GetString(StringResolver.LookupString(1195735646), resourceCulture);
    }
    
    internal static string LocalizedText064() {
        return GetResourceManager().GetString(StringResolver.LookupString(1195735606), resourceCulture);
    }
    
    internal static string LocalizedText065() {
        return GetResourceManager().GetString(StringResolver.LookupString(1195735807), resourceCulture);
    }
    
    internal static string LocalizedText066() {
        return GetResourceManager().GetString(StringResolver.LookupString(1195735798), resourceCulture);
    }
    
    internal static string LocalizedText067() {
        return GetResourceManager().GetString(StringResolver.LookupString(1195735751), resourceCulture);
    }
    
    internal static string LocalizedText068() {
        return GetResourceManager().GetString(StringResolver.LookupString(1195735724), resourceCulture);
    }
    
    internal static string LocalizedText069() {
        return GetResourceManager().GetString(StringResolver.LookupString(1195735689), resourceCulture);
    }
    
    internal static string LocalizedText070() {
        return GetResourceManager().GetString(StringResolver.LookupString(1195735687), resourceCulture);
    }
}
