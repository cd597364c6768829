internal sealed partial class ResourceStrings {
    /// <summary>
    /// The integer literal goes to StringDecryptor.Decrypt, and the string it returns is used as
    /// the resource name. That name and the static resourceCulture field together select the text
    /// this method returns.
    /// </summary>
    internal static string ResourceString01() {
        return GetResourceManager().GetString(StringDecryptor.Decrypt(-361126136), resourceCulture);
    }
    
    /// <summary>
    /// Nothing is cached here. Every call repeats both the Decrypt call and the resource lookup, so
    /// a caller that reads the same text inside a loop pays for both steps on each pass.
    /// </summary>
    internal static string ResourceString02() {
        return GetResourceManager().GetString(StringDecryptor.Decrypt(-361125918), resourceCulture);
    }
    
    /// <summary>
    /// C# evaluates the receiver before the arguments, so GetResourceManager() runs first and
    /// Decrypt runs second. If GetResourceManager() throws, the decryption for this key is never
    /// attempted.
    /// </summary>
    internal static string ResourceString03() {
        return GetResourceManager().GetString(StringDecryptor.Decrypt(-361125953), resourceCulture);
    }
    
    /// <summary>
    /// The literal must be exactly the value Decrypt expects. Changing even one digit makes this
    /// method ask for a different name, possibly one the resource set does not contain.
    /// </summary>
    internal static string ResourceString04() {
        return GetResourceManager().GetString(StringDecryptor.Decrypt(-361126007), resourceCulture);
    }
    
    /// <summary>
    /// The culture used is whatever resourceCulture holds at the moment of the call. Assigning that
    /// field between two calls can make this same accessor return text for a different culture.
    /// </summary>
    internal static string ResourceString05() {
        return GetResourceManager().GetString(StringDecryptor.Decrypt(-361126296), resourceCulture);
    }
    
    internal static string ResourceString06() {
        return GetResourceManager().GetString(StringDecryptor.Decrypt(-361126332), resourceCulture);
    }
    
    internal static string ResourceString07() {
        return GetResourceManager().GetString(StringDecryptor.Decrypt(-361126361), resourceCulture);
    }
    
    internal static string ResourceString08() {
        return GetResourceManager().GetString(StringDecryptor.Decrypt(-361126396), resourceCulture);
    }
    
    /// <summary>
    /// Keys do not follow the method numbering: ResourceString09 uses -361126172, which is greater
    /// than the -361126396 used by ResourceString08. No key can be worked out from its method's
    /// position, so each literal has to be kept as it stands.
    /// </summary>
    internal static string ResourceString09() {
        return GetResourceManager().GetString(StringDecryptor.Decrypt(-361126172), resourceCulture);
    }
    
    internal static string ResourceString10() {
        return GetResourceManager().GetString(StringDecryptor.Decrypt(-361126205), resourceCulture);
    }
    
    internal static string ResourceString11() {
        return GetResourceManager().GetString(StringDecryptor.Decrypt(-361126252), resourceCulture);
    }
    
    /// <summary>
    /// No check or default is applied to the lookup result. Whatever GetString hands back reaches
    /// the caller unchanged, so callers that need non-empty text must check it themselves.
    /// </summary>
    internal static string ResourceString12() {
        return GetResourceManager().GetString(StringDecryptor.Decrypt(-361127564), resourceCulture);
    }
    
    internal static string ResourceString13() {
        return GetResourceManager().GetString(StringDecryptor.Decrypt(-361127593), resourceCulture);
    }
    
    internal static string ResourceString14() {
        return GetResourceManager().GetString(StringDecryptor.Decrypt(-361127626), resourceCulture);
    }
    
    internal static string ResourceString15() {
        return GetResourceManager().GetString(StringDecryptor.Decrypt(-361127662), resourceCulture);
    }
    
    /// <summary>
    /// The method takes no arguments and reads no state except resourceCulture and whatever
    /// GetResourceManager() returns. Two calls return the same string only while both of those stay
    /// the same.
    /// </summary>
    internal static string ResourceString16() {
        return GetResourceManager().GetString(StringDecryptor.Decrypt(-361127446), resourceCulture);
    }
    
    internal static string ResourceString17() {
        return GetResourceManager().GetString(StringDecryptor.Decrypt(-361127489), resourceCulture);
    }
    
    internal static string ResourceString18() {
        return GetResourceManager().GetString(StringDecryptor.Decrypt(-361127530), resourceCulture);
    }
    
    internal static string ResourceString19() {
        return GetResourceManager().GetString(StringDecryptor.Decrypt(-361127840), resourceCulture);
    }
    
    /// <summary>
    /// Exceptions from Decrypt, GetResourceManager() or GetString are not caught here. They
    /// propagate to whoever asked for the text.
    /// </summary>
    internal static string ResourceString20() {
        return GetResourceManager().GetString(StringDecryptor.Decrypt(-361127882), resourceCulture);
    }
    
    internal static string ResourceString21() {
        return GetResourceManager().GetString(StringDecryptor.Decrypt(-361127917), resourceCulture);
    }
    
    internal static string ResourceString22() {
        return GetResourceManager().GetString(StringDecryptor.Decrypt(-361127712), resourceCulture);
    }
    
    internal static string ResourceString23() {
        return GetResourceManager().GetString(StringDecryptor.Decrypt(-361127742), resourceCulture);
    }
    
    /// <summary>
    /// A new accessor needs a key that Decrypt turns into a name present in the resources. The
    /// method's own name plays no part in the lookup; only the literal does.
    /// </summary>
    internal static string ResourceString24() {
        return GetResourceManager().GetString(StringDecryptor.Decrypt(-361127788), resourceCulture);
    }
    
    internal static string ResourceString25() {
        return GetResourceManager().GetString(StringDecryptor.Decrypt(-361127050), resourceCulture);
    }
    
    internal static string ResourceString26() {
        return GetResourceManager().GetString(StringDecryptor.Decrypt(-361127100), resourceCulture);
    }
    
    internal static string ResourceString27() {
        return GetResourceManager().GetString(StringDecryptor.Decrypt(-361127150), resourceCulture);
    }
    
    /// <summary>
    /// The method is internal, so only code in the same assembly can call it. Renaming or removing
    /// it affects only callers inside that assembly.
    /// </summary>
    internal static string ResourceString28() {
        return GetResourceManager().GetString(StringDecryptor.Decrypt(-361126934), resourceCulture);
    }
    
    internal static string ResourceString29() {
        return GetResourceManager().GetString(StringDecryptor.Decrypt(-361126975), resourceCulture);
    }
    
    internal static string ResourceString30() {
        return GetResourceManager().GetString(StringDecryptor.Decrypt(-361127011), resourceCulture);
    }
    
    internal static string ResourceString31() {
        return GetResourceManager().GetString(StringDecryptor.Decrypt(-361127303), resourceCulture);
    }
    
    internal static string ResourceString32() {
        return GetResourceManager().GetString(StringDecryptor.Decrypt(-361127346), resourceCulture);
    }
    
    /// <summary>
    /// Swapping the literals of two accessors makes each return the other's text without any error
    /// at build time. Only the values decide which resource is read.
    /// </summary>
    internal static string ResourceString33() {
        return GetResourceManager().GetString(StringDecryptor.Decrypt(-361127382), resourceCulture);
    }
    
    internal static string ResourceString34() {
        return GetResourceManager().GetString(StringDecryptor.Decrypt(-361127422), resourceCulture);
    }
    
    internal static string ResourceString35() {
        return GetResourceManager().GetString(StringDecryptor.Decrypt(-361127217), resourceCulture);
    }
    
    internal static string ResourceString36() {
        return GetResourceManager().GetString(StringDecryptor.Decrypt(-361127259), resourceCulture);
    }
    
    internal static string ResourceString37() {
        return GetResourceManager().GetString(StringDecryptor.Decrypt(-361127291), resourceCulture);
    }
    
    /// <summary>
    /// The keys from this method onward fall in a lower range than the earlier ones, but Decrypt
    /// receives each value the same way. Nothing here depends on the range a key lies in.
    /// </summary>
    internal static string ResourceString38() {
        return GetResourceManager().GetString(StringDecryptor.Decrypt(-361128616), resourceCulture);
    }
    
    internal static string ResourceString39() {
        return GetResourceManager().GetString(StringDecryptor.Decrypt(-361128636), resourceCulture);
    }
    
    internal static string ResourceString40() {
        return GetResourceManager().GetString(StringDecryptor.Decrypt(-361128675), resourceCulture);
    }
    
    internal static string ResourceString41() {
        return GetResourceManager().GetString(StringDecryptor.Decrypt(-361128453), resourceCulture);
    }
    
    internal static string ResourceString42() {
        return GetResourceManager().GetString(StringDecryptor.Decrypt(-361128470), resourceCulture);
    }
    
    internal static string ResourceString43() {
        return GetResourceManager().GetString(StringDecryptor.Decrypt(-361128487), resourceCulture);
    }
    
    /// <summary>
    /// Because the lookup takes the resourceCulture field rather than an argument, a caller cannot
    /// choose a culture for a single call. It has to set the shared field, which changes the result
    /// of every accessor here.
    /// </summary>
    internal static string ResourceString44() {
        return GetResourceManager().GetString(StringDecryptor.Decrypt(-361128501), resourceCulture);
    }
    
    internal static string ResourceString45() {
        return GetResourceManager().GetString(StringDecryptor.Decrypt(-361128514), resourceCulture);
    }
    
    internal static string ResourceString46() {
        return GetResourceManager().GetString(StringDecryptor.Decrypt(-361128841), resourceCulture);
    }
    
    internal static string ResourceString47() {
        return GetResourceManager().GetString(StringDecryptor.Decrypt(-361128879), resourceCulture);
    }
    
    internal static string ResourceString48() {
        return GetResourceManager().GetString(StringDecryptor.Decrypt(-361128901), resourceCulture);
    }
    
    internal static string ResourceString49() {
        return GetResourceManager().GetString(StringDecryptor.Decrypt(-361128928), resourceCulture);
    }
    
    /// <summary>
    /// The accessors are independent of one another. Calling them in any order, or calling only
    /// some of them, gives the same results, as long as resourceCulture does not change in between.
    /// </summary>
    internal static string ResourceString50() {
        return GetResourceManager().GetString(StringDecryptor.Decrypt(-361128954), resourceCulture);
    }
    
    internal static string ResourceString51() {
        return GetResourceManager().GetString(StringDecryptor.Decrypt(-361128720), resourceCulture);
    }
    
    internal static string ResourceString52() {
        return GetResourceManager().GetString(StringDecryptor.Decrypt(-361128752), resourceCulture);
    }
    
    internal static string ResourceString53() {
        return GetResourceManager().GetString(StringDecryptor.Decrypt(-361128777), resourceCulture);
    }
    
    internal static string ResourceString54() {
        return GetResourceManager().GetString(StringDecryptor.Decrypt(-361128806), resourceCulture);
    }
    
    internal static string ResourceString55() {
        return GetResourceManager().GetString(StringDecryptor.Decrypt(-361128068), resourceCulture);
    }
    
    /// <summary>
    /// Each call makes a new Decrypt call with the same literal. Any cost or side effect of Decrypt
    /// therefore recurs on every read of this text.
    /// </summary>
    internal static string ResourceString56() {
        return GetResourceManager().GetString(StringDecryptor.Decrypt(-361128087), resourceCulture);
    }
    
    internal static string ResourceString57() {
        return GetResourceManager().GetString(StringDecryptor.Decrypt(-361128107), resourceCulture);
    }
    
    internal static string ResourceString58() {
        return GetResourceManager().GetString(StringDecryptor.Decrypt(-361128132), resourceCulture);
    }
    
    internal static string ResourceString59() {
        return GetResourceManager().GetString(StringDecryptor.Decrypt(-361128161), resourceCulture);
    }
    
    internal static string ResourceString60() {
        return GetResourceManager().GetString(StringDecryptor.Decrypt(-361128182), resourceCulture);
    }
    
    internal static string ResourceString61() {
        return GetResourceManager().GetString(StringDecryptor.Decrypt(-361127955), resourceCulture);
    }
    
    /// <summary>
    /// If Decrypt produces a name the resources lack, this method still calls GetString with it.
    /// Whatever happens in that case is decided by the object GetResourceManager() returns, not
    /// here.
    /// </summary>
    internal static string ResourceString62() {
        return GetResourceManager().GetString(StringDecryptor.Decrypt(-361127981), resourceCulture);
    }
    
    internal static string ResourceString63() {
        return GetResourceManager().GetString(StringDecryptor.Decrypt(-361128021), resourceCulture);
    }
    
    internal static string ResourceString64() {
        return GetResourceManager().GetString(StringDecryptor.Decrypt(-361128336), resourceCulture);
    }
    
    internal static string ResourceString65() {
        return GetResourceManager().GetString(StringDecryptor.Decrypt(-361128341), resourceCulture);
    }
    
    internal static string ResourceString66() {
        return GetResourceManager().GetString(StringDecryptor.Decrypt(-361128360), resourceCulture);
    }
    
    /// <summary>
    /// Editing this method's literal moves it to another resource name while every other accessor
    /// keeps reading its own. Each key is used only by its own method in this class.
    /// </summary>
    internal static string ResourceString67() {
        return GetResourceManager().GetString(StringDecryptor.Decrypt(-361128383), resourceCulture);
    }
    
    internal static string ResourceString68() {
        return GetResourceManager().GetString(StringDecryptor.Decrypt(-361128406), resourceCulture);
    }
    
    internal static string ResourceString69() {
        return GetResourceManager().GetString(StringDecryptor.Decrypt(-361128424), resourceCulture);
    }
    
    internal static string ResourceString70() {
        return GetResourceManager().GetString(StringDecryptor.Decrypt(-361128439), resourceCulture);
    }
    
    /// <summary>
    /// This last accessor follows the same pattern as the rest. Its key, like every other, is
    /// handed to Decrypt on each call, and the result goes straight into the lookup with the
    /// current resourceCulture.
    /// </summary>
    internal static string ResourceString71() {
        return GetResourceManager().GetString(StringDecryptor.Decrypt(-361128197), resourceCulture);
    }
}
