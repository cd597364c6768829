/*
 * Exposes a run of PDFLibrary query methods, named Get..., covering fonts, form fields, form
 * fonts, HTML text measurement, image lists, image page counts, measure dictionaries and named
 * destinations. Each method forwards to the object held in dje_zW853JU4U_ejd. Every method first
 * checks that field for null and, when it is null, returns a neutral default (0, 0.0, String.Empty
 * or an empty byte array) without making any call. Otherwise it passes dje_zPNM7NYHC_ejd first,
 * followed by the caller's arguments unchanged. Int and double results come back as is, string
 * results pass through dje_zY72Y4TF8_ejd, and two methods move raw bytes across a pointer. No
 * method here assigns either field; they are only read.
 */
using System;
using System.Runtime.InteropServices;

namespace DebenuPDFLibraryDLL1212
{
	public partial class PDFLibrary
	{
		/// <summary>
		/// The null guard returns 0, the same value the forwarded call can return, so a 0 here does
		/// not by itself show that the native call ran.
		/// </summary>
		public int GetFontIsEmbedded()
		{
			if(dje_zW853JU4U_ejd == null)
			{
				return 0;
			}
			 return dje_zW853JU4U_ejd.dje_zVRTKWMQLUTT6XEQ2XCQHAPPWULPQ4H4DAZ_ejd(dje_zPNM7NYHC_ejd);
		}

		

		
		/// <summary>
		/// Like GetFontIsEmbedded, it takes no argument beyond dje_zPNM7NYHC_ejd, so two calls can
		/// differ only if state reached through that value, or on the native side, changed between
		/// them.
		/// </summary>
		public int GetFontIsSubsetted()
		{
			if(dje_zW853JU4U_ejd == null)
			{
				return 0;
			}
			 return dje_zW853JU4U_ejd.dje_z7SQRKZ7HFLCKRQZW7K3VQWV2JLAY9APNW9DH636QK5C4TGZ_ejd(dje_zPNM7NYHC_ejd);
		}

		

		
		/// <summary>
		/// MetricType goes through with no range test, so what an unknown value returns is decided
		/// entirely by the callee.
		/// </summary>
		public int GetFontMetrics(int MetricType)
		{
			if(dje_zW853JU4U_ejd == null)
			{
				return 0;
			}
			 return dje_zW853JU4U_ejd.dje_zGGF6Y8XJL4KZQNUVHC6ZFJ3E7LPV559GK2_ejd(dje_zPNM7NYHC_ejd, MetricType);
		}

		

		
		public int GetFontObjectNumber()
		{
			if(dje_zW853JU4U_ejd == null)
			{
				return 0;
			}
			 return dje_zW853JU4U_ejd.dje_z4QZG2T2B2C7JAA7583VEPSG8XDCS9KBVY2_ejd(dje_zPNM7NYHC_ejd);
		}

		

		
		/// <summary>
		/// Index and the TriggerEvent string are both forwarded untouched. A null TriggerEvent is
		/// not replaced here, so its handling rests on how the callee's parameter is marshalled.
		/// </summary>
		public int GetFormFieldActionID(int Index, string TriggerEvent)
		{
			if(dje_zW853JU4U_ejd == null)
			{
				return 0;
			}
			 return dje_zW853JU4U_ejd.dje_zMV69WANNZC6DSHWA4SA8T32UNYFELPD9DA_ejd(dje_zPNM7NYHC_ejd, Index, TriggerEvent);
		}

		

		
		/// <summary>
		/// Index is forwarded as given. This wrapper does no bounds test of its own, and the same
		/// holds for every Index-taking getter below.
		/// </summary>
		public int GetFormFieldAlignment(int Index)
		{
			if(dje_zW853JU4U_ejd == null)
			{
				return 0;
			}
			 return dje_zW853JU4U_ejd.dje_zW4GQBJGPBHP26Y7HPKLRTYSMCNT6LCBTWW_ejd(dje_zPNM7NYHC_ejd, Index);
		}

		

		
		public int GetFormFieldAnnotFlags(int Index)
		{
			if(dje_zW853JU4U_ejd == null)
			{
				return 0;
			}
			 return dje_zW853JU4U_ejd.dje_z5NXBDMJ28MUVKYJJ3NQKUNCQYYJTR92NZZZNWJ2Q_ejd(dje_zPNM7NYHC_ejd, Index);
		}

		

		
		/// <summary>
		/// ColorComponent picks which single component comes back, so a full colour takes one call
		/// per component. On a null library object this returns 0.0, which cannot be told apart
		/// from a forwarded 0.0.
		/// </summary>
		public double GetFormFieldBackgroundColor(int Index, int ColorComponent)
		{
			if(dje_zW853JU4U_ejd == null)
			{
				return 0.0;
			}
			 return dje_zW853JU4U_ejd.dje_zD73YKE7ZAG8W29PVX297HP67WNMD74GWPQ_ejd(dje_zPNM7NYHC_ejd, Index, ColorComponent);
		}

		

		
		/// <summary>
		/// Reports an int for the same Index that GetFormFieldBackgroundColor reads one double
		/// component at a time. The two are separate native calls, with no caching between them.
		/// </summary>
		public int GetFormFieldBackgroundColorType(int Index)
		{
			if(dje_zW853JU4U_ejd == null)
			{
				return 0;
			}
			 return dje_zW853JU4U_ejd.dje_zZBN4PGWLGKHNRX24EJW5LJ7XDDFUWNH6XW_ejd(dje_zPNM7NYHC_ejd, Index);
		}

		

		
		/// <summary>
		/// Same shape as GetFormFieldBackgroundColor, with Index and ColorComponent forwarded in
		/// that order to a different native method.
		/// </summary>
		public double GetFormFieldBorderColor(int Index, int ColorComponent)
		{
			if(dje_zW853JU4U_ejd == null)
			{
				return 0.0;
			}
			 return dje_zW853JU4U_ejd.dje_zWDWRL6XU4FXXV8B8K2C5JD4YMRBZFDPKHX_ejd(dje_zPNM7NYHC_ejd, Index, ColorComponent);
		}

		

		
		public int GetFormFieldBorderColorType(int Index)
		{
			if(dje_zW853JU4U_ejd == null)
			{
				return 0;
			}
			 return dje_zW853JU4U_ejd.dje_zJAF44WRNQGX37TZCY8GXZP56K8GVM8XHW3_ejd(dje_zPNM7NYHC_ejd, Index);
		}

		

		
		/// <summary>
		/// PropKey is an int key passed straight through; which keys exist, and what an unknown one
		/// yields, is not decided here.
		/// </summary>
		public double GetFormFieldBorderProperty(int Index, int PropKey)
		{
			if(dje_zW853JU4U_ejd == null)
			{
				return 0.0;
			}
			 return dje_zW853JU4U_ejd.dje_zFQRKTNM7W2CHTSTFVVHKN9ZT9S29J2ETZX_ejd(dje_zPNM7NYHC_ejd, Index, PropKey);
		}

		

		
		public int GetFormFieldBorderStyle(int Index)
		{
			if(dje_zW853JU4U_ejd == null)
			{
				return 0;
			}
			 return dje_zW853JU4U_ejd.dje_zX4KYS7VX9MFJPLSQKJ3XP96H6LAFG48RWW_ejd(dje_zPNM7NYHC_ejd, Index);
		}

		

		
		/// <summary>
		/// Edge selects one bound per call, so reading all four edges of a field means four calls,
		/// each repeating the null check.
		/// </summary>
		public double GetFormFieldBound(int Index, int Edge)
		{
			if(dje_zW853JU4U_ejd == null)
			{
				return 0.0;
			}
			 return dje_zW853JU4U_ejd.dje_zXS6HD59X78PXB8KKBA95CEMPA7BHJXY982_ejd(dje_zPNM7NYHC_ejd, Index, Edge);
		}

		

		
		/// <summary>
		/// String results are never returned raw. The native return value is handed to
		/// dje_zY72Y4TF8_ejd and whatever that yields is returned. The null path skips both and
		/// returns String.Empty.
		/// </summary>
		public string GetFormFieldCaption(int Index)
		{
			if(dje_zW853JU4U_ejd == null)
			{
				return String.Empty;
			}
			 return dje_zY72Y4TF8_ejd(dje_zW853JU4U_ejd.dje_zWUAH7WPCLP8YP2GTQ5MMH945Q8VF7QGLK2_ejd(dje_zPNM7NYHC_ejd, Index));
		}

		

		
		/// <summary>
		/// Differs from GetFormFieldCaption only by StringType, which is forwarded to a separate
		/// native method rather than interpreted here.
		/// </summary>
		public string GetFormFieldCaptionEx(int Index, int StringType)
		{
			if(dje_zW853JU4U_ejd == null)
			{
				return String.Empty;
			}
			 return dje_zY72Y4TF8_ejd(dje_zW853JU4U_ejd.dje_zY7BCS5DLMGN2TYKJ56RSQAXEQEFKRDWTSX_ejd(dje_zPNM7NYHC_ejd, Index, StringType));
		}

		

		
		public int GetFormFieldCheckStyle(int Index)
		{
			if(dje_zW853JU4U_ejd == null)
			{
				return 0;
			}
			 return dje_zW853JU4U_ejd.dje_zLFBKZDT7JHJGZEAEHNZU9PWEGX8E6S2F5A_ejd(dje_zPNM7NYHC_ejd, Index);
		}

		

		
		/// <summary>
		/// Same string path as GetFormFieldCaption: native call, then dje_zY72Y4TF8_ejd.
		/// </summary>
		public string GetFormFieldChildTitle(int Index)
		{
			if(dje_zW853JU4U_ejd == null)
			{
				return String.Empty;
			}
			 return dje_zY72Y4TF8_ejd(dje_zW853JU4U_ejd.dje_zPDVZ6HQKSL4HYH8VXRB5HBV5KVQ62FBLSA_ejd(dje_zPNM7NYHC_ejd, Index));
		}

		

		
		public int GetFormFieldChoiceType(int Index)
		{
			if(dje_zW853JU4U_ejd == null)
			{
				return 0;
			}
			 return dje_zW853JU4U_ejd.dje_zJZJ4J7DCZJBTBFY5Q8Y2XQLWEUSAAQC8RX_ejd(dje_zPNM7NYHC_ejd, Index);
		}

		

		
		public double GetFormFieldColor(int Index, int ColorComponent)
		{
			if(dje_zW853JU4U_ejd == null)
			{
				return 0.0;
			}
			 return dje_zW853JU4U_ejd.dje_zT373UMNZ8PX8SQB4AYARHV8BXE6D2ZQ6UA_ejd(dje_zPNM7NYHC_ejd, Index, ColorComponent);
		}

		

		
		/// <summary>
		/// Returns the forwarded int unchanged; no conversion to bool happens here, so callers
		/// compare the raw value themselves.
		/// </summary>
		public int GetFormFieldComb(int Index)
		{
			if(dje_zW853JU4U_ejd == null)
			{
				return 0;
			}
			 return dje_zW853JU4U_ejd.dje_zPX7J5AG3RKKZ3TUAVXL8XNTHMAP4KUW7BA_ejd(dje_zPNM7NYHC_ejd, Index);
		}

		

		
		public string GetFormFieldDefaultValue(int Index)
		{
			if(dje_zW853JU4U_ejd == null)
			{
				return String.Empty;
			}
			 return dje_zY72Y4TF8_ejd(dje_zW853JU4U_ejd.dje_zRLQEJSSDVUQCZ6LAECHM7DLAMHZM2S3VN3_ejd(dje_zPNM7NYHC_ejd, Index));
		}

		

		
		public string GetFormFieldDescription(int Index)
		{
			if(dje_zW853JU4U_ejd == null)
			{
				return String.Empty;
			}
			 return dje_zY72Y4TF8_ejd(dje_zW853JU4U_ejd.dje_zP79V649AT6WWJPEQ4GPW8K73MVXD8TPFXS_ejd(dje_zPNM7NYHC_ejd, Index));
		}

		

		
		public int GetFormFieldFlags(int Index)
		{
			if(dje_zW853JU4U_ejd == null)
			{
				return 0;
			}
			 return dje_zW853JU4U_ejd.dje_zT4CQZJQNJE3L5H4S3LYWK7JVYFGR6453C2_ejd(dje_zPNM7NYHC_ejd, Index);
		}

		

		
		public string GetFormFieldFontName(int Index)
		{
			if(dje_zW853JU4U_ejd == null)
			{
				return String.Empty;
			}
			 return dje_zY72Y4TF8_ejd(dje_zW853JU4U_ejd.dje_zGCMJC99EM4ZHZF69GGTT3PGJ7NBLYFE6BA_ejd(dje_zPNM7NYHC_ejd, Index));
		}

		

		
		/// <summary>
		/// ActionType is a string key sent alongside Index. The result then goes through
		/// dje_zY72Y4TF8_ejd like the other string getters.
		/// </summary>
		public string GetFormFieldJavaScript(int Index, string ActionType)
		{
			if(dje_zW853JU4U_ejd == null)
			{
				return String.Empty;
			}
			 return dje_zY72Y4TF8_ejd(dje_zW853JU4U_ejd.dje_zEAK3QPJU2CLLERBDZZSHP8ETF6YLYHQ9WS_ejd(dje_zPNM7NYHC_ejd, Index, ActionType));
		}

		

		
		/// <summary>
		/// A caller walking kids reads this count and then asks GetFormFieldKidTempIndex for
		/// SubIndex values within it. Nothing in this class enforces that range.
		/// </summary>
		public int GetFormFieldKidCount(int Index)
		{
			if(dje_zW853JU4U_ejd == null)
			{
				return 0;
			}
			 return dje_zW853JU4U_ejd.dje_zXQAH84J7MPWLV9MQBQ9LRPHB9W3VMF2B2S_ejd(dje_zPNM7NYHC_ejd, Index);
		}

		

		
		/// <summary>
		/// Index and SubIndex are forwarded in that order; the value returned is whatever int the
		/// callee gives back for that pair.
		/// </summary>
		public int GetFormFieldKidTempIndex(int Index, int SubIndex)
		{
			if(dje_zW853JU4U_ejd == null)
			{
				return 0;
			}
			 return dje_zW853JU4U_ejd.dje_z7H99WQCNT6EV5EHBVLULUEYK8AXE9DF9VG5KF4DB_ejd(dje_zPNM7NYHC_ejd, Index, SubIndex);
		}

		

		
		public int GetFormFieldMaxLen(int Index)
		{
			if(dje_zW853JU4U_ejd == null)
			{
				return 0;
			}
			 return dje_zW853JU4U_ejd.dje_zQS2ST4U7U5QF5539RSERYCZBZG2LKQQBZZ_ejd(dje_zPNM7NYHC_ejd, Index);
		}

		

		
		public int GetFormFieldNoExport(int Index)
		{
			if(dje_zW853JU4U_ejd == null)
			{
				return 0;
			}
			 return dje_zW853JU4U_ejd.dje_zT9XCCEFAUQXD7BU5AJ6SD88CS7HAQCDZHA_ejd(dje_zPNM7NYHC_ejd, Index);
		}

		

		
		/// <summary>
		/// Returns the forwarded int directly. Its numbering base is set by the callee, not
		/// adjusted here.
		/// </summary>
		public int GetFormFieldPage(int Index)
		{
			if(dje_zW853JU4U_ejd == null)
			{
				return 0;
			}
			 return dje_zW853JU4U_ejd.dje_z4JHUUD2UGZDPVY4SJYN4CSSP23TRFJDTN3_ejd(dje_zPNM7NYHC_ejd, Index);
		}

		

		
		public int GetFormFieldPrintable(int Index)
		{
			if(dje_zW853JU4U_ejd == null)
			{
				return 0;
			}
			 return dje_zW853JU4U_ejd.dje_zPL26FUJQD3Z7N93X2RVFWPYEMSVZHM73XX_ejd(dje_zPNM7NYHC_ejd, Index);
		}

		

		
		public int GetFormFieldReadOnly(int Index)
		{
			if(dje_zW853JU4U_ejd == null)
			{
				return 0;
			}
			 return dje_zW853JU4U_ejd.dje_z467RAEAJYP95D3555MP7LDQGLMJCVALFFW_ejd(dje_zPNM7NYHC_ejd, Index);
		}

		

		
		public int GetFormFieldRequired(int Index)
		{
			if(dje_zW853JU4U_ejd == null)
			{
				return 0;
			}
			 return dje_zW853JU4U_ejd.dje_zUZZE5V3ZUZTTQ2QL7976A6KLPHRPFYLCGX_ejd(dje_zPNM7NYHC_ejd, Index);
		}

		

		
		/// <summary>
		/// Key is a string forwarded with Index; the text that comes back is converted by
		/// dje_zY72Y4TF8_ejd.
		/// </summary>
		public string GetFormFieldRichTextString(int Index, string Key)
		{
			if(dje_zW853JU4U_ejd == null)
			{
				return String.Empty;
			}
			 return dje_zY72Y4TF8_ejd(dje_zW853JU4U_ejd.dje_zEUWEFJY3NWSY4WQSR6GHXPPZM6QEMV2QF2_ejd(dje_zPNM7NYHC_ejd, Index, Key));
		}

		

		
		public int GetFormFieldRotation(int Index)
		{
			if(dje_zW853JU4U_ejd == null)
			{
				return 0;
			}
			 return dje_zW853JU4U_ejd.dje_zCL9PZRJDEBDWLF7S4JSGNGG2SLW8DEVQK3_ejd(dje_zPNM7NYHC_ejd, Index);
		}

		

		
		/// <summary>
		/// Pairs with GetFormFieldSubDisplayName and GetFormFieldSubName, which take a SubIndex for
		/// the same Index; this wrapper does not check that range.
		/// </summary>
		public int GetFormFieldSubCount(int Index)
		{
			if(dje_zW853JU4U_ejd == null)
			{
				return 0;
			}
			 return dje_zW853JU4U_ejd.dje_zCTW7GHEY7U3Q64XYWKPGV663JFRADLY7P3_ejd(dje_zPNM7NYHC_ejd, Index);
		}

		

		
		/// <summary>
		/// Two int arguments, Index then SubIndex, go to one native call; swapping them changes
		/// which entry is read, and nothing here would catch that.
		/// </summary>
		public string GetFormFieldSubDisplayName(int Index, int SubIndex)
		{
			if(dje_zW853JU4U_ejd == null)
			{
				return String.Empty;
			}
			 return dje_zY72Y4TF8_ejd(dje_zW853JU4U_ejd.dje_zTMFE5VC76YSU7UGQWPZKSVR2JEZDKTQ87PUAMNHQ_ejd(dje_zPNM7NYHC_ejd, Index, SubIndex));
		}

		

		
		public string GetFormFieldSubName(int Index, int SubIndex)
		{
			if(dje_zW853JU4U_ejd == null)
			{
				return String.Empty;
			}
			 return dje_zY72Y4TF8_ejd(dje_zW853JU4U_ejd.dje_zKCNMRN8GVUB2UE9NJZJQY3P4KKS9K6AESZ_ejd(dje_zPNM7NYHC_ejd, Index, SubIndex));
		}

		

		
		public string GetFormFieldSubmitActionString(int Index, string ActionType)
		{
			if(dje_zW853JU4U_ejd == null)
			{
				return String.Empty;
			}
			 return dje_zY72Y4TF8_ejd(dje_zW853JU4U_ejd.dje_z52K9LLFSXHBC6WHHBNWZS7MNNQD4Y324CS_ejd(dje_zPNM7NYHC_ejd, Index, ActionType));
		}

		

		
		public int GetFormFieldTabOrder(int Index)
		{
			if(dje_zW853JU4U_ejd == null)
			{
				return 0;
			}
			 return dje_zW853JU4U_ejd.dje_zW9QMZQQPZ9UPJKUF594NLZ6JF2WB3E3RD2_ejd(dje_zPNM7NYHC_ejd, Index);
		}

		

		
		/// <summary>
		/// Extends GetFormFieldTabOrder with an Options int that goes to a separate native method
		/// unchanged.
		/// </summary>
		public int GetFormFieldTabOrderEx(int Index, int Options)
		{
			if(dje_zW853JU4U_ejd == null)
			{
				return 0;
			}
			 return dje_zW853JU4U_ejd.dje_z2Q36TMBWC5GWAMFUC76GQH8CLJYNDPFBCZZJ5CSA_ejd(dje_zPNM7NYHC_ejd, Index, Options);
		}

		

		
		/// <summary>
		/// ValueKey selects which value is returned for the field at Index.
		/// </summary>
		public int GetFormFieldTextFlags(int Index, int ValueKey)
		{
			if(dje_zW853JU4U_ejd == null)
			{
				return 0;
			}
			 return dje_zW853JU4U_ejd.dje_z25GF5429H98G9QJAMUKVR4F7GVF848PEEX_ejd(dje_zPNM7NYHC_ejd, Index, ValueKey);
		}

		

		
		/// <summary>
		/// One of the few form-field getters returning double; its null default is 0.0, not 0.
		/// </summary>
		public double GetFormFieldTextSize(int Index)
		{
			if(dje_zW853JU4U_ejd == null)
			{
				return 0.0;
			}
			 return dje_zW853JU4U_ejd.dje_z25CX59Q3XFH3JMFB8437KCPQ3VLJTBS2N2_ejd(dje_zPNM7NYHC_ejd, Index);
		}

		

		
		public string GetFormFieldTitle(int Index)
		{
			if(dje_zW853JU4U_ejd == null)
			{
				return String.Empty;
			}
			 return dje_zY72Y4TF8_ejd(dje_zW853JU4U_ejd.dje_zLWEA8TT9FVQW3EQM5YUVH22BFHY2W7U3DW_ejd(dje_zPNM7NYHC_ejd, Index));
		}

		

		
		public int GetFormFieldType(int Index)
		{
			if(dje_zW853JU4U_ejd == null)
			{
				return 0;
			}
			 return dje_zW853JU4U_ejd.dje_zS6R2W3SE6MJKMCKEWTW63MMWAGJA6WEVXQ_ejd(dje_zPNM7NYHC_ejd, Index);
		}

		

		
		public string GetFormFieldValue(int Index)
		{
			if(dje_zW853JU4U_ejd == null)
			{
				return String.Empty;
			}
			 return dje_zY72Y4TF8_ejd(dje_zW853JU4U_ejd.dje_zNHFNYHPH4NHJFJG83MR3YEAKFL5G6FJH9Q_ejd(dje_zPNM7NYHC_ejd, Index));
		}

		

		
		/// <summary>
		/// Looks a field up by Title instead of Index. The string goes through as given, so any
		/// matching rules belong to the callee.
		/// </summary>
		public string GetFormFieldValueByTitle(string Title)
		{
			if(dje_zW853JU4U_ejd == null)
			{
				return String.Empty;
			}
			 return dje_zY72Y4TF8_ejd(dje_zW853JU4U_ejd.dje_zTWMNVXDXF2AFLAGAFWTFSF8D6K6JS89T9W_ejd(dje_zPNM7NYHC_ejd, Title));
		}

		

		
		public int GetFormFieldVisible(int Index)
		{
			if(dje_zW853JU4U_ejd == null)
			{
				return 0;
			}
			 return dje_zW853JU4U_ejd.dje_zCTREEWB577GPE3TJ3S7BZ76J3T2A6FXF52_ejd(dje_zPNM7NYHC_ejd, Index);
		}

		

		
		public string GetFormFieldWebLink(int Index, string ActionType)
		{
			if(dje_zW853JU4U_ejd == null)
			{
				return String.Empty;
			}
			 return dje_zY72Y4TF8_ejd(dje_zW853JU4U_ejd.dje_z58TGVFPY4LYS9W8GFCLDS5ZJP6Q26YQ7YW_ejd(dje_zPNM7NYHC_ejd, Index, ActionType));
		}

		

		
		/// <summary>
		/// Pairs with GetFormFontName, whose FontIndex values are expected to fall within this
		/// count; the pairing is not enforced here.
		/// </summary>
		public int GetFormFontCount()
		{
			if(dje_zW853JU4U_ejd == null)
			{
				return 0;
			}
			 return dje_zW853JU4U_ejd.dje_zNZGHMVJE3YW5V96Z8BVYKW57MXSVEYWQU3_ejd(dje_zPNM7NYHC_ejd);
		}

		

		
		public string GetFormFontName(int FontIndex)
		{
			if(dje_zW853JU4U_ejd == null)
			{
				return String.Empty;
			}
			 return dje_zY72Y4TF8_ejd(dje_zW853JU4U_ejd.dje_z8TXEULWRGDZ38CDEXASYRGCJ2942DR6WYS_ejd(dje_zPNM7NYHC_ejd, FontIndex));
		}

		

		
		/// <summary>
		/// PackageName is forwarded as given; the returned text is converted through
		/// dje_zY72Y4TF8_ejd.
		/// </summary>
		public string GetGlobalJavaScript(string PackageName)
		{
			if(dje_zW853JU4U_ejd == null)
			{
				return String.Empty;
			}
			 return dje_zY72Y4TF8_ejd(dje_zW853JU4U_ejd.dje_zNCFEAP6YQK8HSEH7JNEFJQ83476ZFBAYGX_ejd(dje_zPNM7NYHC_ejd, PackageName));
		}

		

		
		/// <summary>
		/// Width and HTMLText are sent together. The three HTML measuring methods share this shape,
		/// and GetHTMLTextWidth takes MaxWidth in the first slot instead.
		/// </summary>
		public double GetHTMLTextHeight(double Width, string HTMLText)
		{
			if(dje_zW853JU4U_ejd == null)
			{
				return 0.0;
			}
			 return dje_zW853JU4U_ejd.dje_zRCAD27WMMM99JMX9KW6YACB93PHE2ZDH9A_ejd(dje_zPNM7NYHC_ejd, Width, HTMLText);
		}

		

		
		/// <summary>
		/// Same inputs as GetHTMLTextHeight but a different native call returning an int. Nothing
		/// is shared or cached between the two, so the text is measured again.
		/// </summary>
		public int GetHTMLTextLineCount(double Width, string HTMLText)
		{
			if(dje_zW853JU4U_ejd == null)
			{
				return 0;
			}
			 return dje_zW853JU4U_ejd.dje_z38MJHNVVNCLREVFQF8J7UBGG5Q597M9TWX_ejd(dje_zPNM7NYHC_ejd, Width, HTMLText);
		}

		

		
		public double GetHTMLTextWidth(double MaxWidth, string HTMLText)
		{
			if(dje_zW853JU4U_ejd == null)
			{
				return 0.0;
			}
			 return dje_zW853JU4U_ejd.dje_zAX7HNNC6RQDE9LGM9KUVJJ7AZB3N93KYG3_ejd(dje_zPNM7NYHC_ejd, MaxWidth, HTMLText);
		}

		

		
		public int GetImageID(int Index)
		{
			if(dje_zW853JU4U_ejd == null)
			{
				return 0;
			}
			 return dje_zW853JU4U_ejd.dje_zS58AJV2SMGXD46EDX8YBYR584APQ_ejd(dje_zPNM7NYHC_ejd, Index);
		}

		

		
		public int GetImageListCount(int ImageListID)
		{
			if(dje_zW853JU4U_ejd == null)
			{
				return 0;
			}
			 return dje_zW853JU4U_ejd.dje_zZVKGUX55HSQZ42J6EV8TACA8EC6PQZXZ6Q_ejd(dje_zPNM7NYHC_ejd, ImageListID);
		}

		

		
		/// <summary>
		/// Returns bytes rather than a string. A native call returns a pointer, and a second call
		/// supplies the length to copy, giving a managed array the caller owns.
		/// </summary>
		public byte[] GetImageListItemDataToString(int ImageListID, int ImageIndex, int Options)
		{
			if(dje_zW853JU4U_ejd == null)
			{
				// A fresh zero-length array, so callers can read .Length without a null test even
				// when no library object is present.
				return new Byte[0];
			}
			// ImageListID, ImageIndex and Options are forwarded unchanged. Only the address comes
			// back, so the data is not usable in managed code until copied below.
			IntPtr dataPointer = dje_zW853JU4U_ejd.dje_z86GD2XWRNRT44HZSHFK7JWJYQJ2E7D4CC2_ejd(dje_zPNM7NYHC_ejd, ImageListID, ImageIndex, Options);
			// The length comes from a call that takes only dje_zPNM7NYHC_ejd. It is therefore made
			// after the data call, so that it reports on that result; reordering the two would
			// pair the pointer with a length from earlier state.
			int dataLength = dje_zW853JU4U_ejd.dje_zWXGVRDXRCP2PQWAV36UY5V43K7CHCUVGSZ_ejd(dje_zPNM7NYHC_ejd);
			byte[] result = new byte[dataLength];
			// Copies dataLength bytes from native memory into the new array. For example, a length
			// of 0 yields an empty array and copies nothing.
			Marshal.Copy(dataPointer, result, 0, dataLength);
			return result;
		}

		

		
		/// <summary>
		/// PropertyID picks which double property of the item at ImageIndex in list ImageListID is
		/// returned.
		/// </summary>
		public double GetImageListItemDblProperty(int ImageListID, int ImageIndex, int PropertyID)
		{
			if(dje_zW853JU4U_ejd == null)
			{
				return 0.0;
			}
			 return dje_zW853JU4U_ejd.dje_zZZTT3NUB9D6V456823M9TFPAKKAJHXHWW3_ejd(dje_zPNM7NYHC_ejd, ImageListID, ImageIndex, PropertyID);
		}

		

		
		public string GetImageListItemFormatDesc(int ImageListID, int ImageIndex, int Options)
		{
			if(dje_zW853JU4U_ejd == null)
			{
				return String.Empty;
			}
			 return dje_zY72Y4TF8_ejd(dje_zW853JU4U_ejd.dje_z94D2ACUP58XP5HR8NRB6L5Y9GJLYBXJPTW_ejd(dje_zPNM7NYHC_ejd, ImageListID, ImageIndex, Options));
		}

		

		
		public int GetImageListItemIntProperty(int ImageListID, int ImageIndex, int PropertyID)
		{
			if(dje_zW853JU4U_ejd == null)
			{
				return 0;
			}
			 return dje_zW853JU4U_ejd.dje_zKC7YTGW6NYL5GVZTSRSV5XTSS84YG9VTZW_ejd(dje_zPNM7NYHC_ejd, ImageListID, ImageIndex, PropertyID);
		}

		

		
		public int GetImageMeasureDict()
		{
			if(dje_zW853JU4U_ejd == null)
			{
				return 0;
			}
			 return dje_zW853JU4U_ejd.dje_zZXS6MLW2BXGS9A9MSDPZYM4BML5A2LBKKX_ejd(dje_zPNM7NYHC_ejd);
		}

		

		
		/// <summary>
		/// Takes a file name, while GetImagePageCountFromString answers the same question for bytes
		/// already in memory.
		/// </summary>
		public int GetImagePageCount(string FileName)
		{
			if(dje_zW853JU4U_ejd == null)
			{
				return 0;
			}
			 return dje_zW853JU4U_ejd.dje_zJ3GSY7LLSSB23TAKH65RP2FMARYRMUGTC2_ejd(dje_zPNM7NYHC_ejd, FileName);
		}

		

		
		/// <summary>
		/// Takes image bytes in memory. It stages them in a native buffer, asks for the page count
		/// from that buffer, then releases the buffer and the pin, in that order.
		/// </summary>
		public int GetImagePageCountFromString(byte[] Source)
		{
			if(dje_zW853JU4U_ejd == null)
			{
				return 0;
			}
			// Pins Source so the garbage collector cannot move it while its address is handed to
			// native code. The pin lasts until Free below. Source.Length is read next, so a null
			// Source throws.
			GCHandle sourceHandle = GCHandle.Alloc(Source, GCHandleType.Pinned);
			// Requests a native buffer sized to Source.Length. For example, a 1,024-byte array
			// asks for 1,024 bytes.
			IntPtr buffer = dje_zW853JU4U_ejd.dje_zHMEGEEQYRY68P55HH9BETNUGQFZA_ejd(dje_zPNM7NYHC_ejd, Source.Length);
			// Copies Source.Length bytes from the pinned array's address into the buffer; the
			// array must stay pinned until this returns.
			dje_zW853JU4U_ejd.dje_zZL4PV3MUB5CD73PVSM3WSL9MMZUA_ejd(dje_zPNM7NYHC_ejd, buffer, sourceHandle.AddrOfPinnedObject(), Source.Length);
			// The page count is read from the native copy, not the managed array, so the buffer
			// must be filled before this call.
			int pageCount = dje_zW853JU4U_ejd.dje_z8A77GQTBTTWVB882THDC9LGWLVEWHSAF4S_ejd(dje_zPNM7NYHC_ejd, buffer);
			// Releases the native buffer once the count is in hand; the count is a plain int and
			// does not depend on the buffer afterwards.
			dje_zW853JU4U_ejd.dje_z86QHQJ3FLRK7M6P7RYKCXEZDYDPA_ejd(dje_zPNM7NYHC_ejd, buffer);
			// Unpins Source only after every call that used its address has returned.
			sourceHandle.Free();
			return pageCount;
		}

		

		
		public int GetImagePtDataDict()
		{
			if(dje_zW853JU4U_ejd == null)
			{
				return 0;
			}
			 return dje_zW853JU4U_ejd.dje_zBB6Y8A9JRKFW64VMZHGR4ZNJ8PUGBVU2JA_ejd(dje_zPNM7NYHC_ejd);
		}

		

		
		/// <summary>
		/// Key is forwarded as an int. The string that comes back depends on the callee, and this
		/// wrapper does no key validation.
		/// </summary>
		public string GetInformation(int Key)
		{
			if(dje_zW853JU4U_ejd == null)
			{
				return String.Empty;
			}
			 return dje_zY72Y4TF8_ejd(dje_zW853JU4U_ejd.dje_zULQQLCRDUADTFRG5J8QVRKBUCXNA_ejd(dje_zPNM7NYHC_ejd, Key));
		}

		

		
		/// <summary>
		/// CharsetIndex and Options go to one native call, and the result is a single string from
		/// dje_zY72Y4TF8_ejd, not a list.
		/// </summary>
		public string GetInstalledFontsByCharset(int CharsetIndex, int Options)
		{
			if(dje_zW853JU4U_ejd == null)
			{
				return String.Empty;
			}
			 return dje_zY72Y4TF8_ejd(dje_zW853JU4U_ejd.dje_z8JZ97ZCKYZJAQHJLV6JSM4VV4N2P5VRR9X_ejd(dje_zPNM7NYHC_ejd, CharsetIndex, Options));
		}

		

		
		/// <summary>
		/// Same shape as GetInstalledFontsByCharset, keyed by CodePage instead, and served by a
		/// separate native method.
		/// </summary>
		public string GetInstalledFontsByCodePage(int CodePage, int Options)
		{
			if(dje_zW853JU4U_ejd == null)
			{
				return String.Empty;
			}
			 return dje_zY72Y4TF8_ejd(dje_zW853JU4U_ejd.dje_z45982SZU959F887PSWTT6HXXBCD8ZD83X3_ejd(dje_zPNM7NYHC_ejd, CodePage, Options));
		}

		

		
		/// <summary>
		/// CharPair is passed as a whole string; this wrapper does not check its length.
		/// </summary>
		public int GetKerning(string CharPair)
		{
			if(dje_zW853JU4U_ejd == null)
			{
				return 0;
			}
			 return dje_zW853JU4U_ejd.dje_zSGQT2NG7XG97VGHPJ2NJNULXFFH5XET7GQ_ejd(dje_zPNM7NYHC_ejd, CharPair);
		}

		

		
		public string GetLatestPrinterNames()
		{
			if(dje_zW853JU4U_ejd == null)
			{
				return String.Empty;
			}
			 return dje_zY72Y4TF8_ejd(dje_zW853JU4U_ejd.dje_z7LNDY8KL6Z34GLT27QMQRGD6TQJZHRYAFX_ejd(dje_zPNM7NYHC_ejd));
		}

		

		
		public int GetMaxObjectNumber()
		{
			if(dje_zW853JU4U_ejd == null)
			{
				return 0;
			}
			 return dje_zW853JU4U_ejd.dje_zAMLN7EJQMCW8WXAMMBA2PQVCWJJ8X2XRQZ_ejd(dje_zPNM7NYHC_ejd);
		}

		

		
		/// <summary>
		/// Pairs with GetMeasureDictBoundsItem, whose ItemIndex values are expected to fall within
		/// this count; nothing here enforces it.
		/// </summary>
		public int GetMeasureDictBoundsCount(int MeasureDictID)
		{
			if(dje_zW853JU4U_ejd == null)
			{
				return 0;
			}
			 return dje_zW853JU4U_ejd.dje_zKWXVHUBTN9WFHUMMNAXAPS43ZCKD9JKCTW_ejd(dje_zPNM7NYHC_ejd, MeasureDictID);
		}

		

		
		public double GetMeasureDictBoundsItem(int MeasureDictID, int ItemIndex)
		{
			if(dje_zW853JU4U_ejd == null)
			{
				return 0.0;
			}
			 return dje_zW853JU4U_ejd.dje_zNY4LW3G2FUBT7W2FVHHUFVPVBTHR5DUKXW_ejd(dje_zPNM7NYHC_ejd, MeasureDictID, ItemIndex);
		}

		

		
		public int GetMeasureDictCoordinateSystem(int MeasureDictID)
		{
			if(dje_zW853JU4U_ejd == null)
			{
				return 0;
			}
			 return dje_zW853JU4U_ejd.dje_zL9KYHW3SBFM7X2RE4PSPQPFMD8XRW75L9SPLNXCW_ejd(dje_zPNM7NYHC_ejd, MeasureDictID);
		}

		

		
		public int GetMeasureDictDCSDict(int MeasureDictID)
		{
			if(dje_zW853JU4U_ejd == null)
			{
				return 0;
			}
			 return dje_zW853JU4U_ejd.dje_z6YS5XFNQ4P93ARZMEVNL6KERZGP5XN2Z763NK4NM_ejd(dje_zPNM7NYHC_ejd, MeasureDictID);
		}

		

		
		public int GetMeasureDictGCSDict(int MeasureDictID)
		{
			if(dje_zW853JU4U_ejd == null)
			{
				return 0;
			}
			 return dje_zW853JU4U_ejd.dje_zVP92RQV5A67MXRAR5W62VGCRDZNL6W5NC4S7E397_ejd(dje_zPNM7NYHC_ejd, MeasureDictID);
		}

		

		
		/// <summary>
		/// GetMeasureDictGPTSCount and GetMeasureDictLPTSCount each pair with the matching Item
		/// getter in the same way as the bounds pair above.
		/// </summary>
		public int GetMeasureDictGPTSCount(int MeasureDictID)
		{
			if(dje_zW853JU4U_ejd == null)
			{
				return 0;
			}
			 return dje_zW853JU4U_ejd.dje_zDG3HUJXP3KWZ8M9W6WHDJ9PZ573B629FBRADPCTR_ejd(dje_zPNM7NYHC_ejd, MeasureDictID);
		}

		

		
		public double GetMeasureDictGPTSItem(int MeasureDictID, int ItemIndex)
		{
			if(dje_zW853JU4U_ejd == null)
			{
				return 0.0;
			}
			 return dje_zW853JU4U_ejd.dje_zVGV65TD8RNZQERKLENFQJZ72KQR4UBGEFXS4NT4B_ejd(dje_zPNM7NYHC_ejd, MeasureDictID, ItemIndex);
		}

		

		
		public int GetMeasureDictLPTSCount(int MeasureDictID)
		{
			if(dje_zW853JU4U_ejd == null)
			{
				return 0;
			}
			 return dje_zW853JU4U_ejd.dje_zV5JPJDB2ACZPZ3K3D2DANGAMXDJ8GYSC5KYX3VWE_ejd(dje_zPNM7NYHC_ejd, MeasureDictID);
		}

		

		
		public double GetMeasureDictLPTSItem(int MeasureDictID, int ItemIndex)
		{
			if(dje_zW853JU4U_ejd == null)
			{
				return 0.0;
			}
			 return dje_zW853JU4U_ejd.dje_zHCLPB82XYDHDHRUCU3EHTQN8S36JG43XHUPHXLT5_ejd(dje_zPNM7NYHC_ejd, MeasureDictID, ItemIndex);
		}

		

		
		/// <summary>
		/// UnitIndex is forwarded with MeasureDictID; the int result is returned unchanged.
		/// </summary>
		public int GetMeasureDictPDU(int MeasureDictID, int UnitIndex)
		{
			if(dje_zW853JU4U_ejd == null)
			{
				return 0;
			}
			 return dje_zW853JU4U_ejd.dje_z3SFWN4N2TMFS4VMSKKRU65CDRZ8CBNSM9X_ejd(dje_zPNM7NYHC_ejd, MeasureDictID, UnitIndex);
		}

		

		
		/// <summary>
		/// Takes a destination name string and returns an int, with the usual 0 when
		/// dje_zW853JU4U_ejd is null.
		/// </summary>
		public int GetNamedDestination(string DestName)
		{
			if(dje_zW853JU4U_ejd == null)
			{
				return 0;
			}
			 return dje_zW853JU4U_ejd.dje_zPCLMLFFKFC4CWKH7C94M2SPQNGNN5M6JEW_ejd(dje_zPNM7NYHC_ejd, DestName);
		}

		

	}





}
