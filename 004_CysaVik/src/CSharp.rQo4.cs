internal sealed partial class dje_zQ3GJG47T255V7RJ9WYXP7YVZ9DAA7XNV32Y7ULTP_ejd
{
	/// <summary>
	/// Every delegate here takes an int handle first and passes each later argument by value in
	/// declared order, so the bound native function must have exactly this parameter list or it
	/// reads misplaced values; this one sends one int and two doubles and returns an int.
	/// </summary>
	internal delegate int dje_zH5KNCCZ63NC28KZ_ejd(int handle, int arg1, double arg2, double arg3);

	/// <summary>
	/// None of these delegates carries an UnmanagedFunctionPointer attribute, so each uses the
	/// platform's default unmanaged calling convention; a native target built with another
	/// convention would need that attribute on the specific delegate.
	/// </summary>
	internal delegate int dje_zH9YSP8FZ62BLPZDH7Y2UR_ejd(int handle, int arg1, double arg2, double arg3, double arg4, double arg5, double arg6, double arg7);

	/// <summary>
	/// LPWStr marshals arg1 as a null-terminated UTF-16 string: "ab" reaches native code as the
	/// bytes 61 00 62 00 00 00, six bytes for two characters, and a null string arrives as a null
	/// pointer.
	/// </summary>
	internal delegate int dje_zHFLCMURDXWNQA5Q_ejd(int handle, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPWStr)] string arg1, int arg2, int arg3);

	/// <summary>
	/// The double comes before the wide string here, and the native side must use that same order.
	/// </summary>
	internal delegate int dje_zHGY8AM7JCPRE38Z_ejd(int handle, double arg1, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPWStr)] string arg2);

	/// <summary>
	/// Two ints then four doubles; ints are 4 bytes and doubles 8, so a native prototype declaring
	/// float instead of double would misread every value after arg2.
	/// </summary>
	internal delegate int dje_zHJ3NNXWKBJGLKYKJ82WYD_ejd(int handle, int arg1, int arg2, double arg3, double arg4, double arg5, double arg6);

	internal delegate int dje_zHKVEQYJR4ZPC7W8PJH22W_ejd(int handle, int arg1, double arg2, double arg3, double arg4);

	/// <summary>
	/// The IntPtr result is a raw native value that the marshaler neither reads nor frees, so
	/// converting it to a string or structure, and any release, falls to the caller.
	/// </summary>
	internal delegate System.IntPtr dje_zHNSYJXQXF4F2AZZ_ejd(int handle, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPWStr)] string arg1, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPWStr)] string arg2);

	/// <summary>
	/// IntPtr is pointer-sized, 4 bytes in a 32-bit process and 8 in a 64-bit one, while the handle
	/// stays a 4-byte int in both.
	/// </summary>
	internal delegate System.IntPtr dje_zHUDRAB7KLNZ6CSZ_ejd(int handle, double arg1, int arg2, int arg3);

	/// <summary>
	/// The smallest two-double form: the handle plus two doubles, returning an int.
	/// </summary>
	internal delegate int dje_zJ3LQMR8NUHQTMMA_ejd(int handle, double arg1, double arg2);

	/// <summary>
	/// Same shape as the next-but-one IntPtr delegate with two ints, so the two can only be told
	/// apart by which native function each is bound to.
	/// </summary>
	internal delegate System.IntPtr dje_zJ8XQX6F93JEJYPZ_ejd(int handle, int arg1, int arg2);

	internal delegate int dje_zJBG4KZDSS8PCNMQ_ejd(int handle, double arg1, double arg2, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPWStr)] string arg3);

	/// <summary>
	/// Takes nothing but the handle and hands back a raw pointer-sized value.
	/// </summary>
	internal delegate System.IntPtr dje_zJD3JXFXPLEZFF62_ejd(int handle);

	internal delegate int dje_zJDNBLDRULTFLHJGDDF47C_ejd(int handle, int arg1, double arg2, double arg3, double arg4, double arg5);

	internal delegate int dje_zJFYSDEFX2XJUUEQ_ejd(int handle, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPWStr)] string arg1, double arg2);

	/// <summary>
	/// Returns a double by value; the argument order int, double, double, double, int, int must
	/// match the native prototype exactly.
	/// </summary>
	internal delegate double dje_zKDLP3ANJMB828LS47VYWQ_ejd(int handle, int arg1, double arg2, double arg3, double arg4, int arg5, int arg6);

	/// <summary>
	/// The double-returning counterpart of the handle-only delegate above; its result needs no
	/// further marshaling.
	/// </summary>
	internal delegate double dje_zKJRNXB7Q2LJGYZQ_ejd(int handle);

	internal delegate int dje_zKLCGV7WAM459BSL4B75JF_ejd(int handle, int arg1, int arg2, double arg3, double arg4);

	internal delegate int dje_zKMXF595P3M9Z63Q68BHA3_ejd(int handle, double arg1, double arg2, double arg3, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPWStr)] string arg4, int arg5, int arg6);

	/// <summary>
	/// Two separate wide strings frame three ints; each string is marshaled on its own, so either
	/// may be null independently.
	/// </summary>
	internal delegate int dje_zKZ3DYKTZCMCA28C8S8DSD_ejd(int handle, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPWStr)] string arg1, int arg2, int arg3, int arg4, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPWStr)] string arg5);

	internal delegate int dje_zL5LP9PRSQZ8329J69ZUYX_ejd(int handle, int arg1, int arg2, int arg3, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPWStr)] string arg4);

	internal delegate System.IntPtr dje_zL95ZRTHX8AV5VWZ_ejd(int handle, int arg1, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPWStr)] string arg2);

	/// <summary>
	/// Six ints precede a single trailing double; swapping that double into an earlier position
	/// compiles but shifts every native parameter.
	/// </summary>
	internal delegate int dje_zLHYBJQSD5FH9PJTD3RAS4_ejd(int handle, int arg1, int arg2, int arg3, int arg4, int arg5, int arg6, double arg7);

	internal delegate int dje_zLRQP3RA8JLR4ZMMDDZWN4_ejd(int handle, double arg1, int arg2, int arg3, int arg4, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPWStr)] string arg5);

	internal delegate int dje_zLTHCN66SKCYUCJQ_ejd(int handle, int arg1, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPWStr)] string arg2);

	/// <summary>
	/// Ints and doubles alternate at the end (int, double, int), so the order here is easy to
	/// mistype when binding.
	/// </summary>
	internal delegate int dje_zLTPN3SP9YCJGM52KG6LMF_ejd(int handle, double arg1, double arg2, double arg3, double arg4, int arg5, double arg6, int arg7);

	internal delegate int dje_zMEZRPB9UTGL6GLQ_ejd(int handle, int arg1, int arg2);

	internal delegate int dje_zMFAURG3KKKLA7DB4PTU6V_ejd(int handle, int arg1, int arg2, int arg3, int arg4, int arg5, int arg6);

	internal delegate int dje_zMKBSRH3ABMGWG6S9NFNRQ_ejd(int handle, double arg1, double arg2, double arg3, double arg4, double arg5, double arg6, int arg7);

	/// <summary>
	/// After the leading double and wide string come six more doubles, arg3 through arg8.
	/// </summary>
	internal delegate int dje_zMQL6B3GJQGLL8YKPQEVM69DM8EPQ_ejd(int handle, double arg1, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPWStr)] string arg2, double arg3, double arg4, double arg5, double arg6, double arg7, double arg8);

	/// <summary>
	/// arg1 is passed as a bare address; the delegate neither pins nor copies what it points to, so
	/// the caller must keep that memory valid for the whole call.
	/// </summary>
	internal delegate int dje_zMUY6QPYCDY5XPYA_ejd(int handle, System.IntPtr arg1, int arg2);

	internal delegate int dje_zMZ6QN6WWQ3YVA9GZAY7M2_ejd(int handle, double arg1, double arg2, double arg3, double arg4, int arg5, int arg6);

	internal delegate int dje_zND33JAHNT9HGCA4EDT5RE_ejd(int handle, int arg1, double arg2, int arg3, double arg4, double arg5);

	/// <summary>
	/// Returns a double from one double and one wide string.
	/// </summary>
	internal delegate double dje_zNDKDQ7Q6QMRXUYQ_ejd(int handle, double arg1, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPWStr)] string arg2);

	/// <summary>
	/// Returns a raw pointer from two wide strings and two ints; string arguments marshal in one
	/// direction only, so native changes to their buffers are not reflected back into the managed
	/// strings.
	/// </summary>
	internal delegate System.IntPtr dje_zNF2Y56JPAU9DYBS2TGUUX_ejd(int handle, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPWStr)] string arg1, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPWStr)] string arg2, int arg3, int arg4);

	/// <summary>
	/// One wide string, ten doubles (arg2 through arg11) and a final int, thirteen arguments after
	/// the handle.
	/// </summary>
	internal delegate int dje_zNHLWFV59M2L2UGVPNXWTXBVVHANBHQ9NJ3_ejd(int handle, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPWStr)] string arg1, double arg2, double arg3, double arg4, double arg5, double arg6, double arg7, double arg8, double arg9, double arg10, double arg11, int arg12);

	/// <summary>
	/// Mixes an int, a raw address and a wide string; only arg3 is converted by the marshaler,
	/// while arg2 passes through unchanged.
	/// </summary>
	internal delegate int dje_zNRNQS6MQ3QMRU7Q_ejd(int handle, int arg1, System.IntPtr arg2, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPWStr)] string arg3);

	internal delegate int dje_zNSP7X3EDPTLJKJMWJ7V6UXD6726A_ejd(int handle, double arg1, double arg2, double arg3, double arg4, double arg5, double arg6, int arg7, int arg8);

	internal delegate int dje_zNVP8A9LMY82RCVCYAFKGE_ejd(int handle, double arg1, double arg2, double arg3, double arg4);

	/// <summary>
	/// Takes the handle and a single wide string and returns a raw pointer that the caller must
	/// interpret itself.
	/// </summary>
	internal delegate System.IntPtr dje_zPFYLEL2UCLWP2ZZ_ejd(int handle, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPWStr)] string arg1);

	internal delegate int dje_zPL3V85JZH9R4PFMSU55SQ_ejd(int handle, int arg1, int arg2, int arg3, int arg4, int arg5, double arg6);

	/// <summary>
	/// Nine arguments after the handle, with the only string third; the result is a raw IntPtr.
	/// </summary>
	internal delegate System.IntPtr dje_zPQGPZUC2QY47TCKNMX5DVR9CSBSA_ejd(int handle, double arg1, double arg2, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPWStr)] string arg3, double arg4, double arg5, double arg6, double arg7, double arg8, double arg9);

	internal delegate int dje_zPS9R5Q585G27EX2_ejd(int handle, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPWStr)] string arg1);

	internal delegate System.IntPtr dje_zPUYH5DYNM52CJ2WMPJ2H3_ejd(int handle, int arg1, int arg2, int arg3, double arg4);

	/// <summary>
	/// Six ints, then three doubles.
	/// </summary>
	internal delegate int dje_zPVLCZABEPW92TW9VLDVKRHH8S29Q_ejd(int handle, int arg1, int arg2, int arg3, int arg4, int arg5, int arg6, double arg7, double arg8, double arg9);

	internal delegate int dje_zQ36HZKR5885ETK3B7S4WF_ejd(int handle, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPWStr)] string arg1, int arg2, int arg3, int arg4);

	internal delegate System.IntPtr dje_zQBGCX8KGBSGY27Z_ejd(int handle, int arg1);

	internal delegate int dje_zQE7NRETKZZL8JX6LQWGDC_ejd(int handle, double arg1, double arg2, double arg3, double arg4, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPWStr)] string arg5, int arg6, int arg7);

	/// <summary>
	/// Three consecutive wide strings after one int; each is marshaled independently and passed as
	/// its own pointer.
	/// </summary>
	internal delegate int dje_zQKB3297PV44UYAZ3KFYE5_ejd(int handle, int arg1, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPWStr)] string arg2, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPWStr)] string arg3, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPWStr)] string arg4);

	internal delegate int dje_zQNSZ98G7U9E6A35D92TDX_ejd(int handle, double arg1, double arg2, double arg3, int arg4);

	internal delegate int dje_zQQYNAT5TW4BV5EGVTF2P5_ejd(int handle, int arg1, double arg2, double arg3, double arg4, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPWStr)] string arg5, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPWStr)] string arg6);

	/// <summary>
	/// Both addresses are forwarded unchanged, and arg3 follows as a plain int.
	/// </summary>
	internal delegate int dje_zQRZPAW6UW7JTD3Z_ejd(int handle, System.IntPtr arg1, System.IntPtr arg2, int arg3);

	internal delegate int dje_zQXYGNPA9ZVCYDBA_ejd(int handle, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPWStr)] string arg1, int arg2);

	/// <summary>
	/// Returns a raw pointer from a double and two wide strings.
	/// </summary>
	internal delegate System.IntPtr dje_zR9JMY4Y3JBMC52Z_ejd(int handle, double arg1, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPWStr)] string arg2, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPWStr)] string arg3);

	internal delegate int dje_zRN3LGWM22M5NXWXP98UWS_ejd(int handle, int arg1, int arg2, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPWStr)] string arg3, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPWStr)] string arg4);

	/// <summary>
	/// Three wide strings sit between two groups of doubles (arg1–arg4 and arg8–arg10) and before
	/// the closing int, eleven arguments in all.
	/// </summary>
	internal delegate int dje_zRWVCNGXU2AMW5UHJAMA67NGD9Y9Q_ejd(int handle, double arg1, double arg2, double arg3, double arg4, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPWStr)] string arg5, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPWStr)] string arg6, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPWStr)] string arg7, double arg8, double arg9, double arg10, int arg11);

	internal delegate int dje_zSX565A97NPMFTEQ_ejd(int handle, int arg1, int arg2, double arg3);

	internal delegate int dje_zT264ZGYYYC42UP2_ejd(int handle, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPWStr)] string arg1, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPWStr)] string arg2);

	internal delegate System.IntPtr dje_zTCH47R2HWWJKX32_ejd(int handle, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPWStr)] string arg1, int arg2);

	/// <summary>
	/// Two ints followed by eight doubles, arg3 through arg10.
	/// </summary>
	internal delegate int dje_zTLY943DW86QQKGV7F86G6FPA44QA_ejd(int handle, int arg1, int arg2, double arg3, double arg4, double arg5, double arg6, double arg7, double arg8, double arg9, double arg10);

	internal delegate int dje_zTQLYDKRWQPAQPNZ_ejd(int handle, double arg1, int arg2);

	/// <summary>
	/// arg1 has no MarshalAs attribute, so it uses the runtime's default string marshaling for
	/// delegates rather than the explicit UTF-16 form used for every other string in this class.
	/// </summary>
	internal delegate System.IntPtr dje_zTS7UK8G9SVRG6D2_ejd(int handle, string arg1, int arg2);

	internal delegate int dje_zTVA3TUTZ3BEGETA_ejd(int handle, double arg1);

	/// <summary>
	/// Four ints in, a raw pointer out.
	/// </summary>
	internal delegate System.IntPtr dje_zU4M3K2X4XEGYYXNX5992A_ejd(int handle, int arg1, int arg2, int arg3, int arg4);

	internal delegate int dje_zU52Q23GGPXRQGPQW5REP5_ejd(int handle, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPWStr)] string arg1, double arg2, double arg3, double arg4);

	/// <summary>
	/// One wide string and four ints in, a raw pointer out.
	/// </summary>
	internal delegate System.IntPtr dje_zU6C37AZUEB7MN9W2GYM8E_ejd(int handle, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPWStr)] string arg1, int arg2, int arg3, int arg4, int arg5);

	/// <summary>
	/// Four ints in and a double back, with no string or pointer arguments.
	/// </summary>
	internal delegate double dje_zUJ4RZA257GUREBNK27MCC_ejd(int handle, int arg1, int arg2, int arg3, int arg4);

	internal delegate int dje_zUJACYZLNDYA9HCGZ77NQD_ejd(int handle, int arg1, int arg2, double arg3, int arg4);

	/// <summary>
	/// Five doubles, one wide string, then four ints.
	/// </summary>
	internal delegate int dje_zURWGHGW9B8D9TJLSDXRFYHG7GE7A_ejd(int handle, double arg1, double arg2, double arg3, double arg4, double arg5, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPWStr)] string arg6, int arg7, int arg8, int arg9, int arg10);

	internal delegate System.IntPtr dje_zV9ZLXYEJ833WSCZ_ejd(int handle, int arg1, int arg2);

	/// <summary>
	/// Five ints, then three doubles.
	/// </summary>
	internal delegate int dje_zVE7MLYXHNWN8327UE3JJ6DR4MJ7A_ejd(int handle, int arg1, int arg2, int arg3, int arg4, int arg5, double arg6, double arg7, double arg8);

	internal delegate int dje_zVNHWLEXEEZNHUTQHV98U4_ejd(int handle, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPWStr)] string arg1, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPWStr)] string arg2, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPWStr)] string arg3, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPWStr)] string arg4);

	/// <summary>
	/// Three ints in and a double back; the result is returned by value, not through a pointer.
	/// </summary>
	internal delegate double dje_zVUP3YJHSMEE8Q8A_ejd(int handle, int arg1, int arg2, int arg3);

	internal delegate int dje_zVWEHPPSWXU5JG4SJHBCFQ_ejd(int handle, double arg1, int arg2, int arg3, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPWStr)] string arg4);

	/// <summary>
	/// Four doubles, a wide string and one trailing int.
	/// </summary>
	internal delegate int dje_zVZ73J8AY5GT766K3L7JPF_ejd(int handle, double arg1, double arg2, double arg3, double arg4, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPWStr)] string arg5, int arg6);

	internal delegate int dje_zVZG485EUNZBQLUPUEPXMS_ejd(int handle, double arg1, double arg2, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPWStr)] string arg3, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPWStr)] string arg4);

	/// <summary>
	/// Two wide strings followed by two ints, returning an int.
	/// </summary>
	internal delegate int dje_zW4PJ9XVL3VHX3GMRLHLSQ_ejd(int handle, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPWStr)] string arg1, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPWStr)] string arg2, int arg3, int arg4);

	internal delegate int dje_zWA4TV3AP4DJC96ELWDDSR_ejd(int handle, double arg1, double arg2, double arg3, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPWStr)] string arg4, int arg5, int arg6, int arg7);

	/// <summary>
	/// Three ints followed by five doubles.
	/// </summary>
	internal delegate int dje_zWXJQ3N4QXPCNX2MMC8VFR6RVS64Q_ejd(int handle, int arg1, int arg2, int arg3, double arg4, double arg5, double arg6, double arg7, double arg8);

	/// <summary>
	/// The wide string arg4 comes after the int, so the native side must expect string, string,
	/// int, string in that order.
	/// </summary>
	internal delegate int dje_zX3HP5CEQTRGKCQ8SCU5S2_ejd(int handle, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPWStr)] string arg1, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPWStr)] string arg2, int arg3, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPWStr)] string arg4);
}
