/*
 * Returns strings through parameterless static accessors that all run the same lookup chain. Each
 * call first evaluates dje_zCFWKWD34UVZPZTA_ejd() to get the object whose GetString is called. It
 * then passes its own integer constant through
 * dje_zKLAAMP37K3567Q6CMLV6P4XVDUZAFFT29A_ejd.dje_z3REK7M6R_ejd to form the first GetString
 * argument, and reads dje_zJY7PPMB2YQHQVLA_ejd as the second. The accessors keep no state and
 * store nothing, so every call repeats the whole chain and reflects what those members yield at
 * that moment. No accessor calls another, and no call order among them is required.
 */
namespace CysaVik {
internal sealed partial class dje_z2E3CB29CSVZG6RVPS6D93ETB9MPA_ejd
{
    /// <summary>
    /// C# evaluates the target of an instance call before its arguments, and the arguments left to
    /// right. So dje_zCFWKWD34UVZPZTA_ejd() runs first, then dje_z3REK7M6R_ejd(2049777633), and
    /// dje_zJY7PPMB2YQHQVLA_ejd is read last. If the first call throws, the conversion of the
    /// constant never runs.
    /// </summary>
    internal static string dje_qVZ98ZA4H52WR2MJEPJTN7EYMEMEJRX5WDRYW36A6G4VDKFSQBZYQ_ejd() => dje_zCFWKWD34UVZPZTA_ejd().GetString(dje_zKLAAMP37K3567Q6CMLV6P4XVDUZAFFT29A_ejd.dje_z3REK7M6R_ejd(2049777633), dje_zJY7PPMB2YQHQVLA_ejd);

    /// <summary>
    /// Nothing here catches exceptions, so a throw from the receiver call, from dje_z3REK7M6R_ejd
    /// or from GetString reaches the caller of this accessor unchanged. Whatever GetString returns,
    /// null included, is handed back without any check.
    /// </summary>
    internal static string dje_zPQ9UBW5YJM5YBM5SC7DVGXYZCYZ2ZAK9862RHT3N5Z3LGS2_ejd() => dje_zCFWKWD34UVZPZTA_ejd().GetString(dje_zKLAAMP37K3567Q6CMLV6P4XVDUZAFFT29A_ejd.dje_z3REK7M6R_ejd(2049777543), dje_zJY7PPMB2YQHQVLA_ejd);

    /// <summary>
    /// The constant 2049777593 is read only by this accessor; no other member of the class uses it.
    /// Changing it changes only the value given to dje_z3REK7M6R_ejd, and so which string comes
    /// back here.
    /// </summary>
    internal static string dje_z4XVBF2QAMWGST826LPB4Z_ejd() => dje_zCFWKWD34UVZPZTA_ejd().GetString(dje_zKLAAMP37K3567Q6CMLV6P4XVDUZAFFT29A_ejd.dje_z3REK7M6R_ejd(2049777593), dje_zJY7PPMB2YQHQVLA_ejd);

    internal static string dje_q766CYKU5Z48N9SNSAQTPCQRW2HNUTFUFTPRUZRWLALD9LRK6REQSU29HN2JYFBL3Q6T94P8JFTU4UP4KQPW6Z45MHN4RFWKPUBJZPRZ_ejd() => dje_zCFWKWD34UVZPZTA_ejd().GetString(dje_zKLAAMP37K3567Q6CMLV6P4XVDUZAFFT29A_ejd.dje_z3REK7M6R_ejd(2049777579), dje_zJY7PPMB2YQHQVLA_ejd);

    /// <summary>
    /// Each accessor is self-contained and its constant is written inline. Moving or reordering
    /// declarations in this class therefore changes no result, and the declaration order does not
    /// follow the numeric order of the constants.
    /// </summary>
    internal static string dje_qTEQM8CVGQCJ9FV3L4D63NE2DZ2_ejd() => dje_zCFWKWD34UVZPZTA_ejd().GetString(dje_zKLAAMP37K3567Q6CMLV6P4XVDUZAFFT29A_ejd.dje_z3REK7M6R_ejd(2049775725), dje_zJY7PPMB2YQHQVLA_ejd);

    internal static string dje_q6LJ8UFJLU4HXY5CRK4MDG4Q95DXTN2WC5T5H8YPU52BXF2L8BG3A_ejd() => dje_zCFWKWD34UVZPZTA_ejd().GetString(dje_zKLAAMP37K3567Q6CMLV6P4XVDUZAFFT29A_ejd.dje_z3REK7M6R_ejd(2049775633), dje_zJY7PPMB2YQHQVLA_ejd);

