/*
 * Exposes parameterless static accessors that each return one string found by a key lookup. Every
 * accessor follows the same path. It calls dje_z3WP5PTTDAJFGY9A_ejd() to get the object that does
 * the lookup. It turns its own integer constant into a key with
 * dje_zYKPYS7HW7356CLPJT7CDCHT7SUL5LXQSSQ_ejd.dje_zMH746X6T_ejd. It then passes that key, together
 * with the shared field dje_zQ4RJ96KC63J9ZR2_ejd, to GetString. The getter result and the field
 * are read again on each call, so the accessors need no order among themselves and keep no results
 * between calls.
 */
namespace CysaVik {
    internal sealed partial class dje_zDVPMSK5C5YQFB3ACTG5YS2Z5BXNA_ejd {
        
        /// <summary>
        /// C# evaluates the receiver first, so this accessor runs in a fixed order. First
        /// dje_z3WP5PTTDAJFGY9A_ejd() runs. Next dje_zMH746X6T_ejd(-1895281999) yields the key.
        /// Then dje_zQ4RJ96KC63J9ZR2_ejd is read. Last, GetString(key, field) produces the string
        /// that is returned.
        /// </summary>
        internal static string dje_z3D3TDAGF3F8G7B6M7KQ82_ejd() {
            // No try or catch surrounds the lookup, so an exception thrown by the getter, by
            // dje_zMH746X6T_ejd or by GetString reaches the caller of this accessor unchanged.
            return dje_z3WP5PTTDAJFGY9A_ejd().GetString(dje_zYKPYS7HW7356CLPJT7CDCHT7SUL5LXQSSQ_ejd.dje_zMH746X6T_ejd(-1895281999), dje_zQ4RJ96KC63J9ZR2_ejd);
        }
        
        /// <summary>
        /// The integer constant is the only thing that differs between accessors. Here -1895281981
        /// goes through dje_zMH746X6T_ejd and never straight to GetString, so it must stay a value
        /// that method accepts. Editing it redirects only this accessor.
        /// </summary>
        internal static string dje_zVKQBHWXNWGE6Y9XA9JT3C_ejd() {
            return dje_z3WP5PTTDAJFGY9A_ejd().GetString(dje_zYKPYS7HW7356CLPJT7CDCHT7SUL5LXQSSQ_ejd.dje_zMH746X6T_ejd(-1895281981), dje_zQ4RJ96KC63J9ZR2_ejd);
        }
        
        /// <summary>
        /// Whatever GetString returns is handed back as it is, with no null or empty check and no
        /// trimming, so callers see the raw lookup result.
        /// </summary>
        internal static string dje_z9377KSKHHQ9ZPPZ_ejd() {
            return dje_z3WP5PTTDAJFGY9A_ejd().GetString(dje_zYKPYS7HW7356CLPJT7CDCHT7SUL5LXQSSQ_ejd.dje_zMH746X6T_ejd(-1895281967), dje_zQ4RJ96KC63J9ZR2_ejd);
        }
        
        /// <summary>
        /// Every constant across these accessors is distinct, for example -1895281953 here and
        /// -1895281948 in the next one. Giving two accessors the same constant would make them do
        /// the same lookup and return the same text.
        /// </summary>
        internal static string dje_zZ3QJDX23PH99AAQ_ejd() {
            return dje_z3WP5PTTDAJFGY9A_ejd().GetString(dje_zYKPYS7HW7356CLPJT7CDCHT7SUL5LXQSSQ_ejd.dje_zMH746X6T_ejd(-1895281953), dje_zQ4RJ96KC63J9ZR2_ejd);
        }
        
        /// <summary>
        /// The accessor takes no parameters, so a caller cannot choose the key or the second
        /// GetString argument per call. That argument changes only through the shared field
        /// dje_zQ4RJ96KC63J9ZR2_ejd, and a change there affects every accessor at once.
        /// </summary>
        internal static string dje_qX3D55WK6R5BNRRL8Q3QJPMBTUQR2REF2ZPF74E94V7D43QFVXVPQ_ejd() {
            return dje_z3WP5PTTDAJFGY9A_ejd().GetString(dje_zYKPYS7HW7356CLPJT7CDCHT7SUL5LXQSSQ_ejd.dje_zMH746X6T_ejd(-1895281948), dje_zQ4RJ96KC63J9ZR2_ejd);
        }
        
        /// <summary>
        /// Nothing is cached, so calling this twice repeats the getter call, the key computation
        /// and the lookup. A caller that needs the text inside a loop can hold the returned string
        /// in a local.
        /// </summary>
        internal static string dje_zGXDK5CHCXB4R5AEGAZEE2WRPMV22D8LS8Z_ejd() {
            return dje_z3WP5PTTDAJFGY9A_ejd().GetString(dje_zYKPYS7HW7356CLPJT7CDCHT7SUL5LXQSSQ_ejd.dje_zMH746X6T_ejd(-1895281924), dje_zQ4RJ96KC63J9ZR2_ejd);
        }
        
