internal sealed partial class ResourceStrings {
    
    internal static string String301() {
        return GetResourceManager().GetString(ResourceKeys.GetKey(1836803524), dje_zU6RAM8QSJEY5332_ejd);
    }
    
    internal static string String302() {
        return GetResourceManager().GetString(ResourceKeys.GetKey(1836803582), dje_zU6RAM8QSJEY5332_ejd);
    }
    
    internal static string String303() {
        return GetResourceManager().GetString(ResourceKeys.GetKey(1836803352), dje_zU6RAM8QSJEY5332_ejd);
    }
    
    internal static string String304() {
        return GetResourceManager().GetString(ResourceKeys.GetKey(1836803372), dje_zU6RAM8QSJEY5332_ejd);
    }
    
    internal static string String305() {
        return GetResourceManager().GetString(ResourceKeys.GetKey(1836803381), dje_zU6RAM8QSJEY5332_ejd);
    }
    
    internal static string String306() {
        return GetResourceManager().GetString(ResourceKeys.GetKey(1836803448), dje_zU6RAM8QSJEY5332_ejd);
    }
    
    internal static string String307() {
        return GetResourceManager().GetString(ResourceKeys.GetKey(1836803738), dje_zU6RAM8QSJEY5332_ejd);
    }
    
    internal static string String308() {
        return GetResourceManager().GetString(ResourceKeys.GetKey(1836803759), dje_zU6RAM8QSJEY5332_ejd);
    }
    
    internal static string String309() {
        return GetResourceManager().GetString(ResourceKeys.GetKey(1836803766), dje_zU6RAM8QSJEY5332_ejd);
    }
    
    internal static string String310() {
        return GetResourceManager().GetString(ResourceKeys.GetKey(1836803814), dje_zU6RAM8QSJEY5332_ejd);
    }
    
    internal static string String311() {
        return GetResourceManager().GetString(ResourceKeys.GetKey(1836803615), dje_zU6RAM8QSJEY5332_ejd);
    }
    
    internal static string String312() {
        return GetResourceManager().GetString(ResourceKeys.GetKey(1836803618), dje_zU6RAM8QSJEY5332_ejd);
    }
    
    internal static string String313() {
        return GetResourceManager().GetString(ResourceKeys.GetKey(1836803658), dje_zU6RAM8QSJEY5332_ejd);
    }
    
    internal static string String314() {
        return GetResourceManager().GetString(ResourceKeys.GetKey(1836803667), dje_zU6RAM8QSJEY5332_ejd);
    }
    
    internal static string String315() {
        return GetResourceManager().GetString(ResourceKeys.GetKey(1836803704), dje_zU6RAM8QSJEY5332_ejd);
    }
    
    internal static string String316() {
        return GetResourceManager().GetString(ResourceKeys.GetKey(1836803970), dje_zU6RAM8QSJEY5332_ejd);
    }
    
    internal static string String317() {
        return GetResourceManager().GetString(ResourceKeys.GetKey(1836804013), dje_zU6RAM8QSJEY5332_ejd);
    }
    
    internal static string String318() {
        return GetResourceManager().GetString(ResourceKeys.GetKey(1836804029), dje_zU6RAM8QSJEY5332_ejd);
    }
    
    internal static string String319() {
        return GetResourceManager().GetString(ResourceKeys.GetKey(1836804045), dje_zU6RAM8QSJEY5332_ejd);
    }
    
    internal static string String320() {
        return GetResourceManager().GetString(ResourceKeys.GetKey(1836804054), dje_zU6RAM8QSJEY5332_ejd);
    }
    
    internal static string String321() {
        return GetResourceManager().GetString(ResourceKeys.GetKey(1836804085), dje_zU6RAM8QSJEY5332_ejd);
    }
    
    internal static string String322() {
        return GetResourceManager().GetString(ResourceKeys.GetKey(1836803871), dje_zU6RAM8QSJEY5332_ejd);
    }
    
    internal static string String323() {
        return GetResourceManager().GetString(ResourceKeys.GetKey(1836803875), dje_zU6RAM8QSJEY5332_ejd);
    }
    
