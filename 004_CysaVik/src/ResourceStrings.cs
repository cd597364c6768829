internal sealed partial class ResourceStrings {

    /// <summary>
    /// Gets one localized string in two steps. ResourceStringDecoder.GetString first turns the
    /// integer key into a resource name, then the object returned by GetResourceManager looks that
    /// name up for the static resourceCulture field. Nothing is cached here, so every call decodes
    /// the key and looks it up again. Whatever culture is set in resourceCulture at call time
    /// decides the language of the text.
    /// </summary>
    internal static string LocalizedText01() {
        return GetResourceManager().GetString(ResourceStringDecoder.GetString(1164369933), resourceCulture);
    }
    
    /// <summary>
    /// Follows the same decode-then-look-up path as LocalizedText01, with key 1164370041; the key
    /// is passed to the decoder unchanged.
    /// </summary>
    internal static string LocalizedText02() {
        return GetResourceManager().GetString(ResourceStringDecoder.GetString(1164370041), resourceCulture);
    }
    
    /// <summary>
    /// The culture comes from the shared resourceCulture field and not from a parameter, so a
    /// change to that field changes what this returns on its next call.
    /// </summary>
    internal static string LocalizedText03() {
        return GetResourceManager().GetString(ResourceStringDecoder.GetString(1164370103), resourceCulture);
    }
    
    /// <summary>
    /// The decoded name must match an entry known to the resource source, or this lookup cannot
    /// give the intended text.
    /// </summary>
    internal static string LocalizedText04() {
        return GetResourceManager().GetString(ResourceStringDecoder.GetString(1164370081), resourceCulture);
    }
    
    /// <summary>
    /// C# evaluates the arguments left to right, so GetResourceManager is called before the key
    /// 1164370076 is decoded.
    /// </summary>
    internal static string LocalizedText05() {
        return GetResourceManager().GetString(ResourceStringDecoder.GetString(1164370076), resourceCulture);
    }
    
    /// <summary>
    /// Takes no arguments and keeps no state of its own; repeated calls redo both steps.
    /// </summary>
    internal static string LocalizedText06() {
        return GetResourceManager().GetString(ResourceStringDecoder.GetString(1164370058), resourceCulture);
    }
    
    /// <summary>
    /// The key 1164370157 is used only here; the decoder alone maps it to a name.
    /// </summary>
    internal static string LocalizedText07() {
        return GetResourceManager().GetString(ResourceStringDecoder.GetString(1164370157), resourceCulture);
    }
    
    /// <summary>
    /// Differs from its neighbours only in the key it decodes.
    /// </summary>
    internal static string LocalizedText08() {
        return GetResourceManager().GetString(ResourceStringDecoder.GetString(1164370741), resourceCulture);
    }
    
    /// <summary>
    /// The culture used is the one stored in resourceCulture when this runs.
    /// </summary>
    internal static string LocalizedText09() {
        return GetResourceManager().GetString(ResourceStringDecoder.GetString(1164370695), resourceCulture);
    }
    
    /// <summary>
    /// Decodes key 1164370769 on each call instead of storing the name.
    /// </summary>
    internal static string LocalizedText10() {
        return GetResourceManager().GetString(ResourceStringDecoder.GetString(1164370769), resourceCulture);
    }
    
    /// <summary>
    /// Shares the resource source and the culture with every other accessor in this class.
    /// </summary>
    internal static string LocalizedText11() {
        return GetResourceManager().GetString(ResourceStringDecoder.GetString(1164370868), resourceCulture);
    }
    
    /// <summary>
    /// The result is whatever the lookup returns for the decoded name; this method does not check
    /// or change it.
    /// </summary>
    internal static string LocalizedText12() {
        return GetResourceManager().GetString(ResourceStringDecoder.GetString(1164370839), resourceCulture);
    }
    
    /// <summary>
    /// The same two steps as the others: the decoder maps 1164370826 to a name, then the lookup
    /// uses that name.
    /// </summary>
    internal static string LocalizedText13() {
        return GetResourceManager().GetString(ResourceStringDecoder.GetString(1164370826), resourceCulture);
    }
    
    /// <summary>
    /// Any failure in the decoder or the lookup is not caught here and passes to the caller.
    /// </summary>
    internal static string LocalizedText14() {
        return GetResourceManager().GetString(ResourceStringDecoder.GetString(1164370912), resourceCulture);
    }
    
    /// <summary>
    /// Keys in this class are not in numeric order; 1164370882 is smaller than the key before it.
    /// </summary>
    internal static string LocalizedText15() {
        return GetResourceManager().GetString(ResourceStringDecoder.GetString(1164370882), resourceCulture);
    }
    
    /// <summary>
    /// Reads resourceCulture again on every call.
    /// </summary>
    internal static string LocalizedText16() {
        return GetResourceManager().GetString(ResourceStringDecoder.GetString(1164370471), resourceCulture);
    }
    
    /// <summary>
    /// Key 1164370462 is given to the decoder as it stands.
    /// </summary>
    internal static string LocalizedText17() {
        return GetResourceManager().GetString(ResourceStringDecoder.GetString(1164370462), resourceCulture);
    }
    
    /// <summary>
    /// Nothing here caches the decoded name or the text.
    /// </summary>
    internal static string LocalizedText18() {
        return GetResourceManager().GetString(ResourceStringDecoder.GetString(1164370532), resourceCulture);
    }
    
    /// <summary>
    /// The text changes with resourceCulture, as in the other accessors.
    /// </summary>
    internal static string LocalizedText19() {
        return GetResourceManager().GetString(ResourceStringDecoder.GetString(1164370502), resourceCulture);
    }
    
    /// <summary>
    /// Decodes 1164370589, then looks up the resulting name.
    /// </summary>
    internal static string LocalizedText20() {
        return GetResourceManager().GetString(ResourceStringDecoder.GetString(1164370589), resourceCulture);
    }
    
    /// <summary>
    /// The lookup result is returned unchanged.
    /// </summary>
    internal static string LocalizedText21() {
        return GetResourceManager().GetString(ResourceStringDecoder.GetString(1164370672), resourceCulture);
    }
    
    /// <summary>
    /// Keys 1164370669 and 1164370672 are close in value but are separate names for the decoder.
    /// </summary>
    internal static string LocalizedText22() {
        return GetResourceManager().GetString(ResourceStringDecoder.GetString(1164370669), resourceCulture);
    }
    
    /// <summary>
    /// The same decode-then-look-up pattern as LocalizedText01.
    /// </summary>
    internal static string LocalizedText23() {
        return GetResourceManager().GetString(ResourceStringDecoder.GetString(1164370653), resourceCulture);
    }
    
    /// <summary>
    /// GetResourceManager is called fresh on each call to this method.
    /// </summary>
    internal static string LocalizedText24() {
        return GetResourceManager().GetString(ResourceStringDecoder.GetString(1164371254), resourceCulture);
    }
    
    /// <summary>
    /// Uses the shared resourceCulture field.
    /// </summary>
    internal static string LocalizedText25() {
        return GetResourceManager().GetString(ResourceStringDecoder.GetString(1164371242), resourceCulture);
    }
    
    /// <summary>
    /// The decoded name for 1164371227 selects the entry.
    /// </summary>
    internal static string LocalizedText26() {
        return GetResourceManager().GetString(ResourceStringDecoder.GetString(1164371227), resourceCulture);
    }
    
    /// <summary>
    /// No argument checks are made; the method has no inputs.
    /// </summary>
    internal static string LocalizedText27() {
        return GetResourceManager().GetString(ResourceStringDecoder.GetString(1164371209), resourceCulture);
    }
    
    /// <summary>
    /// Every call decodes again.
    /// </summary>
    internal static string LocalizedText28() {
        return GetResourceManager().GetString(ResourceStringDecoder.GetString(1164371302), resourceCulture);
    }
    
    /// <summary>
    /// The result depends on the decoder output and on the culture.
    /// </summary>
    internal static string LocalizedText29() {
        return GetResourceManager().GetString(ResourceStringDecoder.GetString(1164371293), resourceCulture);
    }
    
    /// <summary>
    /// Key 1164371383 goes to the decoder.
    /// </summary>
    internal static string LocalizedText30() {
        return GetResourceManager().GetString(ResourceStringDecoder.GetString(1164371383), resourceCulture);
    }
    
    /// <summary>
    /// As with the others, nothing is caught here.
    /// </summary>
    internal static string LocalizedText31() {
        return GetResourceManager().GetString(ResourceStringDecoder.GetString(1164371370), resourceCulture);
    }
    
    /// <summary>
    /// The decoder is called once for each call.
    /// </summary>
    internal static string LocalizedText32() {
        return GetResourceManager().GetString(ResourceStringDecoder.GetString(1164371443), resourceCulture);
    }
    
    /// <summary>
    /// The culture is read from the shared field.
    /// </summary>
    internal static string LocalizedText33() {
        return GetResourceManager().GetString(ResourceStringDecoder.GetString(1164371397), resourceCulture);
    }
    
    /// <summary>
    /// Key 1164371000 is passed to the decoder unchanged.
    /// </summary>
    internal static string LocalizedText34() {
        return GetResourceManager().GetString(ResourceStringDecoder.GetString(1164371000), resourceCulture);
    }
    
    /// <summary>
    /// Each call repeats both steps.
    /// </summary>
    internal static string LocalizedText35() {
        return GetResourceManager().GetString(ResourceStringDecoder.GetString(1164370966), resourceCulture);
    }
    
    /// <summary>
    /// The result is returned as the lookup gives it.
    /// </summary>
    internal static string LocalizedText36() {
        return GetResourceManager().GetString(ResourceStringDecoder.GetString(1164370953), resourceCulture);
    }
    
    /// <summary>
    /// Uses the same resource source as its neighbours.
    /// </summary>
    internal static string LocalizedText37() {
        return GetResourceManager().GetString(ResourceStringDecoder.GetString(1164371054), resourceCulture);
    }
    
    /// <summary>
    /// Key 1164371009 is decoded on each call.
    /// </summary>
    internal static string LocalizedText38() {
        return GetResourceManager().GetString(ResourceStringDecoder.GetString(1164371009), resourceCulture);
    }
    
    /// <summary>
    /// Follows the resourceCulture setting at call time.
    /// </summary>
    internal static string LocalizedText39() {
        return GetResourceManager().GetString(ResourceStringDecoder.GetString(1164371121), resourceCulture);
    }
    
    /// <summary>
    /// Decodes, then looks up.
    /// </summary>
    internal static string LocalizedText40() {
        return GetResourceManager().GetString(ResourceStringDecoder.GetString(1164371090), resourceCulture);
    }
    
    /// <summary>
    /// Holds no state of its own.
    /// </summary>
    internal static string LocalizedText41() {
        return GetResourceManager().GetString(ResourceStringDecoder.GetString(1164371072), resourceCulture);
    }
    
    /// <summary>
    /// Key 1164371191 selects the resource name.
    /// </summary>
    internal static string LocalizedText42() {
        return GetResourceManager().GetString(ResourceStringDecoder.GetString(1164371191), resourceCulture);
    }
    
    /// <summary>
    /// Uses the same culture field.
    /// </summary>
    internal static string LocalizedText43() {
        return GetResourceManager().GetString(ResourceStringDecoder.GetString(1164371183), resourceCulture);
    }
    
    /// <summary>
    /// Each call does the lookup again.
    /// </summary>
    internal static string LocalizedText44() {
        return GetResourceManager().GetString(ResourceStringDecoder.GetString(1164371160), resourceCulture);
    }
    
    /// <summary>
    /// Key 1164371765 is decoded here.
    /// </summary>
    internal static string LocalizedText45() {
        return GetResourceManager().GetString(ResourceStringDecoder.GetString(1164371765), resourceCulture);
    }
    
    /// <summary>
    /// The lookup uses resourceCulture.
    /// </summary>
    internal static string LocalizedText46() {
        return GetResourceManager().GetString(ResourceStringDecoder.GetString(1164371734), resourceCulture);
    }
    
    /// <summary>
    /// Nothing is cached.
    /// </summary>
    internal static string LocalizedText47() {
        return GetResourceManager().GetString(ResourceStringDecoder.GetString(1164371727), resourceCulture);
    }
    
    /// <summary>
    /// Key 1164371781 goes to the decoder.
    /// </summary>
    internal static string LocalizedText48() {
        return GetResourceManager().GetString(ResourceStringDecoder.GetString(1164371781), resourceCulture);
    }
    
    /// <summary>
    /// The result comes straight from the lookup.
    /// </summary>
    internal static string LocalizedText49() {
        return GetResourceManager().GetString(ResourceStringDecoder.GetString(1164371884), resourceCulture);
    }
    
    /// <summary>
    /// Each call decodes again.
    /// </summary>
    internal static string LocalizedText50() {
        return GetResourceManager().GetString(ResourceStringDecoder.GetString(1164371870), resourceCulture);
    }
    
    /// <summary>
    /// Uses the shared culture.
    /// </summary>
    internal static string LocalizedText51() {
        return GetResourceManager().GetString(ResourceStringDecoder.GetString(1164371845), resourceCulture);
    }
    
    /// <summary>
    /// Key 1164371911 is passed unchanged.
    /// </summary>
    internal static string LocalizedText52() {
        return GetResourceManager().GetString(ResourceStringDecoder.GetString(1164371911), resourceCulture);
    }
    
    /// <summary>
    /// Both steps run on each call.
    /// </summary>
    internal static string LocalizedText53() {
        return GetResourceManager().GetString(ResourceStringDecoder.GetString(1164371514), resourceCulture);
    }
    
    /// <summary>
    /// The result depends on resourceCulture.
    /// </summary>
    internal static string LocalizedText54() {
        return GetResourceManager().GetString(ResourceStringDecoder.GetString(1164371483), resourceCulture);
    }
    
    /// <summary>
    /// Key 1164371559 is decoded.
    /// </summary>
    internal static string LocalizedText55() {
        return GetResourceManager().GetString(ResourceStringDecoder.GetString(1164371559), resourceCulture);
    }
    
    /// <summary>
    /// The result is returned as is.
    /// </summary>
    internal static string LocalizedText56() {
        return GetResourceManager().GetString(ResourceStringDecoder.GetString(1164371526), resourceCulture);
    }
    
    /// <summary>
    /// Uses the same resource source.
    /// </summary>
    internal static string LocalizedText57() {
        return GetResourceManager().GetString(ResourceStringDecoder.GetString(1164371632), resourceCulture);
    }
    
    /// <summary>
    /// Key 1164371607 selects the entry.
    /// </summary>
    internal static string LocalizedText58() {
        return GetResourceManager().GetString(ResourceStringDecoder.GetString(1164371607), resourceCulture);
    }
    
    /// <summary>
    /// Holds no state.
    /// </summary>
    internal static string LocalizedText59() {
        return GetResourceManager().GetString(ResourceStringDecoder.GetString(1164371593), resourceCulture);
    }
    
    /// <summary>
    /// Each call decodes again.
    /// </summary>
    internal static string LocalizedText60() {
        return GetResourceManager().GetString(ResourceStringDecoder.GetString(1164371671), resourceCulture);
    }
    
    /// <summary>
    /// Key 1164371678 is larger than the one before it, which shows again that the keys are not
    /// ordered.
    /// </summary>
    internal static string LocalizedText61() {
        return GetResourceManager().GetString(ResourceStringDecoder.GetString(1164371678), resourceCulture);
    }
    
    /// <summary>
    /// Key 1164376370 is decoded on each call.
    /// </summary>
    internal static string LocalizedText62() {
        return GetResourceManager().GetString(ResourceStringDecoder.GetString(1164376370), resourceCulture);
    }
    
    /// <summary>
    /// Uses the shared culture.
    /// </summary>
    internal static string LocalizedText63() {
        return GetResourceManager().GetString(ResourceStringDecoder.GetString(1164376356), resourceCulture);
    }
    
    /// <summary>
    /// Each call looks up again.
    /// </summary>
    internal static string LocalizedText64() {
        return GetResourceManager().GetString(ResourceStringDecoder.GetString(1164376342), resourceCulture);
    }
    
    /// <summary>
    /// Key 1164376445 goes to the decoder.
    /// </summary>
    internal static string LocalizedText65() {
        return GetResourceManager().GetString(ResourceStringDecoder.GetString(1164376445), resourceCulture);
    }
    
    /// <summary>
    /// The result comes from the lookup.
    /// </summary>
    internal static string LocalizedText66() {
        return GetResourceManager().GetString(ResourceStringDecoder.GetString(1164376502), resourceCulture);
    }
    
    /// <summary>
    /// Nothing is cached.
    /// </summary>
    internal static string LocalizedText67() {
        return GetResourceManager().GetString(ResourceStringDecoder.GetString(1164376493), resourceCulture);
    }
    
    /// <summary>
    /// Key 1164376462 is decoded.
    /// </summary>
    internal static string LocalizedText68() {
        return GetResourceManager().GetString(ResourceStringDecoder.GetString(1164376462), resourceCulture);
    }
    
    /// <summary>
    /// Uses resourceCulture.
    /// </summary>
    internal static string LocalizedText69() {
        return GetResourceManager().GetString(ResourceStringDecoder.GetString(1164376546), resourceCulture);
    }
    
    /// <summary>
    /// Key 1164376113 is passed unchanged.
    /// </summary>
    internal static string LocalizedText70() {
        return GetResourceManager().GetString(ResourceStringDecoder.GetString(1164376113), resourceCulture);
    }
    
    /// <summary>
    /// Both steps run on each call.
    /// </summary>
    internal static string LocalizedText71() {
        return GetResourceManager().GetString(ResourceStringDecoder.GetString(1164376105), resourceCulture);
    }
    
    /// <summary>
    /// Key 1164376093 selects the entry.
    /// </summary>
    internal static string LocalizedText72() {
        return GetResourceManager().GetString(ResourceStringDecoder.GetString(1164376093), resourceCulture);
    }
    
    /// <summary>
    /// The last accessor uses the same two steps as the first, with key 1164376190.
    /// </summary>
    internal static string LocalizedText73() {
        return GetResourceManager().GetString(ResourceStringDecoder.GetString(1164376190), resourceCulture);
    }
}
