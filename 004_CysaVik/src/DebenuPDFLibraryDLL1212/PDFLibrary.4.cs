/*
 * Exposes a batch of PDFLibrary operations as thin forwarding methods over delegates held by
 * dje_zW853JU4U_ejd. Each public method first checks that dje_zW853JU4U_ejd is set. If it is null,
 * the method returns a neutral value (0, 0d, string.Empty or an empty byte array) and makes no
 * native call. Otherwise it invokes one or more delegates, always passing dje_zPNM7NYHC_ejd first
 * and then its own arguments unchanged, so every call acts on state tied to that value. String
 * results pass through dje_zY72Y4TF8_ejd, while GetXFAToString, LoadFromString and
 * NewSignProcessFromString move raw bytes across the boundary in multi-step sequences.
 */
using System;
using System.Runtime.InteropServices;

namespace DebenuPDFLibraryDLL1212
{
	public partial class PDFLibrary
	{
		/// <summary>
		/// The native result for ViewPortID is converted by dje_zY72Y4TF8_ejd before it is
		/// returned.
		/// </summary>
		public string GetViewPortName(int ViewPortID)
		{
			// The null guard returns string.Empty, which a caller cannot tell apart from a view
			// port whose name really is empty.
			if (dje_zW853JU4U_ejd == null)
			{
				return string.Empty;
			}
			return dje_zY72Y4TF8_ejd(dje_zW853JU4U_ejd.dje_zN85AUSZQ4FVVV23TFCDD76XLNZY8BBYYRX_ejd.Invoke(dje_zPNM7NYHC_ejd, ViewPortID));
		}
		/// <summary>
		/// The int from the delegate is returned as is, so the 0 from the null guard looks the same
		/// as a native result of 0.
		/// </summary>
		public int GetViewPortPtDataDict(int ViewPortID)
		{
			if (dje_zW853JU4U_ejd == null)
			{
				return 0;
			}
			return dje_zW853JU4U_ejd.dje_zNYZMBFZBUT4NWDLTV4BFH2MQRCVD56GAGZ7EHDA8_ejd.Invoke(dje_zPNM7NYHC_ejd, ViewPortID);
		}
		/// <summary>
		/// Option is forwarded unchanged; its meaning and valid range are decided by the native
		/// call, not checked here.
		/// </summary>
		public int GetViewerPreferences(int Option)
		{
			if (dje_zW853JU4U_ejd == null)
			{
				return 0;
			}
			return dje_zW853JU4U_ejd.dje_zCFPLAALPRDNWWBYDAVNT36KGB27XRTXXN3_ejd.Invoke(dje_zPNM7NYHC_ejd, Option);
		}
		/// <summary>
		/// Width, Delimiter and Text reach the native call in that order; none is validated or
		/// trimmed here, so a null Delimiter or Text is handed on as is.
		/// </summary>
		public string GetWrappedText(double Width, string Delimiter, string Text)
		{
			if (dje_zW853JU4U_ejd == null)
			{
				return string.Empty;
			}
			return dje_zY72Y4TF8_ejd(dje_zW853JU4U_ejd.dje_zLFHBHT9BEVV92E6X744S7PCLBC7A_ejd.Invoke(dje_zPNM7NYHC_ejd, Width, Delimiter, Text));
		}
		/// <summary>
		/// Takes the same arguments as GetWrappedText but goes through a separate delegate; both
		/// return string.Empty when dje_zW853JU4U_ejd is null.
		/// </summary>
		public string GetWrappedTextBreakString(double Width, string Delimiter, string Text)
		{
			if (dje_zW853JU4U_ejd == null)
			{
				return string.Empty;
			}
			return dje_zY72Y4TF8_ejd(dje_zW853JU4U_ejd.dje_zJUAT8LDDPV77X82WLWUEQ7SMNHPF7FPMQZ_ejd.Invoke(dje_zPNM7NYHC_ejd, Width, Delimiter, Text));
		}
		/// <summary>
		/// This is the only method here with a double result, so the null guard returns 0d to match
		/// that type.
		/// </summary>
		public double GetWrappedTextHeight(double Width, string Text)
		{
			if (dje_zW853JU4U_ejd == null)
			{
				return 0d;
			}
			return dje_zW853JU4U_ejd.dje_zL5URHQTXYNF96ETUERCBY6JT3BH9TKVLZQ_ejd.Invoke(dje_zPNM7NYHC_ejd, Width, Text);
		}
		/// <summary>
		/// Takes the same Width and Text pair as GetWrappedTextHeight, so both can describe one
		/// layout; a 0 here may come from the guard or from the native call.
		/// </summary>
		public int GetWrappedTextLineCount(double Width, string Text)
		{
			if (dje_zW853JU4U_ejd == null)
			{
				return 0;
			}
			return dje_zW853JU4U_ejd.dje_zGUP9G52LCNZNX4SJLAVD6MCQ9SSVY24CQW_ejd.Invoke(dje_zPNM7NYHC_ejd, Width, Text);
		}
		/// <summary>
		/// No argument besides dje_zPNM7NYHC_ejd is passed, so the count reflects whatever state is
		/// held for that value at call time.
		/// </summary>
		public int GetXFAFormFieldCount()
		{
			if (dje_zW853JU4U_ejd == null)
			{
				return 0;
			}
			return dje_zW853JU4U_ejd.dje_zJHHHRS5L6JNSKFE4ETVHLBQLJ2H84KFEK2_ejd.Invoke(dje_zPNM7NYHC_ejd);
		}
		/// <summary>
		/// Index is not range-checked on this side; GetXFAFormFieldCount supplies the count a
		/// caller can use to bound it.
		/// </summary>
		public string GetXFAFormFieldName(int Index)
		{
			if (dje_zW853JU4U_ejd == null)
			{
				return string.Empty;
			}
			return dje_zY72Y4TF8_ejd(dje_zW853JU4U_ejd.dje_zJ6ASFNMPGDQ95YYRKXNAX624S34A28GQAX_ejd.Invoke(dje_zPNM7NYHC_ejd, Index));
		}
		/// <summary>
		/// Delimiter is forwarded unchanged, and how the names are joined is decided by the native
		/// call.
		/// </summary>
		public string GetXFAFormFieldNames(string Delimiter)
		{
			if (dje_zW853JU4U_ejd == null)
			{
				return string.Empty;
			}
			return dje_zY72Y4TF8_ejd(dje_zW853JU4U_ejd.dje_zFKPDC28AQ4A2YHKN2ZJX6MAJSHEB66EV7XWB9VWZ_ejd.Invoke(dje_zPNM7NYHC_ejd, Delimiter));
		}
		public string GetXFAFormFieldValue(string XFAFieldName)
		{
			if (dje_zW853JU4U_ejd == null)
			{
				return string.Empty;
			}
			return dje_zY72Y4TF8_ejd(dje_zW853JU4U_ejd.dje_zNEWPSX92STULYRMEGCZ54LPXP6QCSALD2S_ejd.Invoke(dje_zPNM7NYHC_ejd, XFAFieldName));
		}
		/// <summary>
		/// Returns a copied byte array rather than a string, built from a pointer call followed by
		/// a length call.
		/// </summary>
		public byte[] GetXFAToString(int Options)
		{
			if (dje_zW853JU4U_ejd == null)
			{
				// A new zero-length array is returned, not null, so callers can read Length
				// without a null check.
				return new byte[0];
			}
			// The data pointer is fetched first. The length then comes from a second call that
			// takes only dje_zPNM7NYHC_ejd, so it is read after the data call on the same value.
			IntPtr data = dje_zW853JU4U_ejd.dje_zU7Q7SLJTPYDRESJ6MQJXF589P5KLM375JX_ejd.Invoke(dje_zPNM7NYHC_ejd, Options);
			int length = dje_zW853JU4U_ejd.dje_zWXGVRDXRCP2PQWAV36UY5V43K7CHCUVGSZ_ejd.Invoke(dje_zPNM7NYHC_ejd);
			byte[] result = new byte[length];
			// Marshal.Copy moves exactly length bytes into managed memory, so the returned array
			// no longer depends on the native memory at data. A length of 2048 gives a 2048-byte
			// array, and a length of 0 gives an empty one.
			Marshal.Copy(data, result, 0, length);
			return result;
		}
		public int GlobalJavaScriptCount()
		{
			if (dje_zW853JU4U_ejd == null)
			{
				return 0;
			}
			return dje_zW853JU4U_ejd.dje_zDET7XHU9N25K7S2KCRWV9HC926HF8DWMJX_ejd.Invoke(dje_zPNM7NYHC_ejd);
		}
		/// <summary>
		/// Index pairs with the count from GlobalJavaScriptCount; it is not bounded here.
		/// </summary>
		public string GlobalJavaScriptPackageName(int Index)
		{
			if (dje_zW853JU4U_ejd == null)
			{
				return string.Empty;
			}
			return dje_zY72Y4TF8_ejd(dje_zW853JU4U_ejd.dje_z2F24F6DZ3CM8X6RMGKQ2MPFATM7GCH8YCHUB7RXW_ejd.Invoke(dje_zPNM7NYHC_ejd, Index));
		}
		/// <summary>
		/// The answer is reported as an int rather than a bool and is passed through unchanged.
		/// </summary>
		public int HasFontResources()
		{
			if (dje_zW853JU4U_ejd == null)
			{
				return 0;
			}
			return dje_zW853JU4U_ejd.dje_z58S2SWXPC8TJ9V899ZSZQSHMS2QKF3UN93_ejd.Invoke(dje_zPNM7NYHC_ejd);
		}
		public int HasPageBox(int BoxType)
		{
			if (dje_zW853JU4U_ejd == null)
			{
				return 0;
			}
			return dje_zW853JU4U_ejd.dje_zN2HEK7HSMW57DLC7WHYMS6GX2LPQ_ejd.Invoke(dje_zPNM7NYHC_ejd, BoxType);
		}
		/// <summary>
		/// No page number is passed, so the target is fixed by state held for dje_zPNM7NYHC_ejd.
		/// </summary>
		public int HidePage()
		{
			if (dje_zW853JU4U_ejd == null)
			{
				return 0;
			}
			return dje_zW853JU4U_ejd.dje_zVW3QTCJLB6763FZ4DFCBJG6KYV2A_ejd.Invoke(dje_zPNM7NYHC_ejd);
		}
		public int ImageCount()
		{
			if (dje_zW853JU4U_ejd == null)
			{
				return 0;
			}
			return dje_zW853JU4U_ejd.dje_zQS8947KU2TNAVN2CXLPTEGKVNNRQ_ejd.Invoke(dje_zPNM7NYHC_ejd);
		}
		/// <summary>
		/// ImageFillColor through ImageWidth take no arguments, so every result describes state
		/// held for dje_zPNM7NYHC_ejd rather than an image chosen in this call.
		/// </summary>
		public int ImageFillColor()
		{
			if (dje_zW853JU4U_ejd == null)
			{
				return 0;
			}
			return dje_zW853JU4U_ejd.dje_zZNNQ6BBV94XGGQ7K586YF3ANV9AZNLVTFX_ejd.Invoke(dje_zPNM7NYHC_ejd);
		}
		public int ImageHeight()
		{
			if (dje_zW853JU4U_ejd == null)
			{
				return 0;
			}
			return dje_zW853JU4U_ejd.dje_zDE2DNJ4SC8J6MNA8SFMT7SATSKUA_ejd.Invoke(dje_zPNM7NYHC_ejd);
		}
		public int ImageHorizontalResolution()
		{
			if (dje_zW853JU4U_ejd == null)
			{
				return 0;
			}
			return dje_zW853JU4U_ejd.dje_zJS7FQ6HWBST8GBZTLCHJX8ALGSPVMSXJSZ_ejd.Invoke(dje_zPNM7NYHC_ejd);
		}
		public int ImageResolutionUnits()
		{
			if (dje_zW853JU4U_ejd == null)
			{
				return 0;
			}
			return dje_zW853JU4U_ejd.dje_zNJKX7JTWYHWHL4A8LNZQQ7W4P5RT6E8832_ejd.Invoke(dje_zPNM7NYHC_ejd);
		}
		public int ImageType()
		{
			if (dje_zW853JU4U_ejd == null)
			{
				return 0;
			}
			return dje_zW853JU4U_ejd.dje_zNWKHL2MNNZS7KYUZHESSHAMQPV7A_ejd.Invoke(dje_zPNM7NYHC_ejd);
		}
		public int ImageVerticalResolution()
		{
			if (dje_zW853JU4U_ejd == null)
			{
				return 0;
			}
			return dje_zW853JU4U_ejd.dje_zLA5LBQZUEDL6TWH3WPNPEV2289LQDEC4BS_ejd.Invoke(dje_zPNM7NYHC_ejd);
		}
		public int ImageWidth()
		{
			if (dje_zW853JU4U_ejd == null)
			{
				return 0;
			}
			return dje_zW853JU4U_ejd.dje_zWHAWSXZ4EWY4G3WJMXM79WJEB3GA_ejd.Invoke(dje_zPNM7NYHC_ejd);
		}
		/// <summary>
		/// FileName is forwarded as given with both option ints; any handling of a missing or
		/// unreadable file is left to the native call.
		/// </summary>
		public int ImportEMFFromFile(string FileName, int FontOptions, int GeneralOptions)
		{
			if (dje_zW853JU4U_ejd == null)
			{
				return 0;
			}
			return dje_zW853JU4U_ejd.dje_z6FQRPUCGGH8FSGSZAT3JHWPX3MZL945TCW_ejd.Invoke(dje_zPNM7NYHC_ejd, FileName, FontOptions, GeneralOptions);
		}
		/// <summary>
		/// StartPage and PageCount are passed as given, and the guard's 0 cannot be told apart from
		/// a native result of 0.
		/// </summary>
		public int InsertPages(int StartPage, int PageCount)
		{
			if (dje_zW853JU4U_ejd == null)
			{
				return 0;
			}
			return dje_zW853JU4U_ejd.dje_z4HABMXUB4DGYN5CC98L9H5KJMQUQ_ejd.Invoke(dje_zPNM7NYHC_ejd, StartPage, PageCount);
		}
		/// <summary>
		/// Position and NewColumnCount are forwarded after TableID in that order; InsertTableRows
		/// follows the same shape for rows.
		/// </summary>
		public int InsertTableColumns(int TableID, int Position, int NewColumnCount)
		{
			if (dje_zW853JU4U_ejd == null)
			{
				return 0;
			}
			return dje_zW853JU4U_ejd.dje_zJFFS89AKTM4EH3V276ZWW4EMCWY8YGSMAA_ejd.Invoke(dje_zPNM7NYHC_ejd, TableID, Position, NewColumnCount);
		}
		public int InsertTableRows(int TableID, int Position, int NewRowCount)
		{
			if (dje_zW853JU4U_ejd == null)
			{
				return 0;
			}
			return dje_zW853JU4U_ejd.dje_zCAAHGAMJUH75ACHE3DM2TQXLSAVQBHCEKX_ejd.Invoke(dje_zPNM7NYHC_ejd, TableID, Position, NewRowCount);
		}
		public int IsAnnotFormField(int Index)
		{
			if (dje_zW853JU4U_ejd == null)
			{
				return 0;
			}
			return dje_zW853JU4U_ejd.dje_zUFNC8HC6S2A8GCPRBQP2KQKLEHHU9KCNTVBAGTT5_ejd.Invoke(dje_zPNM7NYHC_ejd, Index);
		}
		public int IsLinearized()
		{
			if (dje_zW853JU4U_ejd == null)
			{
				return 0;
			}
			return dje_zW853JU4U_ejd.dje_zKTKY8XXLXUVGJ3B466GX66RK9S3GNEMFWCFHX582_ejd.Invoke(dje_zPNM7NYHC_ejd);
		}
		public int IsTaggedPDF()
		{
			if (dje_zW853JU4U_ejd == null)
			{
				return 0;
			}
			return dje_zW853JU4U_ejd.dje_zJ56D6LJNZ3CKFMKWRFV2JTLVMLUTQE59C2_ejd.Invoke(dje_zPNM7NYHC_ejd);
		}
		/// <summary>
		/// Takes only dje_zPNM7NYHC_ejd, so it reports on state kept for that value rather than on
		/// a call passed in.
		/// </summary>
		public int LastErrorCode()
		{
			if (dje_zW853JU4U_ejd == null)
			{
				return 0;
			}
			return dje_zW853JU4U_ejd.dje_zP7PQU2J59R6KMJHN9GY5HR96FTEA_ejd.Invoke(dje_zPNM7NYHC_ejd);
		}
		public string LastRenderError()
		{
			if (dje_zW853JU4U_ejd == null)
			{
				return string.Empty;
			}
			return dje_zY72Y4TF8_ejd(dje_zW853JU4U_ejd.dje_zM3WUWGPGQ5C6RGPEDQBB4QD64EGAXVHPZQ_ejd.Invoke(dje_zPNM7NYHC_ejd));
		}
		/// <summary>
		/// This method and LibraryVersionEx return string.Empty when dje_zW853JU4U_ejd is null,
		/// which makes that case visible to callers that expect text.
		/// </summary>
		public string LibraryVersion()
		{
			if (dje_zW853JU4U_ejd == null)
			{
				return string.Empty;
			}
			return dje_zY72Y4TF8_ejd(dje_zW853JU4U_ejd.dje_zNSKVLT68QWDU6CJD6QJ6WB7WSVTQ_ejd.Invoke(dje_zPNM7NYHC_ejd));
		}
		public string LibraryVersionEx()
		{
			if (dje_zW853JU4U_ejd == null)
			{
				return string.Empty;
			}
			return dje_zY72Y4TF8_ejd(dje_zW853JU4U_ejd.dje_z5QYLBC337JYK59C93MTWBSCMQA5ANYYJEX_ejd.Invoke(dje_zPNM7NYHC_ejd));
		}
		public string LicenseInfo()
		{
			if (dje_zW853JU4U_ejd == null)
			{
				return string.Empty;
			}
			return dje_zY72Y4TF8_ejd(dje_zW853JU4U_ejd.dje_z2A8AWR32YNDHLYRZK5YBZWFYFGAQ_ejd.Invoke(dje_zPNM7NYHC_ejd));
		}
		/// <summary>
		/// All four arguments are forwarded in declared order, with Password placed between the
		/// input and output file names.
		/// </summary>
		public int LinearizeFile(string InputFileName, string Password, string OutputFileName, int Options)
		{
			if (dje_zW853JU4U_ejd == null)
			{
				return 0;
			}
			return dje_zW853JU4U_ejd.dje_z4DMH8ANUAL694R79A9KE948FK2MH8F38JGPFZLBR_ejd.Invoke(dje_zPNM7NYHC_ejd, InputFileName, Password, OutputFileName, Options);
		}
		/// <summary>
		/// DPI travels as a double and Options as an int, exactly as given.
		/// </summary>
		public int LoadFromCanvasDC(double DPI, int Options)
		{
			if (dje_zW853JU4U_ejd == null)
			{
				return 0;
			}
			return dje_zW853JU4U_ejd.dje_z3EJBQQTK69VWH9W5WN2PEKHHCY2U8RJAWW_ejd.Invoke(dje_zPNM7NYHC_ejd, DPI, Options);
		}
		/// <summary>
		/// This is the file-path counterpart of LoadFromString: the path and Password go straight
		/// to the native call.
		/// </summary>
		public int LoadFromFile(string FileName, string Password)
		{
			if (dje_zW853JU4U_ejd == null)
			{
				return 0;
			}
			return dje_zW853JU4U_ejd.dje_zE4MT58RUHRA9URJUJKF236VR2VQA_ejd.Invoke(dje_zPNM7NYHC_ejd, FileName, Password);
		}
		/// <summary>
		/// Hands the bytes over in four native steps while Source is pinned. It obtains a buffer
		/// for Source.Length bytes, passes it the pinned address and length, runs the load with the
		/// buffer and Password, then passes the buffer back.
		/// </summary>
		public int LoadFromString(byte[] Source, string Password)
		{
			if (dje_zW853JU4U_ejd == null)
			{
				return 0;
			}
			// Pinning keeps the garbage collector from moving Source while native code holds the
			// address from AddrOfPinnedObject.
			GCHandle pinned = GCHandle.Alloc(Source, GCHandleType.Pinned);
			// With a 500-byte Source this call receives 500; a null Source throws
			// NullReferenceException when Length is read.
			IntPtr buffer = dje_zW853JU4U_ejd.dje_zHMEGEEQYRY68P55HH9BETNUGQFZA_ejd.Invoke(dje_zPNM7NYHC_ejd, Source.Length);
			dje_zW853JU4U_ejd.dje_zZL4PV3MUB5CD73PVSM3WSL9MMZUA_ejd.Invoke(dje_zPNM7NYHC_ejd, buffer, pinned.AddrOfPinnedObject(), Source.Length);
			// The result is stored before the buffer is given back, so it can still be returned
			// after the remaining steps.
			int result = dje_zW853JU4U_ejd.dje_zERF65V9NP7C7G3AZQP9W5A8G8JJQ_ejd.Invoke(dje_zPNM7NYHC_ejd, buffer, Password);
			// Receives the same pointer the earlier call returned, and only after the load step
			// has used it.
			dje_zW853JU4U_ejd.dje_z86QHQJ3FLRK7M6P7RYKCXEZDYDPA_ejd.Invoke(dje_zPNM7NYHC_ejd, buffer);
			// The pin is released last, once no native step still needs the source address.
			pinned.Free();
			return result;
		}
		public int LoadState()
		{
			if (dje_zW853JU4U_ejd == null)
			{
				return 0;
			}
			return dje_zW853JU4U_ejd.dje_zA7DVMJ8VEJDS3MDMZZBH9VXCCFAA_ejd.Invoke(dje_zPNM7NYHC_ejd);
		}
		/// <summary>
		/// DocumentID is forwarded without a check on this side.
		/// </summary>
		public int MergeDocument(int DocumentID)
		{
			if (dje_zW853JU4U_ejd == null)
			{
				return 0;
			}
			return dje_zW853JU4U_ejd.dje_zJLXUPGEFSDHKF8WD4UUAX32A3XWQ_ejd.Invoke(dje_zPNM7NYHC_ejd, DocumentID);
		}
		public int MergeFileList(string ListName, string OutputFileName)
		{
			if (dje_zW853JU4U_ejd == null)
			{
				return 0;
			}
			return dje_zW853JU4U_ejd.dje_zMCP9G3MQ2WKE8C8QVD5QW4ETFRXQ_ejd.Invoke(dje_zPNM7NYHC_ejd, ListName, OutputFileName);
		}
		/// <summary>
		/// Takes the same arguments as MergeFileList but uses its own delegate; the caller picks
		/// which one to use.
		/// </summary>
		public int MergeFileListFast(string ListName, string OutputFileName)
		{
			if (dje_zW853JU4U_ejd == null)
			{
				return 0;
			}
			return dje_zW853JU4U_ejd.dje_z84LNV9EZ3ZT9AAYCVWKKH99LDYMN34RP82_ejd.Invoke(dje_zPNM7NYHC_ejd, ListName, OutputFileName);
		}
		/// <summary>
		/// Three paths are forwarded positionally, so swapping FirstFileName and SecondFileName
		/// changes what the native call receives.
		/// </summary>
		public int MergeFiles(string FirstFileName, string SecondFileName, string OutputFileName)
		{
			if (dje_zW853JU4U_ejd == null)
			{
				return 0;
			}
			return dje_zW853JU4U_ejd.dje_z4A3LCCYXU33STRKP2XHDUCYEHBBQ_ejd.Invoke(dje_zPNM7NYHC_ejd, FirstFileName, SecondFileName, OutputFileName);
		}
		/// <summary>
		/// The range runs from (FirstRow, FirstColumn) to (LastRow, LastColumn). For rows 2 to 3
		/// and columns 1 to 4, the call passes TableID, 2, 1, 3, 4 in that order.
		/// </summary>
		public int MergeTableCells(int TableID, int FirstRow, int FirstColumn, int LastRow, int LastColumn)
		{
			if (dje_zW853JU4U_ejd == null)
			{
				return 0;
			}
			return dje_zW853JU4U_ejd.dje_z4SHMPSVKEPDZJRKZ83TC92RVEAP87USK6Z_ejd.Invoke(dje_zPNM7NYHC_ejd, TableID, FirstRow, FirstColumn, LastRow, LastColumn);
		}
		public int MoveContentStream(int FromPosition, int ToPosition)
		{
			if (dje_zW853JU4U_ejd == null)
			{
				return 0;
			}
			return dje_zW853JU4U_ejd.dje_zQNW6WZUE6SHWM8E6FGM6DHFHU2NXXHLJJX_ejd.Invoke(dje_zPNM7NYHC_ejd, FromPosition, ToPosition);
		}
		/// <summary>
		/// OutlineID is passed before SiblingID; MoveOutlineBefore uses the same order with its own
		/// delegate.
		/// </summary>
		public int MoveOutlineAfter(int OutlineID, int SiblingID)
		{
			if (dje_zW853JU4U_ejd == null)
			{
				return 0;
			}
			return dje_zW853JU4U_ejd.dje_zX4ZCGQ86CV3W3JX966LG674QDTNEHEW96X_ejd.Invoke(dje_zPNM7NYHC_ejd, OutlineID, SiblingID);
		}
		public int MoveOutlineBefore(int OutlineID, int SiblingID)
		{
			if (dje_zW853JU4U_ejd == null)
			{
				return 0;
			}
			return dje_zW853JU4U_ejd.dje_zQ8VPJWLXCGXLARKXRJ4MVVLSDR667PXADX_ejd.Invoke(dje_zPNM7NYHC_ejd, OutlineID, SiblingID);
		}
		public int MovePage(int NewPosition)
		{
			if (dje_zW853JU4U_ejd == null)
			{
				return 0;
			}
			return dje_zW853JU4U_ejd.dje_zQKDVMH349A87QGCN57TA6AHDFE9Q_ejd.Invoke(dje_zPNM7NYHC_ejd, NewPosition);
		}
		public int MovePath(double NewX, double NewY)
		{
			if (dje_zW853JU4U_ejd == null)
			{
				return 0;
			}
			return dje_zW853JU4U_ejd.dje_zXEATTPJVD7828K7XQYETCFEYGLEA_ejd.Invoke(dje_zPNM7NYHC_ejd, NewX, NewY);
		}
		/// <summary>
		/// MultScaleBy is forwarded as a double, so a value such as 2.0 arrives unchanged and any
		/// rules on it are applied natively.
		/// </summary>
		public int MultiplyScale(double MultScaleBy)
		{
			if (dje_zW853JU4U_ejd == null)
			{
				return 0;
			}
			return dje_zW853JU4U_ejd.dje_zF6S7MCMRX2LH9JJMBXJ9BAW54VPA_ejd.Invoke(dje_zPNM7NYHC_ejd, MultScaleBy);
		}
		/// <summary>
		/// Unlike NewFormField, this takes an Index ahead of Title and FieldType.
		/// </summary>
		public int NewChildFormField(int Index, string Title, int FieldType)
		{
			if (dje_zW853JU4U_ejd == null)
			{
				return 0;
			}
			return dje_zW853JU4U_ejd.dje_zAYQV3YESWA2NGC3M9DMSKV8WPVG2ETTM6Z_ejd.Invoke(dje_zPNM7NYHC_ejd, Index, Title, FieldType);
		}
		public int NewContentStream()
		{
			if (dje_zW853JU4U_ejd == null)
			{
				return 0;
			}
			return dje_zW853JU4U_ejd.dje_z6AGDZF4F5Y8T3EE487PYBK2ERHW6EACUBQ_ejd.Invoke(dje_zPNM7NYHC_ejd);
		}
		public string NewCustomPrinter(string OriginalPrinterName)
		{
			if (dje_zW853JU4U_ejd == null)
			{
				return string.Empty;
			}
			return dje_zY72Y4TF8_ejd(dje_zW853JU4U_ejd.dje_zS8LZB2ZG7HQSSBQJ2R8QV45ZH22T36MB9X_ejd.Invoke(dje_zPNM7NYHC_ejd, OriginalPrinterName));
		}
		/// <summary>
		/// Seven values go across in declared order: DestPage, Zoom and DestType, then Left, Top,
		/// Right and Bottom as doubles.
		/// </summary>
		public int NewDestination(int DestPage, int Zoom, int DestType, double Left, double Top, double Right, double Bottom)
		{
			if (dje_zW853JU4U_ejd == null)
			{
				return 0;
			}
			return dje_zW853JU4U_ejd.dje_z5RZ2663PBJG8L8KLATPHNQTQCZHA_ejd.Invoke(dje_zPNM7NYHC_ejd, DestPage, Zoom, DestType, Left, Top, Right, Bottom);
		}
		public int NewDocument()
		{
			if (dje_zW853JU4U_ejd == null)
			{
				return 0;
			}
			return dje_zW853JU4U_ejd.dje_zM7EYJGS45N9P468A3PA8G52EBAJQ_ejd.Invoke(dje_zPNM7NYHC_ejd);
		}
		public int NewFormField(string Title, int FieldType)
		{
			if (dje_zW853JU4U_ejd == null)
			{
				return 0;
			}
			return dje_zW853JU4U_ejd.dje_zPU494T2FRF67BVU23TSYHTQF883Q_ejd.Invoke(dje_zPNM7NYHC_ejd, Title, FieldType);
		}
		public int NewInternalPrinterObject(int Options)
		{
			if (dje_zW853JU4U_ejd == null)
			{
				return 0;
			}
			return dje_zW853JU4U_ejd.dje_zRSSGDVKWDBLRT8QH7DP9SFB3Z6DMRT9BVA_ejd.Invoke(dje_zPNM7NYHC_ejd, Options);
		}
		public int NewNamedDestination(string DestName, int DestID)
		{
			if (dje_zW853JU4U_ejd == null)
			{
				return 0;
			}
			return dje_zW853JU4U_ejd.dje_zTFRBVM37FQTV2FCEEXSA2FWZ69PW5CHVAZ_ejd.Invoke(dje_zPNM7NYHC_ejd, DestName, DestID);
		}
		public int NewOptionalContentGroup(string GroupName)
		{
			if (dje_zW853JU4U_ejd == null)
			{
				return 0;
			}
			return dje_zW853JU4U_ejd.dje_zGYG379HHYZRXSTAYSXQT8E3XT2XN3NHMPQ_ejd.Invoke(dje_zPNM7NYHC_ejd, GroupName);
		}
		/// <summary>
		/// Parent, Title, DestPage and DestPosition are forwarded in that order, with DestPosition
		/// as a double.
		/// </summary>
		public int NewOutline(int Parent, string Title, int DestPage, double DestPosition)
		{
			if (dje_zW853JU4U_ejd == null)
			{
				return 0;
			}
			return dje_zW853JU4U_ejd.dje_z38JYX9YM3K9FNPTNRLNNCU926SWQ_ejd.Invoke(dje_zPNM7NYHC_ejd, Parent, Title, DestPage, DestPosition);
		}
		public int NewPage()
		{
			if (dje_zW853JU4U_ejd == null)
			{
				return 0;
			}
			return dje_zW853JU4U_ejd.dje_zBM5VWKCYNK7QT2EY4GFCYX3WWYSQ_ejd.Invoke(dje_zPNM7NYHC_ejd);
		}
		/// <summary>
		/// Takes the same DPI and Options pair as LoadFromCanvasDC but goes through its own
		/// delegate.
		/// </summary>
		public int NewPageFromCanvasDC(double DPI, int Options)
		{
			if (dje_zW853JU4U_ejd == null)
			{
				return 0;
			}
			return dje_zW853JU4U_ejd.dje_zAKWTQDDR4AVM34MT9K6GPRNGDNSAQWSQ9A_ejd.Invoke(dje_zPNM7NYHC_ejd, DPI, Options);
		}
		public int NewPages(int PageCount)
		{
			if (dje_zW853JU4U_ejd == null)
			{
				return 0;
			}
			return dje_zW853JU4U_ejd.dje_zDKPSWA9GJUKSNS4APHZKU7T2VAUQ_ejd.Invoke(dje_zPNM7NYHC_ejd, PageCount);
		}
		public int NewPostScriptXObject(string PS)
		{
			if (dje_zW853JU4U_ejd == null)
			{
				return 0;
			}
			return dje_zW853JU4U_ejd.dje_zSXS3DEGZEQZN93ZDBG9YXAFTXNTJF44YUS_ejd.Invoke(dje_zPNM7NYHC_ejd, PS);
		}
		/// <summary>
		/// Twelve arguments are forwarded positionally: the name, the start point and colour, the
		/// end point and colour, then Extend. No range checks are done here on the colour values.
		/// </summary>
		public int NewRGBAxialShader(string ShaderName, double StartX, double StartY, double StartRed, double StartGreen, double StartBlue, double EndX, double EndY, double EndRed, double EndGreen, double EndBlue, int Extend)
		{
			if (dje_zW853JU4U_ejd == null)
			{
				return 0;
			}
			return dje_zW853JU4U_ejd.dje_zAS4NLGRN3L5RH9GQQTPBQP34YT6UVLS65PPMMHJV_ejd.Invoke(dje_zPNM7NYHC_ejd, ShaderName, StartX, StartY, StartRed, StartGreen, StartBlue, EndX, EndY, EndRed, EndGreen, EndBlue, Extend);
		}
		/// <summary>
		/// This is the file-path counterpart of NewSignProcessFromString.
		/// </summary>
		public int NewSignProcessFromFile(string InputFile, string Password)
		{
			if (dje_zW853JU4U_ejd == null)
			{
				return 0;
			}
			return dje_zW853JU4U_ejd.dje_zM8G3T26V8RP3RDZX3L336UNW9U29QHCFGA_ejd.Invoke(dje_zPNM7NYHC_ejd, InputFile, Password);
		}
		/// <summary>
		/// Reuses the same pin, buffer, copy and release delegates as LoadFromString in the same
		/// order; only the step that consumes the buffer differs.
		/// </summary>
		public int NewSignProcessFromString(byte[] Source, string Password)
		{
			if (dje_zW853JU4U_ejd == null)
			{
				return 0;
			}
			GCHandle pinned = GCHandle.Alloc(Source, GCHandleType.Pinned);
			IntPtr buffer = dje_zW853JU4U_ejd.dje_zHMEGEEQYRY68P55HH9BETNUGQFZA_ejd.Invoke(dje_zPNM7NYHC_ejd, Source.Length);
			dje_zW853JU4U_ejd.dje_zZL4PV3MUB5CD73PVSM3WSL9MMZUA_ejd.Invoke(dje_zPNM7NYHC_ejd, buffer, pinned.AddrOfPinnedObject(), Source.Length);
			// This is the one delegate in the sequence that differs from LoadFromString, and it
			// receives the filled buffer and Password.
			int result = dje_zW853JU4U_ejd.dje_zYCM84REGH4W3XD97UMYERSJCCLBRGHFCFX_ejd.Invoke(dje_zPNM7NYHC_ejd, buffer, Password);
			dje_zW853JU4U_ejd.dje_z86QHQJ3FLRK7M6P7RYKCXEZDYDPA_ejd.Invoke(dje_zPNM7NYHC_ejd, buffer);
			// The pin is freed only after the buffer has been passed back, matching the order used
			// in LoadFromString.
			pinned.Free();
			return result;
		}
		/// <summary>
		/// Unlike NewOutline, this passes no destination page or position.
		/// </summary>
		public int NewStaticOutline(int Parent, string Title)
		{
			if (dje_zW853JU4U_ejd == null)
			{
				return 0;
			}
			return dje_zW853JU4U_ejd.dje_z943CUUMV63JFUB4SYZ48DFGY29YRRL6GFZ_ejd.Invoke(dje_zPNM7NYHC_ejd, Parent, Title);
		}
		public int NewTilingPatternFromCapturedPage(string PatternName, int CaptureID)
		{
			if (dje_zW853JU4U_ejd == null)
			{
				return 0;
			}
			return dje_zW853JU4U_ejd.dje_zTAJW2WP8HSYRYS7GERRVEGTKYG4E73RP66RUDXY5GHCFGX2_ejd.Invoke(dje_zPNM7NYHC_ejd, PatternName, CaptureID);
		}
		/// <summary>
		/// The NoEmbedFontList methods keep no state on this side; each forwards to its own
		/// delegate, and any list they share lives behind dje_zPNM7NYHC_ejd.
		/// </summary>
		public int NoEmbedFontListAdd(string FontName)
		{
			if (dje_zW853JU4U_ejd == null)
			{
				return 0;
			}
			return dje_zW853JU4U_ejd.dje_zN2N8TFCCGDYK7FGMJACFLBAUYEESP5UPHZ_ejd.Invoke(dje_zPNM7NYHC_ejd, FontName);
		}
		public int NoEmbedFontListCount()
		{
			if (dje_zW853JU4U_ejd == null)
			{
				return 0;
			}
			return dje_zW853JU4U_ejd.dje_zQK4TNCE8XV3AHQ35XFRS73HUJJ4J96PHSZ_ejd.Invoke(dje_zPNM7NYHC_ejd);
		}
		/// <summary>
		/// Index is unchecked here; NoEmbedFontListCount gives the count to bound it.
		/// </summary>
		public string NoEmbedFontListGet(int Index)
		{
			if (dje_zW853JU4U_ejd == null)
			{
				return string.Empty;
			}
			return dje_zY72Y4TF8_ejd(dje_zW853JU4U_ejd.dje_zUW73MS2DPYG4S76NU8627LVJMJTPWSPH2S_ejd.Invoke(dje_zPNM7NYHC_ejd, Index));
		}
		public int NoEmbedFontListRemoveAll()
		{
			if (dje_zW853JU4U_ejd == null)
			{
				return 0;
			}
			return dje_zW853JU4U_ejd.dje_z44MGTNL7ER78V5UP44WRNQYKNTPTQ33FPGWH3MVX_ejd.Invoke(dje_zPNM7NYHC_ejd);
		}
		/// <summary>
		/// Removal by position; NoEmbedFontListRemoveName below removes by FontName through a
		/// separate delegate.
		/// </summary>
		public int NoEmbedFontListRemoveIndex(int Index)
		{
			if (dje_zW853JU4U_ejd == null)
			{
				return 0;
			}
			return dje_zW853JU4U_ejd.dje_zAAH3AZ4FYPF25L4LH66C6WT6YCZ8TXEYYX_ejd.Invoke(dje_zPNM7NYHC_ejd, Index);
		}
		public int NoEmbedFontListRemoveName(string FontName)
		{
			if (dje_zW853JU4U_ejd == null)
			{
				return 0;
			}
			return dje_zW853JU4U_ejd.dje_zSHUSRHEBVK39MWHSRMBL2TWBYD9ZYS23J2_ejd.Invoke(dje_zPNM7NYHC_ejd, FontName);
		}
		public int NormalizePage(int NormalizeOptions)
		{
			if (dje_zW853JU4U_ejd == null)
			{
				return 0;
			}
			return dje_zW853JU4U_ejd.dje_zM3V8UHB2JZWCR354T78MFQ47UV6A_ejd.Invoke(dje_zPNM7NYHC_ejd, NormalizeOptions);
		}
		public int OpenOutline(int OutlineID)
		{
			if (dje_zW853JU4U_ejd == null)
			{
				return 0;
			}
			return dje_zW853JU4U_ejd.dje_zKSPDG8WUXSXRCHKXHS7FFGDLU5XA_ejd.Invoke(dje_zPNM7NYHC_ejd, OutlineID);
		}
		public int OptionalContentGroupCount()
		{
			if (dje_zW853JU4U_ejd == null)
			{
				return 0;
			}
			return dje_zW853JU4U_ejd.dje_z4NQUB843ENQLNRWZTLJZAVS3V3F2VSWMJQ_ejd.Invoke(dje_zPNM7NYHC_ejd);
		}
		public int OutlineCount()
		{
			if (dje_zW853JU4U_ejd == null)
			{
				return 0;
			}
			return dje_zW853JU4U_ejd.dje_zHC82JQ35FELNF2BH7FZ59CCDEHQQ_ejd.Invoke(dje_zPNM7NYHC_ejd);
		}
		/// <summary>
		/// The title comes back through dje_zY72Y4TF8_ejd, and it is string.Empty when
		/// dje_zW853JU4U_ejd is null.
		/// </summary>
		public string OutlineTitle(int OutlineID)
		{
			if (dje_zW853JU4U_ejd == null)
			{
				return string.Empty;
			}
			return dje_zY72Y4TF8_ejd(dje_zW853JU4U_ejd.dje_zV7NZVG4SXZUQYTF4E74WEPRZQ2VQ_ejd.Invoke(dje_zPNM7NYHC_ejd, OutlineID));
		}
		/// <summary>
		/// A 0 here can come from the null guard as well as from the native call.
		/// </summary>
		public int PageCount()
		{
			if (dje_zW853JU4U_ejd == null)
			{
				return 0;
			}
			return dje_zW853JU4U_ejd.dje_zWCW8RFB9X84XZY8XLQ4AP7Z3JRNA_ejd.Invoke(dje_zPNM7NYHC_ejd);
		}
	}
}
