internal sealed partial class LocalizedStrings
{

    /// <summary>
    /// Builds the lookup key at call time by passing a fixed integer to StringDecryptor.Decrypt,
    /// then calls GetString on whatever GetResourceManager returns, with that key and the shared
    /// static field as the two arguments. Nothing is cached, so every call repeats both steps. For
    /// example, each call to String2_01 runs Decrypt(-806074951) again before the lookup.
    /// </summary>
    internal static string String2_01()
    {
        // C# evaluates the receiver before the arguments, so GetResourceManager() runs first, then
        // StringDecryptor.Decrypt, then dje_z4ACCCBY3P4K4VEZ_ejd is read, and only then is
        // GetString called. An exception from either helper leaves the method before any lookup is
        // made.
        return GetResourceManager().GetString(StringDecryptor.Decrypt(-806074951), dje_z4ACCCBY3P4K4VEZ_ejd);
    }

    /// <summary>
    /// Follows the same three-step pattern as String2_01 and differs only in the integer it passes.
    /// Changing that integer changes which key is requested and leaves every other accessor
    /// untouched.
    /// </summary>
    internal static string String2_02()
    {
        return GetResourceManager().GetString(StringDecryptor.Decrypt(-806074968), dje_z4ACCCBY3P4K4VEZ_ejd);
    }

    internal static string String2_03()
    {
        return GetResourceManager().GetString(StringDecryptor.Decrypt(-806074924), dje_z4ACCCBY3P4K4VEZ_ejd);
    }

    internal static string String2_04()
    {
        // The method has no null check and no try/catch. Whatever GetString returns, null
        // included, reaches the caller unchanged, and so does any exception from the lookup.
        return GetResourceManager().GetString(StringDecryptor.Decrypt(-806074910), dje_z4ACCCBY3P4K4VEZ_ejd);
    }

    internal static string String2_05()
    {
        return GetResourceManager().GetString(StringDecryptor.Decrypt(-806075124), dje_z4ACCCBY3P4K4VEZ_ejd);
    }

    internal static string String2_06()
    {
        return GetResourceManager().GetString(StringDecryptor.Decrypt(-806075079), dje_z4ACCCBY3P4K4VEZ_ejd);
    }

    internal static string String2_07()
    {
        return GetResourceManager().GetString(StringDecryptor.Decrypt(-806075097), dje_z4ACCCBY3P4K4VEZ_ejd);
    }

    internal static string String2_08()
    {
        return GetResourceManager().GetString(StringDecryptor.Decrypt(-806075064), dje_z4ACCCBY3P4K4VEZ_ejd);
    }

    internal static string String2_09()
    {
        return GetResourceManager().GetString(StringDecryptor.Decrypt(-806075040), dje_z4ACCCBY3P4K4VEZ_ejd);
    }

    /// <summary>
    /// The integers do not follow the method numbers in a steady step. String2_09 passes -806075040
    /// and String2_10 passes -806075222, so a new accessor cannot get its argument by counting from
    /// its neighbours.
    /// </summary>
    internal static string String2_10()
    {
        return GetResourceManager().GetString(StringDecryptor.Decrypt(-806075222), dje_z4ACCCBY3P4K4VEZ_ejd);
    }

    internal static string String2_11()
    {
        return GetResourceManager().GetString(StringDecryptor.Decrypt(-806075185), dje_z4ACCCBY3P4K4VEZ_ejd);
    }

    internal static string String2_12()
    {
        return GetResourceManager().GetString(StringDecryptor.Decrypt(-806075152), dje_z4ACCCBY3P4K4VEZ_ejd);
    }

    internal static string String2_13()
    {
        return GetResourceManager().GetString(StringDecryptor.Decrypt(-806075370), dje_z4ACCCBY3P4K4VEZ_ejd);
    }

    internal static string String2_14()
    {
        // Every accessor here passes the same static field as the second argument to GetString.
        // Assigning that field elsewhere changes the result of all of them at once, not just this
        // one.
        return GetResourceManager().GetString(StringDecryptor.Decrypt(-806075336), dje_z4ACCCBY3P4K4VEZ_ejd);
    }