    internal static string dje_zKBFZBU3ZCW7BGFPX723EX85N3P2ZFJ8BZSSX4XU3LNFLV32_ejd() => dje_zCFWKWD34UVZPZTA_ejd().GetString(dje_zKLAAMP37K3567Q6CMLV6P4XVDUZAFFT29A_ejd.dje_z3REK7M6R_ejd(2049775617), dje_zJY7PPMB2YQHQVLA_ejd);

    /// <summary>
    /// The accessors are static and the class is sealed, so they are called through the type name
    /// and no subtype can override or hide them. Being partial, the class can still gain members
    /// declared elsewhere under the same name.
    /// </summary>
    internal static string dje_zCNWMEEJQL6496NZ_ejd() => dje_zCFWKWD34UVZPZTA_ejd().GetString(dje_zKLAAMP37K3567Q6CMLV6P4XVDUZAFFT29A_ejd.dje_z3REK7M6R_ejd(2049775651), dje_zJY7PPMB2YQHQVLA_ejd);

    internal static string dje_zNRECZ85XG7QUREFJHUKB8HA73AWQ_ejd() => dje_zCFWKWD34UVZPZTA_ejd().GetString(dje_zKLAAMP37K3567Q6CMLV6P4XVDUZAFFT29A_ejd.dje_z3REK7M6R_ejd(2049775831), dje_zJY7PPMB2YQHQVLA_ejd);

    internal static string dje_z8WP2FRBHBRH9JRNHMHLB3_ejd() => dje_zCFWKWD34UVZPZTA_ejd().GetString(dje_zKLAAMP37K3567Q6CMLV6P4XVDUZAFFT29A_ejd.dje_z3REK7M6R_ejd(2049775808), dje_zJY7PPMB2YQHQVLA_ejd);

    /// <summary>
    /// No two accessors in this class pass the same constant. Two accessors therefore never reach
    /// GetString with the same first argument through a shared literal, unless dje_z3REK7M6R_ejd
    /// maps different inputs to the same result.
    /// </summary>
    internal static string dje_zDNUPM4T3MLXNP3FJQY3VKEZ2DDPA_ejd() => dje_zCFWKWD34UVZPZTA_ejd().GetString(dje_zKLAAMP37K3567Q6CMLV6P4XVDUZAFFT29A_ejd.dje_z3REK7M6R_ejd(2049775858), dje_zJY7PPMB2YQHQVLA_ejd);

    internal static string dje_z3S77MUTG2V9J6WE2EFKLQNTVVB9A_ejd() => dje_zCFWKWD34UVZPZTA_ejd().GetString(dje_zKLAAMP37K3567Q6CMLV6P4XVDUZAFFT29A_ejd.dje_z3REK7M6R_ejd(2049775843), dje_zJY7PPMB2YQHQVLA_ejd);

    /// <summary>
    /// The result is not cached. If dje_zJY7PPMB2YQHQVLA_ejd changes between two calls, the second
    /// call passes the new value while the first argument stays the same, so the same accessor can
    /// return different strings over time.
    /// </summary>
    internal static string dje_zLQYW9CLBWLPUTZXFLTFC9J4DDNNQ_ejd() => dje_zCFWKWD34UVZPZTA_ejd().GetString(dje_zKLAAMP37K3567Q6CMLV6P4XVDUZAFFT29A_ejd.dje_z3REK7M6R_ejd(2049775770), dje_zJY7PPMB2YQHQVLA_ejd);

    internal static string dje_qTTGND9DBBNT2WYAM5S9JE2BMZBY4E2RME8C7RH89FNG768HUVEJA_ejd() => dje_zCFWKWD34UVZPZTA_ejd().GetString(dje_zKLAAMP37K3567Q6CMLV6P4XVDUZAFFT29A_ejd.dje_z3REK7M6R_ejd(2049775755), dje_zJY7PPMB2YQHQVLA_ejd);

    internal static string dje_zVZ6865LADZLTUJ6QPW84C_ejd() => dje_zCFWKWD34UVZPZTA_ejd().GetString(dje_zKLAAMP37K3567Q6CMLV6P4XVDUZAFFT29A_ejd.dje_z3REK7M6R_ejd(2049775781), dje_zJY7PPMB2YQHQVLA_ejd);

    internal static string dje_zDLRS5N2CE3FWT53MVJC8R9PR5P8KGNLQPB94DXDWZYB3E4AY7UVNF_ejd() => dje_zCFWKWD34UVZPZTA_ejd().GetString(dje_zKLAAMP37K3567Q6CMLV6P4XVDUZAFFT29A_ejd.dje_z3REK7M6R_ejd(2049775959), dje_zJY7PPMB2YQHQVLA_ejd);

