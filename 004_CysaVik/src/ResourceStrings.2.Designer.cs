/// <summary>
///   A strongly-typed resource class, for looking up localized strings, etc.
/// </summary>
internal sealed partial class ResourceStrings {
    
    internal static string LocalizedMessage01() {
        return GetResourceManager().GetString(ResourceStringDecoder.GetString(1164367977), resourceCulture);
    }
    
    internal static string LocalizedMessage02() {
        return GetResourceManager().GetString(ResourceStringDecoder.GetString(1164367947), resourceCulture);
    }
    
    internal static string LocalizedMessage03() {
        return GetResourceManager().GetString(ResourceStringDecoder.GetString(1164368037), resourceCulture);
    }
    
    internal static string LocalizedMessage04() {
        return GetResourceManager().GetString(ResourceStringDecoder.GetString(1164368015), resourceCulture);
    }
    
    internal static string LocalizedMessage05() {
        return GetResourceManager().GetString(ResourceStringDecoder.GetString(1164368122), resourceCulture);
    }
    
    internal static string LocalizedMessage06() {
        return GetResourceManager().GetString(ResourceStringDecoder.GetString(1164368109), resourceCulture);
    }
    
    internal static string LocalizedMessage07() {
        return GetResourceManager().GetString(ResourceStringDecoder.GetString(1164368095), resourceCulture);
    }
    
    internal static string LocalizedMessage08() {
        return GetResourceManager().GetString(ResourceStringDecoder.GetString(1164368066), resourceCulture);
    }
    
    internal static string LocalizedMessage09() {
        return GetResourceManager().GetString(ResourceStringDecoder.GetString(1164368692), resourceCulture);
    }
    
    internal static string LocalizedMessage10() {
        return GetResourceManager().GetString(ResourceStringDecoder.GetString(1164368674), resourceCulture);
    }
    
    internal static string LocalizedMessage11() {
        return GetResourceManager().GetString(ResourceStringDecoder.GetString(1164368680), resourceCulture);
    }
    
    internal static string LocalizedMessage12() {
        return GetResourceManager().GetString(ResourceStringDecoder.GetString(1164368669), resourceCulture);
    }
    
    internal static string LocalizedMessage13() {
        return GetResourceManager().GetString(ResourceStringDecoder.GetString(1164368757), resourceCulture);
    }
    
    internal static string LocalizedMessage14() {
        return GetResourceManager().GetString(ResourceStringDecoder.GetString(1164368751), resourceCulture);
    }
    
    internal static string LocalizedMessage15() {
        return GetResourceManager().GetString(ResourceStringDecoder.GetString(1164368704), resourceCulture);
    }
    
    internal static string LocalizedMessage16() {
        return GetResourceManager().GetString(ResourceStringDecoder.GetString(1164368816), resourceCulture);
    }
    
    internal static string LocalizedMessage17() {
        return GetResourceManager().GetString(ResourceStringDecoder.GetString(1164368789), resourceCulture);
    }
    
    internal static string LocalizedMessage18() {
        return GetResourceManager().GetString(ResourceStringDecoder.GetString(1164368780), resourceCulture);
    }
    
    internal static string LocalizedMessage19() {
        return GetResourceManager().GetString(ResourceStringDecoder.GetString(1164368864), resourceCulture);
    }
    
    internal static string LocalizedMessage20() {
        return GetResourceManager().GetString(ResourceStringDecoder.GetString(1164368836), resourceCulture);
    }
    
    internal static string LocalizedMessage21() {
        return GetResourceManager().GetString(ResourceStringDecoder.GetString(1164368842), resourceCulture);
    }
    
    internal static string LocalizedMessage22() {
        return GetResourceManager().GetString(ResourceStringDecoder.GetString(1164368425), resourceCulture);
    }
    
    internal static string LocalizedMessage23() {
        return GetResourceManager().GetString(ResourceStringDecoder.GetString(1164368389), resourceCulture);
    }
    
    internal static string LocalizedMessage24() {
        return GetResourceManager().GetString(ResourceStringDecoder.GetString(1164368501), resourceCulture);
    }
    