    internal static string String2_15()
    {
        return GetResourceManager().GetString(StringDecryptor.Decrypt(-806075314), dje_z4ACCCBY3P4K4VEZ_ejd);
    }

    internal static string String2_16()
    {
        return GetResourceManager().GetString(StringDecryptor.Decrypt(-806075280), dje_z4ACCCBY3P4K4VEZ_ejd);
    }

    internal static string String2_17()
    {
        return GetResourceManager().GetString(StringDecryptor.Decrypt(-806075463), dje_z4ACCCBY3P4K4VEZ_ejd);
    }

    internal static string String2_18()
    {
        return GetResourceManager().GetString(StringDecryptor.Decrypt(-806075430), dje_z4ACCCBY3P4K4VEZ_ejd);
    }

    internal static string String2_19()
    {
        return GetResourceManager().GetString(StringDecryptor.Decrypt(-806075446), dje_z4ACCCBY3P4K4VEZ_ejd);
    }

    /// <summary>
    /// The method is static and keeps no state of its own, so it can be called with no instance of
    /// LocalizedStrings. Its result depends only on its integer, the shared field and what the two
    /// helpers return at that moment.
    /// </summary>
    internal static string String2_20()
    {
        return GetResourceManager().GetString(StringDecryptor.Decrypt(-806075410), dje_z4ACCCBY3P4K4VEZ_ejd);
    }

    internal static string String2_21()
    {
        return GetResourceManager().GetString(StringDecryptor.Decrypt(-806075423), dje_z4ACCCBY3P4K4VEZ_ejd);
    }

    internal static string String2_22()
    {
        return GetResourceManager().GetString(StringDecryptor.Decrypt(-806075633), dje_z4ACCCBY3P4K4VEZ_ejd);
    }

    internal static string String2_23()
    {
        return GetResourceManager().GetString(StringDecryptor.Decrypt(-806075590), dje_z4ACCCBY3P4K4VEZ_ejd);
    }

    internal static string String2_24()
    {
        return GetResourceManager().GetString(StringDecryptor.Decrypt(-806075613), dje_z4ACCCBY3P4K4VEZ_ejd);
    }

    internal static string String2_25()
    {
        return GetResourceManager().GetString(StringDecryptor.Decrypt(-806075571), dje_z4ACCCBY3P4K4VEZ_ejd);
    }

    internal static string String2_26()
    {
        return GetResourceManager().GetString(StringDecryptor.Decrypt(-806075538), dje_z4ACCCBY3P4K4VEZ_ejd);
    }

    internal static string String2_27()
    {
        return GetResourceManager().GetString(StringDecryptor.Decrypt(-806075767), dje_z4ACCCBY3P4K4VEZ_ejd);
    }

    internal static string String2_28()
    {
        return GetResourceManager().GetString(StringDecryptor.Decrypt(-806075685), dje_z4ACCCBY3P4K4VEZ_ejd);
    }

    internal static string String2_29()
    {
        return GetResourceManager().GetString(StringDecryptor.Decrypt(-806075652), dje_z4ACCCBY3P4K4VEZ_ejd);
    }

    internal static string String2_30()
    {
        return GetResourceManager().GetString(StringDecryptor.Decrypt(-806075670), dje_z4ACCCBY3P4K4VEZ_ejd);
    }

    /// <summary>
    /// Two calls made with different values in the shared field can return different strings for
    /// the same key, because this method passes the field along as it is at the time of the call.
    /// </summary>
    internal static string String2_31()
    {
        return GetResourceManager().GetString(StringDecryptor.Decrypt(-806075889), dje_z4ACCCBY3P4K4VEZ_ejd);
    }

    internal static string String2_32()
    {
        return GetResourceManager().GetString(StringDecryptor.Decrypt(-806075854), dje_z4ACCCBY3P4K4VEZ_ejd);
    }

    internal static string String2_33()
    {
        return GetResourceManager().GetString(StringDecryptor.Decrypt(-806075870), dje_z4ACCCBY3P4K4VEZ_ejd);
    }

    internal static string String2_34()
    {
        return GetResourceManager().GetString(StringDecryptor.Decrypt(-806075835), dje_z4ACCCBY3P4K4VEZ_ejd);
    }