    /// <summary>
    /// The method name plays no part in the lookup; only the constant 2049775996 and the two
    /// members it reads decide the result. Renaming this accessor leaves its output unchanged, but
    /// every call site must follow the new name.
    /// </summary>
    internal static string dje_qKUPHZUQYADGU89QSWDM77ENGL4MUZRZTUM6MAJ52MZDKER6DPBFLPGE5H396F6BUJ7PJB7ZYKGP8Z_ejd() => dje_zCFWKWD34UVZPZTA_ejd().GetString(dje_zKLAAMP37K3567Q6CMLV6P4XVDUZAFFT29A_ejd.dje_z3REK7M6R_ejd(2049775996), dje_zJY7PPMB2YQHQVLA_ejd);

    internal static string dje_zWX4543LXV2426YTD6GBWSWZYL524PVPBB3FBJ9E83EGRMPKF8CAMS_ejd() => dje_zCFWKWD34UVZPZTA_ejd().GetString(dje_zKLAAMP37K3567Q6CMLV6P4XVDUZAFFT29A_ejd.dje_z3REK7M6R_ejd(2049775898), dje_zJY7PPMB2YQHQVLA_ejd);

    internal static string dje_zHMYPUKR5SJ97WP8CAEUME_ejd() => dje_zCFWKWD34UVZPZTA_ejd().GetString(dje_zKLAAMP37K3567Q6CMLV6P4XVDUZAFFT29A_ejd.dje_z3REK7M6R_ejd(2049775928), dje_zJY7PPMB2YQHQVLA_ejd);

    internal static string dje_zYLS3VNR5KLFKTXEQVEK2A_ejd() => dje_zCFWKWD34UVZPZTA_ejd().GetString(dje_zKLAAMP37K3567Q6CMLV6P4XVDUZAFFT29A_ejd.dje_z3REK7M6R_ejd(2049775912), dje_zJY7PPMB2YQHQVLA_ejd);

    /// <summary>
    /// The accessors write no shared state of their own, so concurrent calls cannot interfere with
    /// each other through this class. Whether concurrent use is allowed is decided entirely by
    /// dje_zCFWKWD34UVZPZTA_ejd, dje_z3REK7M6R_ejd and GetString.
    /// </summary>
    internal static string dje_qJFYT22CF49C3L6SGJZY6S3MMKW5W5G7AHQLZLVE4FAQJQKNJUNYQ_ejd() => dje_zCFWKWD34UVZPZTA_ejd().GetString(dje_zKLAAMP37K3567Q6CMLV6P4XVDUZAFFT29A_ejd.dje_z3REK7M6R_ejd(2049776093), dje_zJY7PPMB2YQHQVLA_ejd);

    internal static string dje_zAPEH47ZTPGAQRGAWEVCL5_ejd() => dje_zCFWKWD34UVZPZTA_ejd().GetString(dje_zKLAAMP37K3567Q6CMLV6P4XVDUZAFFT29A_ejd.dje_z3REK7M6R_ejd(2049776075), dje_zJY7PPMB2YQHQVLA_ejd);

    internal static string dje_q9JMH6G6AACZ6LDW57P9GHXTQWHXGYT9SBUQSYGPZDYXALGXL3QMA_ejd() => dje_zCFWKWD34UVZPZTA_ejd().GetString(dje_zKLAAMP37K3567Q6CMLV6P4XVDUZAFFT29A_ejd.dje_z3REK7M6R_ejd(2049776122), dje_zJY7PPMB2YQHQVLA_ejd);

    internal static string dje_zWQNPQKF2ACMGY6NKPH6JYBWJQFBA_ejd() => dje_zCFWKWD34UVZPZTA_ejd().GetString(dje_zKLAAMP37K3567Q6CMLV6P4XVDUZAFFT29A_ejd.dje_z3REK7M6R_ejd(2049776105), dje_zJY7PPMB2YQHQVLA_ejd);

    internal static string dje_zWQAGNZSXZ4JZ76AHZAJ3AD26AWFA_ejd() => dje_zCFWKWD34UVZPZTA_ejd().GetString(dje_zKLAAMP37K3567Q6CMLV6P4XVDUZAFFT29A_ejd.dje_z3REK7M6R_ejd(2049776005), dje_zJY7PPMB2YQHQVLA_ejd);

    internal static string dje_zGTPZ683VVHQFNB7794FDCM74ZC7A_ejd() => dje_zCFWKWD34UVZPZTA_ejd().GetString(dje_zKLAAMP37K3567Q6CMLV6P4XVDUZAFFT29A_ejd.dje_z3REK7M6R_ejd(2049776051), dje_zJY7PPMB2YQHQVLA_ejd);

