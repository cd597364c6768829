/*
 * Wraps native entry points held in functionTable as public instance methods, passing
 * documentHandle as the first argument and then the caller's arguments in their declared order.
 * Each method first checks functionTable, and when it is null it returns 0, 0.0 or an empty byte
 * array without making any call. The four byte[] methods make two calls in a fixed order: a
 * producing call that returns a pointer, then the shared length call
 * dje_zWXGVRDXRCP2PQWAV36UY5V43K7CHCUVGSZ_ejd. They then copy that many bytes into a new managed
 * array. SetAppendInputFromString works in the other direction: it pins a managed array and passes
 * its address and length through four native calls in sequence.
 */
using System;
using System.Runtime.InteropServices;

namespace DebenuPDFLibraryDLL1212
{
    public partial class PDFLibrary
    {
        /// <summary>
        /// PageNumber is passed on with no range check, so 0, negative or past-the-end values all
        /// reach the native call, and its int result is returned unchanged.
        /// </summary>
        public int PageHasFontResources(int PageNumber)
        {
            // With a null functionTable there is nothing to call, so the guard returns 0 instead
            // of dereferencing null. A 0 result is therefore ambiguous: it may come from this
            // guard or from a native call that itself returned 0.
            if (functionTable == null)
            {
                return 0;
            }
            return functionTable.dje_zHBCYLZPV6A5LMJXGW9VA2KUX7VM82TVTDW_ejd(documentHandle, PageNumber);
        }

        /// <summary>
        /// The only argument is documentHandle, so the result depends on state held for that
        /// handle, not on anything passed here. The fallback is 0.0 to match the double return
        /// type.
        /// </summary>
        public double PageHeight()
        {
            if (functionTable == null)
            {
                return 0.0;
            }
            return functionTable.dje_z78GS3RLS5LM58UB49ERHCZAATM2Q_ejd(documentHandle);
        }

        /// <summary>
        /// Both strings are handed over as given; this wrapper does not reject null or empty
        /// values.
        /// </summary>
        public int PageJavaScriptAction(string ActionType, string JavaScript)
        {
            if (functionTable == null)
            {
                return 0;
            }
            return functionTable.dje_zZSDCQPX4MNKK8ASVPY2VJACQX5PFRCJZCZ_ejd(documentHandle, ActionType, JavaScript);
        }

        /// <summary>
        /// This follows the same no-argument pattern as PageHeight, but the result is an int, so
        /// the null-table fallback is 0 rather than 0.0.
        /// </summary>
        public int PageRotation()
        {
            if (functionTable == null)
            {
                return 0;
            }
            return functionTable.dje_zYNRVJKWFGJ557ZK6TGJX8CJLWMWQ_ejd(documentHandle);
        }

        public double PageWidth()
        {
            if (functionTable == null)
            {
                return 0.0;
            }
            return functionTable.dje_z4DMJGCQ6NQGTG3VCZRYKFARQQDHQ_ejd(documentHandle);
        }

        /// <summary>
        /// StartPage and EndPage are never compared here, so a StartPage above EndPage reaches the
        /// native call unchanged. PrintPages instead takes its pages as a single PageRanges string.
        /// </summary>
        public int PrintDocument(string PrinterName, int StartPage, int EndPage, int Options)
        {
            if (functionTable == null)
            {
                return 0;
            }
            return functionTable.dje_zQYMNBLCCY5WKK8ZSSAPZD8S9D5MQ_ejd(documentHandle, PrinterName, StartPage, EndPage, Options);
        }

        /// <summary>
        /// The first four arguments match PrintDocument in the same order, with FileName appended
        /// as the final argument.
        /// </summary>
        public int PrintDocumentToFile(string PrinterName, int StartPage, int EndPage, int Options, string FileName)
        {
            if (functionTable == null)
            {
                return 0;
            }
            return functionTable.dje_zC6XEUVCS8XJXWCCQBQ35TXD4QXAJY9HLYW_ejd(documentHandle, PrinterName, StartPage, EndPage, Options, FileName);
        }

        public int PrintMode(int Mode)
        {
            if (functionTable == null)
            {
                return 0;
            }
            return functionTable.dje_zGD47KLVLHFQVKPAGRZBZTYGAA2UQ_ejd(documentHandle, Mode);
        }

