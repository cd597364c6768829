/*
 * Exposes a fixed set of texts as parameterless static accessors, one per resource entry. Each
 * accessor turns its own integer constant into a resource name with StringDecoder.Decode, then
 * looks that name up through the object returned by GetResourceManager, passing the shared
 * resourceCulture. The accessors keep no state: every call repeats both the decode and the lookup.
 * The only value they share is resourceCulture, so the culture set at call time decides which
 * translation comes back, and no call order is needed among them.
 */
using System.Text;
using System.Data;
using System.Windows.Forms;

internal sealed partial class LocalizedStrings {
    
    /// <summary>
    /// C# evaluates this left to right: GetResourceManager() runs first, then Decode builds the
    /// name, and resourceCulture is read last. If Decode throws, the manager call has already
    /// happened. Whatever GetString yields reaches the caller unchanged, because nothing here
    /// substitutes a default for an entry it cannot find.
    /// </summary>
    internal static string LocalizedText01() {
        return GetResourceManager().GetString(StringDecoder.Decode(1622943385), resourceCulture);
    }
    
    /// <summary>
    /// This accessor differs from the one above only in its integer, and that constant alone picks
    /// the resource. If an accessor is copied and its constant left unchanged, both methods quietly
    /// return the same text under two names.
    /// </summary>
    internal static string LocalizedText02() {
        return GetResourceManager().GetString(StringDecoder.Decode(1622943394), resourceCulture);
    }
    
    /// <summary>
    /// The name is computed on every call, so each call costs a decode plus a lookup. Callers that
    /// need the same text many times can keep the returned string instead of calling again.
    /// </summary>
    internal static string LocalizedText03() {
        return GetResourceManager().GetString(StringDecoder.Decode(1622943308), resourceCulture);
    }
    
    internal static string LocalizedText04() {
        return GetResourceManager().GetString(StringDecoder.Decode(1622943347), resourceCulture);
    }
    
    /// <summary>
    /// The constants do not rise through the list. This one, 1622943256, is smaller than the
    /// 1622943347 used by LocalizedText04. An accessor's place in the file says nothing about its
    /// argument, so match accessors by method name, not by position.
    /// </summary>
    internal static string LocalizedText05() {
        return GetResourceManager().GetString(StringDecoder.Decode(1622943256), resourceCulture);
    }
    
    internal static string LocalizedText06() {
        return GetResourceManager().GetString(StringDecoder.Decode(1622943272), resourceCulture);
    }
    
    internal static string LocalizedText07() {
        return GetResourceManager().GetString(StringDecoder.Decode(1622942147), resourceCulture);
    }
    
    /// <summary>
    /// resourceCulture is read at each call rather than captured once. If it is assigned between
    /// two calls to this accessor, the two calls can return different translations of the same
    /// entry.
    /// </summary>
    internal static string LocalizedText08() {
        return GetResourceManager().GetString(StringDecoder.Decode(1622942196), resourceCulture);
    }
    
    internal static string LocalizedText09() {
        return GetResourceManager().GetString(StringDecoder.Decode(1622942108), resourceCulture);
    }
    
    internal static string LocalizedText10() {
        return GetResourceManager().GetString(StringDecoder.Decode(1622942087), resourceCulture);
    }
    
    internal static string LocalizedText11() {
        return GetResourceManager().GetString(StringDecoder.Decode(1622942114), resourceCulture);
    }
    
    internal static string LocalizedText12() {
        return GetResourceManager().GetString(StringDecoder.Decode(1622942036), resourceCulture);
    }
    
    internal static string LocalizedText13() {
        return GetResourceManager().GetString(StringDecoder.Decode(1622942065), resourceCulture);
    }
    
    /// <summary>
    /// The method takes no input, so no caller data can make it fail. Any exception comes from
    /// Decode, GetResourceManager or GetString.
    /// </summary>
    internal static string LocalizedText14() {
        return GetResourceManager().GetString(StringDecoder.Decode(1622942049), resourceCulture);
    }
    
    internal static string LocalizedText15() {
        return GetResourceManager().GetString(StringDecoder.Decode(1622941969), resourceCulture);
    }
    
    internal static string LocalizedText16() {
        return GetResourceManager().GetString(StringDecoder.Decode(1622942008), resourceCulture);
    }
    
    internal static string LocalizedText17() {
        return GetResourceManager().GetString(StringDecoder.Decode(1622941913), resourceCulture);
    }
    