    /// <summary>
    /// Every constant in the class lies between 2,049,774,000 and 2,049,778,000, below int.MaxValue
    /// of 2,147,483,647. Each therefore compiles as a plain int literal with no suffix or cast. A
    /// literal above int.MaxValue would become a long and would no longer match an int parameter.
    /// </summary>
    internal static string dje_zRQT87LDGD6LQ5L2_ejd() => dje_zCFWKWD34UVZPZTA_ejd().GetString(dje_zKLAAMP37K3567Q6CMLV6P4XVDUZAFFT29A_ejd.dje_z3REK7M6R_ejd(2049776033), dje_zJY7PPMB2YQHQVLA_ejd);

    internal static string dje_zF3K83LUJJ2MWGNDN386B4BJPX8YA_ejd() => dje_zCFWKWD34UVZPZTA_ejd().GetString(dje_zKLAAMP37K3567Q6CMLV6P4XVDUZAFFT29A_ejd.dje_z3REK7M6R_ejd(2049776214), dje_zJY7PPMB2YQHQVLA_ejd);

    internal static string dje_zGY44KSE2EAFAR2CHEEURUBMNDEBA_ejd() => dje_zCFWKWD34UVZPZTA_ejd().GetString(dje_zKLAAMP37K3567Q6CMLV6P4XVDUZAFFT29A_ejd.dje_z3REK7M6R_ejd(2049776197), dje_zJY7PPMB2YQHQVLA_ejd);

    internal static string dje_zERH2WBLRLSLQRHA_ejd() => dje_zCFWKWD34UVZPZTA_ejd().GetString(dje_zKLAAMP37K3567Q6CMLV6P4XVDUZAFFT29A_ejd.dje_z3REK7M6R_ejd(2049776240), dje_zJY7PPMB2YQHQVLA_ejd);

    internal static string dje_qNYECK53L55RXTR8BTJU2WKNQDK6J8YW9G4HCR2PXX5P9AZMGFXEA_ejd() => dje_zCFWKWD34UVZPZTA_ejd().GetString(dje_zKLAAMP37K3567Q6CMLV6P4XVDUZAFFT29A_ejd.dje_z3REK7M6R_ejd(2049776228), dje_zJY7PPMB2YQHQVLA_ejd);

    internal static string dje_q44C9DJ94GM4Z2WV8MRAWNKQMEVRQZHLNTCJRC6WQ5WYX8R8252GA_ejd() => dje_zCFWKWD34UVZPZTA_ejd().GetString(dje_zKLAAMP37K3567Q6CMLV6P4XVDUZAFFT29A_ejd.dje_z3REK7M6R_ejd(2049776135), dje_zJY7PPMB2YQHQVLA_ejd);

    internal static string dje_zFZWRP587AZPT8GFREB29T73CGD5Q_ejd() => dje_zCFWKWD34UVZPZTA_ejd().GetString(dje_zKLAAMP37K3567Q6CMLV6P4XVDUZAFFT29A_ejd.dje_z3REK7M6R_ejd(2049776167), dje_zJY7PPMB2YQHQVLA_ejd);

    /// <summary>
    /// Because each accessor is an expression-bodied member, its entire behaviour is this single
    /// expression. Adding logging, a fallback value or a null check would mean turning it into a
    /// block body, without altering the order in which the three members are evaluated.
    /// </summary>
    internal static string dje_z538SK4MUTAAX42ACAGGQ6ZCMJT64QHUQVNK7KHGU_ejd() => dje_zCFWKWD34UVZPZTA_ejd().GetString(dje_zKLAAMP37K3567Q6CMLV6P4XVDUZAFFT29A_ejd.dje_z3REK7M6R_ejd(2049776340), dje_zJY7PPMB2YQHQVLA_ejd);

    internal static string dje_z97ATF9LFR3A9G5A_ejd() => dje_zCFWKWD34UVZPZTA_ejd().GetString(dje_zKLAAMP37K3567Q6CMLV6P4XVDUZAFFT29A_ejd.dje_z3REK7M6R_ejd(2049776333), dje_zJY7PPMB2YQHQVLA_ejd);

    internal static string dje_qHFEBF6UTJCGBBZPQFJMCRQ5VNR3XN79TLJCQFRAKAF6MFFJ6PMCQ_ejd() => dje_zCFWKWD34UVZPZTA_ejd().GetString(dje_zKLAAMP37K3567Q6CMLV6P4XVDUZAFFT29A_ejd.dje_z3REK7M6R_ejd(2049776369), dje_zJY7PPMB2YQHQVLA_ejd);