        public int PrintOptions(int PageScaling, int AutoRotateCenter, string Title)
        {
            if (functionTable == null)
            {
                return 0;
            }
            return functionTable.dje_zPKEK59MWHDXTY5FTH2QCTNTDFXSA_ejd(documentHandle, PageScaling, AutoRotateCenter, Title);
        }

        /// <summary>
        /// PageRanges is passed through as one unparsed string; this wrapper does no validation of
        /// its format.
        /// </summary>
        public int PrintPages(string PrinterName, string PageRanges, int Options)
        {
            if (functionTable == null)
            {
                return 0;
            }
            return functionTable.dje_z45PBZLHTBE2SSP4SP4MRJQ854URQ_ejd(documentHandle, PrinterName, PageRanges, Options);
        }

        /// <summary>
        /// The argument order matches PrintPages with FileName appended last, the same way
        /// PrintDocumentToFile extends PrintDocument.
        /// </summary>
        public int PrintPagesToFile(string PrinterName, string PageRanges, int Options, string FileName)
        {
            if (functionTable == null)
            {
                return 0;
            }
            return functionTable.dje_zH6PSFT4EHDM52X6JNMKB9P3RE5TF8DNPP3_ejd(documentHandle, PrinterName, PageRanges, Options, FileName);
        }

        /// <summary>
        /// Each Release method from here through ReleaseTextBlocks forwards one int identifier with
        /// documentHandle. Nothing in this wrapper records which identifiers were already passed,
        /// so releasing the same one twice is not blocked here.
        /// </summary>
        public int ReleaseImage(int ImageID)
        {
            if (functionTable == null)
            {
                return 0;
            }
            return functionTable.dje_zEMJ95Q9SN9SVVP3EJZ62WZVJ3GQA_ejd(documentHandle, ImageID);
        }

        public int ReleaseImageList(int ImageListID)
        {
            if (functionTable == null)
            {
                return 0;
            }
            return functionTable.dje_zELWH69VYW8FLBQSVJ4TR8TR8F2MTEWGYBX_ejd(documentHandle, ImageListID);
        }

        public int ReleaseSignProcess(int SignProcessID)
        {
            if (functionTable == null)
            {
                return 0;
            }
            return functionTable.dje_zMH4EQFTZ4V7J2AD9SP4VEUSNCLRH764SQZ_ejd(documentHandle, SignProcessID);
        }

        public int ReleaseStringList(int StringListID)
        {
            if (functionTable == null)
            {
                return 0;
            }
            return functionTable.dje_zZNHSW79T9Z85P948M3P55S22YEPQ_ejd(documentHandle, StringListID);
        }

        public int ReleaseTextBlocks(int TextBlockListID)
        {
            if (functionTable == null)
            {
                return 0;
            }
            return functionTable.dje_zEMKM623T74K5582XC3JCCY5ZM4XK95ERMZ_ejd(documentHandle, TextBlockListID);
        }

        /// <summary>
        /// Index-taking methods like this one pass the index straight through. No bounds check and
        /// no conversion between zero- and one-based numbering happens in this wrapper.
        /// </summary>
        public int RemoveAppearanceStream(int Index)
        {
            if (functionTable == null)
            {
                return 0;
            }
            return functionTable.dje_zCCBRL263SN6AGWSVCF2XV787QQQT3876QZ_ejd(documentHandle, Index);
        }

        /// <summary>
        /// Key is passed as given, and a null reference is not rejected before the native call.
        /// </summary>
        public int RemoveCustomInformation(string Key)
        {
            if (functionTable == null)
            {
                return 0;
            }
            return functionTable.dje_z4AKR6V73PJWE2WRTN7VCJ2QL7Q2U2WSJSZ_ejd(documentHandle, Key);
        }

        /// <summary>
        /// DocumentID is forwarded as is. SelectDocument below takes an int of the same name, but
        /// this wrapper does not check one against the other.
        /// </summary>
        public int RemoveDocument(int DocumentID)
        {
            if (functionTable == null)
            {
                return 0;
            }
            return functionTable.dje_zAVATLG5VF8LXBG5G4Q3JE8B34S3A_ejd(documentHandle, DocumentID);
        }

        public int RemoveEmbeddedFile(int Index)
        {
            if (functionTable == null)
            {
                return 0;
            }
            return functionTable.dje_zJEA6GHH9EBB3UACWZSVH9Q97763A_ejd(documentHandle, Index);
        }

