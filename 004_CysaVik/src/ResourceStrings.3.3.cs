/// <summary>
///   A strongly-typed resource class, for looking up localized strings, etc.
/// </summary>
// Diese Klasse wurde von der StronglyTypedResourceBuilder automatisch generiert
// -Klasse über ein Tool wie ResGen oder Visual Studio automatisch generiert.
// Um einen Member hinzuzufügen oder aus entfernen, bearbeiten Sie die .ResX-Datei und führen dann ResGen
// mit der /str-Option erneut aus, oder Sie erstellen Ihr VS-Projekt neu.
internal sealed partial class ResourceStrings {
    
    /// <summary>
    /// Passes its integer literal to dje_zEJVVCCET_ejd and hands the returned value to GetString as
    /// the resource name, together with the class-level resourceCulture.
    /// </summary>
    internal static string LocalizedMessage01() {
        return GetResourceManager().GetString(dje_zR2GAUR54NVW6WYZDQSJY6M5M8F9W6HG862_ejd.dje_zEJVVCCET_ejd(-361132924), resourceCulture);
    }
    
    /// <summary>
    /// Works exactly like LocalizedMessage01; the integer argument is the only thing that differs,
    /// so it alone decides which entry is read.
    /// </summary>
    internal static string LocalizedMessage02() {
        return GetResourceManager().GetString(dje_zR2GAUR54NVW6WYZDQSJY6M5M8F9W6HG862_ejd.dje_zEJVVCCET_ejd(-361132180), resourceCulture);
    }
    
    /// <summary>
    /// C# evaluates arguments left to right after the receiver, so GetResourceManager() runs before
    /// the name is computed and any failure there surfaces first.
    /// </summary>
    internal static string LocalizedMessage03() {
        return GetResourceManager().GetString(dje_zR2GAUR54NVW6WYZDQSJY6M5M8F9W6HG862_ejd.dje_zEJVVCCET_ejd(-361132198), resourceCulture);
    }
    
    /// <summary>
    /// Nothing is cached here: both the name computation and the lookup are repeated on every call.
    /// </summary>
    internal static string LocalizedMessage04() {
        return GetResourceManager().GetString(dje_zR2GAUR54NVW6WYZDQSJY6M5M8F9W6HG862_ejd.dje_zEJVVCCET_ejd(-361132229), resourceCulture);
    }
    
    /// <summary>
    /// resourceCulture is read at call time, so assigning it before calling changes which localized
    /// variant this returns.
    /// </summary>
    internal static string LocalizedMessage05() {
        return GetResourceManager().GetString(dje_zR2GAUR54NVW6WYZDQSJY6M5M8F9W6HG862_ejd.dje_zEJVVCCET_ejd(-361132245), resourceCulture);
    }
    
    /// <summary>
    /// The literal argument is tied to this accessor; keep the pair together when moving or
    /// renaming members.
    /// </summary>
    internal static string LocalizedMessage06() {
        return GetResourceManager().GetString(dje_zR2GAUR54NVW6WYZDQSJY6M5M8F9W6HG862_ejd.dje_zEJVVCCET_ejd(-361132276), resourceCulture);
    }
    
    /// <summary>
    /// Arguments do not rise with the method number (this one is lower than LocalizedMessage06's),
    /// so do not infer one key from its neighbours.
    /// </summary>
    internal static string LocalizedMessage07() {
        return GetResourceManager().GetString(dje_zR2GAUR54NVW6WYZDQSJY6M5M8F9W6HG862_ejd.dje_zEJVVCCET_ejd(-361132041), resourceCulture);
    }
    
    /// <summary>
    /// Same two-step pattern: compute the resource name, then look it up under resourceCulture.
    /// </summary>
    internal static string LocalizedMessage08() {
        return GetResourceManager().GetString(dje_zR2GAUR54NVW6WYZDQSJY6M5M8F9W6HG862_ejd.dje_zEJVVCCET_ejd(-361132069), resourceCulture);
    }
    