    internal static string String2_35()
    {
        return GetResourceManager().GetString(StringDecryptor.Decrypt(-806075789), dje_z4ACCCBY3P4K4VEZ_ejd);
    }

    internal static string String2_36()
    {
        return GetResourceManager().GetString(StringDecryptor.Decrypt(-806075800), dje_z4ACCCBY3P4K4VEZ_ejd);
    }

    internal static string String2_37()
    {
        return GetResourceManager().GetString(StringDecryptor.Decrypt(-806076016), dje_z4ACCCBY3P4K4VEZ_ejd);
    }

    internal static string String2_38()
    {
        return GetResourceManager().GetString(StringDecryptor.Decrypt(-806075973), dje_z4ACCCBY3P4K4VEZ_ejd);
    }

    internal static string String2_39()
    {
        return GetResourceManager().GetString(StringDecryptor.Decrypt(-806075994), dje_z4ACCCBY3P4K4VEZ_ejd);
    }

    internal static string String2_40()
    {
        return GetResourceManager().GetString(StringDecryptor.Decrypt(-806075959), dje_z4ACCCBY3P4K4VEZ_ejd);
    }

    internal static string String2_41()
    {
        return GetResourceManager().GetString(StringDecryptor.Decrypt(-806075920), dje_z4ACCCBY3P4K4VEZ_ejd);
    }

    /// <summary>
    /// Like the others, this accessor does no formatting or trimming. Any placeholders in the
    /// returned text must be filled in by the caller.
    /// </summary>
    internal static string String2_42()
    {
        return GetResourceManager().GetString(StringDecryptor.Decrypt(-806076151), dje_z4ACCCBY3P4K4VEZ_ejd);
    }

    internal static string String2_43()
    {
        return GetResourceManager().GetString(StringDecryptor.Decrypt(-806076101), dje_z4ACCCBY3P4K4VEZ_ejd);
    }

    internal static string String2_44()
    {
        return GetResourceManager().GetString(StringDecryptor.Decrypt(-806076112), dje_z4ACCCBY3P4K4VEZ_ejd);
    }

    internal static string String2_45()
    {
        return GetResourceManager().GetString(StringDecryptor.Decrypt(-806076046), dje_z4ACCCBY3P4K4VEZ_ejd);
    }

    internal static string String2_46()
    {
        return GetResourceManager().GetString(StringDecryptor.Decrypt(-806076265), dje_z4ACCCBY3P4K4VEZ_ejd);
    }

    internal static string String2_47()
    {
        return GetResourceManager().GetString(StringDecryptor.Decrypt(-806076234), dje_z4ACCCBY3P4K4VEZ_ejd);
    }

    internal static string String2_48()
    {
        return GetResourceManager().GetString(StringDecryptor.Decrypt(-806076206), dje_z4ACCCBY3P4K4VEZ_ejd);
    }

    internal static string String2_49()
    {
        return GetResourceManager().GetString(StringDecryptor.Decrypt(-806076173), dje_z4ACCCBY3P4K4VEZ_ejd);
    }

    internal static string String2_50()
    {
        return GetResourceManager().GetString(StringDecryptor.Decrypt(-806076387), dje_z4ACCCBY3P4K4VEZ_ejd);
    }

    internal static string String2_51()
    {
        return GetResourceManager().GetString(StringDecryptor.Decrypt(-806076414), dje_z4ACCCBY3P4K4VEZ_ejd);
    }

    internal static string String2_52()
    {
        return GetResourceManager().GetString(StringDecryptor.Decrypt(-806076380), dje_z4ACCCBY3P4K4VEZ_ejd);
    }

    internal static string String2_53()
    {
        return GetResourceManager().GetString(StringDecryptor.Decrypt(-806076350), dje_z4ACCCBY3P4K4VEZ_ejd);
    }

    internal static string String2_54()
    {
        return GetResourceManager().GetString(StringDecryptor.Decrypt(-806076293), dje_z4ACCCBY3P4K4VEZ_ejd);
    }