        public int RemoveFormFieldBackgroundColor(int Index)
        {
            if (functionTable == null)
            {
                return 0;
            }
            return functionTable.dje_zMDJCVAVERQSKDE58XGSC8BT3KHGC2YWKTQ_ejd(documentHandle, Index);
        }

        public int RemoveFormFieldBorderColor(int Index)
        {
            if (functionTable == null)
            {
                return 0;
            }
            return functionTable.dje_zY5ZP6UMX76QDWDJ2ANGRGYZ4VCRX5FBYJS_ejd(documentHandle, Index);
        }

        public int RemoveFormFieldChoiceSub(int Index, string SubName)
        {
            if (functionTable == null)
            {
                return 0;
            }
            return functionTable.dje_z7JWS2T858DG5P7MU3NHJ2J5YPTNE8FLPLW_ejd(documentHandle, Index, SubName);
        }

        public int RemoveGlobalJavaScript(string PackageName)
        {
            if (functionTable == null)
            {
                return 0;
            }
            return functionTable.dje_zDDT47VBZCKHXPMSASC2YH89C2GXUDUHDKA_ejd(documentHandle, PackageName);
        }

        /// <summary>
        /// RemoveOpenAction, RemoveSharedContentStreams and RemoveUsageRights take no arguments, so
        /// what they act on is determined entirely by documentHandle.
        /// </summary>
        public int RemoveOpenAction()
        {
            if (functionTable == null)
            {
                return 0;
            }
            return functionTable.dje_zACFPA6U9Z9XCADRP83T9KDUSGXJQ_ejd(documentHandle);
        }

        public int RemoveOutline(int OutlineID)
        {
            if (functionTable == null)
            {
                return 0;
            }
            return functionTable.dje_z4XJJCSSV3XKAYZLH6QZNFTYP9XGA_ejd(documentHandle, OutlineID);
        }

        /// <summary>
        /// Coded int arguments such as BoxType, and Options in the methods below, are not checked
        /// against any set of known values here.
        /// </summary>
        public int RemovePageBox(int BoxType)
        {
            if (functionTable == null)
            {
                return 0;
            }
            return functionTable.dje_zFX33AJDUAESRU9TQKV59JVS4P7WQ_ejd(documentHandle, BoxType);
        }

        public int RemoveSharedContentStreams()
        {
            if (functionTable == null)
            {
                return 0;
            }
            return functionTable.dje_zDHUQLAJEJUYX4SBQ84KDNYT5VM5RPJXXYW_ejd(documentHandle);
        }

        public int RemoveStyle(string StyleName)
        {
            if (functionTable == null)
            {
                return 0;
            }
            return functionTable.dje_zTR54H52PT5HRSFQ439JXVSPESSQA_ejd(documentHandle, StyleName);
        }

        public int RemoveUsageRights()
        {
            if (functionTable == null)
            {
                return 0;
            }
            return functionTable.dje_zW275ESHNAY46C26UKPGZ98R8W8EWMHMCKS_ejd(documentHandle);
        }

        public int RemoveXFAEntries(int Options)
        {
            if (functionTable == null)
            {
                return 0;
            }
            return functionTable.dje_zF92EZH6J4DETCGU5RBF6CZ3XX4VFQYQQPS_ejd(documentHandle, Options);
        }

        /// <summary>
        /// DPI is a double forwarded unchanged, with no check for zero or negative values. FileName
        /// comes last, after the two option ints.
        /// </summary>
        public int RenderAsMultipageTIFFToFile(double DPI, string PageRanges, int ImageOptions, int OutputOptions, string FileName)
        {
            if (functionTable == null)
            {
                return 0;
            }
            return functionTable.dje_z686MR6XFV3B65JHH9NENVS52TQ64P4Z9EUW3ASCE4X5X7D9DM4UDE_ejd(documentHandle, DPI, PageRanges, ImageOptions, OutputOptions, FileName);
        }

        /// <summary>
        /// The argument order is DPI, StartPage, EndPage, Options, FileName. This is
        /// RenderPageToFile's order with a start/end pair replacing the single Page.
        /// </summary>
        public int RenderDocumentToFile(double DPI, int StartPage, int EndPage, int Options, string FileName)
        {
            if (functionTable == null)
            {
                return 0;
            }
            return functionTable.dje_zRK3BXLQRZU4JTE8LLMKBUD2YGA3HG9U8XQ_ejd(documentHandle, DPI, StartPage, EndPage, Options, FileName);
        }