    internal static string dje_qDGBU5K2JSS2SJTC5JWL4H6CLW3LZVXQDE97KP7XRC28BSUZVRBEYTRRXTLNHYWDTXC73CL9FGJM4JA9Q4VYRAKKYTHXHYAGV659DYCZ_ejd() => dje_zCFWKWD34UVZPZTA_ejd().GetString(dje_zKLAAMP37K3567Q6CMLV6P4XVDUZAFFT29A_ejd.dje_z3REK7M6R_ejd(2049776364), dje_zJY7PPMB2YQHQVLA_ejd);

    internal static string dje_zZML4SEBESHSRXQ74PTF35HXWSMYQ_ejd() => dje_zCFWKWD34UVZPZTA_ejd().GetString(dje_zKLAAMP37K3567Q6CMLV6P4XVDUZAFFT29A_ejd.dje_z3REK7M6R_ejd(2049776315), dje_zJY7PPMB2YQHQVLA_ejd);

    internal static string dje_zZ9RY3BKGPNFSDGAAGZQUL2XXMT2A_ejd() => dje_zCFWKWD34UVZPZTA_ejd().GetString(dje_zKLAAMP37K3567Q6CMLV6P4XVDUZAFFT29A_ejd.dje_z3REK7M6R_ejd(2049776297), dje_zJY7PPMB2YQHQVLA_ejd);

    /// <summary>
    /// A new accessor follows the pattern of this line: a parameterless static method returning
    /// string, the same receiver call, its own int literal passed to dje_z3REK7M6R_ejd, and
    /// dje_zJY7PPMB2YQHQVLA_ejd as the second GetString argument.
    /// </summary>
    internal static string dje_zA4DFA22AEJKGGHM4HF7N7QT5NRBD73474MRMHPM6777FDT5GHASU5VB3RLJB4WPAQ3_ejd() => dje_zCFWKWD34UVZPZTA_ejd().GetString(dje_zKLAAMP37K3567Q6CMLV6P4XVDUZAFFT29A_ejd.dje_z3REK7M6R_ejd(2049776454), dje_zJY7PPMB2YQHQVLA_ejd);

    internal static string dje_zSYWERV8T7JCE9XBM834S2_ejd() => dje_zCFWKWD34UVZPZTA_ejd().GetString(dje_zKLAAMP37K3567Q6CMLV6P4XVDUZAFFT29A_ejd.dje_z3REK7M6R_ejd(2049776492), dje_zJY7PPMB2YQHQVLA_ejd);

    internal static string dje_z3YYT6286TYCUJTQ_ejd() => dje_zCFWKWD34UVZPZTA_ejd().GetString(dje_zKLAAMP37K3567Q6CMLV6P4XVDUZAFFT29A_ejd.dje_z3REK7M6R_ejd(2049776415), dje_zJY7PPMB2YQHQVLA_ejd);

    internal static string dje_zFGQ6FJZ82DNH9XJRLKJPEAR9LNYEZTDHJ8YSZ8UAMMVVJF2_ejd() => dje_zCFWKWD34UVZPZTA_ejd().GetString(dje_zKLAAMP37K3567Q6CMLV6P4XVDUZAFFT29A_ejd.dje_z3REK7M6R_ejd(2049776387), dje_zJY7PPMB2YQHQVLA_ejd);

    internal static string dje_zNHR8HH5GWAGUHCQTM944TJ32S4CTHVWJT45LB5JEM7TVQ9A_ejd() => dje_zCFWKWD34UVZPZTA_ejd().GetString(dje_zKLAAMP37K3567Q6CMLV6P4XVDUZAFFT29A_ejd.dje_z3REK7M6R_ejd(2049776418), dje_zJY7PPMB2YQHQVLA_ejd);

    internal static string dje_qKXJWU6S4MQF8Q5GXWB3WXWXNNH5LAAB7X3ASUWSWSCE7D2LRJM39JEJ4K69MMRUXAX8EAA9UAEUS3_ejd() => dje_zCFWKWD34UVZPZTA_ejd().GetString(dje_zKLAAMP37K3567Q6CMLV6P4XVDUZAFFT29A_ejd.dje_z3REK7M6R_ejd(2049776581), dje_zJY7PPMB2YQHQVLA_ejd);

    internal static string dje_zVBJH929FRFRASCJJG7F5GKMYEGWR8YRABMYU2CP6YCBZ87Q_ejd() => dje_zCFWKWD34UVZPZTA_ejd().GetString(dje_zKLAAMP37K3567Q6CMLV6P4XVDUZAFFT29A_ejd.dje_z3REK7M6R_ejd(2049776608), dje_zJY7PPMB2YQHQVLA_ejd);