    /// <summary>
    /// The argument jumps here. String2_54 passes -806076293 and String2_55 passes -806072417, so
    /// the values are not sorted by method. Check an argument against its own method, never against
    /// its position in the list.
    /// </summary>
    internal static string String2_55()
    {
        return GetResourceManager().GetString(StringDecryptor.Decrypt(-806072417), dje_z4ACCCBY3P4K4VEZ_ejd);
    }

    internal static string String2_56()
    {
        return GetResourceManager().GetString(StringDecryptor.Decrypt(-806072431), dje_z4ACCCBY3P4K4VEZ_ejd);
    }

    internal static string String2_57()
    {
        return GetResourceManager().GetString(StringDecryptor.Decrypt(-806072445), dje_z4ACCCBY3P4K4VEZ_ejd);
    }

    internal static string String2_58()
    {
        return GetResourceManager().GetString(StringDecryptor.Decrypt(-806072360), dje_z4ACCCBY3P4K4VEZ_ejd);
    }

    internal static string String2_59()
    {
        return GetResourceManager().GetString(StringDecryptor.Decrypt(-806072349), dje_z4ACCCBY3P4K4VEZ_ejd);
    }

    /// <summary>
    /// If two accessors were ever given the same integer, they would ask for the same key and
    /// return the same text. Nothing in these methods stops or detects such a duplicate.
    /// </summary>
    internal static string String2_60()
    {
        return GetResourceManager().GetString(StringDecryptor.Decrypt(-806072568), dje_z4ACCCBY3P4K4VEZ_ejd);
    }

    internal static string String2_61()
    {
        return GetResourceManager().GetString(StringDecryptor.Decrypt(-806072533), dje_z4ACCCBY3P4K4VEZ_ejd);
    }

    internal static string String2_62()
    {
        return GetResourceManager().GetString(StringDecryptor.Decrypt(-806072497), dje_z4ACCCBY3P4K4VEZ_ejd);
    }

    internal static string String2_63()
    {
        return GetResourceManager().GetString(StringDecryptor.Decrypt(-806072676), dje_z4ACCCBY3P4K4VEZ_ejd);
    }

    internal static string String2_64()
    {
        return GetResourceManager().GetString(StringDecryptor.Decrypt(-806072700), dje_z4ACCCBY3P4K4VEZ_ejd);
    }

    internal static string String2_65()
    {
        return GetResourceManager().GetString(StringDecryptor.Decrypt(-806072648), dje_z4ACCCBY3P4K4VEZ_ejd);
    }

    /// <summary>
    /// The decrypted key exists only as a temporary argument to GetString. It is neither stored nor
    /// returned, so a caller cannot learn which key produced the text.
    /// </summary>
    internal static string String2_66()
    {
        return GetResourceManager().GetString(StringDecryptor.Decrypt(-806072613), dje_z4ACCCBY3P4K4VEZ_ejd);
    }

    internal static string String2_67()
    {
        return GetResourceManager().GetString(StringDecryptor.Decrypt(-806072632), dje_z4ACCCBY3P4K4VEZ_ejd);
    }

    internal static string String2_68()
    {
        return GetResourceManager().GetString(StringDecryptor.Decrypt(-806072606), dje_z4ACCCBY3P4K4VEZ_ejd);
    }

    internal static string String2_69()
    {
        return GetResourceManager().GetString(StringDecryptor.Decrypt(-806072772), dje_z4ACCCBY3P4K4VEZ_ejd);
    }

    internal static string String2_70()
    {
        return GetResourceManager().GetString(StringDecryptor.Decrypt(-806072738), dje_z4ACCCBY3P4K4VEZ_ejd);
    }

    internal static string String2_71()
    {
        return GetResourceManager().GetString(StringDecryptor.Decrypt(-806072758), dje_z4ACCCBY3P4K4VEZ_ejd);
    }

    /// <summary>
    /// The last accessor in this part. A new one added after it should copy this shape: a static
    /// method returning GetResourceManager().GetString with a Decrypt result and the shared field,
    /// so it behaves like the rest.
    /// </summary>
    internal static string String2_72()
    {
        return GetResourceManager().GetString(StringDecryptor.Decrypt(-806072715), dje_z4ACCCBY3P4K4VEZ_ejd);
    }
}