    internal static string String324() {
        return GetResourceManager().GetString(ResourceKeys.GetKey(1836803902), dje_zU6RAM8QSJEY5332_ejd);
    }
    
    internal static string String325() {
        return GetResourceManager().GetString(ResourceKeys.GetKey(1836803930), dje_zU6RAM8QSJEY5332_ejd);
    }
    
    internal static string String326() {
        return GetResourceManager().GetString(ResourceKeys.GetKey(1836803955), dje_zU6RAM8QSJEY5332_ejd);
    }
    
    internal static string String327() {
        return GetResourceManager().GetString(ResourceKeys.GetKey(1836802193), dje_zU6RAM8QSJEY5332_ejd);
    }
    
    internal static string String328() {
        return GetResourceManager().GetString(ResourceKeys.GetKey(1836802234), dje_zU6RAM8QSJEY5332_ejd);
    }
    
    internal static string String329() {
        return GetResourceManager().GetString(ResourceKeys.GetKey(1836802264), dje_zU6RAM8QSJEY5332_ejd);
    }
    
    internal static string String330() {
        return GetResourceManager().GetString(ResourceKeys.GetKey(1836802299), dje_zU6RAM8QSJEY5332_ejd);
    }
    
    internal static string String331() {
        return GetResourceManager().GetString(ResourceKeys.GetKey(1836802061), dje_zU6RAM8QSJEY5332_ejd);
    }
    
    internal static string String332() {
        return GetResourceManager().GetString(ResourceKeys.GetKey(1836802072), dje_zU6RAM8QSJEY5332_ejd);
    }
    
    internal static string String333() {
        return GetResourceManager().GetString(ResourceKeys.GetKey(1836802105), dje_zU6RAM8QSJEY5332_ejd);
    }
    
    internal static string String334() {
        return GetResourceManager().GetString(ResourceKeys.GetKey(1836802136), dje_zU6RAM8QSJEY5332_ejd);
    }
    
    internal static string String335() {
        return GetResourceManager().GetString(ResourceKeys.GetKey(1836802153), dje_zU6RAM8QSJEY5332_ejd);
    }
    
    internal static string String336() {
        return GetResourceManager().GetString(ResourceKeys.GetKey(1836802175), dje_zU6RAM8QSJEY5332_ejd);
    }
    
    internal static string String337() {
        return GetResourceManager().GetString(ResourceKeys.GetKey(1836802435), dje_zU6RAM8QSJEY5332_ejd);
    }
    
    internal static string String338() {
        return GetResourceManager().GetString(ResourceKeys.GetKey(1836802494), dje_zU6RAM8QSJEY5332_ejd);
    }
    
    internal static string String339() {
        return GetResourceManager().GetString(ResourceKeys.GetKey(1836802536), dje_zU6RAM8QSJEY5332_ejd);
    }
    
    internal static string String340() {
        return GetResourceManager().GetString(ResourceKeys.GetKey(1836802546), dje_zU6RAM8QSJEY5332_ejd);
    }
    
    internal static string String341() {
        return GetResourceManager().GetString(ResourceKeys.GetKey(1836802333), dje_zU6RAM8QSJEY5332_ejd);
    }
    
    internal static string String342() {
        return GetResourceManager().GetString(ResourceKeys.GetKey(1836802362), dje_zU6RAM8QSJEY5332_ejd);
    }
    
    internal static string String343() {
        return GetResourceManager().GetString(ResourceKeys.GetKey(1836802380), dje_zU6RAM8QSJEY5332_ejd);
    }
    
    internal static string String344() {
        return GetResourceManager().GetString(ResourceKeys.GetKey(1836802427), dje_zU6RAM8QSJEY5332_ejd);
    }
    
    internal static string String345() {
        return GetResourceManager().GetString(ResourceKeys.GetKey(1836802717), dje_zU6RAM8QSJEY5332_ejd);
    }
    
    internal static string String346() {
        return GetResourceManager().GetString(ResourceKeys.GetKey(1836802724), dje_zU6RAM8QSJEY5332_ejd);
    }
    
    internal static string String347() {
        return GetResourceManager().GetString(ResourceKeys.GetKey(1836802775), dje_zU6RAM8QSJEY5332_ejd);
    }
    
