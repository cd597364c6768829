/*
 * Gives the rest of the program a set of internal static methods that each return a string through
 * the same lookup. Every method first calls dje_z3WP5PTTDAJFGY9A_ejd() to get an object. It then
 * calls dje_zYKPYS7HW7356CLPJT7CDCHT7SUL5LXQSSQ_ejd.dje_zMH746X6T_ejd with a fixed negative
 * integer, and passes that result and the static member dje_zQ4RJ96KC63J9ZR2_ejd to the object's
 * GetString. The integer is the number in the method name negated, and it is the only thing that
 * differs between methods. The methods hold no fields and cache nothing, so they share no state
 * with each other and may be called in any order.
 */
namespace zIXDEVOService
{
    using zIXDEVOService.dje_z;

    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    internal sealed partial class dje_zDVPMSK5C5YQFB3ACTG5YS2Z5BXNA_ejd
    {

        /// <summary>
        /// Returns the string obtained for -1895283977, the number in the method name with its sign
        /// flipped. The body has no branch or check of its own, so whatever GetString produces
        /// reaches the caller unchanged. Any exception thrown by the helpers it calls also passes
        /// straight through.
        /// </summary>
        internal static string Resource1895283977()
        {
            // C# evaluates the receiver dje_z3WP5PTTDAJFGY9A_ejd() before the arguments. That call
            // runs first, then dje_zMH746X6T_ejd, then the read of dje_zQ4RJ96KC63J9ZR2_ejd, and
            // GetString last. If an earlier step throws, the later ones never run. None of these
            // results is stored, so every step repeats on every call.
            return dje_z3WP5PTTDAJFGY9A_ejd().GetString(dje_zYKPYS7HW7356CLPJT7CDCHT7SUL5LXQSSQ_ejd.dje_zMH746X6T_ejd(-1895283977), dje_zQ4RJ96KC63J9ZR2_ejd);
        }

        /// <summary>
        /// Passes -1895283436. Apart from its sign, the literal matches the name number, and that
        /// match is the only link between an accessor and the string it yields. A copied method
        /// must have both edited together, or its name will describe a different lookup than the
        /// one it performs.
        /// </summary>
        internal static string Resource1895283436()
        {
            return dje_z3WP5PTTDAJFGY9A_ejd().GetString(dje_zYKPYS7HW7356CLPJT7CDCHT7SUL5LXQSSQ_ejd.dje_zMH746X6T_ejd(-1895283436), dje_zQ4RJ96KC63J9ZR2_ejd);
        }

        /// <summary>
        /// Passes -1895283386. The method is static and takes no parameters, so callers need no
        /// instance and cannot vary the lookup. The literal is the only per-method input.
        /// dje_zQ4RJ96KC63J9ZR2_ejd is read at the time of each call, so a change to that member
        /// affects all of these accessors at once.
        /// </summary>
        internal static string Resource1895283386()
        {
            return dje_z3WP5PTTDAJFGY9A_ejd().GetString(dje_zYKPYS7HW7356CLPJT7CDCHT7SUL5LXQSSQ_ejd.dje_zMH746X6T_ejd(-1895283386), dje_zQ4RJ96KC63J9ZR2_ejd);
        }

        internal static string Resource1895283363()
        {
            return dje_z3WP5PTTDAJFGY9A_ejd().GetString(dje_zYKPYS7HW7356CLPJT7CDCHT7SUL5LXQSSQ_ejd.dje_zMH746X6T_ejd(-1895283363), dje_zQ4RJ96KC63J9ZR2_ejd);
        }

        internal static string Resource1895283333()
        {
            return dje_z3WP5PTTDAJFGY9A_ejd().GetString(dje_zYKPYS7HW7356CLPJT7CDCHT7SUL5LXQSSQ_ejd.dje_zMH746X6T_ejd(-1895283333), dje_zQ4RJ96KC63J9ZR2_ejd);
        }

        /// <summary>
        /// Breaks the descending run of its neighbours: 1895288176 is 4843 above the 1895283333 of
        /// the method before it and 4869 above the 1895283307 after it. Position in the class has
        /// no effect on behaviour, so accessors can be reordered freely. Only the pairing of name
        /// and literal matters.
        /// </summary>
        internal static string Resource1895288176()
        {
            return dje_z3WP5PTTDAJFGY9A_ejd().GetString(dje_zYKPYS7HW7356CLPJT7CDCHT7SUL5LXQSSQ_ejd.dje_zMH746X6T_ejd(-1895288176), dje_zQ4RJ96KC63J9ZR2_ejd);
        }

        internal static string Resource1895283307()
        {
            return dje_z3WP5PTTDAJFGY9A_ejd().GetString(dje_zYKPYS7HW7356CLPJT7CDCHT7SUL5LXQSSQ_ejd.dje_zMH746X6T_ejd(-1895283307), dje_zQ4RJ96KC63J9ZR2_ejd);
        }

        internal static string Resource1895283277()
        {
            return dje_z3WP5PTTDAJFGY9A_ejd().GetString(dje_zYKPYS7HW7356CLPJT7CDCHT7SUL5LXQSSQ_ejd.dje_zMH746X6T_ejd(-1895283277), dje_zQ4RJ96KC63J9ZR2_ejd);
        }

        internal static string Resource1895283257()
        {
            return dje_z3WP5PTTDAJFGY9A_ejd().GetString(dje_zYKPYS7HW7356CLPJT7CDCHT7SUL5LXQSSQ_ejd.dje_zMH746X6T_ejd(-1895283257), dje_zQ4RJ96KC63J9ZR2_ejd);
        }

        internal static string Resource1895283230()
        {
            return dje_z3WP5PTTDAJFGY9A_ejd().GetString(dje_zYKPYS7HW7356CLPJT7CDCHT7SUL5LXQSSQ_ejd.dje_zMH746X6T_ejd(-1895283230), dje_zQ4RJ96KC63J9ZR2_ejd);
        }

        internal static string Resource1895283205()
        {
            return dje_z3WP5PTTDAJFGY9A_ejd().GetString(dje_zYKPYS7HW7356CLPJT7CDCHT7SUL5LXQSSQ_ejd.dje_zMH746X6T_ejd(-1895283205), dje_zQ4RJ96KC63J9ZR2_ejd);
        }

        /// <summary>
        /// Passes -1895283685, while the next accessor passes -1895283680. The two literals differ
        /// by 5 in the last digit. A one-digit slip while editing either one could land it on the
        /// other's value, which still compiles and silently returns the neighbouring string.
        /// </summary>
        internal static string Resource1895283685()
        {
            return dje_z3WP5PTTDAJFGY9A_ejd().GetString(dje_zYKPYS7HW7356CLPJT7CDCHT7SUL5LXQSSQ_ejd.dje_zMH746X6T_ejd(-1895283685), dje_zQ4RJ96KC63J9ZR2_ejd);
        }

        internal static string Resource1895283680()
        {
            return dje_z3WP5PTTDAJFGY9A_ejd().GetString(dje_zYKPYS7HW7356CLPJT7CDCHT7SUL5LXQSSQ_ejd.dje_zMH746X6T_ejd(-1895283680), dje_zQ4RJ96KC63J9ZR2_ejd);
        }

        internal static string Resource1895283650()
        {
            return dje_z3WP5PTTDAJFGY9A_ejd().GetString(dje_zYKPYS7HW7356CLPJT7CDCHT7SUL5LXQSSQ_ejd.dje_zMH746X6T_ejd(-1895283650), dje_zQ4RJ96KC63J9ZR2_ejd);
        }

        internal static string Resource1895283634()
        {
            return dje_z3WP5PTTDAJFGY9A_ejd().GetString(dje_zYKPYS7HW7356CLPJT7CDCHT7SUL5LXQSSQ_ejd.dje_zMH746X6T_ejd(-1895283634), dje_zQ4RJ96KC63J9ZR2_ejd);
        }

        internal static string Resource1895283618()
        {
            return dje_z3WP5PTTDAJFGY9A_ejd().GetString(dje_zYKPYS7HW7356CLPJT7CDCHT7SUL5LXQSSQ_ejd.dje_zMH746X6T_ejd(-1895283618), dje_zQ4RJ96KC63J9ZR2_ejd);
        }

        internal static string Resource1895283604()
        {
            return dje_z3WP5PTTDAJFGY9A_ejd().GetString(dje_zYKPYS7HW7356CLPJT7CDCHT7SUL5LXQSSQ_ejd.dje_zMH746X6T_ejd(-1895283604), dje_zQ4RJ96KC63J9ZR2_ejd);
        }

        internal static string Resource1895283570()
        {
            return dje_z3WP5PTTDAJFGY9A_ejd().GetString(dje_zYKPYS7HW7356CLPJT7CDCHT7SUL5LXQSSQ_ejd.dje_zMH746X6T_ejd(-1895283570), dje_zQ4RJ96KC63J9ZR2_ejd);
        }

        internal static string Resource1895283545()
        {
            return dje_z3WP5PTTDAJFGY9A_ejd().GetString(dje_zYKPYS7HW7356CLPJT7CDCHT7SUL5LXQSSQ_ejd.dje_zMH746X6T_ejd(-1895283545), dje_zQ4RJ96KC63J9ZR2_ejd);
        }

        internal static string Resource1895283526()
        {
            return dje_z3WP5PTTDAJFGY9A_ejd().GetString(dje_zYKPYS7HW7356CLPJT7CDCHT7SUL5LXQSSQ_ejd.dje_zMH746X6T_ejd(-1895283526), dje_zQ4RJ96KC63J9ZR2_ejd);
        }

        internal static string Resource1895283503()
        {
            return dje_z3WP5PTTDAJFGY9A_ejd().GetString(dje_zYKPYS7HW7356CLPJT7CDCHT7SUL5LXQSSQ_ejd.dje_zMH746X6T_ejd(-1895283503), dje_zQ4RJ96KC63J9ZR2_ejd);
        }

        internal static string Resource1895283473()
        {
            return dje_z3WP5PTTDAJFGY9A_ejd().GetString(dje_zYKPYS7HW7356CLPJT7CDCHT7SUL5LXQSSQ_ejd.dje_zMH746X6T_ejd(-1895283473), dje_zQ4RJ96KC63J9ZR2_ejd);
        }

        /// <summary>
        /// Values restart near 1895282922 here, after the run above that ended at 1895283473. C#
        /// rejects two parameterless methods with the same name in one class. Every number used in
        /// a name must therefore be distinct, and with the name-to-literal pairing, the literals
        /// passed are distinct too.
        /// </summary>
        internal static string Resource1895282922()
        {
            return dje_z3WP5PTTDAJFGY9A_ejd().GetString(dje_zYKPYS7HW7356CLPJT7CDCHT7SUL5LXQSSQ_ejd.dje_zMH746X6T_ejd(-1895282922), dje_zQ4RJ96KC63J9ZR2_ejd);
        }

        internal static string Resource1895282898()
        {
            return dje_z3WP5PTTDAJFGY9A_ejd().GetString(dje_zYKPYS7HW7356CLPJT7CDCHT7SUL5LXQSSQ_ejd.dje_zMH746X6T_ejd(-1895282898), dje_zQ4RJ96KC63J9ZR2_ejd);
        }

        internal static string Resource1895282860()
        {
            return dje_z3WP5PTTDAJFGY9A_ejd().GetString(dje_zYKPYS7HW7356CLPJT7CDCHT7SUL5LXQSSQ_ejd.dje_zMH746X6T_ejd(-1895282860), dje_zQ4RJ96KC63J9ZR2_ejd);
        }

        internal static string Resource1895282845()
        {
            return dje_z3WP5PTTDAJFGY9A_ejd().GetString(dje_zYKPYS7HW7356CLPJT7CDCHT7SUL5LXQSSQ_ejd.dje_zMH746X6T_ejd(-1895282845), dje_zQ4RJ96KC63J9ZR2_ejd);
        }

        internal static string Resource1895282840()
        {
            return dje_z3WP5PTTDAJFGY9A_ejd().GetString(dje_zYKPYS7HW7356CLPJT7CDCHT7SUL5LXQSSQ_ejd.dje_zMH746X6T_ejd(-1895282840), dje_zQ4RJ96KC63J9ZR2_ejd);
        }

        internal static string Resource1895282804()
        {
            return dje_z3WP5PTTDAJFGY9A_ejd().GetString(dje_zYKPYS7HW7356CLPJT7CDCHT7SUL5LXQSSQ_ejd.dje_zMH746X6T_ejd(-1895282804), dje_zQ4RJ96KC63J9ZR2_ejd);
        }

        internal static string Resource1895282783()
        {
            return dje_z3WP5PTTDAJFGY9A_ejd().GetString(dje_zYKPYS7HW7356CLPJT7CDCHT7SUL5LXQSSQ_ejd.dje_zMH746X6T_ejd(-1895282783), dje_zQ4RJ96KC63J9ZR2_ejd);
        }

        internal static string Resource1895282758()
        {
            return dje_z3WP5PTTDAJFGY9A_ejd().GetString(dje_zYKPYS7HW7356CLPJT7CDCHT7SUL5LXQSSQ_ejd.dje_zMH746X6T_ejd(-1895282758), dje_zQ4RJ96KC63J9ZR2_ejd);
        }

        /// <summary>
        /// Jumps back up to 1895283191 after the 18952827xx values just above. The order here is
        /// not numeric. Searching for a given literal is the reliable way to check whether an
        /// accessor for it is already declared before adding a new one.
        /// </summary>
        internal static string Resource1895283191()
        {
            return dje_z3WP5PTTDAJFGY9A_ejd().GetString(dje_zYKPYS7HW7356CLPJT7CDCHT7SUL5LXQSSQ_ejd.dje_zMH746X6T_ejd(-1895283191), dje_zQ4RJ96KC63J9ZR2_ejd);
        }

        internal static string Resource1895283146()
        {
            return dje_z3WP5PTTDAJFGY9A_ejd().GetString(dje_zYKPYS7HW7356CLPJT7CDCHT7SUL5LXQSSQ_ejd.dje_zMH746X6T_ejd(-1895283146), dje_zQ4RJ96KC63J9ZR2_ejd);
        }

        internal static string Resource1895283122()
        {
            return dje_z3WP5PTTDAJFGY9A_ejd().GetString(dje_zYKPYS7HW7356CLPJT7CDCHT7SUL5LXQSSQ_ejd.dje_zMH746X6T_ejd(-1895283122), dje_zQ4RJ96KC63J9ZR2_ejd);
        }

        internal static string Resource1895283097()
        {
            return dje_z3WP5PTTDAJFGY9A_ejd().GetString(dje_zYKPYS7HW7356CLPJT7CDCHT7SUL5LXQSSQ_ejd.dje_zMH746X6T_ejd(-1895283097), dje_zQ4RJ96KC63J9ZR2_ejd);
        }

        internal static string Resource1895283083()
        {
            return dje_z3WP5PTTDAJFGY9A_ejd().GetString(dje_zYKPYS7HW7356CLPJT7CDCHT7SUL5LXQSSQ_ejd.dje_zMH746X6T_ejd(-1895283083), dje_zQ4RJ96KC63J9ZR2_ejd);
        }

        internal static string Resource1895283067()
        {
            return dje_z3WP5PTTDAJFGY9A_ejd().GetString(dje_zYKPYS7HW7356CLPJT7CDCHT7SUL5LXQSSQ_ejd.dje_zMH746X6T_ejd(-1895283067), dje_zQ4RJ96KC63J9ZR2_ejd);
        }

        internal static string Resource1895283019()
        {
            return dje_z3WP5PTTDAJFGY9A_ejd().GetString(dje_zYKPYS7HW7356CLPJT7CDCHT7SUL5LXQSSQ_ejd.dje_zMH746X6T_ejd(-1895283019), dje_zQ4RJ96KC63J9ZR2_ejd);
        }

        internal static string Resource1895282974()
        {
            return dje_z3WP5PTTDAJFGY9A_ejd().GetString(dje_zYKPYS7HW7356CLPJT7CDCHT7SUL5LXQSSQ_ejd.dje_zMH746X6T_ejd(-1895282974), dje_zQ4RJ96KC63J9ZR2_ejd);
        }

        /// <summary>
        /// Passes -1895282385. The return type is string and the value comes straight from
        /// GetString, so callers receive exactly that result. The method adds no fallback, trimming
        /// or formatting. Any default for an absent or unexpected result has to be handled by the
        /// caller.
        /// </summary>
        internal static string Resource1895282385()
        {
            return dje_z3WP5PTTDAJFGY9A_ejd().GetString(dje_zYKPYS7HW7356CLPJT7CDCHT7SUL5LXQSSQ_ejd.dje_zMH746X6T_ejd(-1895282385), dje_zQ4RJ96KC63J9ZR2_ejd);
        }

        internal static string Resource1895282374()
        {
            return dje_z3WP5PTTDAJFGY9A_ejd().GetString(dje_zYKPYS7HW7356CLPJT7CDCHT7SUL5LXQSSQ_ejd.dje_zMH746X6T_ejd(-1895282374), dje_zQ4RJ96KC63J9ZR2_ejd);
        }

        internal static string Resource1895282331()
        {
            return dje_z3WP5PTTDAJFGY9A_ejd().GetString(dje_zYKPYS7HW7356CLPJT7CDCHT7SUL5LXQSSQ_ejd.dje_zMH746X6T_ejd(-1895282331), dje_zQ4RJ96KC63J9ZR2_ejd);
        }

        internal static string Resource1895282256()
        {
            return dje_z3WP5PTTDAJFGY9A_ejd().GetString(dje_zYKPYS7HW7356CLPJT7CDCHT7SUL5LXQSSQ_ejd.dje_zMH746X6T_ejd(-1895282256), dje_zQ4RJ96KC63J9ZR2_ejd);
        }

        internal static string Resource1895282208()
        {
            return dje_z3WP5PTTDAJFGY9A_ejd().GetString(dje_zYKPYS7HW7356CLPJT7CDCHT7SUL5LXQSSQ_ejd.dje_zMH746X6T_ejd(-1895282208), dje_zQ4RJ96KC63J9ZR2_ejd);
        }

        /// <summary>
        /// Passes -1895282650. Each accessor is internal, so it can be called from anywhere in the
        /// same assembly but not from outside it. Renaming one affects only its call sites.
        /// Changing its literal changes the returned string for every one of those callers.
        /// </summary>
        internal static string Resource1895282650()
        {
            return dje_z3WP5PTTDAJFGY9A_ejd().GetString(dje_zYKPYS7HW7356CLPJT7CDCHT7SUL5LXQSSQ_ejd.dje_zMH746X6T_ejd(-1895282650), dje_zQ4RJ96KC63J9ZR2_ejd);
        }

        internal static string Resource1895282632()
        {
            return dje_z3WP5PTTDAJFGY9A_ejd().GetString(dje_zYKPYS7HW7356CLPJT7CDCHT7SUL5LXQSSQ_ejd.dje_zMH746X6T_ejd(-1895282632), dje_zQ4RJ96KC63J9ZR2_ejd);
        }

        internal static string Resource1895282608()
        {
            return dje_z3WP5PTTDAJFGY9A_ejd().GetString(dje_zYKPYS7HW7356CLPJT7CDCHT7SUL5LXQSSQ_ejd.dje_zMH746X6T_ejd(-1895282608), dje_zQ4RJ96KC63J9ZR2_ejd);
        }

        internal static string Resource1895282585()
        {
            return dje_z3WP5PTTDAJFGY9A_ejd().GetString(dje_zYKPYS7HW7356CLPJT7CDCHT7SUL5LXQSSQ_ejd.dje_zMH746X6T_ejd(-1895282585), dje_zQ4RJ96KC63J9ZR2_ejd);
        }

        internal static string Resource1895282576()
        {
            return dje_z3WP5PTTDAJFGY9A_ejd().GetString(dje_zYKPYS7HW7356CLPJT7CDCHT7SUL5LXQSSQ_ejd.dje_zMH746X6T_ejd(-1895282576), dje_zQ4RJ96KC63J9ZR2_ejd);
        }

        internal static string Resource1895282544()
        {
            return dje_z3WP5PTTDAJFGY9A_ejd().GetString(dje_zYKPYS7HW7356CLPJT7CDCHT7SUL5LXQSSQ_ejd.dje_zMH746X6T_ejd(-1895282544), dje_zQ4RJ96KC63J9ZR2_ejd);
        }

        internal static string Resource1895282520()
        {
            return dje_z3WP5PTTDAJFGY9A_ejd().GetString(dje_zYKPYS7HW7356CLPJT7CDCHT7SUL5LXQSSQ_ejd.dje_zMH746X6T_ejd(-1895282520), dje_zQ4RJ96KC63J9ZR2_ejd);
        }

        internal static string Resource1895282498()
        {
            return dje_z3WP5PTTDAJFGY9A_ejd().GetString(dje_zYKPYS7HW7356CLPJT7CDCHT7SUL5LXQSSQ_ejd.dje_zMH746X6T_ejd(-1895282498), dje_zQ4RJ96KC63J9ZR2_ejd);
        }

        internal static string Resource1895282465()
        {
            return dje_z3WP5PTTDAJFGY9A_ejd().GetString(dje_zYKPYS7HW7356CLPJT7CDCHT7SUL5LXQSSQ_ejd.dje_zMH746X6T_ejd(-1895282465), dje_zQ4RJ96KC63J9ZR2_ejd);
        }

        internal static string Resource1895282435()
        {
            return dje_z3WP5PTTDAJFGY9A_ejd().GetString(dje_zYKPYS7HW7356CLPJT7CDCHT7SUL5LXQSSQ_ejd.dje_zMH746X6T_ejd(-1895282435), dje_zQ4RJ96KC63J9ZR2_ejd);
        }

        /// <summary>
        /// Passes -1895281905, the first value in the 18952819xx range. Every accessor from here to
        /// the end still repeats the identical three-part call. A change to how the lookup is
        /// performed has to be made in all of them, or they will behave differently from one
        /// another.
        /// </summary>
        internal static string Resource1895281905()
        {
            return dje_z3WP5PTTDAJFGY9A_ejd().GetString(dje_zYKPYS7HW7356CLPJT7CDCHT7SUL5LXQSSQ_ejd.dje_zMH746X6T_ejd(-1895281905), dje_zQ4RJ96KC63J9ZR2_ejd);
        }

        internal static string Resource1895281888()
        {
            return dje_z3WP5PTTDAJFGY9A_ejd().GetString(dje_zYKPYS7HW7356CLPJT7CDCHT7SUL5LXQSSQ_ejd.dje_zMH746X6T_ejd(-1895281888), dje_zQ4RJ96KC63J9ZR2_ejd);
        }

        internal static string Resource1895281861()
        {
            return dje_z3WP5PTTDAJFGY9A_ejd().GetString(dje_zYKPYS7HW7356CLPJT7CDCHT7SUL5LXQSSQ_ejd.dje_zMH746X6T_ejd(-1895281861), dje_zQ4RJ96KC63J9ZR2_ejd);
        }

        internal static string Resource1895281826()
        {
            return dje_z3WP5PTTDAJFGY9A_ejd().GetString(dje_zYKPYS7HW7356CLPJT7CDCHT7SUL5LXQSSQ_ejd.dje_zMH746X6T_ejd(-1895281826), dje_zQ4RJ96KC63J9ZR2_ejd);
        }

        internal static string Resource1895281819()
        {
            return dje_z3WP5PTTDAJFGY9A_ejd().GetString(dje_zYKPYS7HW7356CLPJT7CDCHT7SUL5LXQSSQ_ejd.dje_zMH746X6T_ejd(-1895281819), dje_zQ4RJ96KC63J9ZR2_ejd);
        }

        internal static string Resource1895281800()
        {
            return dje_z3WP5PTTDAJFGY9A_ejd().GetString(dje_zYKPYS7HW7356CLPJT7CDCHT7SUL5LXQSSQ_ejd.dje_zMH746X6T_ejd(-1895281800), dje_zQ4RJ96KC63J9ZR2_ejd);
        }

        internal static string Resource1895281766()
        {
            return dje_z3WP5PTTDAJFGY9A_ejd().GetString(dje_zYKPYS7HW7356CLPJT7CDCHT7SUL5LXQSSQ_ejd.dje_zMH746X6T_ejd(-1895281766), dje_zQ4RJ96KC63J9ZR2_ejd);
        }

        /// <summary>
        /// Its number, 1895281756, is 10 less than the 1895281766 in the accessor above. Close
        /// values like these are easy to transpose. A swapped pair of literals would make each
        /// method return the other's string while both still compile.
        /// </summary>
        internal static string Resource1895281756()
        {
            return dje_z3WP5PTTDAJFGY9A_ejd().GetString(dje_zYKPYS7HW7356CLPJT7CDCHT7SUL5LXQSSQ_ejd.dje_zMH746X6T_ejd(-1895281756), dje_zQ4RJ96KC63J9ZR2_ejd);
        }

        internal static string Resource1895281739()
        {
            return dje_z3WP5PTTDAJFGY9A_ejd().GetString(dje_zYKPYS7HW7356CLPJT7CDCHT7SUL5LXQSSQ_ejd.dje_zMH746X6T_ejd(-1895281739), dje_zQ4RJ96KC63J9ZR2_ejd);
        }

        internal static string Resource1895281709()
        {
            return dje_z3WP5PTTDAJFGY9A_ejd().GetString(dje_zYKPYS7HW7356CLPJT7CDCHT7SUL5LXQSSQ_ejd.dje_zMH746X6T_ejd(-1895281709), dje_zQ4RJ96KC63J9ZR2_ejd);
        }

        internal static string Resource1895281702()
        {
            return dje_z3WP5PTTDAJFGY9A_ejd().GetString(dje_zYKPYS7HW7356CLPJT7CDCHT7SUL5LXQSSQ_ejd.dje_zMH746X6T_ejd(-1895281702), dje_zQ4RJ96KC63J9ZR2_ejd);
        }

        internal static string Resource1895281688()
        {
            return dje_z3WP5PTTDAJFGY9A_ejd().GetString(dje_zYKPYS7HW7356CLPJT7CDCHT7SUL5LXQSSQ_ejd.dje_zMH746X6T_ejd(-1895281688), dje_zQ4RJ96KC63J9ZR2_ejd);
        }

        /// <summary>
        /// Passes -1895282161, stepping back up from the 1895281688 of the accessor just above. As
        /// with the other jumps in order, nothing depends on where the method sits. What matters is
        /// that the literal matches the name.
        /// </summary>
        internal static string Resource1895282161()
        {
            return dje_z3WP5PTTDAJFGY9A_ejd().GetString(dje_zYKPYS7HW7356CLPJT7CDCHT7SUL5LXQSSQ_ejd.dje_zMH746X6T_ejd(-1895282161), dje_zQ4RJ96KC63J9ZR2_ejd);
        }

        internal static string Resource1895282152()
        {
            return dje_z3WP5PTTDAJFGY9A_ejd().GetString(dje_zYKPYS7HW7356CLPJT7CDCHT7SUL5LXQSSQ_ejd.dje_zMH746X6T_ejd(-1895282152), dje_zQ4RJ96KC63J9ZR2_ejd);
        }

        internal static string Resource1895282118()
        {
            return dje_z3WP5PTTDAJFGY9A_ejd().GetString(dje_zYKPYS7HW7356CLPJT7CDCHT7SUL5LXQSSQ_ejd.dje_zMH746X6T_ejd(-1895282118), dje_zQ4RJ96KC63J9ZR2_ejd);
        }

        internal static string Resource1895282100()
        {
            return dje_z3WP5PTTDAJFGY9A_ejd().GetString(dje_zYKPYS7HW7356CLPJT7CDCHT7SUL5LXQSSQ_ejd.dje_zMH746X6T_ejd(-1895282100), dje_zQ4RJ96KC63J9ZR2_ejd);
        }

        internal static string Resource1895282058()
        {
            return dje_z3WP5PTTDAJFGY9A_ejd().GetString(dje_zYKPYS7HW7356CLPJT7CDCHT7SUL5LXQSSQ_ejd.dje_zMH746X6T_ejd(-1895282058), dje_zQ4RJ96KC63J9ZR2_ejd);
        }

        internal static string Resource1895282039()
        {
            return dje_z3WP5PTTDAJFGY9A_ejd().GetString(dje_zYKPYS7HW7356CLPJT7CDCHT7SUL5LXQSSQ_ejd.dje_zMH746X6T_ejd(-1895282039), dje_zQ4RJ96KC63J9ZR2_ejd);
        }

        internal static string Resource1895282028()
        {
            return dje_z3WP5PTTDAJFGY9A_ejd().GetString(dje_zYKPYS7HW7356CLPJT7CDCHT7SUL5LXQSSQ_ejd.dje_zMH746X6T_ejd(-1895282028), dje_zQ4RJ96KC63J9ZR2_ejd);
        }

        /// <summary>
        /// The last accessor follows the same rule as the rest: Resource1895282010 passes
        /// -1895282010. A new accessor can be appended after it by copying this body and setting
        /// both the name number and the literal. Keep the literal negative, as in every method
        /// here.
        /// </summary>
        internal static string Resource1895282010()
        {
            return dje_z3WP5PTTDAJFGY9A_ejd().GetString(dje_zYKPYS7HW7356CLPJT7CDCHT7SUL5LXQSSQ_ejd.dje_zMH746X6T_ejd(-1895282010), dje_zQ4RJ96KC63J9ZR2_ejd);
        }
    }
}