    /// <summary>
    /// The result comes straight from GetString with no fallback or formatting applied.
    /// </summary>
    internal static string LocalizedMessage09() {
        return GetResourceManager().GetString(dje_zR2GAUR54NVW6WYZDQSJY6M5M8F9W6HG862_ejd.dje_zEJVVCCET_ejd(-361132097), resourceCulture);
    }
    
    /// <summary>
    /// Callers receive whatever GetString returns for this name and culture, unchanged.
    /// </summary>
    internal static string LocalizedMessage10() {
        return GetResourceManager().GetString(dje_zR2GAUR54NVW6WYZDQSJY6M5M8F9W6HG862_ejd.dje_zEJVVCCET_ejd(-361132111), resourceCulture);
    }
    
    /// <summary>
    /// Changing only this literal redirects the lookup to a different entry without touching any
    /// other accessor.
    /// </summary>
    internal static string LocalizedMessage11() {
        return GetResourceManager().GetString(dje_zR2GAUR54NVW6WYZDQSJY6M5M8F9W6HG862_ejd.dje_zEJVVCCET_ejd(-361132144), resourceCulture);
    }
    
    /// <summary>
    /// The argument jumps relative to LocalizedMessage11, which is expected; each method carries
    /// its own literal.
    /// </summary>
    internal static string LocalizedMessage12() {
        return GetResourceManager().GetString(dje_zR2GAUR54NVW6WYZDQSJY6M5M8F9W6HG862_ejd.dje_zEJVVCCET_ejd(-361132420), resourceCulture);
    }
    
    /// <summary>
    /// Lookups share one manager obtained through GetResourceManager, so this method holds no state
    /// of its own.
    /// </summary>
    internal static string LocalizedMessage13() {
        return GetResourceManager().GetString(dje_zR2GAUR54NVW6WYZDQSJY6M5M8F9W6HG862_ejd.dje_zEJVVCCET_ejd(-361132436), resourceCulture);
    }
    
    /// <summary>
    /// Static and parameterless, so the result depends only on the literal, the resources and
    /// resourceCulture.
    /// </summary>
    internal static string LocalizedMessage14() {
        return GetResourceManager().GetString(dje_zR2GAUR54NVW6WYZDQSJY6M5M8F9W6HG862_ejd.dje_zEJVVCCET_ejd(-361132479), resourceCulture);
    }
    
    /// <summary>
    /// Reads the shared resourceCulture field; concurrent changes to it affect which variant this
    /// returns.
    /// </summary>
    internal static string LocalizedMessage15() {
        return GetResourceManager().GetString(dje_zR2GAUR54NVW6WYZDQSJY6M5M8F9W6HG862_ejd.dje_zEJVVCCET_ejd(-361132508), resourceCulture);
    }
    
    /// <summary>
    /// Follows the common pattern; the literal is its only distinguishing input.
    /// </summary>
    internal static string LocalizedMessage16() {
        return GetResourceManager().GetString(dje_zR2GAUR54NVW6WYZDQSJY6M5M8F9W6HG862_ejd.dje_zEJVVCCET_ejd(-361132528), resourceCulture);
    }
    
    /// <summary>
    /// The argument drops back below LocalizedMessage16's, showing again that literals are not
    /// sequential.
    /// </summary>
    internal static string LocalizedMessage17() {
        return GetResourceManager().GetString(dje_zR2GAUR54NVW6WYZDQSJY6M5M8F9W6HG862_ejd.dje_zEJVVCCET_ejd(-361132291), resourceCulture);
    }
    
    /// <summary>
    /// Each call recomputes the name before querying the manager.
    /// </summary>
    internal static string LocalizedMessage18() {
        return GetResourceManager().GetString(dje_zR2GAUR54NVW6WYZDQSJY6M5M8F9W6HG862_ejd.dje_zEJVVCCET_ejd(-361132308), resourceCulture);
    }
    