    /// <summary>
    /// The constant 2049776514 sits between its neighbours' values numerically, but that nearness
    /// means nothing to this code. Each literal is handed to dje_z3REK7M6R_ejd alone, with no
    /// arithmetic relating one accessor's value to another's.
    /// </summary>
    internal static string dje_z3SMAAD8RCEQXNR93HCEDP6D6PNEE53A5FS_ejd() => dje_zCFWKWD34UVZPZTA_ejd().GetString(dje_zKLAAMP37K3567Q6CMLV6P4XVDUZAFFT29A_ejd.dje_z3REK7M6R_ejd(2049776514), dje_zJY7PPMB2YQHQVLA_ejd);

    internal static string dje_qUTB2NW8SKGRR3CTKNL4GDVSYSUPE4N7GUXSNX2RMWKL5ABLF9ZRA_ejd() => dje_zCFWKWD34UVZPZTA_ejd().GetString(dje_zKLAAMP37K3567Q6CMLV6P4XVDUZAFFT29A_ejd.dje_z3REK7M6R_ejd(2049776572), dje_zJY7PPMB2YQHQVLA_ejd);

    internal static string dje_zW8SGN26EAN9QQM2REJVN4DSVNNWQ_ejd() => dje_zCFWKWD34UVZPZTA_ejd().GetString(dje_zKLAAMP37K3567Q6CMLV6P4XVDUZAFFT29A_ejd.dje_z3REK7M6R_ejd(2049774678), dje_zJY7PPMB2YQHQVLA_ejd);

    internal static string dje_zGFC4TPFZJZUECBJ6YK9JH993QVLQ_ejd() => dje_zCFWKWD34UVZPZTA_ejd().GetString(dje_zKLAAMP37K3567Q6CMLV6P4XVDUZAFFT29A_ejd.dje_z3REK7M6R_ejd(2049774660), dje_zJY7PPMB2YQHQVLA_ejd);

    /// <summary>
    /// The accessor has no parameters, so a caller cannot change what it returns. The outcome
    /// depends only on the constant 2049774704 and on what dje_zCFWKWD34UVZPZTA_ejd() and
    /// dje_zJY7PPMB2YQHQVLA_ejd provide at the moment of the call.
    /// </summary>
    internal static string dje_zXJPYMK5Y_ejd() => dje_zCFWKWD34UVZPZTA_ejd().GetString(dje_zKLAAMP37K3567Q6CMLV6P4XVDUZAFFT29A_ejd.dje_z3REK7M6R_ejd(2049774704), dje_zJY7PPMB2YQHQVLA_ejd);

    internal static string dje_z6AHVT2HZV3CYWW4VRE4U975L83LQ_ejd() => dje_zCFWKWD34UVZPZTA_ejd().GetString(dje_zKLAAMP37K3567Q6CMLV6P4XVDUZAFFT29A_ejd.dje_z3REK7M6R_ejd(2049774695), dje_zJY7PPMB2YQHQVLA_ejd);

    internal static string dje_zFX95EMQFUY4A3MA_ejd() => dje_zCFWKWD34UVZPZTA_ejd().GetString(dje_zKLAAMP37K3567Q6CMLV6P4XVDUZAFFT29A_ejd.dje_z3REK7M6R_ejd(2049774611), dje_zJY7PPMB2YQHQVLA_ejd);

    internal static string dje_zWPVZUSZ8CN95A2N4N2ENHFQPG29A_ejd() => dje_zCFWKWD34UVZPZTA_ejd().GetString(dje_zKLAAMP37K3567Q6CMLV6P4XVDUZAFFT29A_ejd.dje_z3REK7M6R_ejd(2049774599), dje_zJY7PPMB2YQHQVLA_ejd);

    internal static string dje_zWT4Q3VCVXFAYDK3ZJEHALHTVBYRQ_ejd() => dje_zCFWKWD34UVZPZTA_ejd().GetString(dje_zKLAAMP37K3567Q6CMLV6P4XVDUZAFFT29A_ejd.dje_z3REK7M6R_ejd(2049774643), dje_zJY7PPMB2YQHQVLA_ejd);

    internal static string dje_zCLK64EBV6MLK6A3RTZ7QKL53FQJXWNRXSZ_ejd() => dje_zCFWKWD34UVZPZTA_ejd().GetString(dje_zKLAAMP37K3567Q6CMLV6P4XVDUZAFFT29A_ejd.dje_z3REK7M6R_ejd(2049774639), dje_zJY7PPMB2YQHQVLA_ejd);

    internal static string dje_zG4X86A4DF7FSH6YWWNWKHVSAVRFYWLU8UQ_ejd() => dje_zCFWKWD34UVZPZTA_ejd().GetString(dje_zKLAAMP37K3567Q6CMLV6P4XVDUZAFFT29A_ejd.dje_z3REK7M6R_ejd(2049774809), dje_zJY7PPMB2YQHQVLA_ejd);

