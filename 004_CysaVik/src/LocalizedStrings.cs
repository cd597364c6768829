internal sealed partial class LocalizedStrings {
  
  /// <summary>
  /// Resolves the integer key 1195721190 through StringResolver.LookupString into a resource name,
  /// then asks the object returned by GetResourceManager for that name in resourceCulture. The
  /// lookup must run first because the name only exists after it. Whatever GetString yields,
  /// including a null or an exception, reaches the caller unchanged, since nothing here checks it
  /// or falls back.
  /// </summary>
  internal static string Text1195721190() {
    return GetResourceManager().GetString(StringResolver.LookupString(1195721190), resourceCulture);
  }
  
  /// <summary>
  /// Follows the same two steps as the accessor above. The integer literal matches the digits in
  /// the method name, so a copied or renamed accessor must keep both in step, or it will return
  /// another entry's text under this name.
  /// </summary>
  internal static string Text1195721179() {
    return GetResourceManager().GetString(StringResolver.LookupString(1195721179), resourceCulture);
  }
  
  internal static string Text1195721097() {
    return GetResourceManager().GetString(StringResolver.LookupString(1195721097), resourceCulture);
  }
  
  internal static string Text1195721104() {
    return GetResourceManager().GetString(StringResolver.LookupString(1195721104), resourceCulture);
  }
  
  /// <summary>
  /// Nothing is cached here. Each call repeats both the key lookup and the resource fetch, so the
  /// cost is paid on every use.
  /// </summary>
  internal static string Text1195721338() {
    return GetResourceManager().GetString(StringResolver.LookupString(1195721338), resourceCulture);
  }
  
  /// <summary>
  /// resourceCulture is read at call time, not captured. If it changes between two calls, the
  /// second call returns text for the new culture.
  /// </summary>
  internal static string Text1195708442() {
    return GetResourceManager().GetString(StringResolver.LookupString(1195708442), resourceCulture);
  }
  
  internal static string Text1195721304() {
    return GetResourceManager().GetString(StringResolver.LookupString(1195721304), resourceCulture);
  }
  
  internal static string Text1195721250() {
    return GetResourceManager().GetString(StringResolver.LookupString(1195721250), resourceCulture);
  }
  
  internal static string Text1195721270() {
    return GetResourceManager().GetString(StringResolver.LookupString(1195721270), resourceCulture);
  }
  
  internal static string Text1195721237() {
    return GetResourceManager().GetString(StringResolver.LookupString(1195721237), resourceCulture);
  }
  
  /// <summary>
  /// The accessors are not ordered by key value. A new one can be added anywhere in the class, as
  /// long as its literal and name agree.
  /// </summary>
  internal static string Text1195721466() {
    return GetResourceManager().GetString(StringResolver.LookupString(1195721466), resourceCulture);
  }
  
  internal static string Text1195721434() {
    return GetResourceManager().GetString(StringResolver.LookupString(1195721434), resourceCulture);
  }
  
  internal static string Text1195721431() {
    return GetResourceManager().GetString(StringResolver.LookupString(1195721431), resourceCulture);
  }
  
  internal static string Text1195721393() {
    return GetResourceManager().GetString(StringResolver.LookupString(1195721393), resourceCulture);
  }
  
  internal static string Text1195721345() {
    return GetResourceManager().GetString(StringResolver.LookupString(1195721345), resourceCulture);
  }
  
  internal static string Text1195721361() {
    return GetResourceManager().GetString(StringResolver.LookupString(1195721361), resourceCulture);
  }
  
  /// <summary>
  /// None of the accessors here pass the same key. A duplicated literal would make two differently
  /// named accessors return identical text.
  /// </summary>
  internal static string Text1195721571() {
    return GetResourceManager().GetString(StringResolver.LookupString(1195721571), resourceCulture);
  }
  
  internal static string Text1195721537() {
    return GetResourceManager().GetString(StringResolver.LookupString(1195721537), resourceCulture);
  }
  
  internal static string Text1195721558() {
    return GetResourceManager().GetString(StringResolver.LookupString(1195721558), resourceCulture);
  }
  
  internal static string Text1195721533() {
    return GetResourceManager().GetString(StringResolver.LookupString(1195721533), resourceCulture);
  }
  
  internal static string Text1195721476() {
    return GetResourceManager().GetString(StringResolver.LookupString(1195721476), resourceCulture);
  }
  
  /// <summary>
  /// Static and parameterless, so callers need no instance. The only inputs are the literal key and
  /// the shared resourceCulture field.
  /// </summary>
  internal static string Text1195721710() {
    return GetResourceManager().GetString(StringResolver.LookupString(1195721710), resourceCulture);
  }
  
  internal static string Text1195721689() {
    return GetResourceManager().GetString(StringResolver.LookupString(1195721689), resourceCulture);
  }
  
  internal static string Text1195721633() {
    return GetResourceManager().GetString(StringResolver.LookupString(1195721633), resourceCulture);
  }
  
  internal static string Text1195721627() {
    return GetResourceManager().GetString(StringResolver.LookupString(1195721627), resourceCulture);
  }
  
  internal static string Text1195721618() {
    return GetResourceManager().GetString(StringResolver.LookupString(1195721618), resourceCulture);
  }
  
  /// <summary>
  /// The key is an int literal passed directly to LookupString. Editing only the digits in the
  /// name, without the literal, leaves the returned text unchanged.
  /// </summary>
  internal static string Text1195723887() {
    return GetResourceManager().GetString(StringResolver.LookupString(1195723887), resourceCulture);
  }
  
  internal static string Text1195723843() {
    return GetResourceManager().GetString(StringResolver.LookupString(1195723843), resourceCulture);
  }
  
  internal static string Text1195723860() {
    return GetResourceManager().GetString(StringResolver.LookupString(1195723860), resourceCulture);
  }
  
  internal static string Text1195723837() {
    return GetResourceManager().GetString(StringResolver.LookupString(1195723837), resourceCulture);
  }
  
  /// <summary>
  /// Same resolve-then-fetch pattern. The result is the resource text for whatever name
  /// LookupString produces from 1195723980.
  /// </summary>
  internal static string Text1195723980() {
    return GetResourceManager().GetString(StringResolver.LookupString(1195723980), resourceCulture);
  }
  
  internal static string Text1195723961() {
    return GetResourceManager().GetString(StringResolver.LookupString(1195723961), resourceCulture);
  }
  
  internal static string Text1195723905() {
    return GetResourceManager().GetString(StringResolver.LookupString(1195723905), resourceCulture);
  }
  
  internal static string Text1195723926() {
    return GetResourceManager().GetString(StringResolver.LookupString(1195723926), resourceCulture);
  }
  
  /// <summary>
  /// There is no default or placeholder text here, so a caller that displays the result must handle
  /// whatever GetString returns for a missing entry itself.
  /// </summary>
  internal static string Text1195724152() {
    return GetResourceManager().GetString(StringResolver.LookupString(1195724152), resourceCulture);
  }
  
  internal static string Text1195724104() {
    return GetResourceManager().GetString(StringResolver.LookupString(1195724104), resourceCulture);
  }
  
  internal static string Text1195724088() {
    return GetResourceManager().GetString(StringResolver.LookupString(1195724088), resourceCulture);
  }
  
  internal static string Text1195724053() {
    return GetResourceManager().GetString(StringResolver.LookupString(1195724053), resourceCulture);
  }
  
  internal static string Text1195724206() {
    return GetResourceManager().GetString(StringResolver.LookupString(1195724206), resourceCulture);
  }
  
  internal static string Text1195724221() {
    return GetResourceManager().GetString(StringResolver.LookupString(1195724221), resourceCulture);
  }
  
  /// <summary>
  /// The same key always yields the same resource name. Only resourceCulture, or the resources
  /// behind GetResourceManager, can make repeated calls differ.
  /// </summary>
  internal static string Text1195724392() {
    return GetResourceManager().GetString(StringResolver.LookupString(1195724392), resourceCulture);
  }
  
  internal static string Text1195724327() {
    return GetResourceManager().GetString(StringResolver.LookupString(1195724327), resourceCulture);
  }
  
  internal static string Text1195724311() {
    return GetResourceManager().GetString(StringResolver.LookupString(1195724311), resourceCulture);
  }
  
  internal static string Text1195724457() {
    return GetResourceManager().GetString(StringResolver.LookupString(1195724457), resourceCulture);
  }
  
  /// <summary>
  /// The accessor holds no state of its own. Its output depends on StringResolver,
  /// GetResourceManager and resourceCulture, all defined elsewhere in the class or program.
  /// </summary>
  internal static string Text1195724479() {
    return GetResourceManager().GetString(StringResolver.LookupString(1195724479), resourceCulture);
  }
  
  internal static string Text1195724423() {
    return GetResourceManager().GetString(StringResolver.LookupString(1195724423), resourceCulture);
  }
  
  internal static string Text1195724438() {
    return GetResourceManager().GetString(StringResolver.LookupString(1195724438), resourceCulture);
  }
  
  internal static string Text1195724647() {
    return GetResourceManager().GetString(StringResolver.LookupString(1195724647), resourceCulture);
  }
  
  internal static string Text1195724615() {
    return GetResourceManager().GetString(StringResolver.LookupString(1195724615), resourceCulture);
  }
  
  /// <summary>
  /// The key 1195724591 differs from the next accessor's key by only two. Mixing the two up when
  /// editing either literal silently swaps the texts they return.
  /// </summary>
  internal static string Text1195724591() {
    return GetResourceManager().GetString(StringResolver.LookupString(1195724591), resourceCulture);
  }
  
  internal static string Text1195724593() {
    return GetResourceManager().GetString(StringResolver.LookupString(1195724593), resourceCulture);
  }
  
  internal static string Text1195724574() {
    return GetResourceManager().GetString(StringResolver.LookupString(1195724574), resourceCulture);
  }
  
  /// <summary>
  /// Same pattern. The result is fetched freshly on every call, not memoized.
  /// </summary>
  internal static string Text1195724784() {
    return GetResourceManager().GetString(StringResolver.LookupString(1195724784), resourceCulture);
  }
  
  internal static string Text1195724750() {
    return GetResourceManager().GetString(StringResolver.LookupString(1195724750), resourceCulture);
  }
  
  internal static string Text1195724759() {
    return GetResourceManager().GetString(StringResolver.LookupString(1195724759), resourceCulture);
  }
  
  internal static string Text1195724730() {
    return GetResourceManager().GetString(StringResolver.LookupString(1195724730), resourceCulture);
  }
  
  internal static string Text1195724689() {
    return GetResourceManager().GetString(StringResolver.LookupString(1195724689), resourceCulture);
  }
  
  /// <summary>
  /// The key literal passes through untouched, with no arithmetic or formatting, so the exact
  /// number written here is what LookupString receives.
  /// </summary>
  internal static string Text1195722856() {
    return GetResourceManager().GetString(StringResolver.LookupString(1195722856), resourceCulture);
  }
  
  internal static string Text1195722879() {
    return GetResourceManager().GetString(StringResolver.LookupString(1195722879), resourceCulture);
  }
  
  internal static string Text1195722845() {
    return GetResourceManager().GetString(StringResolver.LookupString(1195722845), resourceCulture);
  }
  
  internal static string Text1195722795() {
    return GetResourceManager().GetString(StringResolver.LookupString(1195722795), resourceCulture);
  }
  
  internal static string Text1195722808() {
    return GetResourceManager().GetString(StringResolver.LookupString(1195722808), resourceCulture);
  }
  
  /// <summary>
  /// As with the others, any exception from LookupString or GetString propagates straight to the
  /// caller of this accessor.
  /// </summary>
  internal static string Text1195722754() {
    return GetResourceManager().GetString(StringResolver.LookupString(1195722754), resourceCulture);
  }
  
  internal static string Text1195722781() {
    return GetResourceManager().GetString(StringResolver.LookupString(1195722781), resourceCulture);
  }
  
  internal static string Text1195722991() {
    return GetResourceManager().GetString(StringResolver.LookupString(1195722991), resourceCulture);
  }
  
  internal static string Text1195722958() {
    return GetResourceManager().GetString(StringResolver.LookupString(1195722958), resourceCulture);
  }
  
  /// <summary>
  /// Same resolve-then-fetch sequence, keyed by 1195722975. Changing resourceCulture beforehand
  /// selects which culture's text comes back.
  /// </summary>
  internal static string Text1195722975() {
    return GetResourceManager().GetString(StringResolver.LookupString(1195722975), resourceCulture);
  }
  
  internal static string Text1195722941() {
    return GetResourceManager().GetString(StringResolver.LookupString(1195722941), resourceCulture);
  }
  
  internal static string Text1195722883() {
    return GetResourceManager().GetString(StringResolver.LookupString(1195722883), resourceCulture);
  }
  
  internal static string Text1195723129() {
    return GetResourceManager().GetString(StringResolver.LookupString(1195723129), resourceCulture);
  }
  
  /// <summary>
  /// The key here must stay equal to the digits in the name, as with every accessor in this class,
  /// so lookups by name and by key agree.
  /// </summary>
  internal static string Text1195723084() {
    return GetResourceManager().GetString(StringResolver.LookupString(1195723084), resourceCulture);
  }
  
  internal static string Text1195723099() {
    return GetResourceManager().GetString(StringResolver.LookupString(1195723099), resourceCulture);
  }
  
  internal static string Text1195723049() {
    return GetResourceManager().GetString(StringResolver.LookupString(1195723049), resourceCulture);
  }
  
  /// <summary>
  /// Last accessor. It resolves 1195723044 and fetches that entry for resourceCulture exactly as
  /// the others do, with no extra handling.
  /// </summary>
  internal static string Text1195723044() {
    return GetResourceManager().GetString(StringResolver.LookupString(1195723044), resourceCulture);
  }
}