        /// <summary>
        /// The constants are not in ascending order down the class: -1895281924 above is followed
        /// by -1895281386 here. Find an accessor by its name, not by the values of its neighbours.
        /// </summary>
        internal static string dje_zNP9HUWWU9B3D25JFFHN5VS9H578TBR9LQ4BPUBJSEKY777Q_ejd() {
            return dje_z3WP5PTTDAJFGY9A_ejd().GetString(dje_zYKPYS7HW7356CLPJT7CDCHT7SUL5LXQSSQ_ejd.dje_zMH746X6T_ejd(-1895281386), dje_zQ4RJ96KC63J9ZR2_ejd);
        }
        
        internal static string dje_zK7TSHZFTPUEAYVFM52WYD_ejd() {
            return dje_z3WP5PTTDAJFGY9A_ejd().GetString(dje_zYKPYS7HW7356CLPJT7CDCHT7SUL5LXQSSQ_ejd.dje_zMH746X6T_ejd(-1895281353), dje_zQ4RJ96KC63J9ZR2_ejd);
        }
        
        /// <summary>
        /// The field is read when this accessor runs, not when the class loads. A change to
        /// dje_zQ4RJ96KC63J9ZR2_ejd between two calls can therefore give two different results for
        /// the same key.
        /// </summary>
        internal static string dje_z63F7NTVT5J9GNHDSUW84HJ4ZSRUBRBK2C56GYT55_ejd() {
            return dje_z3WP5PTTDAJFGY9A_ejd().GetString(dje_zYKPYS7HW7356CLPJT7CDCHT7SUL5LXQSSQ_ejd.dje_zMH746X6T_ejd(-1895281337), dje_zQ4RJ96KC63J9ZR2_ejd);
        }
        
        internal static string dje_zEW9PJ2FXBRBR3AWVKKUJNVW9KPC3PPAKQZVQ5FWV_ejd() {
            return dje_z3WP5PTTDAJFGY9A_ejd().GetString(dje_zYKPYS7HW7356CLPJT7CDCHT7SUL5LXQSSQ_ejd.dje_zMH746X6T_ejd(-1895281316), dje_zQ4RJ96KC63J9ZR2_ejd);
        }
        
        internal static string dje_zWYPGKFJKZ77SHCKWAU8N8MY8CPEMBSY8XQ_ejd() {
            return dje_z3WP5PTTDAJFGY9A_ejd().GetString(dje_zYKPYS7HW7356CLPJT7CDCHT7SUL5LXQSSQ_ejd.dje_zMH746X6T_ejd(-1895281285), dje_zQ4RJ96KC63J9ZR2_ejd);
        }
        
        internal static string dje_zXWLMC5P9RNSPYFP5UZ5FWWMQEFVCNNCF68PB97NM_ejd() {
            return dje_z3WP5PTTDAJFGY9A_ejd().GetString(dje_zYKPYS7HW7356CLPJT7CDCHT7SUL5LXQSSQ_ejd.dje_zMH746X6T_ejd(-1895281257), dje_zQ4RJ96KC63J9ZR2_ejd);
        }
        
        /// <summary>
        /// A new accessor takes this exact shape: a parameterless internal static method returning
        /// string, with an integer no other accessor uses, passed through the same getter, key
        /// method and field.
        /// </summary>
        internal static string dje_z3F6TFJ6W5CQTXJZ_ejd() {
            return dje_z3WP5PTTDAJFGY9A_ejd().GetString(dje_zYKPYS7HW7356CLPJT7CDCHT7SUL5LXQSSQ_ejd.dje_zMH746X6T_ejd(-1895281229), dje_zQ4RJ96KC63J9ZR2_ejd);
        }
        
        /// <summary>
        /// The method name and its constant are independent. Renaming the method leaves the lookup
        /// untouched, while changing -1895281223 alters the lookup with no sign of it in the name.
        /// </summary>
        internal static string dje_q9MG3MTW44LRJXX9Z4GDNQGWS2V9WFSQXT25YNGLRKHE8MPWBQQP3Z5NW6P8YH2WJBQKU35BNBXR7F_ejd() {
            return dje_z3WP5PTTDAJFGY9A_ejd().GetString(dje_zYKPYS7HW7356CLPJT7CDCHT7SUL5LXQSSQ_ejd.dje_zMH746X6T_ejd(-1895281223), dje_zQ4RJ96KC63J9ZR2_ejd);
        }
        