        /// <summary>
        /// DC is an IntPtr passed unchanged, and IntPtr.Zero is not rejected. The wrapper neither
        /// creates nor releases this context, so its lifetime stays with the caller.
        /// </summary>
        public int RenderPageToDC(double DPI, int Page, IntPtr DC)
        {
            if (functionTable == null)
            {
                return 0;
            }
            return functionTable.dje_zQ2VVY2NAW4WXH7MB3BCX8F2DE65HYDYTAZ_ejd(documentHandle, DPI, Page, DC);
        }

        public int RenderPageToFile(double DPI, int Page, int Options, string FileName)
        {
            if (functionTable == null)
            {
                return 0;
            }
            return functionTable.dje_z3VNA54DBXS3FENXK7J86FS2Q3DW8VD6FBQ_ejd(documentHandle, DPI, Page, Options, FileName);
        }

        /// <summary>
        /// The caller receives a managed copy of the bytes rather than the native pointer itself.
        /// </summary>
        public byte[] RenderPageToString(double DPI, int Page, int Options)
        {
            if (functionTable == null)
            {
                // The empty-array fallback lets callers read Length without a null check. A native
                // length of 0 also produces an empty array, so Length 0 alone does not show which
                // case occurred.
                return new byte[0];
            }
            // The returned pointer is used only as the source for the copy below; it is neither
            // stored nor passed to any other call.
            var pArr = functionTable.dje_z5SHEGTJQ6DL3PQ6NKZWKF5JPBQXJ75E6ZS_ejd(documentHandle, DPI, Page, Options);
            // The length call receives only documentHandle, so it cannot be told which buffer to
            // measure. It is placed directly after the producing call, and the same pairing
            // appears in all four byte[] methods in this file.
            var lImageLength = functionTable.dje_zWXGVRDXRCP2PQWAV36UY5V43K7CHCUVGSZ_ejd(documentHandle);
            // The array is sized exactly to the reported length; for example, a length of 1024
            // gives a 1024-element array that the next line fills completely. A negative length
            // would make this allocation throw OverflowException before any copy.
            var lArr = new byte[lImageLength];
            // Marshal.Copy reads lImageLength bytes starting at pArr and writes them into lArr
            // from index 0. With a length of 0, nothing is read from the pointer.
            Marshal.Copy(pArr, lArr, 0, lImageLength);
            return lArr;
        }

        public int ReplaceFonts(int Options)
        {
            if (functionTable == null)
            {
                return 0;
            }
            return functionTable.dje_z9MSSRQTQT942T69G29ADU6CSMX6A_ejd(documentHandle, Options);
        }

        public int ReplaceImage(int OriginalImageID, int NewImageID)
        {
            if (functionTable == null)
            {
                return 0;
            }
            return functionTable.dje_zEZL3JM2VFWDQMDF8CAMFL7QYMJ9Q_ejd(documentHandle, OriginalImageID, NewImageID);
        }

        public int ReplaceTag(string Tag, string NewValue)
        {
            if (functionTable == null)
            {
                return 0;
            }
            return functionTable.dje_zHC3G2TMGPAB99BDYXZNC7NE8W5DA_ejd(documentHandle, Tag, NewValue);
        }

        public int RequestPrinterStatus(int StatusCommand)
        {
            if (functionTable == null)
            {
                return 0;
            }
            return functionTable.dje_zGAWQS59MRAD97DZTRZZJMEV46B73UK4KGA_ejd(documentHandle, StatusCommand);
        }

        public int RetrieveCustomDataToFile(string Key, string FileName, int Location)
        {
            if (functionTable == null)
            {
                return 0;
            }
            return functionTable.dje_zBBD4R7CS32YGDSNJX4ERXLZASKLQP4BWD2_ejd(documentHandle, Key, FileName, Location);
        }