    /// <summary>
    /// Keep the literal unchanged unless the matching resource entry changes with it.
    /// </summary>
    internal static string LocalizedMessage19() {
        return GetResourceManager().GetString(dje_zR2GAUR54NVW6WYZDQSJY6M5M8F9W6HG862_ejd.dje_zEJVVCCET_ejd(-361132340), resourceCulture);
    }
    
    /// <summary>
    /// Returns the entry for this literal under the current resourceCulture.
    /// </summary>
    internal static string LocalizedMessage20() {
        return GetResourceManager().GetString(dje_zR2GAUR54NVW6WYZDQSJY6M5M8F9W6HG862_ejd.dje_zEJVVCCET_ejd(-361132356), resourceCulture);
    }
    
    /// <summary>
    /// The literal here differs from LocalizedMessage20's by only six, yet the two still name
    /// separate entries.
    /// </summary>
    internal static string LocalizedMessage21() {
        return GetResourceManager().GetString(dje_zR2GAUR54NVW6WYZDQSJY6M5M8F9W6HG862_ejd.dje_zEJVVCCET_ejd(-361132362), resourceCulture);
    }
    
    /// <summary>
    /// Lookup is delegated entirely to GetString, so missing-entry behaviour follows that call.
    /// </summary>
    internal static string LocalizedMessage22() {
        return GetResourceManager().GetString(dje_zR2GAUR54NVW6WYZDQSJY6M5M8F9W6HG862_ejd.dje_zEJVVCCET_ejd(-361132391), resourceCulture);
    }
    
    /// <summary>
    /// No parameters means callers cannot pass a culture; set resourceCulture instead.
    /// </summary>
    internal static string LocalizedMessage23() {
        return GetResourceManager().GetString(dje_zR2GAUR54NVW6WYZDQSJY6M5M8F9W6HG862_ejd.dje_zEJVVCCET_ejd(-361132407), resourceCulture);
    }
    
    /// <summary>
    /// The argument moves into a higher range here, so ordering by value would not match ordering
    /// by name.
    /// </summary>
    internal static string LocalizedMessage24() {
        return GetResourceManager().GetString(dje_zR2GAUR54NVW6WYZDQSJY6M5M8F9W6HG862_ejd.dje_zEJVVCCET_ejd(-361133698), resourceCulture);
    }
    
    /// <summary>
    /// Same structure; only the literal passed for the resource name varies.
    /// </summary>
    internal static string LocalizedMessage25() {
        return GetResourceManager().GetString(dje_zR2GAUR54NVW6WYZDQSJY6M5M8F9W6HG862_ejd.dje_zEJVVCCET_ejd(-361133731), resourceCulture);
    }
    
    /// <summary>
    /// The name is produced fresh on every call rather than stored in a field.
    /// </summary>
    internal static string LocalizedMessage26() {
        return GetResourceManager().GetString(dje_zR2GAUR54NVW6WYZDQSJY6M5M8F9W6HG862_ejd.dje_zEJVVCCET_ejd(-361133768), resourceCulture);
    }
    
    /// <summary>
    /// Follows the same two-step lookup as every accessor above.
    /// </summary>
    internal static string LocalizedMessage27() {
        return GetResourceManager().GetString(dje_zR2GAUR54NVW6WYZDQSJY6M5M8F9W6HG862_ejd.dje_zEJVVCCET_ejd(-361133788), resourceCulture);
    }
    
    /// <summary>
    /// The literal pairs this accessor with one resource entry; do not share it between methods.
    /// </summary>
    internal static string LocalizedMessage28() {
        return GetResourceManager().GetString(dje_zR2GAUR54NVW6WYZDQSJY6M5M8F9W6HG862_ejd.dje_zEJVVCCET_ejd(-361133805), resourceCulture);
    }
    
    /// <summary>
    /// Its argument falls below LocalizedMessage28's; values are not in method order.
    /// </summary>
    internal static string LocalizedMessage29() {
        return GetResourceManager().GetString(dje_zR2GAUR54NVW6WYZDQSJY6M5M8F9W6HG862_ejd.dje_zEJVVCCET_ejd(-361133571), resourceCulture);
    }
    