    internal static string LocalizedText18() {
        return GetResourceManager().GetString(StringDecoder.Decode(1622941891), resourceCulture);
    }
    
    internal static string LocalizedText19() {
        return GetResourceManager().GetString(StringDecoder.Decode(1622941943), resourceCulture);
    }
    
    internal static string LocalizedText20() {
        return GetResourceManager().GetString(StringDecoder.Decode(1622941920), resourceCulture);
    }
    
    /// <summary>
    /// Renaming this method does not change which resource it reads. The method name plays no part
    /// in the lookup; only the decoded integer reaches GetString as the resource name.
    /// </summary>
    internal static string LocalizedText21() {
        return GetResourceManager().GetString(StringDecoder.Decode(1622941834), resourceCulture);
    }
    
    internal static string LocalizedText22() {
        return GetResourceManager().GetString(StringDecoder.Decode(1622941831), resourceCulture);
    }
    
    internal static string LocalizedText23() {
        return GetResourceManager().GetString(StringDecoder.Decode(1622941862), resourceCulture);
    }
    
    internal static string LocalizedText24() {
        return GetResourceManager().GetString(StringDecoder.Decode(1622941767), resourceCulture);
    }
    
    internal static string LocalizedText25() {
        return GetResourceManager().GetString(StringDecoder.Decode(1622941814), resourceCulture);
    }
    
    internal static string LocalizedText26() {
        return GetResourceManager().GetString(StringDecoder.Decode(1622941796), resourceCulture);
    }
    
    internal static string LocalizedText27() {
        return GetResourceManager().GetString(StringDecoder.Decode(1622941704), resourceCulture);
    }
    
    internal static string LocalizedText28() {
        return GetResourceManager().GetString(StringDecoder.Decode(1622941733), resourceCulture);
    }
    
    /// <summary>
    /// Changing the integer here points the accessor at whatever name Decode returns for the new
    /// value. The lookup runs the same way whether or not that name matches an entry, and its
    /// result is passed back as it is.
    /// </summary>
    internal static string LocalizedText29() {
        return GetResourceManager().GetString(StringDecoder.Decode(1622942711), resourceCulture);
    }
    
    internal static string LocalizedText30() {
        return GetResourceManager().GetString(StringDecoder.Decode(1622942617), resourceCulture);
    }
    
    internal static string LocalizedText31() {
        return GetResourceManager().GetString(StringDecoder.Decode(1622942650), resourceCulture);
    }
    
    internal static string LocalizedText32() {
        return GetResourceManager().GetString(StringDecoder.Decode(1622942636), resourceCulture);
    }
    
    internal static string LocalizedText33() {
        return GetResourceManager().GetString(StringDecoder.Decode(1622942533), resourceCulture);
    }
    
    internal static string LocalizedText34() {
        return GetResourceManager().GetString(StringDecoder.Decode(1622942495), resourceCulture);
    }
    
    internal static string LocalizedText35() {
        return GetResourceManager().GetString(StringDecoder.Decode(1622942468), resourceCulture);
    }
    
    /// <summary>
    /// With internal visibility these accessors are reachable only within the assembly. Callers get
    /// finished text and never handle the decoded resource names themselves.
    /// </summary>
    internal static string LocalizedText36() {
        return GetResourceManager().GetString(StringDecoder.Decode(1622942417), resourceCulture);
    }
    
    internal static string LocalizedText37() {
        return GetResourceManager().GetString(StringDecoder.Decode(1622942453), resourceCulture);
    }
    
    internal static string LocalizedText38() {
        return GetResourceManager().GetString(StringDecoder.Decode(1622942342), resourceCulture);
    }
    
    internal static string LocalizedText39() {
        return GetResourceManager().GetString(StringDecoder.Decode(1622942385), resourceCulture);
    }
    
    internal static string LocalizedText40() {
        return GetResourceManager().GetString(StringDecoder.Decode(1622942291), resourceCulture);
    }
    
    internal static string LocalizedText41() {
        return GetResourceManager().GetString(StringDecoder.Decode(1622942236), resourceCulture);
    }
    
    internal static string LocalizedText42() {
        return GetResourceManager().GetString(StringDecoder.Decode(1622942217), resourceCulture);
    }
    
    internal static string LocalizedText43() {
        return GetResourceManager().GetString(StringDecoder.Decode(1622942240), resourceCulture);
    }
    
    /// <summary>
    /// Every accessor builds its own name at call time, so two accessors with different constants
    /// stay independent. Editing one cannot change another unless Decode maps both constants to the
    /// same name.
    /// </summary>
    internal static string LocalizedText44() {
        return GetResourceManager().GetString(StringDecoder.Decode(1622957510), resourceCulture);
    }
    