        internal static string dje_qFMTY44PDEUJAZAZ8PRXFJ6MLYDSLA4XJJ739KKB6UKM67B9YGPPQ_ejd() {
            return dje_z3WP5PTTDAJFGY9A_ejd().GetString(dje_zYKPYS7HW7356CLPJT7CDCHT7SUL5LXQSSQ_ejd.dje_zMH746X6T_ejd(-1895281192), dje_zQ4RJ96KC63J9ZR2_ejd);
        }
        
        internal static string dje_qZ37264822KGDBYQBBQZK6LRN7X_ejd() {
            return dje_z3WP5PTTDAJFGY9A_ejd().GetString(dje_zYKPYS7HW7356CLPJT7CDCHT7SUL5LXQSSQ_ejd.dje_zMH746X6T_ejd(-1895281172), dje_zQ4RJ96KC63J9ZR2_ejd);
        }
        
        internal static string dje_qMTLXD2HH9U5ZHRG4B59XBU434DS33T6M7NV4QRRAZDMCH7234JQ2WGY4JF6TF2VYHZ7KCQ73Q6DBZ_ejd() {
            return dje_z3WP5PTTDAJFGY9A_ejd().GetString(dje_zYKPYS7HW7356CLPJT7CDCHT7SUL5LXQSSQ_ejd.dje_zMH746X6T_ejd(-1895281156), dje_zQ4RJ96KC63J9ZR2_ejd);
        }
        
        /// <summary>
        /// This accessor can be called before or after any other, because no accessor here writes
        /// the shared field or any other state.
        /// </summary>
        internal static string dje_z2PCPDJN2H9YYNK6QMT98T45Y5Z6RCYEY425KQKPHCZKPH3Q_ejd() {
            return dje_z3WP5PTTDAJFGY9A_ejd().GetString(dje_zYKPYS7HW7356CLPJT7CDCHT7SUL5LXQSSQ_ejd.dje_zMH746X6T_ejd(-1895281623), dje_zQ4RJ96KC63J9ZR2_ejd);
        }
        
        internal static string dje_zCN66QV2YXBFV4R6MLNCLA6WFGAZQ_ejd() {
            return dje_z3WP5PTTDAJFGY9A_ejd().GetString(dje_zYKPYS7HW7356CLPJT7CDCHT7SUL5LXQSSQ_ejd.dje_zMH746X6T_ejd(-1895281596), dje_zQ4RJ96KC63J9ZR2_ejd);
        }
        
        internal static string dje_zTF2SSYSPU8LGZRZA4SEUB6RHC5NQ_ejd() {
            return dje_z3WP5PTTDAJFGY9A_ejd().GetString(dje_zYKPYS7HW7356CLPJT7CDCHT7SUL5LXQSSQ_ejd.dje_zMH746X6T_ejd(-1895281576), dje_zQ4RJ96KC63J9ZR2_ejd);
        }
        
        internal static string dje_zZTK72F9CYCZBSBRUURJ3LGZQJCHQ_ejd() {
            return dje_z3WP5PTTDAJFGY9A_ejd().GetString(dje_zYKPYS7HW7356CLPJT7CDCHT7SUL5LXQSSQ_ejd.dje_zMH746X6T_ejd(-1895281555), dje_zQ4RJ96KC63J9ZR2_ejd);
        }
        
        internal static string dje_q6UZ56N4BAPJ8GECLNUDA9NW42RF747W9NQTEBJ7PN5UTAQVNPVUQ_ejd() {
            return dje_z3WP5PTTDAJFGY9A_ejd().GetString(dje_zYKPYS7HW7356CLPJT7CDCHT7SUL5LXQSSQ_ejd.dje_zMH746X6T_ejd(-1895281540), dje_zQ4RJ96KC63J9ZR2_ejd);
        }
        
        /// <summary>
        /// The getter is called unqualified from a static method, so it must itself be static. No
        /// instance is needed anywhere in this chain.
        /// </summary>
        internal static string dje_zKVPN36W2KRY3Q9FKL8ZPZ_ejd() {
            return dje_z3WP5PTTDAJFGY9A_ejd().GetString(dje_zYKPYS7HW7356CLPJT7CDCHT7SUL5LXQSSQ_ejd.dje_zMH746X6T_ejd(-1895281508), dje_zQ4RJ96KC63J9ZR2_ejd);
        }
        
        internal static string dje_zHFS6UCRW3RTAXNA_ejd() {
            return dje_z3WP5PTTDAJFGY9A_ejd().GetString(dje_zYKPYS7HW7356CLPJT7CDCHT7SUL5LXQSSQ_ejd.dje_zMH746X6T_ejd(-1895281492), dje_zQ4RJ96KC63J9ZR2_ejd);
        }
        