    /// <summary>
    /// Evaluation order: manager first, then name, then the GetString call.
    /// </summary>
    internal static string LocalizedMessage30() {
        return GetResourceManager().GetString(dje_zR2GAUR54NVW6WYZDQSJY6M5M8F9W6HG862_ejd.dje_zEJVVCCET_ejd(-361133590), resourceCulture);
    }
    
    /// <summary>
    /// Returns the string for this literal under the active resourceCulture.
    /// </summary>
    internal static string LocalizedMessage31() {
        return GetResourceManager().GetString(dje_zR2GAUR54NVW6WYZDQSJY6M5M8F9W6HG862_ejd.dje_zEJVVCCET_ejd(-361133627), resourceCulture);
    }
    
    /// <summary>
    /// Nothing is formatted or trimmed; the text is returned as stored.
    /// </summary>
    internal static string LocalizedMessage32() {
        return GetResourceManager().GetString(dje_zR2GAUR54NVW6WYZDQSJY6M5M8F9W6HG862_ejd.dje_zEJVVCCET_ejd(-361133656), resourceCulture);
    }
    
    /// <summary>
    /// Changing resourceCulture between calls can make this return a different variant.
    /// </summary>
    internal static string LocalizedMessage33() {
        return GetResourceManager().GetString(dje_zR2GAUR54NVW6WYZDQSJY6M5M8F9W6HG862_ejd.dje_zEJVVCCET_ejd(-361133682), resourceCulture);
    }
    
    /// <summary>
    /// The argument jumps up again here, matching no numeric sequence.
    /// </summary>
    internal static string LocalizedMessage34() {
        return GetResourceManager().GetString(dje_zR2GAUR54NVW6WYZDQSJY6M5M8F9W6HG862_ejd.dje_zEJVVCCET_ejd(-361133967), resourceCulture);
    }
    
    /// <summary>
    /// Same lookup shape; only the literal differs.
    /// </summary>
    internal static string LocalizedMessage35() {
        return GetResourceManager().GetString(dje_zR2GAUR54NVW6WYZDQSJY6M5M8F9W6HG862_ejd.dje_zEJVVCCET_ejd(-361133985), resourceCulture);
    }
    
    /// <summary>
    /// The argument moves into another higher range, still unrelated to the method number.
    /// </summary>
    internal static string LocalizedMessage36() {
        return GetResourceManager().GetString(dje_zR2GAUR54NVW6WYZDQSJY6M5M8F9W6HG862_ejd.dje_zEJVVCCET_ejd(-361134001), resourceCulture);
    }
    
    /// <summary>
    /// Holds no state; repeated calls repeat the full lookup.
    /// </summary>
    internal static string LocalizedMessage37() {
        return GetResourceManager().GetString(dje_zR2GAUR54NVW6WYZDQSJY6M5M8F9W6HG862_ejd.dje_zEJVVCCET_ejd(-361134034), resourceCulture);
    }
    
    /// <summary>
    /// The literal alone determines which entry is requested.
    /// </summary>
    internal static string LocalizedMessage38() {
        return GetResourceManager().GetString(dje_zR2GAUR54NVW6WYZDQSJY6M5M8F9W6HG862_ejd.dje_zEJVVCCET_ejd(-361134051), resourceCulture);
    }
    
    /// <summary>
    /// Differs from LocalizedMessage38's literal by ten; adjacent values still name separate
    /// entries.
    /// </summary>
    internal static string LocalizedMessage39() {
        return GetResourceManager().GetString(dje_zR2GAUR54NVW6WYZDQSJY6M5M8F9W6HG862_ejd.dje_zEJVVCCET_ejd(-361134061), resourceCulture);
    }
    
    /// <summary>
    /// Uses the shared resourceCulture read at the moment of the call.
    /// </summary>
    internal static string LocalizedMessage40() {
        return GetResourceManager().GetString(dje_zR2GAUR54NVW6WYZDQSJY6M5M8F9W6HG862_ejd.dje_zEJVVCCET_ejd(-361134080), resourceCulture);
    }
    
