internal sealed partial class ResourceStrings {
    /// <summary>
    /// Returns the text stored under the key that ResourceKeys.dje_zZDL3L7PH_ejd builds from
    /// 1836795148, the same number that ends this method's name. Every accessor below works the
    /// same way: it passes its own number to that key builder, then gives the resulting key and the
    /// field dje_zU6RAM8QSJEY5332_ejd to GetString on the object that GetResourceManager returns.
    /// No result is cached here, so every call repeats the key build and the lookup.
    /// </summary>
    internal static string LocalizedText1836795148() {
        return GetResourceManager().GetString(ResourceKeys.dje_zZDL3L7PH_ejd(1836795148), dje_zU6RAM8QSJEY5332_ejd);
    }
    /// <summary>
    /// The number 1836795159 appears twice here, in the method name and as the argument. If one of
    /// them is changed without the other, callers that pick an accessor by its name will read
    /// another entry without any error.
    /// </summary>
    internal static string LocalizedText1836795159() {
        return GetResourceManager().GetString(ResourceKeys.dje_zZDL3L7PH_ejd(1836795159), dje_zU6RAM8QSJEY5332_ejd);
    }
    internal static string LocalizedText1836795170() {
        return GetResourceManager().GetString(ResourceKeys.dje_zZDL3L7PH_ejd(1836795170), dje_zU6RAM8QSJEY5332_ejd);
    }
    /// <summary>
    /// The key builder's argument is the only thing that tells these accessors apart. The number
    /// here, 1836795196, is 26 more than the one before it, so the gaps between numbers are uneven.
    /// Derive nothing from the spacing.
    /// </summary>
    internal static string LocalizedText1836795196() {
        return GetResourceManager().GetString(ResourceKeys.dje_zZDL3L7PH_ejd(1836795196), dje_zU6RAM8QSJEY5332_ejd);
    }
    internal static string LocalizedText1836795215() {
        return GetResourceManager().GetString(ResourceKeys.dje_zZDL3L7PH_ejd(1836795215), dje_zU6RAM8QSJEY5332_ejd);
    }
    internal static string LocalizedText1836795225() {
        return GetResourceManager().GetString(ResourceKeys.dje_zZDL3L7PH_ejd(1836795225), dje_zU6RAM8QSJEY5332_ejd);
    }
    internal static string LocalizedText1836795247() {
        return GetResourceManager().GetString(ResourceKeys.dje_zZDL3L7PH_ejd(1836795247), dje_zU6RAM8QSJEY5332_ejd);
    }
    /// <summary>
    /// 1836795237 comes after 1836795247 in the file even though it is smaller, so the accessors
    /// are not sorted by number. Each method stands alone, so reordering them changes no result.
    /// </summary>
    internal static string LocalizedText1836795237() {
        return GetResourceManager().GetString(ResourceKeys.dje_zZDL3L7PH_ejd(1836795237), dje_zU6RAM8QSJEY5332_ejd);
    }
    internal static string LocalizedText1836795250() {
        return GetResourceManager().GetString(ResourceKeys.dje_zZDL3L7PH_ejd(1836795250), dje_zU6RAM8QSJEY5332_ejd);
    }
    /// <summary>
    /// The numbers jump from the 18367952xx range to 1836795546 here. The file is grouped loosely
    /// by range, but no code depends on the grouping.
    /// </summary>
    internal static string LocalizedText1836795546() {
        return GetResourceManager().GetString(ResourceKeys.dje_zZDL3L7PH_ejd(1836795546), dje_zU6RAM8QSJEY5332_ejd);
    }
    internal static string LocalizedText1836795564() {
        return GetResourceManager().GetString(ResourceKeys.dje_zZDL3L7PH_ejd(1836795564), dje_zU6RAM8QSJEY5332_ejd);
    }
    internal static string LocalizedText1836795597() {
        return GetResourceManager().GetString(ResourceKeys.dje_zZDL3L7PH_ejd(1836795597), dje_zU6RAM8QSJEY5332_ejd);
    }
    internal static string LocalizedText1836795613() {
        return GetResourceManager().GetString(ResourceKeys.dje_zZDL3L7PH_ejd(1836795613), dje_zU6RAM8QSJEY5332_ejd);
    }
    internal static string LocalizedText1836795642() {
        return GetResourceManager().GetString(ResourceKeys.dje_zZDL3L7PH_ejd(1836795642), dje_zU6RAM8QSJEY5332_ejd);
    }
    /// <summary>
    /// dje_zU6RAM8QSJEY5332_ejd is read again on each call and is never captured. If its value
    /// changes between two calls to this accessor, the second lookup uses the new value.
    /// </summary>
    internal static string LocalizedText1836795393() {
        return GetResourceManager().GetString(ResourceKeys.dje_zZDL3L7PH_ejd(1836795393), dje_zU6RAM8QSJEY5332_ejd);
    }
    internal static string LocalizedText1836795437() {
        return GetResourceManager().GetString(ResourceKeys.dje_zZDL3L7PH_ejd(1836795437), dje_zU6RAM8QSJEY5332_ejd);
    }
    internal static string LocalizedText1836795465() {
        return GetResourceManager().GetString(ResourceKeys.dje_zZDL3L7PH_ejd(1836795465), dje_zU6RAM8QSJEY5332_ejd);
    }
    /// <summary>
    /// 1836795463 is two less than the 1836795465 just above it. The two numbers are close, but
    /// they still produce separate calls to the key builder, and each accessor keeps its own
    /// number.
    /// </summary>
    internal static string LocalizedText1836795463() {
        return GetResourceManager().GetString(ResourceKeys.dje_zZDL3L7PH_ejd(1836795463), dje_zU6RAM8QSJEY5332_ejd);
    }
    internal static string LocalizedText1836795494() {
        return GetResourceManager().GetString(ResourceKeys.dje_zZDL3L7PH_ejd(1836795494), dje_zU6RAM8QSJEY5332_ejd);
    }
    /// <summary>
    /// Whatever the lookup returns is passed back to the caller unchanged, including any null or
    /// empty result. No default or fallback text is applied here.
    /// </summary>
    internal static string LocalizedText1836795786() {
        return GetResourceManager().GetString(ResourceKeys.dje_zZDL3L7PH_ejd(1836795786), dje_zU6RAM8QSJEY5332_ejd);
    }
    internal static string LocalizedText1836795802() {
        return GetResourceManager().GetString(ResourceKeys.dje_zZDL3L7PH_ejd(1836795802), dje_zU6RAM8QSJEY5332_ejd);
    }
    internal static string LocalizedText1836795831() {
        return GetResourceManager().GetString(ResourceKeys.dje_zZDL3L7PH_ejd(1836795831), dje_zU6RAM8QSJEY5332_ejd);
    }
    internal static string LocalizedText1836795858() {
        return GetResourceManager().GetString(ResourceKeys.dje_zZDL3L7PH_ejd(1836795858), dje_zU6RAM8QSJEY5332_ejd);
    }
    internal static string LocalizedText1836795878() {
        return GetResourceManager().GetString(ResourceKeys.dje_zZDL3L7PH_ejd(1836795878), dje_zU6RAM8QSJEY5332_ejd);
    }
    internal static string LocalizedText1836795659() {
        return GetResourceManager().GetString(ResourceKeys.dje_zZDL3L7PH_ejd(1836795659), dje_zU6RAM8QSJEY5332_ejd);
    }
    internal static string LocalizedText1836795674() {
        return GetResourceManager().GetString(ResourceKeys.dje_zZDL3L7PH_ejd(1836795674), dje_zU6RAM8QSJEY5332_ejd);
    }
    internal static string LocalizedText1836795706() {
        return GetResourceManager().GetString(ResourceKeys.dje_zZDL3L7PH_ejd(1836795706), dje_zU6RAM8QSJEY5332_ejd);
    }
    internal static string LocalizedText1836795722() {
        return GetResourceManager().GetString(ResourceKeys.dje_zZDL3L7PH_ejd(1836795722), dje_zU6RAM8QSJEY5332_ejd);
    }
    /// <summary>
    /// 1836795712 follows 1836795722, which is another out-of-order pair. When looking for an
    /// accessor, search by its number and not by its position in the file.
    /// </summary>
    internal static string LocalizedText1836795712() {
        return GetResourceManager().GetString(ResourceKeys.dje_zZDL3L7PH_ejd(1836795712), dje_zU6RAM8QSJEY5332_ejd);
    }
    internal static string LocalizedText1836795759() {
        return GetResourceManager().GetString(ResourceKeys.dje_zZDL3L7PH_ejd(1836795759), dje_zU6RAM8QSJEY5332_ejd);
    }
    internal static string LocalizedText1836795775() {
        return GetResourceManager().GetString(ResourceKeys.dje_zZDL3L7PH_ejd(1836795775), dje_zU6RAM8QSJEY5332_ejd);
    }
    /// <summary>
    /// From here the numbers drop into the 18367939xx–18367940xx range, starting with 1836793992.
    /// Every number in the file is different, and because each number is part of a method name, the
    /// compiler rejects a second accessor that reuses one.
    /// </summary>
    internal static string LocalizedText1836793992() {
        return GetResourceManager().GetString(ResourceKeys.dje_zZDL3L7PH_ejd(1836793992), dje_zU6RAM8QSJEY5332_ejd);
    }
    internal static string LocalizedText1836794027() {
        return GetResourceManager().GetString(ResourceKeys.dje_zZDL3L7PH_ejd(1836794027), dje_zU6RAM8QSJEY5332_ejd);
    }
    internal static string LocalizedText1836794062() {
        return GetResourceManager().GetString(ResourceKeys.dje_zZDL3L7PH_ejd(1836794062), dje_zU6RAM8QSJEY5332_ejd);
    }
    internal static string LocalizedText1836794066() {
        return GetResourceManager().GetString(ResourceKeys.dje_zZDL3L7PH_ejd(1836794066), dje_zU6RAM8QSJEY5332_ejd);
    }
    internal static string LocalizedText1836794085() {
        return GetResourceManager().GetString(ResourceKeys.dje_zZDL3L7PH_ejd(1836794085), dje_zU6RAM8QSJEY5332_ejd);
    }
    /// <summary>
    /// 1836793867 is the smallest number in the file. It sits after 1836794085, which confirms
    /// again that the order in the file is not numeric.
    /// </summary>
    internal static string LocalizedText1836793867() {
        return GetResourceManager().GetString(ResourceKeys.dje_zZDL3L7PH_ejd(1836793867), dje_zU6RAM8QSJEY5332_ejd);
    }
    internal static string LocalizedText1836793884() {
        return GetResourceManager().GetString(ResourceKeys.dje_zZDL3L7PH_ejd(1836793884), dje_zU6RAM8QSJEY5332_ejd);
    }
    internal static string LocalizedText1836793907() {
        return GetResourceManager().GetString(ResourceKeys.dje_zZDL3L7PH_ejd(1836793907), dje_zU6RAM8QSJEY5332_ejd);
    }
    internal static string LocalizedText1836793950() {
        return GetResourceManager().GetString(ResourceKeys.dje_zZDL3L7PH_ejd(1836793950), dje_zU6RAM8QSJEY5332_ejd);
    }
    internal static string LocalizedText1836793976() {
        return GetResourceManager().GetString(ResourceKeys.dje_zZDL3L7PH_ejd(1836793976), dje_zU6RAM8QSJEY5332_ejd);
    }
    /// <summary>
    /// The calls are static and take no arguments, so callers cannot pass in another key or another
    /// second argument. To read a different entry, call a different accessor.
    /// </summary>
    internal static string LocalizedText1836794247() {
        return GetResourceManager().GetString(ResourceKeys.dje_zZDL3L7PH_ejd(1836794247), dje_zU6RAM8QSJEY5332_ejd);
    }
    internal static string LocalizedText1836794281() {
        return GetResourceManager().GetString(ResourceKeys.dje_zZDL3L7PH_ejd(1836794281), dje_zU6RAM8QSJEY5332_ejd);
    }
    internal static string LocalizedText1836794297() {
        return GetResourceManager().GetString(ResourceKeys.dje_zZDL3L7PH_ejd(1836794297), dje_zU6RAM8QSJEY5332_ejd);
    }
    internal static string LocalizedText1836794328() {
        return GetResourceManager().GetString(ResourceKeys.dje_zZDL3L7PH_ejd(1836794328), dje_zU6RAM8QSJEY5332_ejd);
    }
    internal static string LocalizedText1836794347() {
        return GetResourceManager().GetString(ResourceKeys.dje_zZDL3L7PH_ejd(1836794347), dje_zU6RAM8QSJEY5332_ejd);
    }
    /// <summary>
    /// 1836794341 follows 1836794347, so it is six lower than its neighbour. Like the other
    /// accessors, it goes straight to the lookup each time with no shared intermediate state
    /// besides the field and GetResourceManager.
    /// </summary>
    internal static string LocalizedText1836794341() {
        return GetResourceManager().GetString(ResourceKeys.dje_zZDL3L7PH_ejd(1836794341), dje_zU6RAM8QSJEY5332_ejd);
    }
    internal static string LocalizedText1836794358() {
        return GetResourceManager().GetString(ResourceKeys.dje_zZDL3L7PH_ejd(1836794358), dje_zU6RAM8QSJEY5332_ejd);
    }
    internal static string LocalizedText1836794119() {
        return GetResourceManager().GetString(ResourceKeys.dje_zZDL3L7PH_ejd(1836794119), dje_zU6RAM8QSJEY5332_ejd);
    }
    internal static string LocalizedText1836794129() {
        return GetResourceManager().GetString(ResourceKeys.dje_zZDL3L7PH_ejd(1836794129), dje_zU6RAM8QSJEY5332_ejd);
    }
    /// <summary>
    /// 1836794170 and 1836795170 share their last three digits but are different numbers. They lead
    /// to separate keys, so take care not to confuse the two accessors when calling them.
    /// </summary>
    internal static string LocalizedText1836794170() {
        return GetResourceManager().GetString(ResourceKeys.dje_zZDL3L7PH_ejd(1836794170), dje_zU6RAM8QSJEY5332_ejd);
    }
    internal static string LocalizedText1836794188() {
        return GetResourceManager().GetString(ResourceKeys.dje_zZDL3L7PH_ejd(1836794188), dje_zU6RAM8QSJEY5332_ejd);
    }
    internal static string LocalizedText1836794198() {
        return GetResourceManager().GetString(ResourceKeys.dje_zZDL3L7PH_ejd(1836794198), dje_zU6RAM8QSJEY5332_ejd);
    }
    /// <summary>
    /// The same holds for 1836794215 and 1836795215. Only the full number decides the key, so a
    /// match in the trailing digits means nothing here.
    /// </summary>
    internal static string LocalizedText1836794215() {
        return GetResourceManager().GetString(ResourceKeys.dje_zZDL3L7PH_ejd(1836794215), dje_zU6RAM8QSJEY5332_ejd);
    }
    /// <summary>
    /// The numbers move up to the 18367945xx range here. Any exception raised by
    /// GetResourceManager, the key builder or GetString is not caught in these accessors and goes
    /// straight to the caller.
    /// </summary>
    internal static string LocalizedText1836794511() {
        return GetResourceManager().GetString(ResourceKeys.dje_zZDL3L7PH_ejd(1836794511), dje_zU6RAM8QSJEY5332_ejd);
    }
    internal static string LocalizedText1836794516() {
        return GetResourceManager().GetString(ResourceKeys.dje_zZDL3L7PH_ejd(1836794516), dje_zU6RAM8QSJEY5332_ejd);
    }
    internal static string LocalizedText1836794535() {
        return GetResourceManager().GetString(ResourceKeys.dje_zZDL3L7PH_ejd(1836794535), dje_zU6RAM8QSJEY5332_ejd);
    }
    internal static string LocalizedText1836794544() {
        return GetResourceManager().GetString(ResourceKeys.dje_zZDL3L7PH_ejd(1836794544), dje_zU6RAM8QSJEY5332_ejd);
    }
    internal static string LocalizedText1836794563() {
        return GetResourceManager().GetString(ResourceKeys.dje_zZDL3L7PH_ejd(1836794563), dje_zU6RAM8QSJEY5332_ejd);
    }
    internal static string LocalizedText1836794594() {
        return GetResourceManager().GetString(ResourceKeys.dje_zZDL3L7PH_ejd(1836794594), dje_zU6RAM8QSJEY5332_ejd);
    }
    /// <summary>
    /// 1836794370 is lower than the 1836794594 just above it, so this is where another loosely
    /// grouped run begins.
    /// </summary>
    internal static string LocalizedText1836794370() {
        return GetResourceManager().GetString(ResourceKeys.dje_zZDL3L7PH_ejd(1836794370), dje_zU6RAM8QSJEY5332_ejd);
    }
    internal static string LocalizedText1836794402() {
        return GetResourceManager().GetString(ResourceKeys.dje_zZDL3L7PH_ejd(1836794402), dje_zU6RAM8QSJEY5332_ejd);
    }
    internal static string LocalizedText1836794438() {
        return GetResourceManager().GetString(ResourceKeys.dje_zZDL3L7PH_ejd(1836794438), dje_zU6RAM8QSJEY5332_ejd);
    }
    internal static string LocalizedText1836794477() {
        return GetResourceManager().GetString(ResourceKeys.dje_zZDL3L7PH_ejd(1836794477), dje_zU6RAM8QSJEY5332_ejd);
    }
    /// <summary>
    /// 1836794468 sits after 1836794477, yet another reversed neighbour. When adding an accessor,
    /// its place in the file has no effect, but its name and argument must carry the same number.
    /// </summary>
    internal static string LocalizedText1836794468() {
        return GetResourceManager().GetString(ResourceKeys.dje_zZDL3L7PH_ejd(1836794468), dje_zU6RAM8QSJEY5332_ejd);
    }
    /// <summary>
    /// The numbers rise to the 18367947xx–18367948xx range from here. These accessors are internal,
    /// so only code in the same assembly can call them directly.
    /// </summary>
    internal static string LocalizedText1836794757() {
        return GetResourceManager().GetString(ResourceKeys.dje_zZDL3L7PH_ejd(1836794757), dje_zU6RAM8QSJEY5332_ejd);
    }
    internal static string LocalizedText1836794769() {
        return GetResourceManager().GetString(ResourceKeys.dje_zZDL3L7PH_ejd(1836794769), dje_zU6RAM8QSJEY5332_ejd);
    }
    internal static string LocalizedText1836794796() {
        return GetResourceManager().GetString(ResourceKeys.dje_zZDL3L7PH_ejd(1836794796), dje_zU6RAM8QSJEY5332_ejd);
    }
    internal static string LocalizedText1836794830() {
        return GetResourceManager().GetString(ResourceKeys.dje_zZDL3L7PH_ejd(1836794830), dje_zU6RAM8QSJEY5332_ejd);
    }
    internal static string LocalizedText1836794850() {
        return GetResourceManager().GetString(ResourceKeys.dje_zZDL3L7PH_ejd(1836794850), dje_zU6RAM8QSJEY5332_ejd);
    }
    internal static string LocalizedText1836794866() {
        return GetResourceManager().GetString(ResourceKeys.dje_zZDL3L7PH_ejd(1836794866), dje_zU6RAM8QSJEY5332_ejd);
    }
    /// <summary>
    /// 1836794636 begins the last run in this range and is lower than the 1836794866 above it.
    /// These numbers, too, are passed to the key builder exactly as written.
    /// </summary>
    internal static string LocalizedText1836794636() {
        return GetResourceManager().GetString(ResourceKeys.dje_zZDL3L7PH_ejd(1836794636), dje_zU6RAM8QSJEY5332_ejd);
    }
    internal static string LocalizedText1836794648() {
        return GetResourceManager().GetString(ResourceKeys.dje_zZDL3L7PH_ejd(1836794648), dje_zU6RAM8QSJEY5332_ejd);
    }
    internal static string LocalizedText1836794660() {
        return GetResourceManager().GetString(ResourceKeys.dje_zZDL3L7PH_ejd(1836794660), dje_zU6RAM8QSJEY5332_ejd);
    }
    internal static string LocalizedText1836794677() {
        return GetResourceManager().GetString(ResourceKeys.dje_zZDL3L7PH_ejd(1836794677), dje_zU6RAM8QSJEY5332_ejd);
    }
    internal static string LocalizedText1836794710() {
        return GetResourceManager().GetString(ResourceKeys.dje_zZDL3L7PH_ejd(1836794710), dje_zU6RAM8QSJEY5332_ejd);
    }
    /// <summary>
    /// 1836797068 is the largest number here and stands well apart from every other, about 1,200
    /// above 1836795878. It still follows the same pattern: the number in the name is the argument,
    /// and the result comes from the same lookup.
    /// </summary>
    internal static string LocalizedText1836797068() {
        return GetResourceManager().GetString(ResourceKeys.dje_zZDL3L7PH_ejd(1836797068), dje_zU6RAM8QSJEY5332_ejd);
    }
}