        internal static string dje_z6DTWLQVSW8Q3CHBK4RDL4395QNJT5C5NDKJCLY49_ejd() {
            return dje_z3WP5PTTDAJFGY9A_ejd().GetString(dje_zYKPYS7HW7356CLPJT7CDCHT7SUL5LXQSSQ_ejd.dje_zMH746X6T_ejd(-1895281478), dje_zQ4RJ96KC63J9ZR2_ejd);
        }
        
        internal static string dje_zCGQWB9WLG72REW53Y2MHS_ejd() {
            return dje_z3WP5PTTDAJFGY9A_ejd().GetString(dje_zYKPYS7HW7356CLPJT7CDCHT7SUL5LXQSSQ_ejd.dje_zMH746X6T_ejd(-1895281455), dje_zQ4RJ96KC63J9ZR2_ejd);
        }
        
        internal static string dje_zC2CFAUWLB66ZHUG8B7MP5_ejd() {
            return dje_z3WP5PTTDAJFGY9A_ejd().GetString(dje_zYKPYS7HW7356CLPJT7CDCHT7SUL5LXQSSQ_ejd.dje_zMH746X6T_ejd(-1895281439), dje_zQ4RJ96KC63J9ZR2_ejd);
        }
        
        internal static string dje_q7CEP8PKBFEUJ29VELMANM8XPY4AFDLZKW7AHPD2QE6J5EMET4HQA_ejd() {
            return dje_z3WP5PTTDAJFGY9A_ejd().GetString(dje_zYKPYS7HW7356CLPJT7CDCHT7SUL5LXQSSQ_ejd.dje_zMH746X6T_ejd(-1895281422), dje_zQ4RJ96KC63J9ZR2_ejd);
        }
        
        /// <summary>
        /// Being internal, this accessor and the others can be called only from the same assembly,
        /// or from one granted access through InternalsVisibleTo.
        /// </summary>
        internal static string dje_z86SP5BMTUSD3QKTMXXQBNMMH724963RY42ASR94MMEXYRJR7MN2FXT6TJB9Q_ejd() {
            return dje_z3WP5PTTDAJFGY9A_ejd().GetString(dje_zYKPYS7HW7356CLPJT7CDCHT7SUL5LXQSSQ_ejd.dje_zMH746X6T_ejd(-1895280883), dje_zQ4RJ96KC63J9ZR2_ejd);
        }
        
        internal static string dje_zWVVKZVYHUQCCUES7ALKC2WKYBWVQ_ejd() {
            return dje_z3WP5PTTDAJFGY9A_ejd().GetString(dje_zYKPYS7HW7356CLPJT7CDCHT7SUL5LXQSSQ_ejd.dje_zMH746X6T_ejd(-1895280848), dje_zQ4RJ96KC63J9ZR2_ejd);
        }
        
        internal static string dje_zM8EYQ6SYUYNYHWBBWW6F3_ejd() {
            return dje_z3WP5PTTDAJFGY9A_ejd().GetString(dje_zYKPYS7HW7356CLPJT7CDCHT7SUL5LXQSSQ_ejd.dje_zMH746X6T_ejd(-1895280828), dje_zQ4RJ96KC63J9ZR2_ejd);
        }
        
        internal static string dje_zHREBUMUSAWZ56EAMEYNDBH434HQQ_ejd() {
            return dje_z3WP5PTTDAJFGY9A_ejd().GetString(dje_zYKPYS7HW7356CLPJT7CDCHT7SUL5LXQSSQ_ejd.dje_zMH746X6T_ejd(-1895280801), dje_zQ4RJ96KC63J9ZR2_ejd);
        }
        
        internal static string dje_zLNVU9MYTXE6RCA4B6V86EV79FQXDQYSVLZ_ejd() {
            return dje_z3WP5PTTDAJFGY9A_ejd().GetString(dje_zYKPYS7HW7356CLPJT7CDCHT7SUL5LXQSSQ_ejd.dje_zMH746X6T_ejd(-1895280787), dje_zQ4RJ96KC63J9ZR2_ejd);
        }
        
        internal static string dje_zUKJVLEMRY4EKPRXUA4MDDBWTXP48W6QWASZN3V6XXG9EE27FWLX2C_ejd() {
            return dje_z3WP5PTTDAJFGY9A_ejd().GetString(dje_zYKPYS7HW7356CLPJT7CDCHT7SUL5LXQSSQ_ejd.dje_zMH746X6T_ejd(-1895280762), dje_zQ4RJ96KC63J9ZR2_ejd);
        }
        
        internal static string dje_z5QNLERLPKRYQTTJ5A6LNVR2GS25NFXMNM62W4QYA3EXUGZQ_ejd() {
            return dje_z3WP5PTTDAJFGY9A_ejd().GetString(dje_zYKPYS7HW7356CLPJT7CDCHT7SUL5LXQSSQ_ejd.dje_zMH746X6T_ejd(-1895280731), dje_zQ4RJ96KC63J9ZR2_ejd);
        }
        