    /// <summary>
    /// The argument steps back down below LocalizedMessage40's value.
    /// </summary>
    internal static string LocalizedMessage41() {
        return GetResourceManager().GetString(dje_zR2GAUR54NVW6WYZDQSJY6M5M8F9W6HG862_ejd.dje_zEJVVCCET_ejd(-361133839), resourceCulture);
    }
    
    /// <summary>
    /// Same structure as the other accessors; only the literal changes.
    /// </summary>
    internal static string LocalizedMessage42() {
        return GetResourceManager().GetString(dje_zR2GAUR54NVW6WYZDQSJY6M5M8F9W6HG862_ejd.dje_zEJVVCCET_ejd(-361133849), resourceCulture);
    }
    
    /// <summary>
    /// The result is whatever GetString yields for this computed name.
    /// </summary>
    internal static string LocalizedMessage43() {
        return GetResourceManager().GetString(dje_zR2GAUR54NVW6WYZDQSJY6M5M8F9W6HG862_ejd.dje_zEJVVCCET_ejd(-361133876), resourceCulture);
    }
    
    /// <summary>
    /// Keep this literal paired with this method when editing the class.
    /// </summary>
    internal static string LocalizedMessage44() {
        return GetResourceManager().GetString(dje_zR2GAUR54NVW6WYZDQSJY6M5M8F9W6HG862_ejd.dje_zEJVVCCET_ejd(-361133894), resourceCulture);
    }
    
    /// <summary>
    /// The name is recomputed each time the method runs.
    /// </summary>
    internal static string LocalizedMessage45() {
        return GetResourceManager().GetString(dje_zR2GAUR54NVW6WYZDQSJY6M5M8F9W6HG862_ejd.dje_zEJVVCCET_ejd(-361133920), resourceCulture);
    }
    
    /// <summary>
    /// Another accessor whose only input is its literal.
    /// </summary>
    internal static string LocalizedMessage46() {
        return GetResourceManager().GetString(dje_zR2GAUR54NVW6WYZDQSJY6M5M8F9W6HG862_ejd.dje_zEJVVCCET_ejd(-361133935), resourceCulture);
    }
    
    /// <summary>
    /// The argument drops again here; do not sort accessors by value.
    /// </summary>
    internal static string LocalizedMessage47() {
        return GetResourceManager().GetString(dje_zR2GAUR54NVW6WYZDQSJY6M5M8F9W6HG862_ejd.dje_zEJVVCCET_ejd(-361133191), resourceCulture);
    }
    
    /// <summary>
    /// Follows the standard compute-then-lookup pattern.
    /// </summary>
    internal static string LocalizedMessage48() {
        return GetResourceManager().GetString(dje_zR2GAUR54NVW6WYZDQSJY6M5M8F9W6HG862_ejd.dje_zEJVVCCET_ejd(-361133214), resourceCulture);
    }
    
    /// <summary>
    /// Depends on resourceCulture, which callers may change beforehand.
    /// </summary>
    internal static string LocalizedMessage49() {
        return GetResourceManager().GetString(dje_zR2GAUR54NVW6WYZDQSJY6M5M8F9W6HG862_ejd.dje_zEJVVCCET_ejd(-361133231), resourceCulture);
    }
    
    /// <summary>
    /// Its literal sits only eleven above LocalizedMessage49's, but names a separate entry.
    /// </summary>
    internal static string LocalizedMessage50() {
        return GetResourceManager().GetString(dje_zR2GAUR54NVW6WYZDQSJY6M5M8F9W6HG862_ejd.dje_zEJVVCCET_ejd(-361133242), resourceCulture);
    }
    
    /// <summary>
    /// Returns the stored text directly, without processing.
    /// </summary>
    internal static string LocalizedMessage51() {
        return GetResourceManager().GetString(dje_zR2GAUR54NVW6WYZDQSJY6M5M8F9W6HG862_ejd.dje_zEJVVCCET_ejd(-361133259), resourceCulture);
    }
    
