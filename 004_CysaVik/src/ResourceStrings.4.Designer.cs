internal sealed partial class ResourceStrings {
    
    internal static string LocalizedString1836809622() {
        return GetResourceManager().GetString(ResourceKeys.dje_zZDL3L7PH_ejd(1836809622), dje_zU6RAM8QSJEY5332_ejd);
    }
    
    internal static string LocalizedString1836809668() {
        return GetResourceManager().GetString(ResourceKeys.dje_zZDL3L7PH_ejd(1836809668), dje_zU6RAM8QSJEY5332_ejd);
    }
    
    internal static string LocalizedString1836809710() {
        return GetResourceManager().GetString(ResourceKeys.dje_zZDL3L7PH_ejd(1836809710), dje_zU6RAM8QSJEY5332_ejd);
    }
    
    internal static string LocalizedString1836809713() {
        return GetResourceManager().GetString(ResourceKeys.dje_zZDL3L7PH_ejd(1836809713), dje_zU6RAM8QSJEY5332_ejd);
    }
    
    internal static string LocalizedString1836809479() {
        return GetResourceManager().GetString(ResourceKeys.dje_zZDL3L7PH_ejd(1836809479), dje_zU6RAM8QSJEY5332_ejd);
    }
    
    internal static string LocalizedString1836809506() {
        return GetResourceManager().GetString(ResourceKeys.dje_zZDL3L7PH_ejd(1836809506), dje_zU6RAM8QSJEY5332_ejd);
    }
    
    internal static string LocalizedString1836809562() {
        return GetResourceManager().GetString(ResourceKeys.dje_zZDL3L7PH_ejd(1836809562), dje_zU6RAM8QSJEY5332_ejd);
    }
    
    internal static string LocalizedString1836809588() {
        return GetResourceManager().GetString(ResourceKeys.dje_zZDL3L7PH_ejd(1836809588), dje_zU6RAM8QSJEY5332_ejd);
    }
    
    internal static string LocalizedString1836809918() {
        return GetResourceManager().GetString(ResourceKeys.dje_zZDL3L7PH_ejd(1836809918), dje_zU6RAM8QSJEY5332_ejd);
    }
    
    internal static string LocalizedString1836809945() {
        return GetResourceManager().GetString(ResourceKeys.dje_zZDL3L7PH_ejd(1836809945), dje_zU6RAM8QSJEY5332_ejd);
    }
    
    internal static string LocalizedString1836809956() {
        return GetResourceManager().GetString(ResourceKeys.dje_zZDL3L7PH_ejd(1836809956), dje_zU6RAM8QSJEY5332_ejd);
    }
    
    internal static string LocalizedString1836809735() {
        return GetResourceManager().GetString(ResourceKeys.dje_zZDL3L7PH_ejd(1836809735), dje_zU6RAM8QSJEY5332_ejd);
    }
    
    internal static string LocalizedString1836809773() {
        return GetResourceManager().GetString(ResourceKeys.dje_zZDL3L7PH_ejd(1836809773), dje_zU6RAM8QSJEY5332_ejd);
    }
    
    internal static string LocalizedString1836809807() {
        return GetResourceManager().GetString(ResourceKeys.dje_zZDL3L7PH_ejd(1836809807), dje_zU6RAM8QSJEY5332_ejd);
    }
    
    internal static string LocalizedString1836809812() {
        return GetResourceManager().GetString(ResourceKeys.dje_zZDL3L7PH_ejd(1836809812), dje_zU6RAM8QSJEY5332_ejd);
    }
    
    internal static string LocalizedString1836809843() {
        return GetResourceManager().GetString(ResourceKeys.dje_zZDL3L7PH_ejd(1836809843), dje_zU6RAM8QSJEY5332_ejd);
    }
    
    internal static string LocalizedString1836810153() {
        return GetResourceManager().GetString(ResourceKeys.dje_zZDL3L7PH_ejd(1836810153), dje_zU6RAM8QSJEY5332_ejd);
    }
    
    internal static string LocalizedString1836810187() {
        return GetResourceManager().GetString(ResourceKeys.dje_zZDL3L7PH_ejd(1836810187), dje_zU6RAM8QSJEY5332_ejd);
    }
    
    internal static string LocalizedString1836810226() {
        return GetResourceManager().GetString(ResourceKeys.dje_zZDL3L7PH_ejd(1836810226), dje_zU6RAM8QSJEY5332_ejd);
    }
    
    internal static string LocalizedString1836810013() {
        return GetResourceManager().GetString(ResourceKeys.dje_zZDL3L7PH_ejd(1836810013), dje_zU6RAM8QSJEY5332_ejd);
    }
    
    internal static string LocalizedString1836810018() {
        return GetResourceManager().GetString(ResourceKeys.dje_zZDL3L7PH_ejd(1836810018), dje_zU6RAM8QSJEY5332_ejd);
    }
    
    internal static string LocalizedString1836810034() {
        return GetResourceManager().GetString(ResourceKeys.dje_zZDL3L7PH_ejd(1836810034), dje_zU6RAM8QSJEY5332_ejd);
    }
    
    internal static string LocalizedString1836810075() {
        return GetResourceManager().GetString(ResourceKeys.dje_zZDL3L7PH_ejd(1836810075), dje_zU6RAM8QSJEY5332_ejd);
    }
    
    internal static string LocalizedString1836810087() {
        return GetResourceManager().GetString(ResourceKeys.dje_zZDL3L7PH_ejd(1836810087), dje_zU6RAM8QSJEY5332_ejd);
    }
    
    internal static string LocalizedString1836810096() {
        return GetResourceManager().GetString(ResourceKeys.dje_zZDL3L7PH_ejd(1836810096), dje_zU6RAM8QSJEY5332_ejd);
    }
    
    internal static string LocalizedString1836808326() {
        return GetResourceManager().GetString(ResourceKeys.dje_zZDL3L7PH_ejd(1836808326), dje_zU6RAM8QSJEY5332_ejd);
    }
    
    internal static string LocalizedString1836808363() {
        return GetResourceManager().GetString(ResourceKeys.dje_zZDL3L7PH_ejd(1836808363), dje_zU6RAM8QSJEY5332_ejd);
    }
    
    internal static string LocalizedString1836808370() {
        return GetResourceManager().GetString(ResourceKeys.dje_zZDL3L7PH_ejd(1836808370), dje_zU6RAM8QSJEY5332_ejd);
    }
    
    internal static string LocalizedString1836808388() {
        return GetResourceManager().GetString(ResourceKeys.dje_zZDL3L7PH_ejd(1836808388), dje_zU6RAM8QSJEY5332_ejd);
    }
    
    internal static string LocalizedString1836808423() {
        return GetResourceManager().GetString(ResourceKeys.dje_zZDL3L7PH_ejd(1836808423), dje_zU6RAM8QSJEY5332_ejd);
    }
    
    internal static string LocalizedString1836808216() {
        return GetResourceManager().GetString(ResourceKeys.dje_zZDL3L7PH_ejd(1836808216), dje_zU6RAM8QSJEY5332_ejd);
    }
    
    internal static string LocalizedString1836808266() {
        return GetResourceManager().GetString(ResourceKeys.dje_zZDL3L7PH_ejd(1836808266), dje_zU6RAM8QSJEY5332_ejd);
    }
    
    internal static string LocalizedString1836808277() {
        return GetResourceManager().GetString(ResourceKeys.dje_zZDL3L7PH_ejd(1836808277), dje_zU6RAM8QSJEY5332_ejd);
    }
    
    internal static string LocalizedString1836808315() {
        return GetResourceManager().GetString(ResourceKeys.dje_zZDL3L7PH_ejd(1836808315), dje_zU6RAM8QSJEY5332_ejd);
    }
    
    internal static string LocalizedString1836808582() {
        return GetResourceManager().GetString(ResourceKeys.dje_zZDL3L7PH_ejd(1836808582), dje_zU6RAM8QSJEY5332_ejd);
    }
    
    internal static string LocalizedString1836808611() {
        return GetResourceManager().GetString(ResourceKeys.dje_zZDL3L7PH_ejd(1836808611), dje_zU6RAM8QSJEY5332_ejd);
    }
    
    internal static string LocalizedString1836808654() {
        return GetResourceManager().GetString(ResourceKeys.dje_zZDL3L7PH_ejd(1836808654), dje_zU6RAM8QSJEY5332_ejd);
    }
    
    internal static string LocalizedString1836808670() {
        return GetResourceManager().GetString(ResourceKeys.dje_zZDL3L7PH_ejd(1836808670), dje_zU6RAM8QSJEY5332_ejd);
    }
    
    internal static string LocalizedString1836808703() {
        return GetResourceManager().GetString(ResourceKeys.dje_zZDL3L7PH_ejd(1836808703), dje_zU6RAM8QSJEY5332_ejd);
    }
    
    internal static string LocalizedString1836808461() {
        return GetResourceManager().GetString(ResourceKeys.dje_zZDL3L7PH_ejd(1836808461), dje_zU6RAM8QSJEY5332_ejd);
    }
    
    internal static string LocalizedString1836808452() {
        return GetResourceManager().GetString(ResourceKeys.dje_zZDL3L7PH_ejd(1836808452), dje_zU6RAM8QSJEY5332_ejd);
    }
    
    internal static string LocalizedString1836808492() {
        return GetResourceManager().GetString(ResourceKeys.dje_zZDL3L7PH_ejd(1836808492), dje_zU6RAM8QSJEY5332_ejd);
    }
    
    internal static string LocalizedString1836808501() {
        return GetResourceManager().GetString(ResourceKeys.dje_zZDL3L7PH_ejd(1836808501), dje_zU6RAM8QSJEY5332_ejd);
    }
    
    internal static string LocalizedString1836808538() {
        return GetResourceManager().GetString(ResourceKeys.dje_zZDL3L7PH_ejd(1836808538), dje_zU6RAM8QSJEY5332_ejd);
    }
    
    internal static string LocalizedString1836808571() {
        return GetResourceManager().GetString(ResourceKeys.dje_zZDL3L7PH_ejd(1836808571), dje_zU6RAM8QSJEY5332_ejd);
    }
    
    internal static string LocalizedString1836808844() {
        return GetResourceManager().GetString(ResourceKeys.dje_zZDL3L7PH_ejd(1836808844), dje_zU6RAM8QSJEY5332_ejd);
    }
    
    internal static string LocalizedString1836808906() {
        return GetResourceManager().GetString(ResourceKeys.dje_zZDL3L7PH_ejd(1836808906), dje_zU6RAM8QSJEY5332_ejd);
    }
    
    internal static string LocalizedString1836808929() {
        return GetResourceManager().GetString(ResourceKeys.dje_zZDL3L7PH_ejd(1836808929), dje_zU6RAM8QSJEY5332_ejd);
    }
    
    internal static string LocalizedString1836808947() {
        return GetResourceManager().GetString(ResourceKeys.dje_zZDL3L7PH_ejd(1836808947), dje_zU6RAM8QSJEY5332_ejd);
    }
    
    internal static string LocalizedString1836808714() {
        return GetResourceManager().GetString(ResourceKeys.dje_zZDL3L7PH_ejd(1836808714), dje_zU6RAM8QSJEY5332_ejd);
    }
    
    internal static string LocalizedString1836808756() {
        return GetResourceManager().GetString(ResourceKeys.dje_zZDL3L7PH_ejd(1836808756), dje_zU6RAM8QSJEY5332_ejd);
    }
    
    internal static string LocalizedString1836808791() {
        return GetResourceManager().GetString(ResourceKeys.dje_zZDL3L7PH_ejd(1836808791), dje_zU6RAM8QSJEY5332_ejd);
    }
    
    internal static string LocalizedString1836808816() {
        return GetResourceManager().GetString(ResourceKeys.dje_zZDL3L7PH_ejd(1836808816), dje_zU6RAM8QSJEY5332_ejd);
    }
    
    internal static string LocalizedString1836809108() {
        return GetResourceManager().GetString(ResourceKeys.dje_zZDL3L7PH_ejd(1836809108), dje_zU6RAM8QSJEY5332_ejd);
    }
    
    internal static string LocalizedString1836809163() {
        return GetResourceManager().GetString(ResourceKeys.dje_zZDL3L7PH_ejd(1836809163), dje_zU6RAM8QSJEY5332_ejd);
    }
    
    internal static string LocalizedString1836809181() {
        return GetResourceManager().GetString(ResourceKeys.dje_zZDL3L7PH_ejd(1836809181), dje_zU6RAM8QSJEY5332_ejd);
    }
    
    internal static string LocalizedString1836809188() {
        return GetResourceManager().GetString(ResourceKeys.dje_zZDL3L7PH_ejd(1836809188), dje_zU6RAM8QSJEY5332_ejd);
    }
    
    internal static string LocalizedString1836808966() {
        return GetResourceManager().GetString(ResourceKeys.dje_zZDL3L7PH_ejd(1836808966), dje_zU6RAM8QSJEY5332_ejd);
    }
    
    internal static string LocalizedString1836808996() {
        return GetResourceManager().GetString(ResourceKeys.dje_zZDL3L7PH_ejd(1836808996), dje_zU6RAM8QSJEY5332_ejd);
    }
    
    internal static string LocalizedString1836809011() {
        return GetResourceManager().GetString(ResourceKeys.dje_zZDL3L7PH_ejd(1836809011), dje_zU6RAM8QSJEY5332_ejd);
    }
    
    internal static string LocalizedString1836809055() {
        return GetResourceManager().GetString(ResourceKeys.dje_zZDL3L7PH_ejd(1836809055), dje_zU6RAM8QSJEY5332_ejd);
    }
    
    internal static string LocalizedString1836809065() {
        return GetResourceManager().GetString(ResourceKeys.dje_zZDL3L7PH_ejd(1836809065), dje_zU6RAM8QSJEY5332_ejd);
    }
    
    internal static string LocalizedString1836809083() {
        return GetResourceManager().GetString(ResourceKeys.dje_zZDL3L7PH_ejd(1836809083), dje_zU6RAM8QSJEY5332_ejd);
    }
    
    internal static string LocalizedString1836803218() {
        return GetResourceManager().GetString(ResourceKeys.dje_zZDL3L7PH_ejd(1836803218), dje_zU6RAM8QSJEY5332_ejd);
    }
    
    internal static string LocalizedString1836803291() {
        return GetResourceManager().GetString(ResourceKeys.dje_zZDL3L7PH_ejd(1836803291), dje_zU6RAM8QSJEY5332_ejd);
    }
    
    internal static string LocalizedString1836803298() {
        return GetResourceManager().GetString(ResourceKeys.dje_zZDL3L7PH_ejd(1836803298), dje_zU6RAM8QSJEY5332_ejd);
    }
    
    internal static string LocalizedString1836803075() {
        return GetResourceManager().GetString(ResourceKeys.dje_zZDL3L7PH_ejd(1836803075), dje_zU6RAM8QSJEY5332_ejd);
    }
    
    internal static string LocalizedString1836803119() {
        return GetResourceManager().GetString(ResourceKeys.dje_zZDL3L7PH_ejd(1836803119), dje_zU6RAM8QSJEY5332_ejd);
    }
    
    internal static string LocalizedString1836803166() {
        return GetResourceManager().GetString(ResourceKeys.dje_zZDL3L7PH_ejd(1836803166), dje_zU6RAM8QSJEY5332_ejd);
    }
    
    internal static string LocalizedString1836803174() {
        return GetResourceManager().GetString(ResourceKeys.dje_zZDL3L7PH_ejd(1836803174), dje_zU6RAM8QSJEY5332_ejd);
    }
    
    internal static string LocalizedString1836803186() {
        return GetResourceManager().GetString(ResourceKeys.dje_zZDL3L7PH_ejd(1836803186), dje_zU6RAM8QSJEY5332_ejd);
    }
    
    internal static string LocalizedString1836803475() {
        return GetResourceManager().GetString(ResourceKeys.dje_zZDL3L7PH_ejd(1836803475), dje_zU6RAM8QSJEY5332_ejd);
    }
    
    internal static string LocalizedString1836803490() {
        return GetResourceManager().GetString(ResourceKeys.dje_zZDL3L7PH_ejd(1836803490), dje_zU6RAM8QSJEY5332_ejd);
    }
}