        internal static string dje_q4VJ9GHGSB4Z2UL7SCHBSXPAAJ78ULUT5W9MUMXUPPLHSB2994ZXQ_ejd() {
            return dje_z3WP5PTTDAJFGY9A_ejd().GetString(dje_zYKPYS7HW7356CLPJT7CDCHT7SUL5LXQSSQ_ejd.dje_zMH746X6T_ejd(-1895280704), dje_zQ4RJ96KC63J9ZR2_ejd);
        }
        
        internal static string dje_z5FD6DUN2YD3B57XS7NXKXMFJ2CHKEMV3PQ997FR5_ejd() {
            return dje_z3WP5PTTDAJFGY9A_ejd().GetString(dje_zYKPYS7HW7356CLPJT7CDCHT7SUL5LXQSSQ_ejd.dje_zMH746X6T_ejd(-1895280670), dje_zQ4RJ96KC63J9ZR2_ejd);
        }
        
        internal static string dje_zXF5QGNVZUVPR894C6BWYN4XLDALG4P6EPX_ejd() {
            return dje_z3WP5PTTDAJFGY9A_ejd().GetString(dje_zYKPYS7HW7356CLPJT7CDCHT7SUL5LXQSSQ_ejd.dje_zMH746X6T_ejd(-1895280647), dje_zQ4RJ96KC63J9ZR2_ejd);
        }
        
        /// <summary>
        /// The class is sealed and every accessor is static. There is no instance to construct and
        /// no subclass can replace an accessor, so callers use the class name directly.
        /// </summary>
        internal static string dje_qAAG5RPH2L89QZEDD7ZDPTZY79X_ejd() {
            return dje_z3WP5PTTDAJFGY9A_ejd().GetString(dje_zYKPYS7HW7356CLPJT7CDCHT7SUL5LXQSSQ_ejd.dje_zMH746X6T_ejd(-1895281133), dje_zQ4RJ96KC63J9ZR2_ejd);
        }
        
        internal static string dje_zRQ5DDUE28J7AXG72Z4Y52XDAKEBYZ4FLNB47J3H22MW2FDZ_ejd() {
            return dje_z3WP5PTTDAJFGY9A_ejd().GetString(dje_zYKPYS7HW7356CLPJT7CDCHT7SUL5LXQSSQ_ejd.dje_zMH746X6T_ejd(-1895281117), dje_zQ4RJ96KC63J9ZR2_ejd);
        }
        
        internal static string dje_zWMWVWU7VP2N6ZKQ_ejd() {
            return dje_z3WP5PTTDAJFGY9A_ejd().GetString(dje_zYKPYS7HW7356CLPJT7CDCHT7SUL5LXQSSQ_ejd.dje_zMH746X6T_ejd(-1895281086), dje_zQ4RJ96KC63J9ZR2_ejd);
        }
        
        internal static string dje_zZA2RD2KSA58JYFV9BCUFR_ejd() {
            return dje_z3WP5PTTDAJFGY9A_ejd().GetString(dje_zYKPYS7HW7356CLPJT7CDCHT7SUL5LXQSSQ_ejd.dje_zMH746X6T_ejd(-1895281075), dje_zQ4RJ96KC63J9ZR2_ejd);
        }
        
        internal static string dje_zRWLWC24M4NXXCCHEAP72R_ejd() {
            return dje_z3WP5PTTDAJFGY9A_ejd().GetString(dje_zYKPYS7HW7356CLPJT7CDCHT7SUL5LXQSSQ_ejd.dje_zMH746X6T_ejd(-1895281057), dje_zQ4RJ96KC63J9ZR2_ejd);
        }
        
        internal static string dje_z5F3973KXWZUHRJNBSJ3GE_ejd() {
            return dje_z3WP5PTTDAJFGY9A_ejd().GetString(dje_zYKPYS7HW7356CLPJT7CDCHT7SUL5LXQSSQ_ejd.dje_zMH746X6T_ejd(-1895281048), dje_zQ4RJ96KC63J9ZR2_ejd);
        }
        
        /// <summary>
        /// With -1895281031 the key comes from dje_zMH746X6T_ejd(-1895281031) and goes to GetString
        /// with the shared field. If no entry matches that key, the caller gets whatever GetString
        /// does in that case.
        /// </summary>
        internal static string dje_zYXDHL8MZW6DLB65A7KKUR_ejd() {
            return dje_z3WP5PTTDAJFGY9A_ejd().GetString(dje_zYKPYS7HW7356CLPJT7CDCHT7SUL5LXQSSQ_ejd.dje_zMH746X6T_ejd(-1895281031), dje_zQ4RJ96KC63J9ZR2_ejd);
        }
        