    internal static string String348() {
        return GetResourceManager().GetString(ResourceKeys.GetKey(1836802571), dje_zU6RAM8QSJEY5332_ejd);
    }
    
    internal static string String349() {
        return GetResourceManager().GetString(ResourceKeys.GetKey(1836802598), dje_zU6RAM8QSJEY5332_ejd);
    }
    
    internal static string String350() {
        return GetResourceManager().GetString(ResourceKeys.GetKey(1836802615), dje_zU6RAM8QSJEY5332_ejd);
    }
    
    internal static string String351() {
        return GetResourceManager().GetString(ResourceKeys.GetKey(1836802641), dje_zU6RAM8QSJEY5332_ejd);
    }
    
    internal static string String352() {
        return GetResourceManager().GetString(ResourceKeys.GetKey(1836802972), dje_zU6RAM8QSJEY5332_ejd);
    }
    
    internal static string String353() {
        return GetResourceManager().GetString(ResourceKeys.GetKey(1836802991), dje_zU6RAM8QSJEY5332_ejd);
    }
    
    internal static string String354() {
        return GetResourceManager().GetString(ResourceKeys.GetKey(1836803008), dje_zU6RAM8QSJEY5332_ejd);
    }
    
    internal static string String355() {
        return GetResourceManager().GetString(ResourceKeys.GetKey(1836803046), dje_zU6RAM8QSJEY5332_ejd);
    }
    
    internal static string String356() {
        return GetResourceManager().GetString(ResourceKeys.GetKey(1836802829), dje_zU6RAM8QSJEY5332_ejd);
    }
    
    internal static string String357() {
        return GetResourceManager().GetString(ResourceKeys.GetKey(1836802855), dje_zU6RAM8QSJEY5332_ejd);
    }
    
    internal static string String358() {
        return GetResourceManager().GetString(ResourceKeys.GetKey(1836802911), dje_zU6RAM8QSJEY5332_ejd);
    }
    
    internal static string String359() {
        return GetResourceManager().GetString(ResourceKeys.GetKey(1836802929), dje_zU6RAM8QSJEY5332_ejd);
    }
    
    internal static string String360() {
        return GetResourceManager().GetString(ResourceKeys.GetKey(1836805268), dje_zU6RAM8QSJEY5332_ejd);
    }
    
    internal static string String361() {
        return GetResourceManager().GetString(ResourceKeys.GetKey(1836805342), dje_zU6RAM8QSJEY5332_ejd);
    }
    
    internal static string String362() {
        return GetResourceManager().GetString(ResourceKeys.GetKey(1836805367), dje_zU6RAM8QSJEY5332_ejd);
    }
    
    internal static string String363() {
        return GetResourceManager().GetString(ResourceKeys.GetKey(1836805154), dje_zU6RAM8QSJEY5332_ejd);
    }
    
    internal static string String364() {
        return GetResourceManager().GetString(ResourceKeys.GetKey(1836805203), dje_zU6RAM8QSJEY5332_ejd);
    }
    
    internal static string String365() {
        return GetResourceManager().GetString(ResourceKeys.GetKey(1836805515), dje_zU6RAM8QSJEY5332_ejd);
    }
    
    internal static string String366() {
        return GetResourceManager().GetString(ResourceKeys.GetKey(1836805540), dje_zU6RAM8QSJEY5332_ejd);
    }
    
    internal static string String367() {
        return GetResourceManager().GetString(ResourceKeys.GetKey(1836805600), dje_zU6RAM8QSJEY5332_ejd);
    }
    
    internal static string String368() {
        return GetResourceManager().GetString(ResourceKeys.GetKey(1836805383), dje_zU6RAM8QSJEY5332_ejd);
    }
    
    internal static string String369() {
        return GetResourceManager().GetString(ResourceKeys.GetKey(1836805437), dje_zU6RAM8QSJEY5332_ejd);
    }
    
    internal static string String370() {
        return GetResourceManager().GetString(ResourceKeys.GetKey(1836805457), dje_zU6RAM8QSJEY5332_ejd);
    }
}
