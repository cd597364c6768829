internal sealed partial class LocalizedStrings {
   
    internal static string Resource1195723058() {
            return GetResourceManager().GetString(StringResolver.LookupString(1195723058), resourceCulture);
        }
    internal static string Resource1195723012() {
            return GetResourceManager().GetString(StringResolver.LookupString(1195723012), resourceCulture);
        }
    internal static string Resource1195723038() {
            return GetResourceManager().GetString(StringResolver.LookupString(1195723038), resourceCulture);
        }
    internal static string Resource1195723243() {
            return GetResourceManager().GetString(StringResolver.LookupString(1195723243), resourceCulture);
        }
    internal static string Resource1195723251() {
            return GetResourceManager().GetString(StringResolver.LookupString(1195723251), resourceCulture);
        }
    internal static string Resource1195723225() {
            return GetResourceManager().GetString(StringResolver.LookupString(1195723225), resourceCulture);
        }
    internal static string Resource1195723174() {
            return GetResourceManager().GetString(StringResolver.LookupString(1195723174), resourceCulture);
        }
    internal static string Resource1195723190() {
            return GetResourceManager().GetString(StringResolver.LookupString(1195723190), resourceCulture);
        }
    internal static string Resource1195723155() {
            return GetResourceManager().GetString(StringResolver.LookupString(1195723155), resourceCulture);
        }
    internal static string Resource1195723386() {
            return GetResourceManager().GetString(StringResolver.LookupString(1195723386), resourceCulture);
        }
    internal static string Resource1195723334() {
            return GetResourceManager().GetString(StringResolver.LookupString(1195723334), resourceCulture);
        }
    internal static string Resource1195723298() {
            return GetResourceManager().GetString(StringResolver.LookupString(1195723298), resourceCulture);
        }
    internal static string Resource1195723324() {
            return GetResourceManager().GetString(StringResolver.LookupString(1195723324), resourceCulture);
        }
    internal static string Resource1195723295() {
            return GetResourceManager().GetString(StringResolver.LookupString(1195723295), resourceCulture);
        }
    internal static string Resource1195723491() {
            return GetResourceManager().GetString(StringResolver.LookupString(1195723491), resourceCulture);
        }
    internal static string Resource1195723507() {
            return GetResourceManager().GetString(StringResolver.LookupString(1195723507), resourceCulture);
        }
    internal static string Resource1195723436() {
            return GetResourceManager().GetString(StringResolver.LookupString(1195723436), resourceCulture);
        }
    internal static string Resource1195723403() {
            return GetResourceManager().GetString(StringResolver.LookupString(1195723403), resourceCulture);
        }
    internal static string Resource1195723423() {
            return GetResourceManager().GetString(StringResolver.LookupString(1195723423), resourceCulture);
        }
    internal static string Resource1195723616() {
            return GetResourceManager().GetString(StringResolver.LookupString(1195723616), resourceCulture);
        }
    internal static string Resource1195723635() {
            return GetResourceManager().GetString(StringResolver.LookupString(1195723635), resourceCulture);
        }
    internal static string Resource1195723603() {
            return GetResourceManager().GetString(StringResolver.LookupString(1195723603), resourceCulture);
        }
    internal static string Resource1195723555() {
            return GetResourceManager().GetString(StringResolver.LookupString(1195723555), resourceCulture);
        }
    internal static string Resource1195723581() {
            return GetResourceManager().GetString(StringResolver.LookupString(1195723581), resourceCulture);
        }
    internal static string Resource1195723524() {
            return GetResourceManager().GetString(StringResolver.LookupString(1195723524), resourceCulture);
        }
    internal static string Resource1195723540() {
            return GetResourceManager().GetString(StringResolver.LookupString(1195723540), resourceCulture);
        }
    internal static string Resource1195723749() {
            return GetResourceManager().GetString(StringResolver.LookupString(1195723749), resourceCulture);
        }
    internal static string Resource1195723712() {
            return GetResourceManager().GetString(StringResolver.LookupString(1195723712), resourceCulture);
        }
    internal static string Resource1195723687() {
            return GetResourceManager().GetString(StringResolver.LookupString(1195723687), resourceCulture);
        }
    internal static string Resource1195723659() {
            return GetResourceManager().GetString(StringResolver.LookupString(1195723659), resourceCulture);
        }
    internal static string Resource1195723678() {
            return GetResourceManager().GetString(StringResolver.LookupString(1195723678), resourceCulture);
        }
    internal static string Resource1195725920() {
            return GetResourceManager().GetString(StringResolver.LookupString(1195725920), resourceCulture);
        }
    internal static string Resource1195725897() {
            return GetResourceManager().GetString(StringResolver.LookupString(1195725897), resourceCulture);
        }
    internal static string Resource1195725864() {
            return GetResourceManager().GetString(StringResolver.LookupString(1195725864), resourceCulture);
        }
    internal static string Resource1195725879() {
            return GetResourceManager().GetString(StringResolver.LookupString(1195725879), resourceCulture);
        }
    internal static string Resource1195725845() {
            return GetResourceManager().GetString(StringResolver.LookupString(1195725845), resourceCulture);
        }
    internal static string Resource1195726076() {
            return GetResourceManager().GetString(StringResolver.LookupString(1195726076), resourceCulture);
        }
    internal static string Resource1195726018() {
            return GetResourceManager().GetString(StringResolver.LookupString(1195726018), resourceCulture);
        }
    internal static string Resource1195726034() {
            return GetResourceManager().GetString(StringResolver.LookupString(1195726034), resourceCulture);
        }
    internal static string Resource1195726005() {
            return GetResourceManager().GetString(StringResolver.LookupString(1195726005), resourceCulture);
        }
    internal static string Resource1195725952() {
            return GetResourceManager().GetString(StringResolver.LookupString(1195725952), resourceCulture);
        }
    internal static string Resource1195725982() {
            return GetResourceManager().GetString(StringResolver.LookupString(1195725982), resourceCulture);
        }
    internal static string Resource1195726191() {
            return GetResourceManager().GetString(StringResolver.LookupString(1195726191), resourceCulture);
        }
    internal static string Resource1195726204() {
            return GetResourceManager().GetString(StringResolver.LookupString(1195726204), resourceCulture);
        }
    internal static string Resource1195726154() {
            return GetResourceManager().GetString(StringResolver.LookupString(1195726154), resourceCulture);
        }
    internal static string Resource1195726163() {
            return GetResourceManager().GetString(StringResolver.LookupString(1195726163), resourceCulture);
        }
    internal static string Resource1195726137() {
            return GetResourceManager().GetString(StringResolver.LookupString(1195726137), resourceCulture);
        }
    internal static string Resource1195726095() {
            return GetResourceManager().GetString(StringResolver.LookupString(1195726095), resourceCulture);
        }
    internal static string Resource1195726108() {
            return GetResourceManager().GetString(StringResolver.LookupString(1195726108), resourceCulture);
        }
    internal static string Resource1195726308() {
            return GetResourceManager().GetString(StringResolver.LookupString(1195726308), resourceCulture);
        }
    internal static string Resource1195726273() {
            return GetResourceManager().GetString(StringResolver.LookupString(1195726273), resourceCulture);
        }
    internal static string Resource1195726300() {
            return GetResourceManager().GetString(StringResolver.LookupString(1195726300), resourceCulture);
        }
    internal static string Resource1195726253() {
            return GetResourceManager().GetString(StringResolver.LookupString(1195726253), resourceCulture);
        }
    internal static string Resource1195726264() {
            return GetResourceManager().GetString(StringResolver.LookupString(1195726264), resourceCulture);
        }
    internal static string Resource1195726235() {
            return GetResourceManager().GetString(StringResolver.LookupString(1195726235), resourceCulture);
        }
    internal static string Resource1195726459() {
            return GetResourceManager().GetString(StringResolver.LookupString(1195726459), resourceCulture);
        }
    internal static string Resource1195726427() {
            return GetResourceManager().GetString(StringResolver.LookupString(1195726427), resourceCulture);
        }
    internal static string Resource1195726399() {
            return GetResourceManager().GetString(StringResolver.LookupString(1195726399), resourceCulture);
        }
    internal static string Resource1195726342() {
            return GetResourceManager().GetString(StringResolver.LookupString(1195726342), resourceCulture);
        }
    internal static string Resource1195726353() {
            return GetResourceManager().GetString(StringResolver.LookupString(1195726353), resourceCulture);
        }
    internal static string Resource1195726590() {
            return GetResourceManager().GetString(StringResolver.LookupString(1195726590), resourceCulture);
        }
    internal static string Resource1195726538() {
            return GetResourceManager().GetString(StringResolver.LookupString(1195726538), resourceCulture);
        }
    internal static string Resource1195726553() {
            return GetResourceManager().GetString(StringResolver.LookupString(1195726553), resourceCulture);
        }
    internal static string Resource1195726503() {
            return GetResourceManager().GetString(StringResolver.LookupString(1195726503), resourceCulture);
        }
    internal static string Resource1195726491() {
            return GetResourceManager().GetString(StringResolver.LookupString(1195726491), resourceCulture);
        }
    internal static string Resource1195726699() {
            return GetResourceManager().GetString(StringResolver.LookupString(1195726699), resourceCulture);
        }
    internal static string Resource1195726713() {
            return GetResourceManager().GetString(StringResolver.LookupString(1195726713), resourceCulture);
        }
    internal static string Resource1195726709() {
            return GetResourceManager().GetString(StringResolver.LookupString(1195726709), resourceCulture);
        }
    internal static string Resource1195726673() {
            return GetResourceManager().GetString(StringResolver.LookupString(1195726673), resourceCulture);
        }
    internal static string Resource1195726638() {
            return GetResourceManager().GetString(StringResolver.LookupString(1195726638), resourceCulture);
        }
    internal static string Resource1195726607() {
            return GetResourceManager().GetString(StringResolver.LookupString(1195726607), resourceCulture);
        }
    internal static string Resource1195726841() {
            return GetResourceManager().GetString(StringResolver.LookupString(1195726841), resourceCulture);
        }
    internal static string Resource1195726808() {
            return GetResourceManager().GetString(StringResolver.LookupString(1195726808), resourceCulture);
        }
    internal static string Resource1195726759() {
            return GetResourceManager().GetString(StringResolver.LookupString(1195726759), resourceCulture);
        }
    internal static string Resource1195726720() {
            return GetResourceManager().GetString(StringResolver.LookupString(1195726720), resourceCulture);
        }
    internal static string Resource1195726742() {
            return GetResourceManager().GetString(StringResolver.LookupString(1195726742), resourceCulture);
        }
}