        /// <summary>
        /// Key and Location go to the producing call. The pointer, length and copy steps are the
        /// same as in RenderPageToString.
        /// </summary>
        public byte[] RetrieveCustomDataToString(string Key, int Location)
        {
            if (functionTable == null)
            {
                return new byte[0];
            }
            var pArr = functionTable.dje_zBBD4R7CS32YGDSNJX4ERXLZASWJ87FFLM2_ejd(documentHandle, Key, Location);
            // This is the same shared length call, again made immediately after the producing call
            // on the line above.
            var lImageLength = functionTable.dje_zWXGVRDXRCP2PQWAV36UY5V43K7CHCUVGSZ_ejd(documentHandle);
            var lArr = new byte[lImageLength];
            Marshal.Copy(pArr, lArr, 0, lImageLength);
            return lArr;
        }

        public int ReverseImage(int Reset)
        {
            if (functionTable == null)
            {
                return 0;
            }
            return functionTable.dje_zGS8LVY5DZ73SEBKQFT47YGVMJQZA_ejd(documentHandle, Reset);
        }

        /// <summary>
        /// The value is not normalised here; for example, 450 is passed as 450, not reduced to 90.
        /// </summary>
        public int RotatePage(int PageRotation)
        {
            if (functionTable == null)
            {
                return 0;
            }
            return functionTable.dje_zGYBJXHMU5V8SMV74HT9H6XJZRUQQ_ejd(documentHandle, PageRotation);
        }

        public int SaveFontToFile(string FileName)
        {
            if (functionTable == null)
            {
                return 0;
            }
            return functionTable.dje_z9AGAZP5E2MJ8L4NS9UFQ75R9UNVPFMZEJ3_ejd(documentHandle, FileName);
        }

        /// <summary>
        /// The arguments are passed in the order ImageListID, ImageIndex, Options, ImageFileName.
        /// Reordering them here would change which value the native side receives in each position.
        /// </summary>
        public int SaveImageListItemDataToFile(int ImageListID, int ImageIndex, int Options, string ImageFileName)
        {
            if (functionTable == null)
            {
                return 0;
            }
            return functionTable.dje_z7F9CHCUZJDVPUZR44363FVVQJE36DQTF9K8BB8CB_ejd(documentHandle, ImageListID, ImageIndex, Options, ImageFileName);
        }

        public int SaveImageToFile(string FileName)
        {
            if (functionTable == null)
            {
                return 0;
            }
            return functionTable.dje_z8EL3VB8URSE6C2PSBMD4Y9RKJHRLALNKJ2_ejd(documentHandle, FileName);
        }

        /// <summary>
        /// Only documentHandle is passed to the producing call, so the bytes copied depend entirely
        /// on state already held for that handle.
        /// </summary>
        public byte[] SaveImageToString()
        {
            if (functionTable == null)
            {
                return new byte[0];
            }
            var pArr = functionTable.dje_zFNUQX9GEDRXSE29NTQK9EQ94LDLWMQ9VJ3_ejd(documentHandle);
            // The length is read after the producing call on the previous line, following the same
            // order as the other byte[] methods.
            var lImageLength = functionTable.dje_zWXGVRDXRCP2PQWAV36UY5V43K7CHCUVGSZ_ejd(documentHandle);
            var lArr = new byte[lImageLength];
            Marshal.Copy(pArr, lArr, 0, lImageLength);
            return lArr;
        }

        public int SaveState()
        {
            if (functionTable == null)
            {
                return 0;
            }
            return functionTable.dje_zJQCAZW9CLYS5X3CJNM96VN2CQQPA_ejd(documentHandle);
        }

        public int SaveStyle(string StyleName)
        {
            if (functionTable == null)
            {
                return 0;
            }
            return functionTable.dje_zRDLBYK6MX2KXKLVRDUQRYJFJSDQA_ejd(documentHandle, StyleName);
        }

        public int SaveToFile(string FileName)
        {
            if (functionTable == null)
            {
                return 0;
            }
            return functionTable.dje_zHWVNFPW2X8LDKUP5KJA6EKXSTK2A_ejd(documentHandle, FileName);
        }

        /// <summary>
        /// SaveToString is the byte-returning counterpart of SaveToFile. Its copy follows the same
        /// pointer-then-length order, and a null functionTable yields an empty array.
        /// </summary>
        public byte[] SaveToString()
        {
            if (functionTable == null)
            {
                return new byte[0];
            }
            var pArr = functionTable.dje_z5DUGJNGARLFC669BLEWAMSRMDS7A_ejd(documentHandle);
            var lImageLength = functionTable.dje_zWXGVRDXRCP2PQWAV36UY5V43K7CHCUVGSZ_ejd(documentHandle);
            var lArr = new byte[lImageLength];
            Marshal.Copy(pArr, lArr, 0, lImageLength);
            return lArr;
        }

