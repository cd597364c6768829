internal sealed partial class ResourceStrings {

    internal static string Message01() {
        return GetResourceManager().GetString(ResourceStringDecoder.GetString(1164361892), resourceCulture);
    }

    internal static string Message02() {
        return GetResourceManager().GetString(ResourceStringDecoder.GetString(1164361876), resourceCulture);
    }

    internal static string Message03() {
        return GetResourceManager().GetString(ResourceStringDecoder.GetString(1164361974), resourceCulture);
    }

    internal static string Message04() {
        return GetResourceManager().GetString(ResourceStringDecoder.GetString(1164361954), resourceCulture);
    }

    internal static string Message05() {
        return GetResourceManager().GetString(ResourceStringDecoder.GetString(1164361948), resourceCulture);
    }

    internal static string Message06() {
        return GetResourceManager().GetString(ResourceStringDecoder.GetString(1164362545), resourceCulture);
    }

    internal static string Message07() {
        return GetResourceManager().GetString(ResourceStringDecoder.GetString(1164362539), resourceCulture);
    }

    internal static string Message08() {
        return GetResourceManager().GetString(ResourceStringDecoder.GetString(1164362496), resourceCulture);
    }

    internal static string Message09() {
        return GetResourceManager().GetString(ResourceStringDecoder.GetString(1164362605), resourceCulture);
    }

    internal static string Message10() {
        return GetResourceManager().GetString(ResourceStringDecoder.GetString(1164362687), resourceCulture);
    }

    internal static string Message11() {
        return GetResourceManager().GetString(ResourceStringDecoder.GetString(1164362646), resourceCulture);
    }

    internal static string Message12() {
        return GetResourceManager().GetString(ResourceStringDecoder.GetString(1164362636), resourceCulture);
    }

    internal static string Message13() {
        return GetResourceManager().GetString(ResourceStringDecoder.GetString(1164349484), resourceCulture);
    }

    internal static string Message14() {
        return GetResourceManager().GetString(ResourceStringDecoder.GetString(1164362734), resourceCulture);
    }

    internal static string Message15() {
        return GetResourceManager().GetString(ResourceStringDecoder.GetString(1164362692), resourceCulture);
    }

    internal static string Message16() {
        return GetResourceManager().GetString(ResourceStringDecoder.GetString(1164362288), resourceCulture);
    }

    internal static string Message17() {
        return GetResourceManager().GetString(ResourceStringDecoder.GetString(1164362259), resourceCulture);
    }

    internal static string Message18() {
        return GetResourceManager().GetString(ResourceStringDecoder.GetString(1164362252), resourceCulture);
    }

    internal static string Message19() {
        return GetResourceManager().GetString(ResourceStringDecoder.GetString(1164362348), resourceCulture);
    }

    internal static string Message20() {
        return GetResourceManager().GetString(ResourceStringDecoder.GetString(1164362321), resourceCulture);
    }

    internal static string Message21() {
        return GetResourceManager().GetString(ResourceStringDecoder.GetString(1164362423), resourceCulture);
    }

    internal static string Message22() {
        return GetResourceManager().GetString(ResourceStringDecoder.GetString(1164362407), resourceCulture);
    }

    internal static string Message23() {
        return GetResourceManager().GetString(ResourceStringDecoder.GetString(1164362391), resourceCulture);
    }

    internal static string Message24() {
        return GetResourceManager().GetString(ResourceStringDecoder.GetString(1164362373), resourceCulture);
    }

    internal static string Message25() {
        return GetResourceManager().GetString(ResourceStringDecoder.GetString(1164362471), resourceCulture);
    }

    internal static string Message26() {
        return GetResourceManager().GetString(ResourceStringDecoder.GetString(1164362448), resourceCulture);
    }

    internal static string Message27() {
        return GetResourceManager().GetString(ResourceStringDecoder.GetString(1164362443), resourceCulture);
    }

    internal static string Message28() {
        return GetResourceManager().GetString(ResourceStringDecoder.GetString(1164363042), resourceCulture);
    }

    internal static string Message29() {
        return GetResourceManager().GetString(ResourceStringDecoder.GetString(1164363032), resourceCulture);
    }

    internal static string Message30() {
        return GetResourceManager().GetString(ResourceStringDecoder.GetString(1164363119), resourceCulture);
    }

    internal static string Message31() {
        return GetResourceManager().GetString(ResourceStringDecoder.GetString(1164363079), resourceCulture);
    }

    internal static string Message32() {
        return GetResourceManager().GetString(ResourceStringDecoder.GetString(1164363181), resourceCulture);
    }

    internal static string Message33() {
        return GetResourceManager().GetString(ResourceStringDecoder.GetString(1164363156), resourceCulture);
    }

    internal static string Message34() {
        return GetResourceManager().GetString(ResourceStringDecoder.GetString(1164363161), resourceCulture);
    }

    internal static string Message35() {
        return GetResourceManager().GetString(ResourceStringDecoder.GetString(1164363237), resourceCulture);
    }

    internal static string Message36() {
        return GetResourceManager().GetString(ResourceStringDecoder.GetString(1164363218), resourceCulture);
    }

    internal static string Message37() {
        return GetResourceManager().GetString(ResourceStringDecoder.GetString(1164363211), resourceCulture);
    }

    internal static string Message38() {
        return GetResourceManager().GetString(ResourceStringDecoder.GetString(1164362874), resourceCulture);
    }

    internal static string Message39() {
        return GetResourceManager().GetString(ResourceStringDecoder.GetString(1164362831), resourceCulture);
    }

    internal static string Message40() {
        return GetResourceManager().GetString(ResourceStringDecoder.GetString(1164362919), resourceCulture);
    }

    internal static string Message41() {
        return GetResourceManager().GetString(ResourceStringDecoder.GetString(1164362896), resourceCulture);
    }

    internal static string Message42() {
        return GetResourceManager().GetString(ResourceStringDecoder.GetString(1164362894), resourceCulture);
    }

    internal static string Message43() {
        return GetResourceManager().GetString(ResourceStringDecoder.GetString(1164363006), resourceCulture);
    }

    internal static string Message44() {
        return GetResourceManager().GetString(ResourceStringDecoder.GetString(1164362958), resourceCulture);
    }

    internal static string Message45() {
        return GetResourceManager().GetString(ResourceStringDecoder.GetString(1164363539), resourceCulture);
    }

    internal static string Message46() {
        return GetResourceManager().GetString(ResourceStringDecoder.GetString(1164363608), resourceCulture);
    }

    internal static string Message47() {
        return GetResourceManager().GetString(ResourceStringDecoder.GetString(1164363595), resourceCulture);
    }

    internal static string Message48() {
        return GetResourceManager().GetString(ResourceStringDecoder.GetString(1164363678), resourceCulture);
    }

    internal static string Message49() {
        return GetResourceManager().GetString(ResourceStringDecoder.GetString(1164363713), resourceCulture);
    }

    internal static string Message50() {
        return GetResourceManager().GetString(ResourceStringDecoder.GetString(1164363281), resourceCulture);
    }

    internal static string Message51() {
        return GetResourceManager().GetString(ResourceStringDecoder.GetString(1164363359), resourceCulture);
    }

    internal static string Message52() {
        return GetResourceManager().GetString(ResourceStringDecoder.GetString(1164363337), resourceCulture);
    }

    internal static string Message53() {
        return GetResourceManager().GetString(ResourceStringDecoder.GetString(1164363425), resourceCulture);
    }

    internal static string Message54() {
        return GetResourceManager().GetString(ResourceStringDecoder.GetString(1164363408), resourceCulture);
    }

    internal static string Message55() {
        return GetResourceManager().GetString(ResourceStringDecoder.GetString(1164363393), resourceCulture);
    }

    internal static string Message56() {
        return GetResourceManager().GetString(ResourceStringDecoder.GetString(1164363489), resourceCulture);
    }

    internal static string Message57() {
        return GetResourceManager().GetString(ResourceStringDecoder.GetString(1164363481), resourceCulture);
    }

    internal static string Message58() {
        return GetResourceManager().GetString(ResourceStringDecoder.GetString(1164368183), resourceCulture);
    }

    internal static string Message59() {
        return GetResourceManager().GetString(ResourceStringDecoder.GetString(1164368168), resourceCulture);
    }

    internal static string Message60() {
        return GetResourceManager().GetString(ResourceStringDecoder.GetString(1164368246), resourceCulture);
    }

    internal static string Message61() {
        return GetResourceManager().GetString(ResourceStringDecoder.GetString(1164368248), resourceCulture);
    }

    internal static string Message62() {
        return GetResourceManager().GetString(ResourceStringDecoder.GetString(1164368209), resourceCulture);
    }

    internal static string Message63() {
        return GetResourceManager().GetString(ResourceStringDecoder.GetString(1164368204), resourceCulture);
    }

    internal static string Message64() {
        return GetResourceManager().GetString(ResourceStringDecoder.GetString(1164368279), resourceCulture);
    }

    internal static string Message65() {
        return GetResourceManager().GetString(ResourceStringDecoder.GetString(1164368286), resourceCulture);
    }

    internal static string Message66() {
        return GetResourceManager().GetString(ResourceStringDecoder.GetString(1164368265), resourceCulture);
    }

    internal static string Message67() {
        return GetResourceManager().GetString(ResourceStringDecoder.GetString(1164368363), resourceCulture);
    }

    internal static string Message68() {
        return GetResourceManager().GetString(ResourceStringDecoder.GetString(1164368349), resourceCulture);
    }

    internal static string Message69() {
        return GetResourceManager().GetString(ResourceStringDecoder.GetString(1164368334), resourceCulture);
    }

    internal static string Message70() {
        return GetResourceManager().GetString(ResourceStringDecoder.GetString(1164367908), resourceCulture);
    }

    internal static string Message71() {
        return GetResourceManager().GetString(ResourceStringDecoder.GetString(1164367915), resourceCulture);
    }

    internal static string Message72() {
        return GetResourceManager().GetString(ResourceStringDecoder.GetString(1164367897), resourceCulture);
    }

    internal static string Message73() {
        return GetResourceManager().GetString(ResourceStringDecoder.GetString(1164367992), resourceCulture);
    }
}