    internal static string LocalizedText45() {
        return GetResourceManager().GetString(StringDecoder.Decode(1622957464), resourceCulture);
    }
    
    internal static string LocalizedText46() {
        return GetResourceManager().GetString(StringDecoder.Decode(1622957488), resourceCulture);
    }
    
    internal static string LocalizedText47() {
        return GetResourceManager().GetString(StringDecoder.Decode(1622957386), resourceCulture);
    }
    
    internal static string LocalizedText48() {
        return GetResourceManager().GetString(StringDecoder.Decode(1622957423), resourceCulture);
    }
    
    internal static string LocalizedText49() {
        return GetResourceManager().GetString(StringDecoder.Decode(1622957318), resourceCulture);
    }
    
    internal static string LocalizedText50() {
        return GetResourceManager().GetString(StringDecoder.Decode(1622957267), resourceCulture);
    }
    
    internal static string LocalizedText51() {
        return GetResourceManager().GetString(StringDecoder.Decode(1622957282), resourceCulture);
    }
    
    internal static string LocalizedText52() {
        return GetResourceManager().GetString(StringDecoder.Decode(1622957242), resourceCulture);
    }
    
    /// <summary>
    /// The class is static in use: nothing here creates an instance. Each call reaches the resource
    /// manager through GetResourceManager, so how often lookups run depends only on how often
    /// callers invoke these methods.
    /// </summary>
    internal static string LocalizedText53() {
        return GetResourceManager().GetString(StringDecoder.Decode(1622957141), resourceCulture);
    }
    
    internal static string LocalizedText54() {
        return GetResourceManager().GetString(StringDecoder.Decode(1622957073), resourceCulture);
    }
    
    internal static string LocalizedText55() {
        return GetResourceManager().GetString(StringDecoder.Decode(1622957110), resourceCulture);
    }
    
    internal static string LocalizedText56() {
        return GetResourceManager().GetString(StringDecoder.Decode(1622958028), resourceCulture);
    }
    
    internal static string LocalizedText57() {
        return GetResourceManager().GetString(StringDecoder.Decode(1622958048), resourceCulture);
    }
    
    internal static string LocalizedText58() {
        return GetResourceManager().GetString(StringDecoder.Decode(1622957953), resourceCulture);
    }
    
    internal static string LocalizedText59() {
        return GetResourceManager().GetString(StringDecoder.Decode(1622957916), resourceCulture);
    }
    
    internal static string LocalizedText60() {
        return GetResourceManager().GetString(StringDecoder.Decode(1622957942), resourceCulture);
    }
    
    /// <summary>
    /// Switching languages for all of these accessors at once needs only a new resourceCulture
    /// value. Each method already passes that value on every call, so none of them has to be
    /// edited.
    /// </summary>
    internal static string LocalizedText61() {
        return GetResourceManager().GetString(StringDecoder.Decode(1622957839), resourceCulture);
    }
    
    internal static string LocalizedText62() {
        return GetResourceManager().GetString(StringDecoder.Decode(1622957861), resourceCulture);
    }
    
    internal static string LocalizedText63() {
        return GetResourceManager().GetString(StringDecoder.Decode(1622957816), resourceCulture);
    }
    
    internal static string LocalizedText64() {
        return GetResourceManager().GetString(StringDecoder.Decode(1622957710), resourceCulture);
    }
    
    internal static string LocalizedText65() {
        return GetResourceManager().GetString(StringDecoder.Decode(1622957743), resourceCulture);
    }
    
    internal static string LocalizedText66() {
        return GetResourceManager().GetString(StringDecoder.Decode(1622957635), resourceCulture);
    }
    
    internal static string LocalizedText67() {
        return GetResourceManager().GetString(StringDecoder.Decode(1622957664), resourceCulture);
    }
    
    internal static string LocalizedText68() {
        return GetResourceManager().GetString(StringDecoder.Decode(1622957571), resourceCulture);
    }
    
    /// <summary>
    /// This final accessor follows the same pattern. A new accessor needs its own constant that
    /// Decode turns into the name of an existing entry, plus the same GetString call with
    /// resourceCulture, so that it follows the shared culture like the rest.
    /// </summary>
    internal static string LocalizedText69() {
        return GetResourceManager().GetString(StringDecoder.Decode(1622957603), resourceCulture);
    }
}