        public int SecurityInfo(int SecurityItem)
        {
            if (functionTable == null)
            {
                return 0;
            }
            return functionTable.dje_zXD7EQM5RRXD7XHTWLZF4VVFYS2GA_ejd(documentHandle, SecurityItem);
        }

        /// <summary>
        /// NewIndex is forwarded without a bounds check.
        /// </summary>
        public int SelectContentStream(int NewIndex)
        {
            if (functionTable == null)
            {
                return 0;
            }
            return functionTable.dje_zR5FJ5PCDAS4R3S8HMJZ2TH4A8MF7AH8VVW_ejd(documentHandle, NewIndex);
        }

        /// <summary>
        /// Each Select method below forwards one int id, while the matching Selected method takes
        /// only documentHandle. Neither side is checked against the other in this wrapper.
        /// </summary>
        public int SelectDocument(int DocumentID)
        {
            if (functionTable == null)
            {
                return 0;
            }
            return functionTable.dje_zZJQSCACE9H7QKBU43WCYW985JHWA_ejd(documentHandle, DocumentID);
        }

        public int SelectFont(int FontID)
        {
            if (functionTable == null)
            {
                return 0;
            }
            return functionTable.dje_zCM6DFVYAJFUS3VHJ2CP8VFJ38G2A_ejd(documentHandle, FontID);
        }

        public int SelectImage(int ImageID)
        {
            if (functionTable == null)
            {
                return 0;
            }
            return functionTable.dje_zUJMP4AVU89FTDE54AEDBUH4K49RQ_ejd(documentHandle, ImageID);
        }

        public int SelectPage(int PageNumber)
        {
            if (functionTable == null)
            {
                return 0;
            }
            return functionTable.dje_z7XCZ52QEY2EPDBDSQTA2BXHH7JWA_ejd(documentHandle, PageNumber);
        }

        public int SelectRenderer(int RendererID)
        {
            if (functionTable == null)
            {
                return 0;
            }
            return functionTable.dje_z875E9YJLDJYJRD7ZCN8ZWDYZPMEA_ejd(documentHandle, RendererID);
        }

        /// <summary>
        /// The Selected getters take no arguments and fall back to 0 when functionTable is null. A
        /// 0 from them cannot be distinguished from a native 0.
        /// </summary>
        public int SelectedDocument()
        {
            if (functionTable == null)
            {
                return 0;
            }
            return functionTable.dje_zREU33MTYX954KVHS94Q4N5FEVCCQ_ejd(documentHandle);
        }

        public int SelectedFont()
        {
            if (functionTable == null)
            {
                return 0;
            }
            return functionTable.dje_zK4UQCJB8SMYZ9HZF5762EVFURGRQ_ejd(documentHandle);
        }

        public int SelectedImage()
        {
            if (functionTable == null)
            {
                return 0;
            }
            return functionTable.dje_zEV6DZL5KPBN5ZVTWADLFJDFM2XGA_ejd(documentHandle);
        }

        public int SelectedPage()
        {
            if (functionTable == null)
            {
                return 0;
            }
            return functionTable.dje_zPBRYT82FLGKQKXWDY7ZZBJ9FLHRQ_ejd(documentHandle);
        }

        public int SelectedRenderer()
        {
            if (functionTable == null)
            {
                return 0;
            }
            return functionTable.dje_zEQ7SZFL67LERFGZZBP22JLVA2FWQ_ejd(documentHandle);
        }

        /// <summary>
        /// ActionID and NewURL are passed in that order, and the string is not checked for null or
        /// format.
        /// </summary>
        public int SetActionURL(int ActionID, string NewURL)
        {
            if (functionTable == null)
            {
                return 0;
            }
            return functionTable.dje_zYVYD5M65S7AGZ8C5H8TVSMQMA5HA_ejd(documentHandle, ActionID, NewURL);
        }

