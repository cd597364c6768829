/*
 * Exposes native calls as public methods of PDFLibrary. Each method first checks
 * dje_zW853JU4U_ejd; if it is set, the method forwards its arguments to one member of that object,
 * with dje_zPNM7NYHC_ejd prepended as the first argument. If dje_zW853JU4U_ejd is null, every
 * method returns a fixed fallback (0, 0.0, string.Empty, an empty byte array or IntPtr.Zero) and
 * calls nothing, so callers cannot tell that case from a native zero or empty result. String
 * results pass through dje_zY72Y4TF8_ejd before returning. Byte-array results come from a pointer
 * call, then a separate length call on the same handle, then a managed copy.
 */
using System;
using System.Runtime.InteropServices;

namespace DebenuPDFLibraryDLL1212
{
	public partial class PDFLibrary
	{
		public byte[] EndSignProcessToString(int SignProcessID)
		{
			// When the field is unset, neither native call runs, not even the length call. The
			// caller gets a zero-length array, which looks the same as a native result of zero
			// bytes.
			if (dje_zW853JU4U_ejd == null)
			{
				return new byte[0];
			}
			// The pointer call receives the handle and SignProcessID, but the length call that
			// follows receives only the handle. The byte count therefore comes from state held
			// behind dje_zPNM7NYHC_ejd after this call, which is why the two calls sit back to
			// back with nothing in between.
			IntPtr dataPointer = dje_zW853JU4U_ejd.dje_zEU8UWUZNNMD269JPMUSPETZCFQYPAK7WGQ_ejd(dje_zPNM7NYHC_ejd,SignProcessID);
			// Example: if this returns 1200, a 1200-byte array is allocated and bytes 0 through
			// 1199 are copied from dataPointer into it.
			int dataLength = dje_zW853JU4U_ejd.dje_zWXGVRDXRCP2PQWAV36UY5V43K7CHCUVGSZ_ejd(dje_zPNM7NYHC_ejd);
			byte[] data = new byte[dataLength];
			// Marshal.Copy copies from unmanaged memory into the freshly allocated managed array.
			// The returned bytes are a separate copy and do not point back at the native buffer.
			System.Runtime.InteropServices.Marshal.Copy(dataPointer,data,0,dataLength);
			return data;
		}
		public byte[] ExtractFilePageContentToString(string InputFileName,string Password,int Page)
		{
			if (dje_zW853JU4U_ejd == null)
			{
				return new byte[0];
			}
			// Uses the same pointer-then-length sequence as EndSignProcessToString. Here the
			// pointer call takes a file name, password and page number directly instead of an ID.
			IntPtr dataPointer = dje_zW853JU4U_ejd.dje_z2TML4NHGEQHSY66ZR9ZV76RL2FT4BF8ELQ_ejd(dje_zPNM7NYHC_ejd,InputFileName,Password,Page);
			// This is the same length call every byte-array wrapper uses. It is tied to this
			// method's result only because it runs immediately after the pointer call above.
			int dataLength = dje_zW853JU4U_ejd.dje_zWXGVRDXRCP2PQWAV36UY5V43K7CHCUVGSZ_ejd(dje_zPNM7NYHC_ejd);
			byte[] data = new byte[dataLength];
			System.Runtime.InteropServices.Marshal.Copy(dataPointer,data,0,dataLength);
			return data;
		}
		public string ExtractFilePageText(string InputFileName,string Password,int Page,int Options)
		{
			if (dje_zW853JU4U_ejd == null)
			{
				return string.Empty;
			}
			// The raw native return value is handed to dje_zY72Y4TF8_ejd, and its result is what
			// the caller receives. On the null path, string.Empty is returned without calling it.
			return dje_zY72Y4TF8_ejd(dje_zW853JU4U_ejd.dje_zS7XXA2N29RC935G5JEM9K5V7URPZBXSGFX_ejd(dje_zPNM7NYHC_ejd,InputFileName,Password,Page,Options));
		}
		public int ExtractFilePageTextBlocks(string InputFileName,string Password,int Page,int Options)
		{
			if (dje_zW853JU4U_ejd == null)
			{
				return 0;
			}
			// The native int is returned unchanged, so a 0 from the native side and a 0 from the
			// null check above look identical to the caller.
			return dje_zW853JU4U_ejd.dje_zS4JNKR23WJUATZDA5NBJYJFPPTHK77VLW2_ejd(dje_zPNM7NYHC_ejd,InputFileName,Password,Page,Options);
		}
		public int ExtractFilePages(string InputFileName,string Password,string OutputFileName,string RangeList)
		{
			if (dje_zW853JU4U_ejd == null)
			{
				return 0;
			}
			// The four string arguments go through in declared order. RangeList is forwarded as
			// given, with no parsing or validation here.
			return dje_zW853JU4U_ejd.dje_z2WHUTQYY4SZMBVM5ZU96LBAPNJF5Z3LKDW_ejd(dje_zPNM7NYHC_ejd,InputFileName,Password,OutputFileName,RangeList);
		}
		public int ExtractFilePagesEx(string InputFileName,string Password,string OutputFileName,string RangeList,int Options)
		{
			if (dje_zW853JU4U_ejd == null)
			{
				return 0;
			}
			// Adds an Options int after RangeList. This calls its own native member rather than
			// delegating to ExtractFilePages.
			return dje_zW853JU4U_ejd.dje_zNNJ34W555WWLEN6J5U7AWEDV7J2ZE6NTJZ_ejd(dje_zPNM7NYHC_ejd,InputFileName,Password,OutputFileName,RangeList,Options);
		}
		public int ExtractPageRanges(string RangeList)
		{
			if (dje_zW853JU4U_ejd == null)
			{
				return 0;
			}
			// RangeList is the only argument besides the handle, and no range checking happens in
			// managed code.
			return dje_zW853JU4U_ejd.dje_zAGPLA8WFG7FUYZJBYDAA6TJFHA78LQQZ5A_ejd(dje_zPNM7NYHC_ejd,RangeList);
		}
		public int ExtractPageTextBlocks(int ExtractOptions)
		{
			if (dje_zW853JU4U_ejd == null)
			{
				return 0;
			}
			return dje_zW853JU4U_ejd.dje_z9LWAPKV78AC4RE4ZNEU7U529UUB672ULGQ_ejd(dje_zPNM7NYHC_ejd,ExtractOptions);
		}
		public int ExtractPages(int StartPage,int PageCount)
		{
			if (dje_zW853JU4U_ejd == null)
			{
				return 0;
			}
			// StartPage and PageCount are forwarded as they are, so a zero or negative PageCount
			// reaches the native call unchecked.
			return dje_zW853JU4U_ejd.dje_zV7T9GDP6SGDW9DGRHAX9BBTLP4QA_ejd(dje_zPNM7NYHC_ejd,StartPage,PageCount);
		}
		public int FileListCount(string ListName)
		{
			if (dje_zW853JU4U_ejd == null)
			{
				return 0;
			}
			// ListName is passed straight through. The same ListName string is what FileListItem
			// takes to address entries of this list.
			return dje_zW853JU4U_ejd.dje_zX794U48DTS9Q2KJYWWYUX69U3QKQ_ejd(dje_zPNM7NYHC_ejd,ListName);
		}
		public string FileListItem(string ListName,int Index)
		{
			if (dje_zW853JU4U_ejd == null)
			{
				return string.Empty;
			}
			// Index is not compared with FileListCount(ListName) here, so any bounds handling is
			// left to the native call.
			return dje_zY72Y4TF8_ejd(dje_zW853JU4U_ejd.dje_zUU4K76U8M4YE7BLQUBRCM26K56QQ_ejd(dje_zPNM7NYHC_ejd,ListName,Index));
		}
		public int FindFonts()
		{
			if (dje_zW853JU4U_ejd == null)
			{
				return 0;
			}
			// Takes nothing but the handle and returns the native int unchanged.
			return dje_zW853JU4U_ejd.dje_zTX3S84QKATTDD7BH27KJ2BUH6N3A_ejd(dje_zPNM7NYHC_ejd);
		}
		public int FindFormFieldByTitle(string Title)
		{
			if (dje_zW853JU4U_ejd == null)
			{
				return 0;
			}
			return dje_zW853JU4U_ejd.dje_zE6AWLTY8N4EXDS4SCF26UHUPPASTJNBN6Q_ejd(dje_zPNM7NYHC_ejd,Title);
		}
		public int FindImages()
		{
			if (dje_zW853JU4U_ejd == null)
			{
				return 0;
			}
			return dje_zW853JU4U_ejd.dje_zZR7SPE94CL5YUVBPAU9JQFJ4RRGQ_ejd(dje_zPNM7NYHC_ejd);
		}
		public int FitImage(double Left,double Top,double Width,double Height,int HAlign,int VAlign,int Rotate)
		{
			if (dje_zW853JU4U_ejd == null)
			{
				return 0;
			}
			// All seven values are forwarded positionally. Left, Top, Width and Height are all
			// double, so swapping two of them at a call site still compiles.
			return dje_zW853JU4U_ejd.dje_zELWS5P4PXQRHGV43P8ZES4LZZBEA_ejd(dje_zPNM7NYHC_ejd,Left,Top,Width,Height,HAlign,VAlign,Rotate);
		}
		public int FitRotatedTextBox(double Left,double Top,double Width,double Height,double Angle,string Text,int Options)
		{
			if (dje_zW853JU4U_ejd == null)
			{
				return 0;
			}
			// Compared with FitTextBox, the only extra parameter is Angle, placed between Height
			// and Text in both this signature and the native call.
			return dje_zW853JU4U_ejd.dje_zPX5539RYEVRU356HCZKGRETCVZGPN7WD5VPU75C4_ejd(dje_zPNM7NYHC_ejd,Left,Top,Width,Height,Angle,Text,Options);
		}
		public int FitTextBox(double Left,double Top,double Width,double Height,string Text,int Options)
		{
			if (dje_zW853JU4U_ejd == null)
			{
				return 0;
			}
			return dje_zW853JU4U_ejd.dje_zJAQ86BW68ZE3MZY2GSMBGZLTST3R7K8ULW_ejd(dje_zPNM7NYHC_ejd,Left,Top,Width,Height,Text,Options);
		}
		public int FlattenAnnot(int Index,int Options)
		{
			if (dje_zW853JU4U_ejd == null)
			{
				return 0;
			}
			// Index and Options go through in that order. No check here ties Index to any count of
			// annotations.
			return dje_zW853JU4U_ejd.dje_zZHGSRHBUB2UJJEPBUTN4EZYPYF49R9APJS_ejd(dje_zPNM7NYHC_ejd,Index,Options);
		}
		public int FlattenFormField(int Index)
		{
			if (dje_zW853JU4U_ejd == null)
			{
				return 0;
			}
			return dje_zW853JU4U_ejd.dje_zTZ6S9TMYUKVPRXVHX2AE2DKMZTNKBBDB6A_ejd(dje_zPNM7NYHC_ejd,Index);
		}
		public int FontCount()
		{
			if (dje_zW853JU4U_ejd == null)
			{
				return 0;
			}
			// Returns the native count as given, or 0 when the field is unset.
			return dje_zW853JU4U_ejd.dje_zDEDL26VRKTUSKTLHES24N8HBCE6Q_ejd(dje_zPNM7NYHC_ejd);
		}
		public string FontFamily()
		{
			if (dje_zW853JU4U_ejd == null)
			{
				return string.Empty;
			}
			// Takes only the handle. As with every string wrapper, the native result goes through
			// dje_zY72Y4TF8_ejd.
			return dje_zY72Y4TF8_ejd(dje_zW853JU4U_ejd.dje_zTSEFBXM5A99K9HGDAHAF3348Z3GA_ejd(dje_zPNM7NYHC_ejd));
		}
		public int FontHasKerning()
		{
			if (dje_zW853JU4U_ejd == null)
			{
				return 0;
			}
			// The result is an int rather than a bool, so callers see the native value directly
			// and get 0 on the fallback path.
			return dje_zW853JU4U_ejd.dje_zPM3VQK98JBYGQQHV5HSTUZAMGXMUUVV9U8DCGR8T_ejd(dje_zPNM7NYHC_ejd);
		}
		public string FontName()
		{
			if (dje_zW853JU4U_ejd == null)
			{
				return string.Empty;
			}
			return dje_zY72Y4TF8_ejd(dje_zW853JU4U_ejd.dje_zHD5WDEJ35HCR43NSPML6V39ZYQ7A_ejd(dje_zPNM7NYHC_ejd));
		}
		public string FontReference()
		{
			if (dje_zW853JU4U_ejd == null)
			{
				return string.Empty;
			}
			return dje_zY72Y4TF8_ejd(dje_zW853JU4U_ejd.dje_z7LY6QZJ37LJDHYTESMEPJLAS958Q_ejd(dje_zPNM7NYHC_ejd));
		}
		public int FontSize()
		{
			if (dje_zW853JU4U_ejd == null)
			{
				return 0;
			}
			return dje_zW853JU4U_ejd.dje_z5SC8L29ZB6WUSXC6WF8VXLH54CAQ_ejd(dje_zPNM7NYHC_ejd);
		}
		public int FontType()
		{
			if (dje_zW853JU4U_ejd == null)
			{
				return 0;
			}
			return dje_zW853JU4U_ejd.dje_zS5YRWK5B86PPG2NACRP5XF7UUB6A_ejd(dje_zPNM7NYHC_ejd);
		}
		public int FormFieldCount()
		{
			if (dje_zW853JU4U_ejd == null)
			{
				return 0;
			}
			return dje_zW853JU4U_ejd.dje_zJFZCCKCRYWVGXWYNF52M657DGGTA_ejd(dje_zPNM7NYHC_ejd);
		}
		public int FormFieldHasParent(int Index)
		{
			if (dje_zW853JU4U_ejd == null)
			{
				return 0;
			}
			// Index is forwarded unchecked, and the int result is returned as the native side
			// produced it.
			return dje_zW853JU4U_ejd.dje_zJUETXPA38F3YZ7URKARWNSXUL7ETAPNLZ2_ejd(dje_zPNM7NYHC_ejd,Index);
		}
		public int FormFieldJavaScriptAction(int Index,string ActionType,string JavaScript)
		{
			if (dje_zW853JU4U_ejd == null)
			{
				return 0;
			}
			// ActionType and JavaScript are forwarded untouched; this wrapper does no escaping or
			// validation on either string.
			return dje_zW853JU4U_ejd.dje_zWGVE2SKQJ4YYXT7CUN59ABZGXA7K2VBUY3_ejd(dje_zPNM7NYHC_ejd,Index,ActionType,JavaScript);
		}
		public int FormFieldWebLinkAction(int Index,string ActionType,string Link)
		{
			if (dje_zW853JU4U_ejd == null)
			{
				return 0;
			}
			// Same shape as FormFieldJavaScriptAction, with Link in place of JavaScript and a
			// different native member.
			return dje_zW853JU4U_ejd.dje_zR24R6DV56V8SPQ4HTK2BAVCHBBH3Z2FUUS_ejd(dje_zPNM7NYHC_ejd,Index,ActionType,Link);
		}
		public int GetActionDest(int ActionID)
		{
			if (dje_zW853JU4U_ejd == null)
			{
				return 0;
			}
			// ActionID is passed through as an int. The ID given to this method, GetActionType and
			// GetActionURL is the same kind of value.
			return dje_zW853JU4U_ejd.dje_zWZ3S68XEWGP4NT8TQXLGM2TTDFTA_ejd(dje_zPNM7NYHC_ejd,ActionID);
		}
		public string GetActionType(int ActionID)
		{
			if (dje_zW853JU4U_ejd == null)
			{
				return string.Empty;
			}
			return dje_zY72Y4TF8_ejd(dje_zW853JU4U_ejd.dje_z4KKPS32ZVLCY57T7HHGVXEM6JVZQ_ejd(dje_zPNM7NYHC_ejd,ActionID));
		}
		public string GetActionURL(int ActionID)
		{
			if (dje_zW853JU4U_ejd == null)
			{
				return string.Empty;
			}
			return dje_zY72Y4TF8_ejd(dje_zW853JU4U_ejd.dje_z7TYCU9WAF4YMTVC7368M8A2Q9G4Q_ejd(dje_zPNM7NYHC_ejd,ActionID));
		}
		public string GetAnalysisInfo(int AnalysisID,int AnalysisItem)
		{
			if (dje_zW853JU4U_ejd == null)
			{
				return string.Empty;
			}
			// Both AnalysisID and AnalysisItem are forwarded. The pair selects which value the
			// native call returns as text.
			return dje_zY72Y4TF8_ejd(dje_zW853JU4U_ejd.dje_zAUPGUHNKCD5S3CW2FZ2HML5ERNQQ_ejd(dje_zPNM7NYHC_ejd,AnalysisID,AnalysisItem));
		}
		public int GetAnnotActionID(int Index)
		{
			if (dje_zW853JU4U_ejd == null)
			{
				return 0;
			}
			return dje_zW853JU4U_ejd.dje_z4Y6JWQ88KGDBKXTFVL7TVVE5FHJP9GNPWX_ejd(dje_zPNM7NYHC_ejd,Index);
		}
		public double GetAnnotDblProperty(int Index,int Tag)
		{
			if (dje_zW853JU4U_ejd == null)
			{
				// The int literal 0 converts implicitly to 0.0 for this double return.
				return 0;
			}
			return dje_zW853JU4U_ejd.dje_zM3HS487AQA29BVYVYGAPH48QJN979DCHXQG39C3Z_ejd(dje_zPNM7NYHC_ejd,Index,Tag);
		}
		public int GetAnnotDest(int Index)
		{
			if (dje_zW853JU4U_ejd == null)
			{
				return 0;
			}
			return dje_zW853JU4U_ejd.dje_zRA4QH55BCVB8HM4RW9XUTPEL76WXDEKHWX_ejd(dje_zPNM7NYHC_ejd,Index);
		}
		public string GetAnnotEmbeddedFileName(int Index,int Options)
		{
			if (dje_zW853JU4U_ejd == null)
			{
				return string.Empty;
			}
			// Index and Options go to the native call, and the text result goes through
			// dje_zY72Y4TF8_ejd.
			return dje_zY72Y4TF8_ejd(dje_zW853JU4U_ejd.dje_zHL2WXYBZQR95KAA284G7XTHLZUY3Y84UW2CRKXC4_ejd(dje_zPNM7NYHC_ejd,Index,Options));
		}
		public int GetAnnotEmbeddedFileToFile(int Index,int Options,string FileName)
		{
			if (dje_zW853JU4U_ejd == null)
			{
				return 0;
			}
			// Writes to FileName on the native side. The managed method only passes the name and
			// returns the int result.
			return dje_zW853JU4U_ejd.dje_zPRZMHPPPBLDYQ3VRRRYFDJF99ZK862U3CQBTRYA8_ejd(dje_zPNM7NYHC_ejd,Index,Options,FileName);
		}
		public byte[] GetAnnotEmbeddedFileToString(int Index,int Options)
		{
			if (dje_zW853JU4U_ejd == null)
			{
				return new byte[0];
			}
			// Follows the pointer-then-length sequence. Index and Options reach only the pointer
			// call, and the shared length call that follows gets only the handle.
			IntPtr dataPointer = dje_zW853JU4U_ejd.dje_zMLB5CKQEC3TUKZ2F7VCUM9W4ENP2J7RU9AV7ME3T_ejd(dje_zPNM7NYHC_ejd,Index,Options);
			int dataLength = dje_zW853JU4U_ejd.dje_zWXGVRDXRCP2PQWAV36UY5V43K7CHCUVGSZ_ejd(dje_zPNM7NYHC_ejd);
			byte[] data = new byte[dataLength];
			System.Runtime.InteropServices.Marshal.Copy(dataPointer,data,0,dataLength);
			return data;
		}
		public int GetAnnotIntProperty(int Index,int Tag)
		{
			if (dje_zW853JU4U_ejd == null)
			{
				return 0;
			}
			return dje_zW853JU4U_ejd.dje_zQ2MYAA8CF3X3FGE95QHA6TH8P3KNG35V9GJV78AB_ejd(dje_zPNM7NYHC_ejd,Index,Tag);
		}
		public int GetAnnotQuadCount(int Index)
		{
			if (dje_zW853JU4U_ejd == null)
			{
				return 0;
			}
			// Returns the native count. It is not used to bound QuadNumber in GetAnnotQuadPoints.
			return dje_zW853JU4U_ejd.dje_z2LQ2NDKBJSBJ4V28S29V5R6P6B4UQV6V3SKEPC2Z_ejd(dje_zPNM7NYHC_ejd,Index);
		}
		public double GetAnnotQuadPoints(int Index,int QuadNumber,int PointNumber)
		{
			if (dje_zW853JU4U_ejd == null)
			{
				return 0;
			}
			// Three ints select one value: annotation Index, QuadNumber and PointNumber. All three
			// are forwarded unchecked, and the result comes back as a double.
			return dje_zW853JU4U_ejd.dje_zM3HS487AQA29BVYVYGAPH48QJVMWJM959VDBKB5Y_ejd(dje_zPNM7NYHC_ejd,Index,QuadNumber,PointNumber);
		}
		public int GetAnnotSoundToFile(int Index,int Options,string SoundFileName)
		{
			if (dje_zW853JU4U_ejd == null)
			{
				return 0;
			}
			// This is the file-writing counterpart of GetAnnotSoundToString: it returns an int,
			// whereas the other returns the bytes.
			return dje_zW853JU4U_ejd.dje_zBRPQ7U8SW4FCSMBJPN2BASCUPQYC7AHCXWTR6SDKJBBKXFA_ejd(dje_zPNM7NYHC_ejd,Index,Options,SoundFileName);
		}
		public byte[] GetAnnotSoundToString(int Index,int Options)
		{
			if (dje_zW853JU4U_ejd == null)
			{
				return new byte[0];
			}
			// Same sequence as the other byte-array wrappers: a pointer from this call, then a
			// byte count from the handle-only length call.
			IntPtr dataPointer = dje_zW853JU4U_ejd.dje_z2R89GQMGCAULLJMWMUCZXTDYSVMVTTB5X4URYY9WYL4D76A_ejd(dje_zPNM7NYHC_ejd,Index,Options);
			int dataLength = dje_zW853JU4U_ejd.dje_zWXGVRDXRCP2PQWAV36UY5V43K7CHCUVGSZ_ejd(dje_zPNM7NYHC_ejd);
			byte[] data = new byte[dataLength];
			System.Runtime.InteropServices.Marshal.Copy(dataPointer,data,0,dataLength);
			return data;
		}
		public string GetAnnotStrProperty(int Index,int Tag)
		{
			if (dje_zW853JU4U_ejd == null)
			{
				return string.Empty;
			}
			// Tag picks the property, and the native result goes through dje_zY72Y4TF8_ejd like
			// other string wrappers.
			return dje_zY72Y4TF8_ejd(dje_zW853JU4U_ejd.dje_zHL2WXYBZQR95KAA284G7XTHLZQP4NJWRER7VJQDM_ejd(dje_zPNM7NYHC_ejd,Index,Tag));
		}
		public double GetBarcodeWidth(double NominalWidth,string Text,int Barcode)
		{
			if (dje_zW853JU4U_ejd == null)
			{
				return 0;
			}
			// NominalWidth, Text and Barcode go through together, and the double result is
			// computed on the native side.
			return dje_zW853JU4U_ejd.dje_z4PEF3YA2S96NQSV9QNFV33UKNYDSTQ2TQAGM4323_ejd(dje_zPNM7NYHC_ejd,NominalWidth,Text,Barcode);
		}
		public string GetBaseURL()
		{
			if (dje_zW853JU4U_ejd == null)
			{
				return string.Empty;
			}
			return dje_zY72Y4TF8_ejd(dje_zW853JU4U_ejd.dje_zNAGCU7XDLQKZTBLEWTK4GZ6ZEFEA_ejd(dje_zPNM7NYHC_ejd));
		}
		public int GetCSDictEPSG(int CSDictID)
		{
			if (dje_zW853JU4U_ejd == null)
			{
				return 0;
			}
			// CSDictID is the only argument besides the handle, and the native int is returned
			// unchanged.
			return dje_zW853JU4U_ejd.dje_zHCHXZLVY8RCF9GALTYFZVA2NACBMRRQDDDX5AAZZ_ejd(dje_zPNM7NYHC_ejd,CSDictID);
		}
		public int GetCSDictType(int CSDictID)
		{
			if (dje_zW853JU4U_ejd == null)
			{
				return 0;
			}
			return dje_zW853JU4U_ejd.dje_zTYGBH74B453Y6KNJPCFL2R369YQ2L93Q9X_ejd(dje_zPNM7NYHC_ejd,CSDictID);
		}
		public string GetCSDictWKT(int CSDictID)
		{
			if (dje_zW853JU4U_ejd == null)
			{
				return string.Empty;
			}
			// Uses the same CSDictID as GetCSDictEPSG and GetCSDictType but returns text rather
			// than an int.
			return dje_zY72Y4TF8_ejd(dje_zW853JU4U_ejd.dje_zC86697GGSH796DHAUS2UZQPGFGHAKNXC4S_ejd(dje_zPNM7NYHC_ejd,CSDictID));
		}
		public IntPtr GetCanvasDC(int CanvasWidth,int CanvasHeight)
		{
			if (dje_zW853JU4U_ejd == null)
			{
				// This method returns IntPtr and falls back to IntPtr.Zero, while GetCanvasDCEx
				// returns int with a fallback of 0, so their results are different types.
				return IntPtr.Zero;
			}
			return dje_zW853JU4U_ejd.dje_zGTQ26QUTSTBD6M7LTN5RPFMZNVRKJKCENQ_ejd(dje_zPNM7NYHC_ejd,CanvasWidth,CanvasHeight);
		}
		public int GetCanvasDCEx(int CanvasWidth,int CanvasHeight,int ReferenceDC)
		{
			if (dje_zW853JU4U_ejd == null)
			{
				return 0;
			}
			// ReferenceDC is taken and passed as an int.
			return dje_zW853JU4U_ejd.dje_zBPSD2U7833APZPDCZP59WGEXVZFD4G9F8X_ejd(dje_zPNM7NYHC_ejd,CanvasWidth,CanvasHeight,ReferenceDC);
		}
		public string GetCatalogInformation(string Key)
		{
			if (dje_zW853JU4U_ejd == null)
			{
				return string.Empty;
			}
			// Key is forwarded verbatim; any lookup happens on the native side.
			return dje_zY72Y4TF8_ejd(dje_zW853JU4U_ejd.dje_z2AJ8MW4W2XE9VVXVL8DL5BLWSDJLL8T2YW_ejd(dje_zPNM7NYHC_ejd,Key));
		}
		public byte[] GetContentStreamToString()
		{
			if (dje_zW853JU4U_ejd == null)
			{
				return new byte[0];
			}
			// The pointer call receives only the handle, so in this method both native calls see
			// nothing but dje_zPNM7NYHC_ejd.
			IntPtr dataPointer = dje_zW853JU4U_ejd.dje_zPLC7PVYDTEZWSZW2H59YQT6Y6NQD8BUF2Q_ejd(dje_zPNM7NYHC_ejd);
			int dataLength = dje_zW853JU4U_ejd.dje_zWXGVRDXRCP2PQWAV36UY5V43K7CHCUVGSZ_ejd(dje_zPNM7NYHC_ejd);
			byte[] data = new byte[dataLength];
			System.Runtime.InteropServices.Marshal.Copy(dataPointer,data,0,dataLength);
			return data;
		}
		public string GetCustomInformation(string Key)
		{
			if (dje_zW853JU4U_ejd == null)
			{
				return string.Empty;
			}
			return dje_zY72Y4TF8_ejd(dje_zW853JU4U_ejd.dje_zFFFZSHSRPT2ZTD5FT3F7S9RK4RE9XHVAY3_ejd(dje_zPNM7NYHC_ejd,Key));
		}
		public string GetCustomKeys(int Location)
		{
			if (dje_zW853JU4U_ejd == null)
			{
				return string.Empty;
			}
			// Location is forwarded as an int code, and the text returned depends entirely on the
			// native side.
			return dje_zY72Y4TF8_ejd(dje_zW853JU4U_ejd.dje_zQSEBFA5MQ33QVM34LM5M5U8V9AFZXCGD5A_ejd(dje_zPNM7NYHC_ejd,Location));
		}
		public string GetDefaultPrinterName()
		{
			if (dje_zW853JU4U_ejd == null)
			{
				return string.Empty;
			}
			return dje_zY72Y4TF8_ejd(dje_zW853JU4U_ejd.dje_zJK88KDNXJPWHPCUMXRTGLLGTSTZUXCD9MZ_ejd(dje_zPNM7NYHC_ejd));
		}
		public string GetDestName(int DestID)
		{
			if (dje_zW853JU4U_ejd == null)
			{
				return string.Empty;
			}
			return dje_zY72Y4TF8_ejd(dje_zW853JU4U_ejd.dje_z3UFYZL7HXDN4VWG8558Z9TUP5W8Q_ejd(dje_zPNM7NYHC_ejd,DestID));
		}
		public int GetDestPage(int DestID)
		{
			if (dje_zW853JU4U_ejd == null)
			{
				return 0;
			}
			// DestID is the same value GetDestName, GetDestType and GetDestValue take, and each
			// one forwards it unchanged.
			return dje_zW853JU4U_ejd.dje_zX4HLA4P2EQUBEXXE8K32PDG87C4A_ejd(dje_zPNM7NYHC_ejd,DestID);
		}
		public int GetDestType(int DestID)
		{
			if (dje_zW853JU4U_ejd == null)
			{
				return 0;
			}
			return dje_zW853JU4U_ejd.dje_zPZPV6XVKHWDCLRK37ZFUHPGBHBRA_ejd(dje_zPNM7NYHC_ejd,DestID);
		}
		public double GetDestValue(int DestID,int ValueKey)
		{
			if (dje_zW853JU4U_ejd == null)
			{
				return 0;
			}
			// ValueKey selects which number is returned. The fallback 0 becomes 0.0.
			return dje_zW853JU4U_ejd.dje_zPD8FQP6SRYRZ9EERSGFB8N7WD5PA_ejd(dje_zPNM7NYHC_ejd,DestID,ValueKey);
		}
		public string GetDocJavaScript(string ActionType)
		{
			if (dje_zW853JU4U_ejd == null)
			{
				return string.Empty;
			}
			return dje_zY72Y4TF8_ejd(dje_zW853JU4U_ejd.dje_zRNNYPN4VNVLP2BU8HWHV2ACUWVYS3DW9D2_ejd(dje_zPNM7NYHC_ejd,ActionType));
		}
		public string GetDocumentFileName()
		{
			if (dje_zW853JU4U_ejd == null)
			{
				return string.Empty;
			}
			return dje_zY72Y4TF8_ejd(dje_zW853JU4U_ejd.dje_zMD3TLNQ3S8LQHCSDSDAGSYQDDBNQ_ejd(dje_zPNM7NYHC_ejd));
		}
		public int GetDocumentFileSize()
		{
			if (dje_zW853JU4U_ejd == null)
			{
				return 0;
			}
			// The size is returned as an int, exactly as the native call produces it.
			return dje_zW853JU4U_ejd.dje_z575M8XEWNV6Z4V5Y39WARUQ49B3A_ejd(dje_zPNM7NYHC_ejd);
		}
		public int GetDocumentID(int Index)
		{
			if (dje_zW853JU4U_ejd == null)
			{
				return 0;
			}
			// Index is forwarded unchecked, and the returned int is passed back as is.
			return dje_zW853JU4U_ejd.dje_z5KG6EVMHTTSGYJERB8XNGZQHYQGA_ejd(dje_zPNM7NYHC_ejd,Index);
		}
		public string GetDocumentIdentifier(int Part,int Options)
		{
			if (dje_zW853JU4U_ejd == null)
			{
				return string.Empty;
			}
			// Part and Options go through together, and the text result goes through
			// dje_zY72Y4TF8_ejd.
			return dje_zY72Y4TF8_ejd(dje_zW853JU4U_ejd.dje_zMB6JA448ZX8FDYSXTNR2WBQHWYRQ_ejd(dje_zPNM7NYHC_ejd,Part,Options));
		}
		public string GetDocumentMetadata()
		{
			if (dje_zW853JU4U_ejd == null)
			{
				return string.Empty;
			}
			return dje_zY72Y4TF8_ejd(dje_zW853JU4U_ejd.dje_zAZH7J8UPNVPZM8G7QDRJ2Y4PAEKQ_ejd(dje_zPNM7NYHC_ejd));
		}
		public int GetDocumentRepaired()
		{
			if (dje_zW853JU4U_ejd == null)
			{
				return 0;
			}
			return dje_zW853JU4U_ejd.dje_zWZYN5JFKL6YPVWWSQRTFTJNCYRJTAJY685BSVZML_ejd(dje_zPNM7NYHC_ejd);
		}
		public string GetDocumentResourceList()
		{
			if (dje_zW853JU4U_ejd == null)
			{
				return string.Empty;
			}
			return dje_zY72Y4TF8_ejd(dje_zW853JU4U_ejd.dje_zKNXJT7RU6DNTK566UWTSRLMFDBKQ_ejd(dje_zPNM7NYHC_ejd));
		}
		public int GetEmbeddedFileContentToFile(int Index,string FileName)
		{
			if (dje_zW853JU4U_ejd == null)
			{
				return 0;
			}
			// Returns the native int. The bytes themselves are written to FileName on the native
			// side.
			return dje_zW853JU4U_ejd.dje_zCSHJYHTJQCZ7JL4E23UUTYLFT3GHCPJM72_ejd(dje_zPNM7NYHC_ejd,Index,FileName);
		}
		public byte[] GetEmbeddedFileContentToString(int Index)
		{
			if (dje_zW853JU4U_ejd == null)
			{
				return new byte[0];
			}
			// Same pointer-then-length sequence as the annotation byte-array wrappers, with Index
			// reaching only the pointer call.
			IntPtr dataPointer = dje_zW853JU4U_ejd.dje_zVHLHEZNNQVQH3DR4PVDS99HN5QQ83PY9BW_ejd(dje_zPNM7NYHC_ejd,Index);
			int dataLength = dje_zW853JU4U_ejd.dje_zWXGVRDXRCP2PQWAV36UY5V43K7CHCUVGSZ_ejd(dje_zPNM7NYHC_ejd);
			byte[] data = new byte[dataLength];
			System.Runtime.InteropServices.Marshal.Copy(dataPointer,data,0,dataLength);
			return data;
		}
		public int GetEmbeddedFileID(int Index)
		{
			if (dje_zW853JU4U_ejd == null)
			{
				return 0;
			}
			return dje_zW853JU4U_ejd.dje_zY7FP3FUB5QKP6X2TA3QPENCGK7T5Z4WL32_ejd(dje_zPNM7NYHC_ejd,Index);
		}
		public int GetEmbeddedFileIntProperty(int Index,int Tag)
		{
			if (dje_zW853JU4U_ejd == null)
			{
				return 0;
			}
			// Tag selects which integer property of the embedded file at Index is returned.
			return dje_zW853JU4U_ejd.dje_z6B8EG4LWA3KPDGLDY4D87WHUZNWX56VSYW_ejd(dje_zPNM7NYHC_ejd,Index,Tag);
		}
		public string GetEmbeddedFileStrProperty(int Index,int Tag)
		{
			if (dje_zW853JU4U_ejd == null)
			{
				return string.Empty;
			}
			return dje_zY72Y4TF8_ejd(dje_zW853JU4U_ejd.dje_zCHG3ZNZ4KNHCXV3FDNKY9QUPE5498CQAYW_ejd(dje_zPNM7NYHC_ejd,Index,Tag));
		}
		public string GetEncryptionFingerprint()
		{
			if (dje_zW853JU4U_ejd == null)
			{
				return string.Empty;
			}
			return dje_zY72Y4TF8_ejd(dje_zW853JU4U_ejd.dje_z4ZJ9E3ZS7P6FVALFFX4H4NNS4FXYKUTL9Z_ejd(dje_zPNM7NYHC_ejd));
		}
		public string GetFileMetadata(string InputFileName,string Password)
		{
			if (dje_zW853JU4U_ejd == null)
			{
				return string.Empty;
			}
			// Takes an input file name and password directly, like ExtractFilePageText, and
			// returns the native result as text.
			return dje_zY72Y4TF8_ejd(dje_zW853JU4U_ejd.dje_zJEAMYPUSAXLNBG5FJT9UZ36CHQWQ_ejd(dje_zPNM7NYHC_ejd,InputFileName,Password));
		}
		public int GetFirstChildOutline(int OutlineID)
		{
			if (dje_zW853JU4U_ejd == null)
			{
				return 0;
			}
			// OutlineID is forwarded, and the int returned is passed back unchanged;
			// GetFirstOutline returns the same kind of int without an argument.
			return dje_zW853JU4U_ejd.dje_zCLWA3DYL2CEBQF4HZSMBY986Q9YTLG4RJ2_ejd(dje_zPNM7NYHC_ejd,OutlineID);
		}
		public int GetFirstOutline()
		{
			if (dje_zW853JU4U_ejd == null)
			{
				return 0;
			}
			return dje_zW853JU4U_ejd.dje_zG7AC8S2F2GACCT9P4HTRBN7UZ7QWV3UTVX_ejd(dje_zPNM7NYHC_ejd);
		}
		public int GetFontEncoding()
		{
			if (dje_zW853JU4U_ejd == null)
			{
				return 0;
			}
			return dje_zW853JU4U_ejd.dje_zTA6PJUGLP9KTGUBKBYPA7HCSASEPASG3US_ejd(dje_zPNM7NYHC_ejd);
		}
		public int GetFontFlags(int FontFlagItemID)
		{
			if (dje_zW853JU4U_ejd == null)
			{
				return 0;
			}
			// FontFlagItemID is forwarded as an int code and the native int is returned.
			return dje_zW853JU4U_ejd.dje_zGFTR3XG4HHQ92KPNSPLDHJU93R7Q_ejd(dje_zPNM7NYHC_ejd,FontFlagItemID);
		}
		public int GetFontID(int Index)
		{
			if (dje_zW853JU4U_ejd == null)
			{
				return 0;
			}
			// Index is not compared with FontCount() here, so bounds are left to the native call.
			return dje_zW853JU4U_ejd.dje_z3E987FYN3T6HEVKA2FUGHQK59EBA_ejd(dje_zPNM7NYHC_ejd,Index);
		}
	}
}