    internal static string LocalizedMessage25() {
        return GetResourceManager().GetString(ResourceStringDecoder.GetString(1164368474), resourceCulture);
    }
    
    internal static string LocalizedMessage26() {
        return GetResourceManager().GetString(ResourceStringDecoder.GetString(1164368573), resourceCulture);
    }
    
    internal static string LocalizedMessage27() {
        return GetResourceManager().GetString(ResourceStringDecoder.GetString(1164368553), resourceCulture);
    }
    
    internal static string LocalizedMessage28() {
        return GetResourceManager().GetString(ResourceStringDecoder.GetString(1164368518), resourceCulture);
    }
    
    internal static string LocalizedMessage29() {
        return GetResourceManager().GetString(ResourceStringDecoder.GetString(1164368629), resourceCulture);
    }
    
    internal static string LocalizedMessage30() {
        return GetResourceManager().GetString(ResourceStringDecoder.GetString(1164368597), resourceCulture);
    }
    
    internal static string LocalizedMessage31() {
        return GetResourceManager().GetString(ResourceStringDecoder.GetString(1164368581), resourceCulture);
    }
    
    internal static string LocalizedMessage32() {
        return GetResourceManager().GetString(ResourceStringDecoder.GetString(1164368587), resourceCulture);
    }
    
    internal static string LocalizedMessage33() {
        return GetResourceManager().GetString(ResourceStringDecoder.GetString(1164369186), resourceCulture);
    }
    
    internal static string LocalizedMessage34() {
        return GetResourceManager().GetString(ResourceStringDecoder.GetString(1164369170), resourceCulture);
    }
    
    internal static string LocalizedMessage35() {
        return GetResourceManager().GetString(ResourceStringDecoder.GetString(1164369155), resourceCulture);
    }
    
    internal static string LocalizedMessage36() {
        return GetResourceManager().GetString(ResourceStringDecoder.GetString(1164369254), resourceCulture);
    }
    
    internal static string LocalizedMessage37() {
        return GetResourceManager().GetString(ResourceStringDecoder.GetString(1164369217), resourceCulture);
    }
    
    internal static string LocalizedMessage38() {
        return GetResourceManager().GetString(ResourceStringDecoder.GetString(1164369341), resourceCulture);
    }
    
    internal static string LocalizedMessage39() {
        return GetResourceManager().GetString(ResourceStringDecoder.GetString(1164369320), resourceCulture);
    }
    
    internal static string LocalizedMessage40() {
        return GetResourceManager().GetString(ResourceStringDecoder.GetString(1164369286), resourceCulture);
    }
    
    internal static string LocalizedMessage41() {
        return GetResourceManager().GetString(ResourceStringDecoder.GetString(1164369407), resourceCulture);
    }
    
    internal static string LocalizedMessage42() {
        return GetResourceManager().GetString(ResourceStringDecoder.GetString(1164369374), resourceCulture);
    }
    
    internal static string LocalizedMessage43() {
        return GetResourceManager().GetString(ResourceStringDecoder.GetString(1164368945), resourceCulture);
    }
    
    internal static string LocalizedMessage44() {
        return GetResourceManager().GetString(ResourceStringDecoder.GetString(1164368915), resourceCulture);
    }
    
    internal static string LocalizedMessage45() {
        return GetResourceManager().GetString(ResourceStringDecoder.GetString(1164368906), resourceCulture);
    }
    
    internal static string LocalizedMessage46() {
        return GetResourceManager().GetString(ResourceStringDecoder.GetString(1164368996), resourceCulture);
    }
    
    internal static string LocalizedMessage47() {
        return GetResourceManager().GetString(ResourceStringDecoder.GetString(1164368980), resourceCulture);
    }
    
    internal static string LocalizedMessage48() {
        return GetResourceManager().GetString(ResourceStringDecoder.GetString(1164369075), resourceCulture);
    }
    
    internal static string LocalizedMessage49() {
        return GetResourceManager().GetString(ResourceStringDecoder.GetString(1164369062), resourceCulture);
    }
    
    internal static string LocalizedMessage50() {
        return GetResourceManager().GetString(ResourceStringDecoder.GetString(1164369064), resourceCulture);
    }
    
