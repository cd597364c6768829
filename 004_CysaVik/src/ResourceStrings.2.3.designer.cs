internal sealed partial class ResourceStrings {
    
    internal static string Text01() {
        return GetResourceManager().GetString(StringDecryptor.Decrypt(-361122766), resourceCulture);
    }
    
    internal static string Text02() {
        return GetResourceManager().GetString(StringDecryptor.Decrypt(-361122792), resourceCulture);
    }
    
    internal static string Text03() {
        return GetResourceManager().GetString(StringDecryptor.Decrypt(-361122809), resourceCulture);
    }
    
    internal static string Text04() {
        return GetResourceManager().GetString(StringDecryptor.Decrypt(-361122575), resourceCulture);
    }
    
    internal static string Text05() {
        return GetResourceManager().GetString(StringDecryptor.Decrypt(-361122604), resourceCulture);
    }
    
    internal static string Text06() {
        return GetResourceManager().GetString(StringDecryptor.Decrypt(-361122644), resourceCulture);
    }
    
    internal static string Text07() {
        return GetResourceManager().GetString(StringDecryptor.Decrypt(-361122686), resourceCulture);
    }
    
    internal static string Text08() {
        return GetResourceManager().GetString(StringDecryptor.Decrypt(-361121976), resourceCulture);
    }
    
    internal static string Text09() {
        return GetResourceManager().GetString(StringDecryptor.Decrypt(-361122001), resourceCulture);
    }
    
    internal static string Text10() {
        return GetResourceManager().GetString(StringDecryptor.Decrypt(-361122030), resourceCulture);
    }
    
    internal static string Text11() {
        return GetResourceManager().GetString(StringDecryptor.Decrypt(-361121807), resourceCulture);
    }
    
    internal static string Text12() {
        return GetResourceManager().GetString(StringDecryptor.Decrypt(-361121829), resourceCulture);
    }
    
    internal static string Text13() {
        return GetResourceManager().GetString(StringDecryptor.Decrypt(-361121863), resourceCulture);
    }
    
    internal static string Text14() {
        return GetResourceManager().GetString(StringDecryptor.Decrypt(-361121886), resourceCulture);
    }
    
    internal static string Text15() {
        return GetResourceManager().GetString(StringDecryptor.Decrypt(-361121915), resourceCulture);
    }
    
    internal static string Text16() {
        return GetResourceManager().GetString(StringDecryptor.Decrypt(-361122209), resourceCulture);
    }
    
    internal static string Text17() {
        return GetResourceManager().GetString(StringDecryptor.Decrypt(-361122243), resourceCulture);
    }
    
    internal static string Text18() {
        return GetResourceManager().GetString(StringDecryptor.Decrypt(-361122300), resourceCulture);
    }
    
    internal static string Text19() {
        return GetResourceManager().GetString(StringDecryptor.Decrypt(-361122069), resourceCulture);
    }
    
    internal static string Text20() {
        return GetResourceManager().GetString(StringDecryptor.Decrypt(-361122092), resourceCulture);
    }
    
    internal static string Text21() {
        return GetResourceManager().GetString(StringDecryptor.Decrypt(-361122108), resourceCulture);
    }
    
    internal static string Text22() {
        return GetResourceManager().GetString(StringDecryptor.Decrypt(-361122131), resourceCulture);
    }
    
    internal static string Text23() {
        return GetResourceManager().GetString(StringDecryptor.Decrypt(-361122159), resourceCulture);
    }
    
    internal static string Text24() {
        return GetResourceManager().GetString(StringDecryptor.Decrypt(-361122170), resourceCulture);
    }
    
    internal static string Text25() {
        return GetResourceManager().GetString(StringDecryptor.Decrypt(-361123472), resourceCulture);
    }
    
    internal static string Text26() {
        return GetResourceManager().GetString(StringDecryptor.Decrypt(-361123491), resourceCulture);
    }
    
    internal static string Text27() {
        return GetResourceManager().GetString(StringDecryptor.Decrypt(-361123516), resourceCulture);
    }
    
    internal static string Text28() {
        return GetResourceManager().GetString(StringDecryptor.Decrypt(-361123534), resourceCulture);
    }
    
    internal static string Text29() {
        return GetResourceManager().GetString(StringDecryptor.Decrypt(-361123567), resourceCulture);
    }
    
    internal static string Text30() {
        return GetResourceManager().GetString(StringDecryptor.Decrypt(-361123346), resourceCulture);
    }
    
    internal static string Text31() {
        return GetResourceManager().GetString(StringDecryptor.Decrypt(-361123396), resourceCulture);
    }
    
    internal static string Text32() {
        return GetResourceManager().GetString(StringDecryptor.Decrypt(-361123421), resourceCulture);
    }
    
    internal static string Text33() {
        return GetResourceManager().GetString(StringDecryptor.Decrypt(-361123443), resourceCulture);
    }
    
    internal static string Text34() {
        return GetResourceManager().GetString(StringDecryptor.Decrypt(-361123728), resourceCulture);
    }
    
    internal static string Text35() {
        return GetResourceManager().GetString(StringDecryptor.Decrypt(-361123755), resourceCulture);
    }
    
    internal static string Text36() {
        return GetResourceManager().GetString(StringDecryptor.Decrypt(-361123784), resourceCulture);
    }
    
    internal static string Text37() {
        return GetResourceManager().GetString(StringDecryptor.Decrypt(-361123800), resourceCulture);
    }
    
    internal static string Text38() {
        return GetResourceManager().GetString(StringDecryptor.Decrypt(-361123831), resourceCulture);
    }
    
    internal static string Text39() {
        return GetResourceManager().GetString(StringDecryptor.Decrypt(-361123589), resourceCulture);
    }
    
    internal static string Text40() {
        return GetResourceManager().GetString(StringDecryptor.Decrypt(-361123598), resourceCulture);
    }
    
    internal static string Text41() {
        return GetResourceManager().GetString(StringDecryptor.Decrypt(-361123622), resourceCulture);
    }
    
    internal static string Text42() {
        return GetResourceManager().GetString(StringDecryptor.Decrypt(-361123645), resourceCulture);
    }
    
    internal static string Text43() {
        return GetResourceManager().GetString(StringDecryptor.Decrypt(-361123668), resourceCulture);
    }
    
    internal static string Text44() {
        return GetResourceManager().GetString(StringDecryptor.Decrypt(-361123699), resourceCulture);
    }
    
    internal static string Text45() {
        return GetResourceManager().GetString(StringDecryptor.Decrypt(-361122950), resourceCulture);
    }
    
    internal static string Text46() {
        return GetResourceManager().GetString(StringDecryptor.Decrypt(-361123012), resourceCulture);
    }
    
    internal static string Text47() {
        return GetResourceManager().GetString(StringDecryptor.Decrypt(-361123049), resourceCulture);
    }
    
    internal static string Text48() {
        return GetResourceManager().GetString(StringDecryptor.Decrypt(-361123067), resourceCulture);
    }
    
    internal static string Text49() {
        return GetResourceManager().GetString(StringDecryptor.Decrypt(-361122820), resourceCulture);
    }
    
    internal static string Text50() {
        return GetResourceManager().GetString(StringDecryptor.Decrypt(-361122878), resourceCulture);
    }
    
    internal static string Text51() {
        return GetResourceManager().GetString(StringDecryptor.Decrypt(-361122911), resourceCulture);
    }
    
    internal static string Text52() {
        return GetResourceManager().GetString(StringDecryptor.Decrypt(-361122938), resourceCulture);
    }
    
    internal static string Text53() {
        return GetResourceManager().GetString(StringDecryptor.Decrypt(-361123230), resourceCulture);
    }
    
    internal static string Text54() {
        return GetResourceManager().GetString(StringDecryptor.Decrypt(-361123267), resourceCulture);
    }
    
    internal static string Text55() {
        return GetResourceManager().GetString(StringDecryptor.Decrypt(-361123285), resourceCulture);
    }
    
    internal static string Text56() {
        return GetResourceManager().GetString(StringDecryptor.Decrypt(-361123310), resourceCulture);
    }
    
    internal static string Text57() {
        return GetResourceManager().GetString(StringDecryptor.Decrypt(-361123088), resourceCulture);
    }
    
    internal static string Text58() {
        return GetResourceManager().GetString(StringDecryptor.Decrypt(-361123118), resourceCulture);
    }
    
    internal static string Text59() {
        return GetResourceManager().GetString(StringDecryptor.Decrypt(-361123131), resourceCulture);
    }
    
    internal static string Text60() {
        return GetResourceManager().GetString(StringDecryptor.Decrypt(-361123159), resourceCulture);
    }
    
    internal static string Text61() {
        return GetResourceManager().GetString(StringDecryptor.Decrypt(-361123169), resourceCulture);
    }
    
    internal static string Text62() {
        return GetResourceManager().GetString(StringDecryptor.Decrypt(-361123187), resourceCulture);
    }
    
    internal static string Text63() {
        return GetResourceManager().GetString(StringDecryptor.Decrypt(-361124508), resourceCulture);
    }
    
    internal static string Text64() {
        return GetResourceManager().GetString(StringDecryptor.Decrypt(-361124563), resourceCulture);
    }
    
    internal static string Text65() {
        return GetResourceManager().GetString(StringDecryptor.Decrypt(-361124588), resourceCulture);
    }
    
    internal static string Text66() {
        return GetResourceManager().GetString(StringDecryptor.Decrypt(-361124363), resourceCulture);
    }
    
    internal static string Text67() {
        return GetResourceManager().GetString(StringDecryptor.Decrypt(-361124391), resourceCulture);
    }
    
    internal static string Text68() {
        return GetResourceManager().GetString(StringDecryptor.Decrypt(-361124440), resourceCulture);
    }
    
    internal static string Text69() {
        return GetResourceManager().GetString(StringDecryptor.Decrypt(-361124464), resourceCulture);
    }
    
    internal static string Text70() {
        return GetResourceManager().GetString(StringDecryptor.Decrypt(-361124476), resourceCulture);
    }
    
    internal static string Text71() {
        return GetResourceManager().GetString(StringDecryptor.Decrypt(-361124763), resourceCulture);
    }
    
    internal static string Text72() {
        return GetResourceManager().GetString(StringDecryptor.Decrypt(-361124780), resourceCulture);
    }
    
    internal static string Text73() {
        return GetResourceManager().GetString(StringDecryptor.Decrypt(-361124814), resourceCulture);
    }
    
    internal static string Text74() {
        return GetResourceManager().GetString(StringDecryptor.Decrypt(-361124856), resourceCulture);
    }
}
