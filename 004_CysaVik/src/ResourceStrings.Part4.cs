internal sealed partial class ResourceStrings
{
    /// <summary>
    /// Exposes parameterless static accessors, each returning one string looked up by a fixed
    /// integer. Every accessor takes the same path: it calls the class's GetResourceManager, turns
    /// its own integer into a key through ResourceKeys.dje_zZDL3L7PH_ejd, and passes that key and
    /// the shared dje_zU6RAM8QSJEY5332_ejd value to GetString. Nothing is cached, so each call
    /// repeats the whole lookup, and the accessors can be called in any order. The integer in each
    /// method name equals the integer that method passes, so the name tells a caller which key it
    /// reads.
    /// </summary>
    internal static string Text1836805488() { return GetResourceManager().GetString(ResourceKeys.dje_zZDL3L7PH_ejd(1836805488), dje_zU6RAM8QSJEY5332_ejd); }
    /// <summary>
    /// To add an accessor, copy this shape and change the name suffix and the argument together; if
    /// they differ, the code still compiles but returns the string for a different key than the
    /// name suggests.
    /// </summary>
    internal static string Text1836805805() { return GetResourceManager().GetString(ResourceKeys.dje_zZDL3L7PH_ejd(1836805805), dje_zU6RAM8QSJEY5332_ejd); }
    internal static string Text1836805831() { return GetResourceManager().GetString(ResourceKeys.dje_zZDL3L7PH_ejd(1836805831), dje_zU6RAM8QSJEY5332_ejd); }
    internal static string Text1836805886() { return GetResourceManager().GetString(ResourceKeys.dje_zZDL3L7PH_ejd(1836805886), dje_zU6RAM8QSJEY5332_ejd); }
    /// <summary>
    /// The methods are not in numeric order, since 1836805652 comes after 1836805886; callers bind
    /// by name, so reordering or regrouping these lines changes no behavior.
    /// </summary>
    internal static string Text1836805652() { return GetResourceManager().GetString(ResourceKeys.dje_zZDL3L7PH_ejd(1836805652), dje_zU6RAM8QSJEY5332_ejd); }
    internal static string Text1836805705() { return GetResourceManager().GetString(ResourceKeys.dje_zZDL3L7PH_ejd(1836805705), dje_zU6RAM8QSJEY5332_ejd); }
    internal static string Text1836805759() { return GetResourceManager().GetString(ResourceKeys.dje_zZDL3L7PH_ejd(1836805759), dje_zU6RAM8QSJEY5332_ejd); }
    /// <summary>
    /// Trace: 1836806046 goes to ResourceKeys.dje_zZDL3L7PH_ejd, that result becomes the first
    /// GetString argument, and whatever GetString returns is handed back unchanged, with no null
    /// check or fallback text here.
    /// </summary>
    internal static string Text1836806046() { return GetResourceManager().GetString(ResourceKeys.dje_zZDL3L7PH_ejd(1836806046), dje_zU6RAM8QSJEY5332_ejd); }
    internal static string Text1836806066() { return GetResourceManager().GetString(ResourceKeys.dje_zZDL3L7PH_ejd(1836806066), dje_zU6RAM8QSJEY5332_ejd); }
    internal static string Text1836806097() { return GetResourceManager().GetString(ResourceKeys.dje_zZDL3L7PH_ejd(1836806097), dje_zU6RAM8QSJEY5332_ejd); }
    internal static string Text1836806130() { return GetResourceManager().GetString(ResourceKeys.dje_zZDL3L7PH_ejd(1836806130), dje_zU6RAM8QSJEY5332_ejd); }
    /// <summary>
    /// dje_zU6RAM8QSJEY5332_ejd is read on every call rather than captured, so changing that value
    /// before a call changes what this accessor and every other one here passes to GetString.
    /// </summary>
    internal static string Text1836805906() { return GetResourceManager().GetString(ResourceKeys.dje_zZDL3L7PH_ejd(1836805906), dje_zU6RAM8QSJEY5332_ejd); }
    internal static string Text1836805941() { return GetResourceManager().GetString(ResourceKeys.dje_zZDL3L7PH_ejd(1836805941), dje_zU6RAM8QSJEY5332_ejd); }
    internal static string Text1836805986() { return GetResourceManager().GetString(ResourceKeys.dje_zZDL3L7PH_ejd(1836805986), dje_zU6RAM8QSJEY5332_ejd); }
    /// <summary>
    /// The numbers here drop into the 18368041xx–18368048xx band; the key method receives each one
    /// exactly as written, and no arithmetic in this class ties one accessor's key to another's.
    /// </summary>
    internal static string Text1836804226() { return GetResourceManager().GetString(ResourceKeys.dje_zZDL3L7PH_ejd(1836804226), dje_zU6RAM8QSJEY5332_ejd); }
    internal static string Text1836804257() { return GetResourceManager().GetString(ResourceKeys.dje_zZDL3L7PH_ejd(1836804257), dje_zU6RAM8QSJEY5332_ejd); }
    internal static string Text1836804288() { return GetResourceManager().GetString(ResourceKeys.dje_zZDL3L7PH_ejd(1836804288), dje_zU6RAM8QSJEY5332_ejd); }
    internal static string Text1836804324() { return GetResourceManager().GetString(ResourceKeys.dje_zZDL3L7PH_ejd(1836804324), dje_zU6RAM8QSJEY5332_ejd); }
    /// <summary>
    /// An exception thrown by GetResourceManager, the key method or GetString is not caught here
    /// and reaches the accessor's caller directly.
    /// </summary>
    internal static string Text1836804124() { return GetResourceManager().GetString(ResourceKeys.dje_zZDL3L7PH_ejd(1836804124), dje_zU6RAM8QSJEY5332_ejd); }
    internal static string Text1836804169() { return GetResourceManager().GetString(ResourceKeys.dje_zZDL3L7PH_ejd(1836804169), dje_zU6RAM8QSJEY5332_ejd); }
    internal static string Text1836804192() { return GetResourceManager().GetString(ResourceKeys.dje_zZDL3L7PH_ejd(1836804192), dje_zU6RAM8QSJEY5332_ejd); }
    /// <summary>
    /// Each call repeats the full lookup, so a caller that needs the same text many times can keep
    /// the returned string instead of calling again.
    /// </summary>
    internal static string Text1836804502() { return GetResourceManager().GetString(ResourceKeys.dje_zZDL3L7PH_ejd(1836804502), dje_zU6RAM8QSJEY5332_ejd); }
    internal static string Text1836804544() { return GetResourceManager().GetString(ResourceKeys.dje_zZDL3L7PH_ejd(1836804544), dje_zU6RAM8QSJEY5332_ejd); }
    internal static string Text1836804581() { return GetResourceManager().GetString(ResourceKeys.dje_zZDL3L7PH_ejd(1836804581), dje_zU6RAM8QSJEY5332_ejd); }
    /// <summary>
    /// No integer passed here is used by more than one of these accessors, so each name maps to
    /// exactly one key argument; keep new numbers distinct to preserve that one-to-one mapping.
    /// </summary>
    internal static string Text1836804374() { return GetResourceManager().GetString(ResourceKeys.dje_zZDL3L7PH_ejd(1836804374), dje_zU6RAM8QSJEY5332_ejd); }
    internal static string Text1836804404() { return GetResourceManager().GetString(ResourceKeys.dje_zZDL3L7PH_ejd(1836804404), dje_zU6RAM8QSJEY5332_ejd); }
    internal static string Text1836804450() { return GetResourceManager().GetString(ResourceKeys.dje_zZDL3L7PH_ejd(1836804450), dje_zU6RAM8QSJEY5332_ejd); }
    internal static string Text1836804736() { return GetResourceManager().GetString(ResourceKeys.dje_zZDL3L7PH_ejd(1836804736), dje_zU6RAM8QSJEY5332_ejd); }
    internal static string Text1836804786() { return GetResourceManager().GetString(ResourceKeys.dje_zZDL3L7PH_ejd(1836804786), dje_zU6RAM8QSJEY5332_ejd); }
    internal static string Text1836804836() { return GetResourceManager().GetString(ResourceKeys.dje_zZDL3L7PH_ejd(1836804836), dje_zU6RAM8QSJEY5332_ejd); }
    internal static string Text1836804636() { return GetResourceManager().GetString(ResourceKeys.dje_zZDL3L7PH_ejd(1836804636), dje_zU6RAM8QSJEY5332_ejd); }
    internal static string Text1836804663() { return GetResourceManager().GetString(ResourceKeys.dje_zZDL3L7PH_ejd(1836804663), dje_zU6RAM8QSJEY5332_ejd); }
    internal static string Text1836804715() { return GetResourceManager().GetString(ResourceKeys.dje_zZDL3L7PH_ejd(1836804715), dje_zU6RAM8QSJEY5332_ejd); }
    /// <summary>
    /// The 18368050xx–18368051xx values here follow the same path; a change to how keys are built
    /// belongs in ResourceKeys.dje_zZDL3L7PH_ejd, not in these one-line bodies.
    /// </summary>
    internal static string Text1836805007() { return GetResourceManager().GetString(ResourceKeys.dje_zZDL3L7PH_ejd(1836805007), dje_zU6RAM8QSJEY5332_ejd); }
    internal static string Text1836805048() { return GetResourceManager().GetString(ResourceKeys.dje_zZDL3L7PH_ejd(1836805048), dje_zU6RAM8QSJEY5332_ejd); }
    internal static string Text1836805084() { return GetResourceManager().GetString(ResourceKeys.dje_zZDL3L7PH_ejd(1836805084), dje_zU6RAM8QSJEY5332_ejd); }
    internal static string Text1836805108() { return GetResourceManager().GetString(ResourceKeys.dje_zZDL3L7PH_ejd(1836805108), dje_zU6RAM8QSJEY5332_ejd); }
    internal static string Text1836804921() { return GetResourceManager().GetString(ResourceKeys.dje_zZDL3L7PH_ejd(1836804921), dje_zU6RAM8QSJEY5332_ejd); }
    internal static string Text1836804947() { return GetResourceManager().GetString(ResourceKeys.dje_zZDL3L7PH_ejd(1836804947), dje_zU6RAM8QSJEY5332_ejd); }
    internal static string Text1836804979() { return GetResourceManager().GetString(ResourceKeys.dje_zZDL3L7PH_ejd(1836804979), dje_zU6RAM8QSJEY5332_ejd); }
    /// <summary>
    /// From here the integers fall to 18367989xx–18367999xx. They are passed unchanged like the
    /// others, and no code here depends on which band a number is in.
    /// </summary>
    internal static string Text1836799150() { return GetResourceManager().GetString(ResourceKeys.dje_zZDL3L7PH_ejd(1836799150), dje_zU6RAM8QSJEY5332_ejd); }
    internal static string Text1836799154() { return GetResourceManager().GetString(ResourceKeys.dje_zZDL3L7PH_ejd(1836799154), dje_zU6RAM8QSJEY5332_ejd); }
    internal static string Text1836799211() { return GetResourceManager().GetString(ResourceKeys.dje_zZDL3L7PH_ejd(1836799211), dje_zU6RAM8QSJEY5332_ejd); }
    /// <summary>
    /// Trace: 1836798989, the lowest integer here, goes to the key method like any other, and the
    /// string GetString returns for that key is this method's result.
    /// </summary>
    internal static string Text1836798989() { return GetResourceManager().GetString(ResourceKeys.dje_zZDL3L7PH_ejd(1836798989), dje_zU6RAM8QSJEY5332_ejd); }
    internal static string Text1836799004() { return GetResourceManager().GetString(ResourceKeys.dje_zZDL3L7PH_ejd(1836799004), dje_zU6RAM8QSJEY5332_ejd); }
    internal static string Text1836799023() { return GetResourceManager().GetString(ResourceKeys.dje_zZDL3L7PH_ejd(1836799023), dje_zU6RAM8QSJEY5332_ejd); }
    internal static string Text1836799037() { return GetResourceManager().GetString(ResourceKeys.dje_zZDL3L7PH_ejd(1836799037), dje_zU6RAM8QSJEY5332_ejd); }
    internal static string Text1836799048() { return GetResourceManager().GetString(ResourceKeys.dje_zZDL3L7PH_ejd(1836799048), dje_zU6RAM8QSJEY5332_ejd); }
    /// <summary>
    /// These accessors are internal static, so they need no instance and can be called from any
    /// code in the same assembly; renaming one breaks every caller bound to the old name.
    /// </summary>
    internal static string Text1836799361() { return GetResourceManager().GetString(ResourceKeys.dje_zZDL3L7PH_ejd(1836799361), dje_zU6RAM8QSJEY5332_ejd); }
    internal static string Text1836799399() { return GetResourceManager().GetString(ResourceKeys.dje_zZDL3L7PH_ejd(1836799399), dje_zU6RAM8QSJEY5332_ejd); }
    internal static string Text1836799437() { return GetResourceManager().GetString(ResourceKeys.dje_zZDL3L7PH_ejd(1836799437), dje_zU6RAM8QSJEY5332_ejd); }
    internal static string Text1836799446() { return GetResourceManager().GetString(ResourceKeys.dje_zZDL3L7PH_ejd(1836799446), dje_zU6RAM8QSJEY5332_ejd); }
    internal static string Text1836799472() { return GetResourceManager().GetString(ResourceKeys.dje_zZDL3L7PH_ejd(1836799472), dje_zU6RAM8QSJEY5332_ejd); }
    internal static string Text1836799238() { return GetResourceManager().GetString(ResourceKeys.dje_zZDL3L7PH_ejd(1836799238), dje_zU6RAM8QSJEY5332_ejd); }
    internal static string Text1836799270() { return GetResourceManager().GetString(ResourceKeys.dje_zZDL3L7PH_ejd(1836799270), dje_zU6RAM8QSJEY5332_ejd); }
    internal static string Text1836799297() { return GetResourceManager().GetString(ResourceKeys.dje_zZDL3L7PH_ejd(1836799297), dje_zU6RAM8QSJEY5332_ejd); }
    internal static string Text1836799340() { return GetResourceManager().GetString(ResourceKeys.dje_zZDL3L7PH_ejd(1836799340), dje_zU6RAM8QSJEY5332_ejd); }
    internal static string Text1836799626() { return GetResourceManager().GetString(ResourceKeys.dje_zZDL3L7PH_ejd(1836799626), dje_zU6RAM8QSJEY5332_ejd); }
    internal static string Text1836799647() { return GetResourceManager().GetString(ResourceKeys.dje_zZDL3L7PH_ejd(1836799647), dje_zU6RAM8QSJEY5332_ejd); }
    /// <summary>
    /// 1836799647 and 1836799651 differ by only four, yet each is an independent key argument;
    /// nothing here derives one from the other or shares a result between them.
    /// </summary>
    internal static string Text1836799651() { return GetResourceManager().GetString(ResourceKeys.dje_zZDL3L7PH_ejd(1836799651), dje_zU6RAM8QSJEY5332_ejd); }
    internal static string Text1836799690() { return GetResourceManager().GetString(ResourceKeys.dje_zZDL3L7PH_ejd(1836799690), dje_zU6RAM8QSJEY5332_ejd); }
    internal static string Text1836799721() { return GetResourceManager().GetString(ResourceKeys.dje_zZDL3L7PH_ejd(1836799721), dje_zU6RAM8QSJEY5332_ejd); }
    internal static string Text1836799740() { return GetResourceManager().GetString(ResourceKeys.dje_zZDL3L7PH_ejd(1836799740), dje_zU6RAM8QSJEY5332_ejd); }
    /// <summary>
    /// These methods hold no state, so deleting one that has no callers leaves the other accessors
    /// in this class unaffected.
    /// </summary>
    internal static string Text1836799515() { return GetResourceManager().GetString(ResourceKeys.dje_zZDL3L7PH_ejd(1836799515), dje_zU6RAM8QSJEY5332_ejd); }
    internal static string Text1836799525() { return GetResourceManager().GetString(ResourceKeys.dje_zZDL3L7PH_ejd(1836799525), dje_zU6RAM8QSJEY5332_ejd); }
    internal static string Text1836799581() { return GetResourceManager().GetString(ResourceKeys.dje_zZDL3L7PH_ejd(1836799581), dje_zU6RAM8QSJEY5332_ejd); }
    internal static string Text1836799878() { return GetResourceManager().GetString(ResourceKeys.dje_zZDL3L7PH_ejd(1836799878), dje_zU6RAM8QSJEY5332_ejd); }
    internal static string Text1836799901() { return GetResourceManager().GetString(ResourceKeys.dje_zZDL3L7PH_ejd(1836799901), dje_zU6RAM8QSJEY5332_ejd); }
    /// <summary>
    /// Like the rest, this accessor returns whatever GetString yields for the key built from
    /// 1836799918, using the dje_zU6RAM8QSJEY5332_ejd value current at the time of the call.
    /// </summary>
    internal static string Text1836799918() { return GetResourceManager().GetString(ResourceKeys.dje_zZDL3L7PH_ejd(1836799918), dje_zU6RAM8QSJEY5332_ejd); }
}