    /// <summary>
    /// Same lookup, driven solely by its literal.
    /// </summary>
    internal static string LocalizedMessage52() {
        return GetResourceManager().GetString(dje_zR2GAUR54NVW6WYZDQSJY6M5M8F9W6HG862_ejd.dje_zEJVVCCET_ejd(-361133292), resourceCulture);
    }
    
    /// <summary>
    /// The argument falls below LocalizedMessage52's value.
    /// </summary>
    internal static string LocalizedMessage53() {
        return GetResourceManager().GetString(dje_zR2GAUR54NVW6WYZDQSJY6M5M8F9W6HG862_ejd.dje_zEJVVCCET_ejd(-361133068), resourceCulture);
    }
    
    /// <summary>
    /// Recomputes the name on every call, with nothing cached.
    /// </summary>
    internal static string LocalizedMessage54() {
        return GetResourceManager().GetString(dje_zR2GAUR54NVW6WYZDQSJY6M5M8F9W6HG862_ejd.dje_zEJVVCCET_ejd(-361133100), resourceCulture);
    }
    
    /// <summary>
    /// Uses the shared manager and culture like every sibling.
    /// </summary>
    internal static string LocalizedMessage55() {
        return GetResourceManager().GetString(dje_zR2GAUR54NVW6WYZDQSJY6M5M8F9W6HG862_ejd.dje_zEJVVCCET_ejd(-361133136), resourceCulture);
    }
    
    /// <summary>
    /// Its literal is the only per-method input.
    /// </summary>
    internal static string LocalizedMessage56() {
        return GetResourceManager().GetString(dje_zR2GAUR54NVW6WYZDQSJY6M5M8F9W6HG862_ejd.dje_zEJVVCCET_ejd(-361133157), resourceCulture);
    }
    
    /// <summary>
    /// Differs from LocalizedMessage56's argument by nine, yet they remain separate entries.
    /// </summary>
    internal static string LocalizedMessage57() {
        return GetResourceManager().GetString(dje_zR2GAUR54NVW6WYZDQSJY6M5M8F9W6HG862_ejd.dje_zEJVVCCET_ejd(-361133166), resourceCulture);
    }
    
    /// <summary>
    /// The argument jumps up here; values and method numbers do not track each other.
    /// </summary>
    internal static string LocalizedMessage58() {
        return GetResourceManager().GetString(dje_zR2GAUR54NVW6WYZDQSJY6M5M8F9W6HG862_ejd.dje_zEJVVCCET_ejd(-361133453), resourceCulture);
    }
    
    /// <summary>
    /// Same structure; culture comes from resourceCulture.
    /// </summary>
    internal static string LocalizedMessage59() {
        return GetResourceManager().GetString(dje_zR2GAUR54NVW6WYZDQSJY6M5M8F9W6HG862_ejd.dje_zEJVVCCET_ejd(-361133465), resourceCulture);
    }
    
    /// <summary>
    /// Returns GetString's result unchanged.
    /// </summary>
    internal static string LocalizedMessage60() {
        return GetResourceManager().GetString(dje_zR2GAUR54NVW6WYZDQSJY6M5M8F9W6HG862_ejd.dje_zEJVVCCET_ejd(-361133478), resourceCulture);
    }
    
    /// <summary>
    /// Keep the literal and this method together when reorganising.
    /// </summary>
    internal static string LocalizedMessage61() {
        return GetResourceManager().GetString(dje_zR2GAUR54NVW6WYZDQSJY6M5M8F9W6HG862_ejd.dje_zEJVVCCET_ejd(-361133512), resourceCulture);
    }
    
    /// <summary>
    /// Compute the name, then look it up, exactly as above.
    /// </summary>
    internal static string LocalizedMessage62() {
        return GetResourceManager().GetString(dje_zR2GAUR54NVW6WYZDQSJY6M5M8F9W6HG862_ejd.dje_zEJVVCCET_ejd(-361133548), resourceCulture);
    }
    
