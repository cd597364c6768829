internal sealed partial class LocalizedStrings
{
    /// <summary>
    /// Every method in this part has this same shape, and they differ only in the integer handed to
    /// EncodedStrings.Get, whose result is the resource name that ResourceManager.GetString looks
    /// up. The 69 integers used here are all different, so a new entry should copy one method and
    /// give it a new integer rather than reuse an existing one.
    /// </summary>
    internal static string LocalizedText001() {
        // Nothing is cached here. Each call asks GetResourceManager for the manager again and does
        // a fresh lookup, so a change to resourceCulture between two calls is seen by the second
        // call. ResourceManager.GetString returns null when no resource has the name, and when the
        // culture argument is null it falls back to the thread's current UI culture.
        return GetResourceManager().GetString(EncodedStrings.Get(1622956484), resourceCulture);
    }
    internal static string LocalizedText002() {
        // GetString expects the named entry to hold a string. If the entry exists but holds
        // another type, such as an image or a byte array, the call throws
        // InvalidOperationException instead of returning a value.
        return GetResourceManager().GetString(EncodedStrings.Get(1622956435), resourceCulture);
    }
    internal static string LocalizedText003() {
        return GetResourceManager().GetString(EncodedStrings.Get(1622956467), resourceCulture);
    }
    internal static string LocalizedText004() {
        return GetResourceManager().GetString(EncodedStrings.Get(1622956368), resourceCulture);
    }
    internal static string LocalizedText005() {
        return GetResourceManager().GetString(EncodedStrings.Get(1622956401), resourceCulture);
    }
    internal static string LocalizedText006() {
        // This key and the one in LocalizedText033 (1622955309) differ in a single digit. When
        // editing keys, compare them digit by digit so that two accessors do not end up sharing,
        // or silently swapping, their resource names.
        return GetResourceManager().GetString(EncodedStrings.Get(1622956309), resourceCulture);
    }
    internal static string LocalizedText007() {
        return GetResourceManager().GetString(EncodedStrings.Get(1622956333), resourceCulture);
    }
    internal static string LocalizedText008() {
        return GetResourceManager().GetString(EncodedStrings.Get(1622956280), resourceCulture);
    }
    internal static string LocalizedText009() {
        return GetResourceManager().GetString(EncodedStrings.Get(1622956177), resourceCulture);
    }
    internal static string LocalizedText010() {
        return GetResourceManager().GetString(EncodedStrings.Get(1622956199), resourceCulture);
    }
    internal static string LocalizedText011() {
        return GetResourceManager().GetString(EncodedStrings.Get(1622956145), resourceCulture);
    }
    internal static string LocalizedText012() {
        return GetResourceManager().GetString(EncodedStrings.Get(1622956052), resourceCulture);
    }
    internal static string LocalizedText013() {
        return GetResourceManager().GetString(EncodedStrings.Get(1622956071), resourceCulture);
    }
    /// <summary>
    /// The integers do not follow the method numbers. LocalizedText013 passes 1622956071 and this
    /// one jumps to 1622956997, so neither the key nor the method number can be worked out from the
    /// other. Match them by reading the call itself.
    /// </summary>
    internal static string LocalizedText014() {
        return GetResourceManager().GetString(EncodedStrings.Get(1622956997), resourceCulture);
    }
    internal static string LocalizedText015() {
        return GetResourceManager().GetString(EncodedStrings.Get(1622956947), resourceCulture);
    }
    internal static string LocalizedText016() {
        return GetResourceManager().GetString(EncodedStrings.Get(1622956977), resourceCulture);
    }
    internal static string LocalizedText017() {
        return GetResourceManager().GetString(EncodedStrings.Get(1622956867), resourceCulture);
    }
    internal static string LocalizedText018() {
        return GetResourceManager().GetString(EncodedStrings.Get(1622956821), resourceCulture);
    }
    internal static string LocalizedText019() {
        return GetResourceManager().GetString(EncodedStrings.Get(1622956845), resourceCulture);
    }
    internal static string LocalizedText020() {
        return GetResourceManager().GetString(EncodedStrings.Get(1622956742), resourceCulture);
    }
    internal static string LocalizedText021() {
        return GetResourceManager().GetString(EncodedStrings.Get(1622956698), resourceCulture);
    }
    internal static string LocalizedText022() {
        return GetResourceManager().GetString(EncodedStrings.Get(1622956734), resourceCulture);
    }
    internal static string LocalizedText023() {
        return GetResourceManager().GetString(EncodedStrings.Get(1622956617), resourceCulture);
    }
    internal static string LocalizedText024() {
        return GetResourceManager().GetString(EncodedStrings.Get(1622956653), resourceCulture);
    }
    internal static string LocalizedText025() {
        return GetResourceManager().GetString(EncodedStrings.Get(1622956549), resourceCulture);
    }
    /// <summary>
    /// From here the integers move from the 1622956 range into the 1622955 range, and from
    /// LocalizedText063 onward into the 1622954 range. Each one is still passed to
    /// EncodedStrings.Get unchanged, so the range has no effect on how the lookup is done.
    /// </summary>
    internal static string LocalizedText026() {
        return GetResourceManager().GetString(EncodedStrings.Get(1622955464), resourceCulture);
    }
    internal static string LocalizedText027() {
        return GetResourceManager().GetString(EncodedStrings.Get(1622955490), resourceCulture);
    }
    internal static string LocalizedText028() {
        return GetResourceManager().GetString(EncodedStrings.Get(1622955394), resourceCulture);
    }
    internal static string LocalizedText029() {
        return GetResourceManager().GetString(EncodedStrings.Get(1622955359), resourceCulture);
    }
    internal static string LocalizedText030() {
        return GetResourceManager().GetString(EncodedStrings.Get(1622955331), resourceCulture);
    }
    internal static string LocalizedText031() {
        return GetResourceManager().GetString(EncodedStrings.Get(1622955290), resourceCulture);
    }
    internal static string LocalizedText032() {
        return GetResourceManager().GetString(EncodedStrings.Get(1622955324), resourceCulture);
    }
    internal static string LocalizedText033() {
        return GetResourceManager().GetString(EncodedStrings.Get(1622955309), resourceCulture);
    }
    internal static string LocalizedText034() {
        return GetResourceManager().GetString(EncodedStrings.Get(1622955230), resourceCulture);
    }
    internal static string LocalizedText035() {
        return GetResourceManager().GetString(EncodedStrings.Get(1622955212), resourceCulture);
    }
    internal static string LocalizedText036() {
        return GetResourceManager().GetString(EncodedStrings.Get(1622955257), resourceCulture);
    }
    internal static string LocalizedText037() {
        return GetResourceManager().GetString(EncodedStrings.Get(1622955184), resourceCulture);
    }
    internal static string LocalizedText038() {
        return GetResourceManager().GetString(EncodedStrings.Get(1622955094), resourceCulture);
    }
    internal static string LocalizedText039() {
        return GetResourceManager().GetString(EncodedStrings.Get(1622955132), resourceCulture);
    }
    internal static string LocalizedText040() {
        return GetResourceManager().GetString(EncodedStrings.Get(1622955111), resourceCulture);
    }
    internal static string LocalizedText041() {
        return GetResourceManager().GetString(EncodedStrings.Get(1622955009), resourceCulture);
    }
    internal static string LocalizedText042() {
        return GetResourceManager().GetString(EncodedStrings.Get(1622955063), resourceCulture);
    }
    internal static string LocalizedText043() {
        return GetResourceManager().GetString(EncodedStrings.Get(1622955991), resourceCulture);
    }
    /// <summary>
    /// LocalizedText044 passes 1622956016, which is back in the 1622956 range while its neighbours
    /// are in 1622955. The method order therefore gives no grouping of keys to rely on when
    /// inserting a new accessor.
    /// </summary>
    internal static string LocalizedText044() {
        return GetResourceManager().GetString(EncodedStrings.Get(1622956016), resourceCulture);
    }
    internal static string LocalizedText045() {
        return GetResourceManager().GetString(EncodedStrings.Get(1622955933), resourceCulture);
    }
    internal static string LocalizedText046() {
        return GetResourceManager().GetString(EncodedStrings.Get(1622955963), resourceCulture);
    }
    internal static string LocalizedText047() {
        return GetResourceManager().GetString(EncodedStrings.Get(1622955950), resourceCulture);
    }
    internal static string LocalizedText048() {
        return GetResourceManager().GetString(EncodedStrings.Get(1622955858), resourceCulture);
    }
    internal static string LocalizedText049() {
        return GetResourceManager().GetString(EncodedStrings.Get(1622955899), resourceCulture);
    }
    internal static string LocalizedText050() {
        return GetResourceManager().GetString(EncodedStrings.Get(1622955800), resourceCulture);
    }
    internal static string LocalizedText051() {
        return GetResourceManager().GetString(EncodedStrings.Get(1622955789), resourceCulture);
    }
    internal static string LocalizedText052() {
        return GetResourceManager().GetString(EncodedStrings.Get(1622955818), resourceCulture);
    }
    internal static string LocalizedText053() {
        return GetResourceManager().GetString(EncodedStrings.Get(1622955732), resourceCulture);
    }
    internal static string LocalizedText054() {
        return GetResourceManager().GetString(EncodedStrings.Get(1622955756), resourceCulture);
    }
    internal static string LocalizedText055() {
        return GetResourceManager().GetString(EncodedStrings.Get(1622955703), resourceCulture);
    }
    internal static string LocalizedText056() {
        return GetResourceManager().GetString(EncodedStrings.Get(1622955692), resourceCulture);
    }
    internal static string LocalizedText057() {
        return GetResourceManager().GetString(EncodedStrings.Get(1622955615), resourceCulture);
    }
    internal static string LocalizedText058() {
        return GetResourceManager().GetString(EncodedStrings.Get(1622955590), resourceCulture);
    }
    internal static string LocalizedText059() {
        return GetResourceManager().GetString(EncodedStrings.Get(1622955629), resourceCulture);
    }
    internal static string LocalizedText060() {
        return GetResourceManager().GetString(EncodedStrings.Get(1622955551), resourceCulture);
    }
    /// <summary>
    /// Lookups go through the same manager and the same culture field as all the other accessors. A
    /// caller that needs text in a specific language gets it only by changing resourceCulture,
    /// because none of these methods takes a culture parameter.
    /// </summary>
    internal static string LocalizedText061() {
        return GetResourceManager().GetString(EncodedStrings.Get(1622955534), resourceCulture);
    }
    internal static string LocalizedText062() {
        return GetResourceManager().GetString(EncodedStrings.Get(1622955580), resourceCulture);
    }
    internal static string LocalizedText063() {
        return GetResourceManager().GetString(EncodedStrings.Get(1622954458), resourceCulture);
    }
    internal static string LocalizedText064() {
        return GetResourceManager().GetString(EncodedStrings.Get(1622954436), resourceCulture);
    }
    internal static string LocalizedText065() {
        return GetResourceManager().GetString(EncodedStrings.Get(1622954486), resourceCulture);
    }
    internal static string LocalizedText066() {
        return GetResourceManager().GetString(EncodedStrings.Get(1622954416), resourceCulture);
    }
    internal static string LocalizedText067() {
        return GetResourceManager().GetString(EncodedStrings.Get(1622954412), resourceCulture);
    }
    internal static string LocalizedText068() {
        return GetResourceManager().GetString(EncodedStrings.Get(1622954332), resourceCulture);
    }
    internal static string LocalizedText069() {
        // Like every accessor above, this returns exactly what GetString yields. Callers that
        // format, measure or concatenate the text should allow for null when the resource data for
        // the current culture and its fallbacks lacks this name.
        return GetResourceManager().GetString(EncodedStrings.Get(1622954312), resourceCulture);
    }
}