        internal static string dje_zRK24KAGXAHJP2NAB7GNHP5SUNTVBK4NSM2_ejd() {
            return dje_z3WP5PTTDAJFGY9A_ejd().GetString(dje_zYKPYS7HW7356CLPJT7CDCHT7SUL5LXQSSQ_ejd.dje_zMH746X6T_ejd(-1895281013), dje_zQ4RJ96KC63J9ZR2_ejd);
        }
        
        internal static string dje_zTWHTUWLH49799XLGXPMXWYTMRZQ5MTGJAX_ejd() {
            return dje_z3WP5PTTDAJFGY9A_ejd().GetString(dje_zYKPYS7HW7356CLPJT7CDCHT7SUL5LXQSSQ_ejd.dje_zMH746X6T_ejd(-1895280996), dje_zQ4RJ96KC63J9ZR2_ejd);
        }
        
        internal static string dje_zG3ZAVSPE5KSH7EJKABE2LKA4LU37F3YR9W_ejd() {
            return dje_z3WP5PTTDAJFGY9A_ejd().GetString(dje_zYKPYS7HW7356CLPJT7CDCHT7SUL5LXQSSQ_ejd.dje_zMH746X6T_ejd(-1895280970), dje_zQ4RJ96KC63J9ZR2_ejd);
        }
        
        internal static string dje_zDVQMEMXMSPJJFG2VVFKWQ_ejd() {
            return dje_z3WP5PTTDAJFGY9A_ejd().GetString(dje_zYKPYS7HW7356CLPJT7CDCHT7SUL5LXQSSQ_ejd.dje_zMH746X6T_ejd(-1895280952), dje_zQ4RJ96KC63J9ZR2_ejd);
        }
        
        internal static string dje_zQWWGECSYDQL39473LEQU2M4EXZVP6ZD9DW_ejd() {
            return dje_z3WP5PTTDAJFGY9A_ejd().GetString(dje_zYKPYS7HW7356CLPJT7CDCHT7SUL5LXQSSQ_ejd.dje_zMH746X6T_ejd(-1895280935), dje_zQ4RJ96KC63J9ZR2_ejd);
        }
        
        internal static string dje_qZR32U6PDSHU6Z32N8JMA983VCGGN5CTU8VMJBYSBGVQC6K3RP9TA_ejd() {
            return dje_z3WP5PTTDAJFGY9A_ejd().GetString(dje_zYKPYS7HW7356CLPJT7CDCHT7SUL5LXQSSQ_ejd.dje_zMH746X6T_ejd(-1895280911), dje_zQ4RJ96KC63J9ZR2_ejd);
        }
        
        /// <summary>
        /// From here the constants fall near -1895272178 instead of the earlier range. They still
        /// pass through the same dje_zMH746X6T_ejd call, so these accessors need no different
        /// handling.
        /// </summary>
        internal static string dje_zWGKTHLLVZMM4A8B55BTAR_ejd() {
            return dje_z3WP5PTTDAJFGY9A_ejd().GetString(dje_zYKPYS7HW7356CLPJT7CDCHT7SUL5LXQSSQ_ejd.dje_zMH746X6T_ejd(-1895272178), dje_zQ4RJ96KC63J9ZR2_ejd);
        }
        
        internal static string dje_zC52TQ8MSAAWYCH969FRW2_ejd() {
            return dje_z3WP5PTTDAJFGY9A_ejd().GetString(dje_zYKPYS7HW7356CLPJT7CDCHT7SUL5LXQSSQ_ejd.dje_zMH746X6T_ejd(-1895272167), dje_zQ4RJ96KC63J9ZR2_ejd);
        }
        
        internal static string dje_zFEH782KLC6KCH9FXB8VZ5_ejd() {
            return dje_z3WP5PTTDAJFGY9A_ejd().GetString(dje_zYKPYS7HW7356CLPJT7CDCHT7SUL5LXQSSQ_ejd.dje_zMH746X6T_ejd(-1895272150), dje_zQ4RJ96KC63J9ZR2_ejd);
        }
        
        internal static string dje_z5A5PDDT5H8Z6DRNSU5HUV3439E9BJCTSSKWQBG5RZ8PULT3V42JHE_ejd() {
            return dje_z3WP5PTTDAJFGY9A_ejd().GetString(dje_zYKPYS7HW7356CLPJT7CDCHT7SUL5LXQSSQ_ejd.dje_zMH746X6T_ejd(-1895272139), dje_zQ4RJ96KC63J9ZR2_ejd);
        }
        