    /// <summary>
    /// Every call evaluates dje_zCFWKWD34UVZPZTA_ejd() again rather than holding its result. Any
    /// reuse of the returned object across calls happens inside that member, not here.
    /// </summary>
    internal static string dje_zNSS3FNGTADYMWD2_ejd() => dje_zCFWKWD34UVZPZTA_ejd().GetString(dje_zKLAAMP37K3567Q6CMLV6P4XVDUZAFFT29A_ejd.dje_z3REK7M6R_ejd(2049774847), dje_zJY7PPMB2YQHQVLA_ejd);

    internal static string dje_z4DM32YKJQDD6TEQGD57UF_ejd() => dje_zCFWKWD34UVZPZTA_ejd().GetString(dje_zKLAAMP37K3567Q6CMLV6P4XVDUZAFFT29A_ejd.dje_z3REK7M6R_ejd(2049774820), dje_zJY7PPMB2YQHQVLA_ejd);

    internal static string dje_zBPSEBBWK9AR6EJQ_ejd() => dje_zCFWKWD34UVZPZTA_ejd().GetString(dje_zKLAAMP37K3567Q6CMLV6P4XVDUZAFFT29A_ejd.dje_z3REK7M6R_ejd(2049774746), dje_zJY7PPMB2YQHQVLA_ejd);

    internal static string dje_zKC6Z8854GYLYEVVXZPZMF_ejd() => dje_zCFWKWD34UVZPZTA_ejd().GetString(dje_zKLAAMP37K3567Q6CMLV6P4XVDUZAFFT29A_ejd.dje_z3REK7M6R_ejd(2049774735), dje_zJY7PPMB2YQHQVLA_ejd);

    internal static string dje_z7L7KZ8ZH3VJNT9NY8JHBZ_ejd() => dje_zCFWKWD34UVZPZTA_ejd().GetString(dje_zKLAAMP37K3567Q6CMLV6P4XVDUZAFFT29A_ejd.dje_z3REK7M6R_ejd(2049774769), dje_zJY7PPMB2YQHQVLA_ejd);

    internal static string dje_z9BWG24FF7JRD6FVBUS4BZBL35SUT9TWZPS_ejd() => dje_zCFWKWD34UVZPZTA_ejd().GetString(dje_zKLAAMP37K3567Q6CMLV6P4XVDUZAFFT29A_ejd.dje_z3REK7M6R_ejd(2049774754), dje_zJY7PPMB2YQHQVLA_ejd);

    internal static string dje_q4CH4M8NKZJZVSJYNVQLKZKGJCM9PLSEHME8STCY72PGGK87YY2QA_ejd() => dje_zCFWKWD34UVZPZTA_ejd().GetString(dje_zKLAAMP37K3567Q6CMLV6P4XVDUZAFFT29A_ejd.dje_z3REK7M6R_ejd(2049774919), dje_zJY7PPMB2YQHQVLA_ejd);

    /// <summary>
    /// If dje_z3REK7M6R_ejd throws for the value 2049774970, GetString is never reached. In that
    /// case dje_zJY7PPMB2YQHQVLA_ejd is not read either, since arguments are evaluated left to
    /// right.
    /// </summary>
    internal static string dje_zUT3BBWLMG4Y2EKWNATMQ2EFHYH58SJW46A_ejd() => dje_zCFWKWD34UVZPZTA_ejd().GetString(dje_zKLAAMP37K3567Q6CMLV6P4XVDUZAFFT29A_ejd.dje_z3REK7M6R_ejd(2049774970), dje_zJY7PPMB2YQHQVLA_ejd);

    internal static string dje_zFJZAXU2YA2PVNV2_ejd() => dje_zCFWKWD34UVZPZTA_ejd().GetString(dje_zKLAAMP37K3567Q6CMLV6P4XVDUZAFFT29A_ejd.dje_z3REK7M6R_ejd(2049774875), dje_zJY7PPMB2YQHQVLA_ejd);

    internal static string dje_zEGDRUS2L3YUDNC2_ejd() => dje_zCFWKWD34UVZPZTA_ejd().GetString(dje_zKLAAMP37K3567Q6CMLV6P4XVDUZAFFT29A_ejd.dje_z3REK7M6R_ejd(2049774848), dje_zJY7PPMB2YQHQVLA_ejd);