        /// <summary>
        /// The colour components are passed unclamped; for example, a Red of 300.0 reaches the
        /// native call as 300.0.
        /// </summary>
        public int SetAnnotBorderColor(int Index, double Red, double Green, double Blue)
        {
            if (functionTable == null)
            {
                return 0;
            }
            return functionTable.dje_zYPNMDLYTNA66RQQ5L3UQDMJKA3J8U5RUUD6EEZ9P_ejd(documentHandle, Index, Red, Green, Blue);
        }

        /// <summary>
        /// The order after documentHandle is Index, Width, Style, DashOn, DashOff, with Style being
        /// the only int among the doubles.
        /// </summary>
        public int SetAnnotBorderStyle(int Index, double Width, int Style, double DashOn, double DashOff)
        {
            if (functionTable == null)
            {
                return 0;
            }
            return functionTable.dje_z585884HR5A7FUGC5QXJ6ULE964GCAF9NQSCSVRP7_ejd(documentHandle, Index, Width, Style, DashOn, DashOff);
        }

        public int SetAnnotContents(int Index, string NewContents)
        {
            if (functionTable == null)
            {
                return 0;
            }
            return functionTable.dje_zTMK77HP9CRYBLVSK929E2P2XJAEPD3HNW2_ejd(documentHandle, Index, NewContents);
        }

        /// <summary>
        /// SetAnnotDblProperty, SetAnnotIntProperty and SetAnnotStrProperty share the Index, Tag
        /// order. They differ only in the type of NewValue, and each calls its own native entry
        /// point.
        /// </summary>
        public int SetAnnotDblProperty(int Index, int Tag, double NewValue)
        {
            if (functionTable == null)
            {
                return 0;
            }
            return functionTable.dje_zBHM97HWNKLPP7XYGVKHKWUTQJWV9NHQQCWTLD6A2_ejd(documentHandle, Index, Tag, NewValue);
        }

        public int SetAnnotIntProperty(int Index, int Tag, int NewValue)
        {
            if (functionTable == null)
            {
                return 0;
            }
            return functionTable.dje_zW8T4FF4K2FMBRG87GHCRL9UBP4XAVHKKKYGYTL9Q_ejd(documentHandle, Index, Tag, NewValue);
        }

        public int SetAnnotOptional(int Index, int OptionalContentGroupID)
        {
            if (functionTable == null)
            {
                return 0;
            }
            return functionTable.dje_z53YVLHPGCAL97SETCW7PW7MXBVYXEZ2KYW_ejd(documentHandle, Index, OptionalContentGroupID);
        }

        /// <summary>
        /// The eight coordinates are passed as four consecutive X/Y pairs, X1, Y1 through X4, Y4,
        /// after Index and QuadNumber.
        /// </summary>
        public int SetAnnotQuadPoints(int Index, int QuadNumber, double X1, double Y1, double X2, double Y2, double X3, double Y3, double X4, double Y4)
        {
            if (functionTable == null)
            {
                return 0;
            }
            return functionTable.dje_zGGHEUTZLFKZWWVKYWYRVE6DLEQVWJXLQRETU947M_ejd(documentHandle, Index, QuadNumber, X1, Y1, X2, Y2, X3, Y3, X4, Y4);
        }

        /// <summary>
        /// The rectangle is given as Left, Top, Width, Height rather than as two corners. Width and
        /// Height are not checked for being positive.
        /// </summary>
        public int SetAnnotRect(int Index, double Left, double Top, double Width, double Height)
        {
            if (functionTable == null)
            {
                return 0;
            }
            return functionTable.dje_zZJBBK8HCDDAMCRJADH8NFRJBZEBGYH4AD2_ejd(documentHandle, Index, Left, Top, Width, Height);
        }

        public int SetAnnotStrProperty(int Index, int Tag, string NewValue)
        {
            if (functionTable == null)
            {
                return 0;
            }
            return functionTable.dje_zFNTVMULR8NKEYXYVLM6D9UUVQ845CAP6MH4VUHU6_ejd(documentHandle, Index, Tag, NewValue);
        }

        public int SetAnsiMode(int NewAnsiMode)
        {
            if (functionTable == null)
            {
                return 0;
            }
            return functionTable.dje_zXGRCZGQ5L7P399S2ERGCRJ8CLB4EMJSSGQ_ejd(documentHandle, NewAnsiMode);
        }