        internal static string dje_qA4QKZEBE2Z8D6PQXA536XHMDJQCKAYE7V3XY4UE2MFT36Q89LDCQ_ejd() {
            return dje_z3WP5PTTDAJFGY9A_ejd().GetString(dje_zYKPYS7HW7356CLPJT7CDCHT7SUL5LXQSSQ_ejd.dje_zMH746X6T_ejd(-1895272108), dje_zQ4RJ96KC63J9ZR2_ejd);
        }
        
        internal static string dje_zAEWT8GC64863GKH59ZKVAEZNQBABAWD3NP5B5J2R2SMRL9Z_ejd() {
            return dje_z3WP5PTTDAJFGY9A_ejd().GetString(dje_zYKPYS7HW7356CLPJT7CDCHT7SUL5LXQSSQ_ejd.dje_zMH746X6T_ejd(-1895272076), dje_zQ4RJ96KC63J9ZR2_ejd);
        }
        
        internal static string dje_zACY8NS2DJE9BVGFEQUAX8MSRD46BRED5HD2JSSMJRB9G9WS6WCCF3_ejd() {
            return dje_z3WP5PTTDAJFGY9A_ejd().GetString(dje_zYKPYS7HW7356CLPJT7CDCHT7SUL5LXQSSQ_ejd.dje_zMH746X6T_ejd(-1895272044), dje_zQ4RJ96KC63J9ZR2_ejd);
        }
        
        internal static string dje_zYCFZH2Y9DLJ7EWZW69FEMCPDW5SMWTBLLGCNPMJG_ejd() {
            return dje_z3WP5PTTDAJFGY9A_ejd().GetString(dje_zYKPYS7HW7356CLPJT7CDCHT7SUL5LXQSSQ_ejd.dje_zMH746X6T_ejd(-1895272008), dje_zQ4RJ96KC63J9ZR2_ejd);
        }
        
        /// <summary>
        /// Close constants still name separate lookups, such as -1895271977 here and -1895271970 in
        /// the next method. Do not merge or reuse them on the assumption that nearby values mean
        /// related text.
        /// </summary>
        internal static string dje_zRS6C4YMLUXMAD9A_ejd() {
            return dje_z3WP5PTTDAJFGY9A_ejd().GetString(dje_zYKPYS7HW7356CLPJT7CDCHT7SUL5LXQSSQ_ejd.dje_zMH746X6T_ejd(-1895271977), dje_zQ4RJ96KC63J9ZR2_ejd);
        }
        
        internal static string dje_zX8R375BSD2LQY92S8AZ434S6KBKJLEPFWF93S9UV_ejd() {
            return dje_z3WP5PTTDAJFGY9A_ejd().GetString(dje_zYKPYS7HW7356CLPJT7CDCHT7SUL5LXQSSQ_ejd.dje_zMH746X6T_ejd(-1895271970), dje_zQ4RJ96KC63J9ZR2_ejd);
        }
        
        internal static string dje_z2QLFK69TM88BJEA_ejd() {
            return dje_z3WP5PTTDAJFGY9A_ejd().GetString(dje_zYKPYS7HW7356CLPJT7CDCHT7SUL5LXQSSQ_ejd.dje_zMH746X6T_ejd(-1895271937), dje_zQ4RJ96KC63J9ZR2_ejd);
        }
        
        /// <summary>
        /// The getter runs at the start of every accessor, so any cost or side effect it has is
        /// paid on each call of this method, not once for the class.
        /// </summary>
        internal static string dje_zD4QVY7U8GC8XS6UJRDBDX_ejd() {
            return dje_z3WP5PTTDAJFGY9A_ejd().GetString(dje_zYKPYS7HW7356CLPJT7CDCHT7SUL5LXQSSQ_ejd.dje_zMH746X6T_ejd(-1895272437), dje_zQ4RJ96KC63J9ZR2_ejd);
        }
        
        internal static string dje_qE4K6K2JGZLYK748SXC35G443F9GEHBUUM7EQAL549VGA6UELRW2Q_ejd() {
            return dje_z3WP5PTTDAJFGY9A_ejd().GetString(dje_zYKPYS7HW7356CLPJT7CDCHT7SUL5LXQSSQ_ejd.dje_zMH746X6T_ejd(-1895272426), dje_zQ4RJ96KC63J9ZR2_ejd);
        }
        
        internal static string dje_qTUZ88UR4ETEAEMWBVERB5WYGSWWD7SEG5GQ6MD67EDXWLX8G2WXGTSQBGZDR529FLWL2QKGZQ8WV2_ejd() {
            return dje_z3WP5PTTDAJFGY9A_ejd().GetString(dje_zYKPYS7HW7356CLPJT7CDCHT7SUL5LXQSSQ_ejd.dje_zMH746X6T_ejd(-1895272400), dje_zQ4RJ96KC63J9ZR2_ejd);
        }
        