    internal static string LocalizedMessage51() {
        return GetResourceManager().GetString(ResourceStringDecoder.GetString(1164369049), resourceCulture);
    }
    
    internal static string LocalizedMessage52() {
        return GetResourceManager().GetString(ResourceStringDecoder.GetString(1164369034), resourceCulture);
    }
    
    internal static string LocalizedMessage53() {
        return GetResourceManager().GetString(ResourceStringDecoder.GetString(1164369148), resourceCulture);
    }
    
    internal static string LocalizedMessage54() {
        return GetResourceManager().GetString(ResourceStringDecoder.GetString(1164369109), resourceCulture);
    }
    
    internal static string LocalizedMessage55() {
        return GetResourceManager().GetString(ResourceStringDecoder.GetString(1164369103), resourceCulture);
    }
    
    internal static string LocalizedMessage56() {
        return GetResourceManager().GetString(ResourceStringDecoder.GetString(1164369721), resourceCulture);
    }
    
    internal static string LocalizedMessage57() {
        return GetResourceManager().GetString(ResourceStringDecoder.GetString(1164369706), resourceCulture);
    }
    
    internal static string LocalizedMessage58() {
        return GetResourceManager().GetString(ResourceStringDecoder.GetString(1164369666), resourceCulture);
    }
    
    internal static string LocalizedMessage59() {
        return GetResourceManager().GetString(ResourceStringDecoder.GetString(1164369767), resourceCulture);
    }
    
    internal static string LocalizedMessage60() {
        return GetResourceManager().GetString(ResourceStringDecoder.GetString(1164369770), resourceCulture);
    }
    
    internal static string LocalizedMessage61() {
        return GetResourceManager().GetString(ResourceStringDecoder.GetString(1164369755), resourceCulture);
    }
    
    internal static string LocalizedMessage62() {
        return GetResourceManager().GetString(ResourceStringDecoder.GetString(1164369742), resourceCulture);
    }
    
    internal static string LocalizedMessage63() {
        return GetResourceManager().GetString(ResourceStringDecoder.GetString(1164369837), resourceCulture);
    }
    
    internal static string LocalizedMessage64() {
        return GetResourceManager().GetString(ResourceStringDecoder.GetString(1164369805), resourceCulture);
    }
    
    internal static string LocalizedMessage65() {
        return GetResourceManager().GetString(ResourceStringDecoder.GetString(1164369901), resourceCulture);
    }
    
    internal static string LocalizedMessage66() {
        return GetResourceManager().GetString(ResourceStringDecoder.GetString(1164369865), resourceCulture);
    }
    
    internal static string LocalizedMessage67() {
        return GetResourceManager().GetString(ResourceStringDecoder.GetString(1164369440), resourceCulture);
    }
    
    internal static string LocalizedMessage68() {
        return GetResourceManager().GetString(ResourceStringDecoder.GetString(1164369431), resourceCulture);
    }
    
    internal static string LocalizedMessage69() {
        return GetResourceManager().GetString(ResourceStringDecoder.GetString(1164369416), resourceCulture);
    }
    
    internal static string LocalizedMessage70() {
        return GetResourceManager().GetString(ResourceStringDecoder.GetString(1164369532), resourceCulture);
    }
    
    internal static string LocalizedMessage71() {
        return GetResourceManager().GetString(ResourceStringDecoder.GetString(1164369519), resourceCulture);
    }
    
    internal static string LocalizedMessage72() {
        return GetResourceManager().GetString(ResourceStringDecoder.GetString(1164369473), resourceCulture);
    }
    
    internal static string LocalizedMessage73() {
        return GetResourceManager().GetString(ResourceStringDecoder.GetString(1164369581), resourceCulture);
    }
    
    internal static string LocalizedMessage74() {
        return GetResourceManager().GetString(ResourceStringDecoder.GetString(1164369565), resourceCulture);
    }
    
    internal static string LocalizedMessage75() {
        return GetResourceManager().GetString(ResourceStringDecoder.GetString(1164369551), resourceCulture);
    }
    
    internal static string LocalizedMessage76() {
        return GetResourceManager().GetString(ResourceStringDecoder.GetString(1164369651), resourceCulture);
    }
}