        /// <summary>
        /// This is the only method in this file that sends a managed buffer to native code instead
        /// of receiving one. It makes four native calls whose order must be kept.
        /// </summary>
        public int SetAppendInputFromString(byte[] Source)
        {
            if (functionTable == null)
            {
                return 0;
            }
            // Pinning keeps Source at a fixed address, so the value from AddrOfPinnedObject stays
            // valid across the native calls below. The pin lasts until Free.
            GCHandle lSource = GCHandle.Alloc(Source, GCHandleType.Pinned);
            // Only Source.Length goes to this call, and the pointer it returns is passed to each
            // of the next three calls.
            var pArr = functionTable.dje_zHMEGEEQYRY68P55HH9BETNUGQFZA_ejd(documentHandle, Source.Length);
            // This call takes pArr, the pinned address and Source.Length. For a 10-byte Source,
            // the count 10 is given both here and on the previous line, so both calls see the same
            // size.
            functionTable.dje_zZL4PV3MUB5CD73PVSM3WSL9MMZUA_ejd(documentHandle, pArr, lSource.AddrOfPinnedObject(), Source.Length);
            // This result is what the method returns. It is captured before the next call, which
            // receives the same pArr.
            var lOutputValue = functionTable.dje_zBF3TLEQAT5CG7UQSTHNVK887FYLPA5UQVW_ejd(documentHandle, pArr);
            functionTable.dje_z86QHQJ3FLRK7M6P7RYKCXEZDYDPA_ejd(documentHandle, pArr);
            // Free releases the pin, after which the GC may move Source again. The pinned address
            // is not used past this point.
            lSource.Free();
            return lOutputValue;
        }

        public int SetBaseURL(string NewBaseURL)
        {
            if (functionTable == null)
            {
                return 0;
            }
            return functionTable.dje_zVJ9HP4ZSA8Y8XXM72CJBEZC6WHFA_ejd(documentHandle, NewBaseURL);
        }

        public int SetBlendMode(int BlendMode)
        {
            if (functionTable == null)
            {
                return 0;
            }
            return functionTable.dje_z9C9NDQBHY8XFHNS9MAM29LXMAPNKUJEMHA_ejd(documentHandle, BlendMode);
        }

        public int SetBreakString(string NewBreakString)
        {
            if (functionTable == null)
            {
                return 0;
            }
            return functionTable.dje_zQYHN5PYDK6TN8DRYDUKJW33YZQZQ_ejd(documentHandle, NewBreakString);
        }

        /// <summary>
        /// The three CSDict setters take CSDictID first and the new value second, each going to its
        /// own native entry point.
        /// </summary>
        public int SetCSDictEPSG(int CSDictID, int NewEPSG)
        {
            if (functionTable == null)
            {
                return 0;
            }
            return functionTable.dje_zJMQADM3C8JDXFNAAN8P85FQSC8D93AL8FPS25C8K_ejd(documentHandle, CSDictID, NewEPSG);
        }

        public int SetCSDictType(int CSDictID, int NewDictType)
        {
            if (functionTable == null)
            {
                return 0;
            }
            return functionTable.dje_zY43SEB4TBTCPK4SZBEH9KFUEN35SSWEEX3_ejd(documentHandle, CSDictID, NewDictType);
        }

        public int SetCSDictWKT(int CSDictID, string NewWKT)
        {
            if (functionTable == null)
            {
                return 0;
            }
            return functionTable.dje_zJAMYAW5VDP5F9HDFFLZ4C6TK6TBKSUD762_ejd(documentHandle, CSDictID, NewWKT);
        }

        /// <summary>
        /// FileName is forwarded unchanged, with no check that the path exists or is writable.
        /// </summary>
        public int SetCairoFileName(string FileName)
        {
            if (functionTable == null)
            {
                return 0;
            }
            return functionTable.dje_zS9FHWV6DNCHDZX2L4ES4C7MPC56SFBPA5Q_ejd(documentHandle, FileName);
        }

        /// <summary>
        /// CaptureID comes before OptionalContentGroupID, just as SetAnnotOptional puts Index
        /// before the same group id.
        /// </summary>
        public int SetCapturedPageOptional(int CaptureID, int OptionalContentGroupID)
        {
            if (functionTable == null)
            {
                return 0;
            }
            return functionTable.dje_zSGGKQ2NWEP4D7CXP3LXG8PJJKXJCM283G3_ejd(documentHandle, CaptureID, OptionalContentGroupID);
        }

    }
}