    /// <summary>
    /// Depends only on its literal, the resources and resourceCulture.
    /// </summary>
    internal static string LocalizedMessage63() {
        return GetResourceManager().GetString(dje_zR2GAUR54NVW6WYZDQSJY6M5M8F9W6HG862_ejd.dje_zEJVVCCET_ejd(-361133564), resourceCulture);
    }
    
    /// <summary>
    /// The argument drops back down again here.
    /// </summary>
    internal static string LocalizedMessage64() {
        return GetResourceManager().GetString(dje_zR2GAUR54NVW6WYZDQSJY6M5M8F9W6HG862_ejd.dje_zEJVVCCET_ejd(-361133318), resourceCulture);
    }
    
    /// <summary>
    /// Same two-step lookup, with no state kept between calls.
    /// </summary>
    internal static string LocalizedMessage65() {
        return GetResourceManager().GetString(dje_zR2GAUR54NVW6WYZDQSJY6M5M8F9W6HG862_ejd.dje_zEJVVCCET_ejd(-361133330), resourceCulture);
    }
    
    /// <summary>
    /// The literal selects the entry; editing it redirects the lookup.
    /// </summary>
    internal static string LocalizedMessage66() {
        return GetResourceManager().GetString(dje_zR2GAUR54NVW6WYZDQSJY6M5M8F9W6HG862_ejd.dje_zEJVVCCET_ejd(-361133358), resourceCulture);
    }
    
    /// <summary>
    /// Reads resourceCulture at the moment of the call.
    /// </summary>
    internal static string LocalizedMessage67() {
        return GetResourceManager().GetString(dje_zR2GAUR54NVW6WYZDQSJY6M5M8F9W6HG862_ejd.dje_zEJVVCCET_ejd(-361133373), resourceCulture);
    }
    
    /// <summary>
    /// Returns whatever GetString provides for this name.
    /// </summary>
    internal static string LocalizedMessage68() {
        return GetResourceManager().GetString(dje_zR2GAUR54NVW6WYZDQSJY6M5M8F9W6HG862_ejd.dje_zEJVVCCET_ejd(-361133408), resourceCulture);
    }
    
    /// <summary>
    /// The argument jumps into the highest range used in the class.
    /// </summary>
    internal static string LocalizedMessage69() {
        return GetResourceManager().GetString(dje_zR2GAUR54NVW6WYZDQSJY6M5M8F9W6HG862_ejd.dje_zEJVVCCET_ejd(-361134726), resourceCulture);
    }
    
    /// <summary>
    /// Follows the same pattern as every other accessor.
    /// </summary>
    internal static string LocalizedMessage70() {
        return GetResourceManager().GetString(dje_zR2GAUR54NVW6WYZDQSJY6M5M8F9W6HG862_ejd.dje_zEJVVCCET_ejd(-361134763), resourceCulture);
    }
    
    /// <summary>
    /// The name is computed anew on each call.
    /// </summary>
    internal static string LocalizedMessage71() {
        return GetResourceManager().GetString(dje_zR2GAUR54NVW6WYZDQSJY6M5M8F9W6HG862_ejd.dje_zEJVVCCET_ejd(-361134792), resourceCulture);
    }
    
    /// <summary>
    /// Only the literal distinguishes this method from its neighbours.
    /// </summary>
    internal static string LocalizedMessage72() {
        return GetResourceManager().GetString(dje_zR2GAUR54NVW6WYZDQSJY6M5M8F9W6HG862_ejd.dje_zEJVVCCET_ejd(-361134819), resourceCulture);
    }
    
    /// <summary>
    /// The last accessor, built like the others: literal to name, then GetString under
    /// resourceCulture.
    /// </summary>
    internal static string LocalizedMessage73() {
        return GetResourceManager().GetString(dje_zR2GAUR54NVW6WYZDQSJY6M5M8F9W6HG862_ejd.dje_zEJVVCCET_ejd(-361134837), resourceCulture);
    }
}