    internal static string dje_zWUFXMR27SDNWL27TM536R_ejd() => dje_zCFWKWD34UVZPZTA_ejd().GetString(dje_zKLAAMP37K3567Q6CMLV6P4XVDUZAFFT29A_ejd.dje_z3REK7M6R_ejd(2049774900), dje_zJY7PPMB2YQHQVLA_ejd);

    internal static string dje_zJRYECVMHGR5XDLSRH65XUEV8VYSQ_ejd() => dje_zCFWKWD34UVZPZTA_ejd().GetString(dje_zKLAAMP37K3567Q6CMLV6P4XVDUZAFFT29A_ejd.dje_z3REK7M6R_ejd(2049774905), dje_zJY7PPMB2YQHQVLA_ejd);

    internal static string dje_zWNBH586YQ6TPF3ERASC7QVX3FWNA_ejd() => dje_zCFWKWD34UVZPZTA_ejd().GetString(dje_zKLAAMP37K3567Q6CMLV6P4XVDUZAFFT29A_ejd.dje_z3REK7M6R_ejd(2049775060), dje_zJY7PPMB2YQHQVLA_ejd);

    internal static string dje_zV52FNQ3YTUPDDEGKEA2FD_ejd() => dje_zCFWKWD34UVZPZTA_ejd().GetString(dje_zKLAAMP37K3567Q6CMLV6P4XVDUZAFFT29A_ejd.dje_z3REK7M6R_ejd(2049775045), dje_zJY7PPMB2YQHQVLA_ejd);

    /// <summary>
    /// The second GetString argument is the same member in every accessor of this class. Changing
    /// it affects every string returned here, while changing one constant affects only its own
    /// accessor.
    /// </summary>
    internal static string dje_zS42BYBU5KLQGRGCT98WPNTNN3U97AUJVKRHHZN896HXY9C2_ejd() => dje_zCFWKWD34UVZPZTA_ejd().GetString(dje_zKLAAMP37K3567Q6CMLV6P4XVDUZAFFT29A_ejd.dje_z3REK7M6R_ejd(2049775093), dje_zJY7PPMB2YQHQVLA_ejd);

    internal static string dje_zAJTGNF2TGVY7T89Y2X8EEYYN8QWA_ejd() => dje_zCFWKWD34UVZPZTA_ejd().GetString(dje_zKLAAMP37K3567Q6CMLV6P4XVDUZAFFT29A_ejd.dje_z3REK7M6R_ejd(2049774999), dje_zJY7PPMB2YQHQVLA_ejd);

    internal static string dje_z44L54TBK7YLAVPRHGCKP2NVJ4MQMFMHUM2_ejd() => dje_zCFWKWD34UVZPZTA_ejd().GetString(dje_zKLAAMP37K3567Q6CMLV6P4XVDUZAFFT29A_ejd.dje_z3REK7M6R_ejd(2049774979), dje_zJY7PPMB2YQHQVLA_ejd);

    internal static string dje_zZSZWQTRFAMVBZQ6R62QKPN9Q98JLGYPRFX_ejd() => dje_zCFWKWD34UVZPZTA_ejd().GetString(dje_zKLAAMP37K3567Q6CMLV6P4XVDUZAFFT29A_ejd.dje_z3REK7M6R_ejd(2049775037), dje_zJY7PPMB2YQHQVLA_ejd);

    internal static string dje_zA3EQBJS2JPT9VGS2FYB77ELL6EN3M8XCN2_ejd() => dje_zCFWKWD34UVZPZTA_ejd().GetString(dje_zKLAAMP37K3567Q6CMLV6P4XVDUZAFFT29A_ejd.dje_z3REK7M6R_ejd(2049775184), dje_zJY7PPMB2YQHQVLA_ejd);

    internal static string dje_zGFGKW3AYVPDNJKYA2LYUJ7Q3C8MT38HADQ_ejd() => dje_zCFWKWD34UVZPZTA_ejd().GetString(dje_zKLAAMP37K3567Q6CMLV6P4XVDUZAFFT29A_ejd.dje_z3REK7M6R_ejd(2049775178), dje_zJY7PPMB2YQHQVLA_ejd);

    /// <summary>
    /// As with every accessor above, the return value passes straight through from GetString. An
    /// empty or null result produces no error here and reaches the caller as is.
    /// </summary>
    internal static string dje_qW39UQ3XYWZ8W67QMDJJVUAL567KCQW6C23SXS5XMF69NJDDLXTTW5EEG35RWW9C45D84V25RRP6N3_ejd() => dje_zCFWKWD34UVZPZTA_ejd().GetString(dje_zKLAAMP37K3567Q6CMLV6P4XVDUZAFFT29A_ejd.dje_z3REK7M6R_ejd(2049775201), dje_zJY7PPMB2YQHQVLA_ejd);
}
}