        internal static string dje_zBB6ABJRXR84KH8PRFQZWQ_ejd() {
            return dje_z3WP5PTTDAJFGY9A_ejd().GetString(dje_zYKPYS7HW7356CLPJT7CDCHT7SUL5LXQSSQ_ejd.dje_zMH746X6T_ejd(-1895272364), dje_zQ4RJ96KC63J9ZR2_ejd);
        }
        
        internal static string dje_zN2CR44A77M6K6G2_ejd() {
            return dje_z3WP5PTTDAJFGY9A_ejd().GetString(dje_zYKPYS7HW7356CLPJT7CDCHT7SUL5LXQSSQ_ejd.dje_zMH746X6T_ejd(-1895272346), dje_zQ4RJ96KC63J9ZR2_ejd);
        }
        
        internal static string dje_z3L54P2T8V394FVUZCDWYGFWD3BYZHD5KQZN6XAR4_ejd() {
            return dje_z3WP5PTTDAJFGY9A_ejd().GetString(dje_zYKPYS7HW7356CLPJT7CDCHT7SUL5LXQSSQ_ejd.dje_zMH746X6T_ejd(-1895272334), dje_zQ4RJ96KC63J9ZR2_ejd);
        }
        
        /// <summary>
        /// This accessor keeps no reference to an earlier result. Callers comparing results across
        /// calls should compare string contents, not rely on getting the same instance.
        /// </summary>
        internal static string dje_zFUH8TTSXXJUVEWWA9HTGE_ejd() {
            return dje_z3WP5PTTDAJFGY9A_ejd().GetString(dje_zYKPYS7HW7356CLPJT7CDCHT7SUL5LXQSSQ_ejd.dje_zMH746X6T_ejd(-1895272306), dje_zQ4RJ96KC63J9ZR2_ejd);
        }
        
        internal static string dje_z3N8MN7C5KL9GMWERNY2PCQVM8J8YBPPW9PXDEJYV2V3WHVQ_ejd() {
            return dje_z3WP5PTTDAJFGY9A_ejd().GetString(dje_zYKPYS7HW7356CLPJT7CDCHT7SUL5LXQSSQ_ejd.dje_zMH746X6T_ejd(-1895272289), dje_zQ4RJ96KC63J9ZR2_ejd);
        }
        
        internal static string dje_zTN9HY7C44ZTRC89K5SEMZD6QQMPPK6539EUYQ9M7C3DH27JM5T7SCK772BLAEWXDQ3_ejd() {
            return dje_z3WP5PTTDAJFGY9A_ejd().GetString(dje_zYKPYS7HW7356CLPJT7CDCHT7SUL5LXQSSQ_ejd.dje_zMH746X6T_ejd(-1895272264), dje_zQ4RJ96KC63J9ZR2_ejd);
        }
        
        internal static string dje_q7ZF4EYKBZ73MGXPKQUQYP665U5Q7H7LQD4ZH25U5WXXWM9S9XQ3X3GPVZ3JJ8TALED7TVFDXWY6ND_ejd() {
            return dje_z3WP5PTTDAJFGY9A_ejd().GetString(dje_zYKPYS7HW7356CLPJT7CDCHT7SUL5LXQSSQ_ejd.dje_zMH746X6T_ejd(-1895272218), dje_zQ4RJ96KC63J9ZR2_ejd);
        }
        
        /// <summary>
        /// Deleting an accessor such as this one breaks the build for any caller that uses it by
        /// name. Leaving it unused costs nothing at run time, since none of its lookup runs until
        /// it is called.
        /// </summary>
        internal static string dje_z526KL6PRE9F8GQVSPPS33BVA3AL8TCMHW2UJ4WLMA9AYZEQ_ejd() {
            return dje_z3WP5PTTDAJFGY9A_ejd().GetString(dje_zYKPYS7HW7356CLPJT7CDCHT7SUL5LXQSSQ_ejd.dje_zMH746X6T_ejd(-1895271675), dje_zQ4RJ96KC63J9ZR2_ejd);
        }
        
        /// <summary>
        /// The chain for -1895271648 matches the first accessor's: getter, key from
        /// dje_zMH746X6T_ejd(-1895271648), then GetString with the shared field. Any new constant
        /// must stay distinct from all those above.
        /// </summary>
        internal static string dje_zRN954URZ5APFDPFQ88LD4_ejd() {
            return dje_z3WP5PTTDAJFGY9A_ejd().GetString(dje_zYKPYS7HW7356CLPJT7CDCHT7SUL5LXQSSQ_ejd.dje_zMH746X6T_ejd(-1895271648), dje_zQ4RJ96KC63J9ZR2_ejd);
        }
    }
}
