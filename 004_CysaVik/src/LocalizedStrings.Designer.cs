internal sealed partial class LocalizedStrings {
    
    internal static string LocalizedText1195731095() {
        return GetResourceManager().GetString(StringResolver.LookupString(1195731095), resourceCulture);
    }
    
    internal static string LocalizedText1195731317() {
        return GetResourceManager().GetString(StringResolver.LookupString(1195731317), resourceCulture);
    }
    
    internal static string LocalizedText1195731289() {
        return GetResourceManager().GetString(StringResolver.LookupString(1195731289), resourceCulture);
    }
    
    internal static string LocalizedText1195731246() {
        return GetResourceManager().GetString(StringResolver.LookupString(1195731246), resourceCulture);
    }
    
    internal static string LocalizedText1195731221() {
        return GetResourceManager().GetString(StringResolver.LookupString(1195731221), resourceCulture);
    }
    
    internal static string LocalizedText1195731443() {
        return GetResourceManager().GetString(StringResolver.LookupString(1195731443), resourceCulture);
    }
    
    internal static string LocalizedText1195731396() {
        return GetResourceManager().GetString(StringResolver.LookupString(1195731396), resourceCulture);
    }
    
    internal static string LocalizedText1195731375() {
        return GetResourceManager().GetString(StringResolver.LookupString(1195731375), resourceCulture);
    }
    
    internal static string LocalizedText1195731359() {
        return GetResourceManager().GetString(StringResolver.LookupString(1195731359), resourceCulture);
    }
    
    internal static string LocalizedText1195731572() {
        return GetResourceManager().GetString(StringResolver.LookupString(1195731572), resourceCulture);
    }
    
    internal static string LocalizedText1195731547() {
        return GetResourceManager().GetString(StringResolver.LookupString(1195731547), resourceCulture);
    }
    
    internal static string LocalizedText1195731491() {
        return GetResourceManager().GetString(StringResolver.LookupString(1195731491), resourceCulture);
    }
    
    internal static string LocalizedText1195731464() {
        return GetResourceManager().GetString(StringResolver.LookupString(1195731464), resourceCulture);
    }
    
    internal static string LocalizedText1195731477() {
        return GetResourceManager().GetString(StringResolver.LookupString(1195731477), resourceCulture);
    }
    
    internal static string LocalizedText1195731707() {
        return GetResourceManager().GetString(StringResolver.LookupString(1195731707), resourceCulture);
    }
    
    internal static string LocalizedText1195731654() {
        return GetResourceManager().GetString(StringResolver.LookupString(1195731654), resourceCulture);
    }
    
    internal static string LocalizedText1195731670() {
        return GetResourceManager().GetString(StringResolver.LookupString(1195731670), resourceCulture);
    }
    
    internal static string LocalizedText1195731622() {
        return GetResourceManager().GetString(StringResolver.LookupString(1195731622), resourceCulture);
    }
    
    internal static string LocalizedText1195731599() {
        return GetResourceManager().GetString(StringResolver.LookupString(1195731599), resourceCulture);
    }
    
    internal static string LocalizedText1195731822() {
        return GetResourceManager().GetString(StringResolver.LookupString(1195731822), resourceCulture);
    }
    
    internal static string LocalizedText1195731828() {
        return GetResourceManager().GetString(StringResolver.LookupString(1195731828), resourceCulture);
    }
    
    internal static string LocalizedText1195731800() {
        return GetResourceManager().GetString(StringResolver.LookupString(1195731800), resourceCulture);
    }
    
    internal static string LocalizedText1195731799() {
        return GetResourceManager().GetString(StringResolver.LookupString(1195731799), resourceCulture);
    }
    
    internal static string LocalizedText1195731763() {
        return GetResourceManager().GetString(StringResolver.LookupString(1195731763), resourceCulture);
    }
    
    internal static string LocalizedText1195731944() {
        return GetResourceManager().GetString(StringResolver.LookupString(1195731944), resourceCulture);
    }
    
    internal static string LocalizedText1195731914() {
        return GetResourceManager().GetString(StringResolver.LookupString(1195731914), resourceCulture);
    }
    
    internal static string LocalizedText1195731923() {
        return GetResourceManager().GetString(StringResolver.LookupString(1195731923), resourceCulture);
    }
    
    internal static string LocalizedText1195731893() {
        return GetResourceManager().GetString(StringResolver.LookupString(1195731893), resourceCulture);
    }
    
    internal static string LocalizedText1195731856() {
        return GetResourceManager().GetString(StringResolver.LookupString(1195731856), resourceCulture);
    }
    
    internal static string LocalizedText1195734118() {
        return GetResourceManager().GetString(StringResolver.LookupString(1195734118), resourceCulture);
    }
    
    internal static string LocalizedText1195734133() {
        return GetResourceManager().GetString(StringResolver.LookupString(1195734133), resourceCulture);
    }
    
    internal static string LocalizedText1195734098() {
        return GetResourceManager().GetString(StringResolver.LookupString(1195734098), resourceCulture);
    }
    
    internal static string LocalizedText1195734069() {
        return GetResourceManager().GetString(StringResolver.LookupString(1195734069), resourceCulture);
    }
    
    internal static string LocalizedText1195734018() {
        return GetResourceManager().GetString(StringResolver.LookupString(1195734018), resourceCulture);
    }
    
    internal static string LocalizedText1195734036() {
        return GetResourceManager().GetString(StringResolver.LookupString(1195734036), resourceCulture);
    }
    
    internal static string LocalizedText1195734264() {
        return GetResourceManager().GetString(StringResolver.LookupString(1195734264), resourceCulture);
    }
    
    internal static string LocalizedText1195734231() {
        return GetResourceManager().GetString(StringResolver.LookupString(1195734231), resourceCulture);
    }
    
    internal static string LocalizedText1195734149() {
        return GetResourceManager().GetString(StringResolver.LookupString(1195734149), resourceCulture);
    }
    
    internal static string LocalizedText1195734379() {
        return GetResourceManager().GetString(StringResolver.LookupString(1195734379), resourceCulture);
    }
    
    internal static string LocalizedText1195734390() {
        return GetResourceManager().GetString(StringResolver.LookupString(1195734390), resourceCulture);
    }
    
    internal static string LocalizedText1195734355() {
        return GetResourceManager().GetString(StringResolver.LookupString(1195734355), resourceCulture);
    }
    
    internal static string LocalizedText1195734329() {
        return GetResourceManager().GetString(StringResolver.LookupString(1195734329), resourceCulture);
    }
    
    internal static string LocalizedText1195734288() {
        return GetResourceManager().GetString(StringResolver.LookupString(1195734288), resourceCulture);
    }
    
    internal static string LocalizedText1195734518() {
        return GetResourceManager().GetString(StringResolver.LookupString(1195734518), resourceCulture);
    }
    
    internal static string LocalizedText1195734481() {
        return GetResourceManager().GetString(StringResolver.LookupString(1195734481), resourceCulture);
    }
    
    internal static string LocalizedText1195734412() {
        return GetResourceManager().GetString(StringResolver.LookupString(1195734412), resourceCulture);
    }
    
    internal static string LocalizedText1195734624() {
        return GetResourceManager().GetString(StringResolver.LookupString(1195734624), resourceCulture);
    }
    
    internal static string LocalizedText1195734623() {
        return GetResourceManager().GetString(StringResolver.LookupString(1195734623), resourceCulture);
    }
    
    internal static string LocalizedText1195734572() {
        return GetResourceManager().GetString(StringResolver.LookupString(1195734572), resourceCulture);
    }
    
    internal static string LocalizedText1195734538() {
        return GetResourceManager().GetString(StringResolver.LookupString(1195734538), resourceCulture);
    }
    
    internal static string LocalizedText1195734729() {
        return GetResourceManager().GetString(StringResolver.LookupString(1195734729), resourceCulture);
    }
    
    internal static string LocalizedText1195734724() {
        return GetResourceManager().GetString(StringResolver.LookupString(1195734724), resourceCulture);
    }
    
    internal static string LocalizedText1195734717() {
        return GetResourceManager().GetString(StringResolver.LookupString(1195734717), resourceCulture);
    }
    
    internal static string LocalizedText1195734687() {
        return GetResourceManager().GetString(StringResolver.LookupString(1195734687), resourceCulture);
    }
    
    internal static string LocalizedText1195734886() {
        return GetResourceManager().GetString(StringResolver.LookupString(1195734886), resourceCulture);
    }
    
    internal static string LocalizedText1195734876() {
        return GetResourceManager().GetString(StringResolver.LookupString(1195734876), resourceCulture);
    }
    
    internal static string LocalizedText1195734836() {
        return GetResourceManager().GetString(StringResolver.LookupString(1195734836), resourceCulture);
    }
    
    internal static string LocalizedText1195735018() {
        return GetResourceManager().GetString(StringResolver.LookupString(1195735018), resourceCulture);
    }
    
    internal static string LocalizedText1195734977() {
        return GetResourceManager().GetString(StringResolver.LookupString(1195734977), resourceCulture);
    }
    
    internal static string LocalizedText1195734967() {
        return GetResourceManager().GetString(StringResolver.LookupString(1195734967), resourceCulture);
    }
    
    internal static string LocalizedText1195733100() {
        return GetResourceManager().GetString(StringResolver.LookupString(1195733100), resourceCulture);
    }
    
    internal static string LocalizedText1195733083() {
        return GetResourceManager().GetString(StringResolver.LookupString(1195733083), resourceCulture);
    }
    
    internal static string LocalizedText1195733000() {
        return GetResourceManager().GetString(StringResolver.LookupString(1195733000), resourceCulture);
    }
    
    internal static string LocalizedText1195733216() {
        return GetResourceManager().GetString(StringResolver.LookupString(1195733216), resourceCulture);
    }
    
    internal static string LocalizedText1195733201() {
        return GetResourceManager().GetString(StringResolver.LookupString(1195733201), resourceCulture);
    }
    
    internal static string LocalizedText1195733149() {
        return GetResourceManager().GetString(StringResolver.LookupString(1195733149), resourceCulture);
    }
    
    internal static string LocalizedText1195733372() {
        return GetResourceManager().GetString(StringResolver.LookupString(1195733372), resourceCulture);
    }
    
    internal static string LocalizedText1195733334() {
        return GetResourceManager().GetString(StringResolver.LookupString(1195733334), resourceCulture);
    }
    
    internal static string LocalizedText1195733258() {
        return GetResourceManager().GetString(StringResolver.LookupString(1195733258), resourceCulture);
    }
    
    internal static string LocalizedText1195733485() {
        return GetResourceManager().GetString(StringResolver.LookupString(1195733485), resourceCulture);
    }
    
    internal static string LocalizedText1195733446() {
        return GetResourceManager().GetString(StringResolver.LookupString(1195733446), resourceCulture);
    }
}
