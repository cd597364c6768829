/*
 * Exposes a batch of PDFLibrary query methods that each forward to a delegate held by the object
 * in dje_zW853JU4U_ejd, passing dje_zPNM7NYHC_ejd first and then the caller's arguments in their
 * declared order. Every method first checks dje_zW853JU4U_ejd for null and, if it is null, returns
 * a neutral value (0, 0.0, string.Empty or a zero-length array) without invoking anything. Int and
 * double results come back unchanged, and every string result passes through dje_zY72Y4TF8_ejd.
 * Byte-array results take a pointer from one delegate and a byte count from
 * dje_zWXGVRDXRCP2PQWAV36UY5V43K7CHCUVGSZ_ejd, then copy that many bytes into a new managed array.
 * The only state this code touches is the two shared fields it reads; it keeps nothing between
 * calls.
 */
using System;
using System.Runtime.InteropServices;

namespace DebenuPDFLibraryDLL1212
{
    public partial class PDFLibrary
    {
        /// <summary>
        /// Passes OutlineID after dje_zPNM7NYHC_ejd and returns the delegate's int as is. A missing
        /// library object also produces 0, so a 0 here cannot by itself tell an absent object apart
        /// from a real 0 result.
        /// </summary>
        public int GetNextOutline(int OutlineID)
        {
            // This guard opens every method in this code, so a null dje_zW853JU4U_ejd can never
            // cause a NullReferenceException on that field. The cost is that callers get a quiet
            // default rather than an error.
            if (dje_zW853JU4U_ejd == null)
            {
                return 0;
            }
            return dje_zW853JU4U_ejd.dje_zNRLJDQEAQVMFRWFFXUF73U8EQQUQ_ejd.Invoke(dje_zPNM7NYHC_ejd, OutlineID);
        }

        /// <summary>
        /// Takes no caller arguments; dje_zPNM7NYHC_ejd is the only input, so two calls can differ
        /// only through state reached by that value or by the delegate's target.
        /// </summary>
        public int GetObjectCount()
        {
            if (dje_zW853JU4U_ejd == null)
            {
                return 0;
            }
            return dje_zW853JU4U_ejd.dje_zX5DDYU568G9ZYWHT2LM6RZXJ8VTA_ejd.Invoke(dje_zPNM7NYHC_ejd);
        }

        /// <summary>
        /// ObjectNumber is not range-checked here. Any value, including zero or a negative number,
        /// reaches the delegate, and whatever int it returns goes straight back to the caller.
        /// </summary>
        public int GetObjectDecodeError(int ObjectNumber)
        {
            if (dje_zW853JU4U_ejd == null)
            {
                return 0;
            }
            return dje_zW853JU4U_ejd.dje_zM4F8LC2JDWSMH64J55U2ZUVS5K657263LW_ejd.Invoke(dje_zPNM7NYHC_ejd, ObjectNumber);
        }

        /// <summary>
        /// Builds the array in two delegate calls plus a copy. For example, if the count call
        /// returns 5, a 5-byte array is allocated and the first 5 bytes at intPtr are copied into
        /// it. A count of 0 yields an empty array, and a negative count makes the array allocation
        /// throw OverflowException.
        /// </summary>
        public byte[] GetObjectToString(int ObjectNumber)
        {
            if (dje_zW853JU4U_ejd == null)
            {
                return new byte[0];
            }
            // The count delegate below receives only dje_zPNM7NYHC_ejd and never intPtr, so the
            // pairing of this pointer with that count depends only on the order of the two calls.
            // Keep them adjacent and in this order.
            IntPtr intPtr = dje_zW853JU4U_ejd.dje_zR4FVDD7FQA5S3YH9EW5RSPLRRAJQ_ejd.Invoke(dje_zPNM7NYHC_ejd, ObjectNumber);
            int num = dje_zW853JU4U_ejd.dje_zWXGVRDXRCP2PQWAV36UY5V43K7CHCUVGSZ_ejd.Invoke(dje_zPNM7NYHC_ejd);
            byte[] destination = new byte[num];
            // Marshal.Copy moves num bytes into managed memory, so the returned array does not
            // alias the memory at intPtr. Nothing in this method frees or otherwise releases that
            // pointer.
            Marshal.Copy(intPtr, destination, 0, num);
            return destination;
        }

        /// <summary>
        /// Returns the delegate's int unchanged. There is no argument, so the result depends only
        /// on dje_zPNM7NYHC_ejd.
        /// </summary>
        public int GetOpenActionDestination()
        {
            if (dje_zW853JU4U_ejd == null)
            {
                return 0;
            }
            return dje_zW853JU4U_ejd.dje_zESQNWPJ4SRQ74CDAZ3ERHQ5LCS97YPKESA_ejd.Invoke(dje_zPNM7NYHC_ejd);
        }

        /// <summary>
        /// The delegate's result is handed to dje_zY72Y4TF8_ejd, and whatever string that produces
        /// is returned. The null branch returns string.Empty rather than null, so callers can test
        /// length without a null check.
        /// </summary>
        public string GetOpenActionJavaScript()
        {
            if (dje_zW853JU4U_ejd == null)
            {
                return string.Empty;
            }
            return dje_zY72Y4TF8_ejd(dje_zW853JU4U_ejd.dje_zFHQNUJV3RR59QVWZC3489NQTNJ6C4ATFJW_ejd.Invoke(dje_zPNM7NYHC_ejd));
        }

        /// <summary>
        /// Count-style query with no arguments; 0 comes back both from the delegate and from the
        /// null guard.
        /// </summary>
        public int GetOptionalContentConfigCount()
        {
            if (dje_zW853JU4U_ejd == null)
            {
                return 0;
            }
            return dje_zW853JU4U_ejd.dje_z9M9E2BG76YAZMR5XTN65ZG9L3W4AQD6CZZ_ejd.Invoke(dje_zPNM7NYHC_ejd);
        }

        /// <summary>
        /// Both IDs are plain ints forwarded as config first, then group. Swapping them at a call
        /// site compiles fine but sends each value in the other's position.
        /// </summary>
        public int GetOptionalContentConfigLocked(int OptionalContentConfigID, int OptionalContentGroupID)
        {
            if (dje_zW853JU4U_ejd == null)
            {
                return 0;
            }
            return dje_zW853JU4U_ejd.dje_zNXYMB5LW6SPU8R5FYFRYTSSQFBCEUYQ7YXA9SFNW_ejd.Invoke(dje_zPNM7NYHC_ejd, OptionalContentConfigID, OptionalContentGroupID);
        }

        /// <summary>
        /// Only the config ID is forwarded. This count is separate from the ItemIndex that the
        /// order-item methods below accept, and nothing here checks that an index stays below it.
        /// </summary>
        public int GetOptionalContentConfigOrderCount(int OptionalContentConfigID)
        {
            if (dje_zW853JU4U_ejd == null)
            {
                return 0;
            }
            return dje_zW853JU4U_ejd.dje_z5R8ZZU7E4DCZLYHBLLPAH52A3DMRRDXU8UE7HMPW_ejd.Invoke(dje_zPNM7NYHC_ejd, OptionalContentConfigID);
        }

        /// <summary>
        /// Same (OptionalContentConfigID, ItemIndex) shape as the label, level and type methods
        /// that follow. Each calls its own delegate, so the four results come from four independent
        /// calls rather than one lookup.
        /// </summary>
        public int GetOptionalContentConfigOrderItemID(int OptionalContentConfigID, int ItemIndex)
        {
            if (dje_zW853JU4U_ejd == null)
            {
                return 0;
            }
            return dje_zW853JU4U_ejd.dje_z2NRPWEDM473N5U8Q3MMFQ76KQZ5VFMG8EZS8ZABU_ejd.Invoke(dje_zPNM7NYHC_ejd, OptionalContentConfigID, ItemIndex);
        }

        /// <summary>
        /// String variant of the order-item family; the delegate result is converted by
        /// dje_zY72Y4TF8_ejd.
        /// </summary>
        public string GetOptionalContentConfigOrderItemLabel(int OptionalContentConfigID, int ItemIndex)
        {
            if (dje_zW853JU4U_ejd == null)
            {
                return string.Empty;
            }
            return dje_zY72Y4TF8_ejd(dje_zW853JU4U_ejd.dje_z834EGPY5XMXNMNGS57BFDDSALCJLXQM56PZYFE6K_ejd.Invoke(dje_zPNM7NYHC_ejd, OptionalContentConfigID, ItemIndex));
        }

        /// <summary>
        /// Returns the int from its own delegate. It does not reuse anything computed by the ID or
        /// label calls.
        /// </summary>
        public int GetOptionalContentConfigOrderItemLevel(int OptionalContentConfigID, int ItemIndex)
        {
            if (dje_zW853JU4U_ejd == null)
            {
                return 0;
            }
            return dje_zW853JU4U_ejd.dje_zCKWBDJZXGRE9ED945DARUTAPAAAZXVFS7V65CNVJ_ejd.Invoke(dje_zPNM7NYHC_ejd, OptionalContentConfigID, ItemIndex);
        }

        /// <summary>
        /// Int result passed through unchanged. On a null library object it is 0, which the caller
        /// must not assume is a real type value.
        /// </summary>
        public int GetOptionalContentConfigOrderItemType(int OptionalContentConfigID, int ItemIndex)
        {
            if (dje_zW853JU4U_ejd == null)
            {
                return 0;
            }
            return dje_zW853JU4U_ejd.dje_zYRBRZVVW4E8P36HUV892BU9LBGCLYN86CSUEUZW3_ejd.Invoke(dje_zPNM7NYHC_ejd, OptionalContentConfigID, ItemIndex);
        }

        /// <summary>
        /// Argument order matches GetOptionalContentConfigLocked: config ID, then group ID.
        /// </summary>
        public int GetOptionalContentConfigState(int OptionalContentConfigID, int OptionalContentGroupID)
        {
            if (dje_zW853JU4U_ejd == null)
            {
                return 0;
            }
            return dje_zW853JU4U_ejd.dje_zE4D2ZLEG2NQY22MWCMKYVJHBLU6QQE9JC2_ejd.Invoke(dje_zPNM7NYHC_ejd, OptionalContentConfigID, OptionalContentGroupID);
        }

        /// <summary>
        /// Takes a positional Index rather than an ID. The int it returns is what the group methods
        /// below accept as OptionalContentGroupID, though nothing here enforces that.
        /// </summary>
        public int GetOptionalContentGroupID(int Index)
        {
            if (dje_zW853JU4U_ejd == null)
            {
                return 0;
            }
            return dje_zW853JU4U_ejd.dje_zACEACM6CMJQT46FSZEYSM8RT8J7P9BHFMW_ejd.Invoke(dje_zPNM7NYHC_ejd, Index);
        }

        /// <summary>
        /// Group ID forwarded unchanged; the result is converted to a string by dje_zY72Y4TF8_ejd.
        /// </summary>
        public string GetOptionalContentGroupName(int OptionalContentGroupID)
        {
            if (dje_zW853JU4U_ejd == null)
            {
                return string.Empty;
            }
            return dje_zY72Y4TF8_ejd(dje_zW853JU4U_ejd.dje_z5GCR3TY77TBNM7DQFQCFY37YDMTQ343WU2_ejd.Invoke(dje_zPNM7NYHC_ejd, OptionalContentGroupID));
        }

        /// <summary>
        /// Int result returned as given by the delegate, with no mapping to bool.
        /// </summary>
        public int GetOptionalContentGroupPrintable(int OptionalContentGroupID)
        {
            if (dje_zW853JU4U_ejd == null)
            {
                return 0;
            }
            return dje_zW853JU4U_ejd.dje_zNVTPKV8GH5L4GD8EES2X2ZKX88UTBEZALQ_ejd.Invoke(dje_zPNM7NYHC_ejd, OptionalContentGroupID);
        }

        /// <summary>
        /// Like the printable query, this returns the raw int; callers must compare it themselves.
        /// </summary>
        public int GetOptionalContentGroupVisible(int OptionalContentGroupID)
        {
            if (dje_zW853JU4U_ejd == null)
            {
                return 0;
            }
            return dje_zW853JU4U_ejd.dje_zKSA7BL6A78PMNUTHQR4TVUCMGM9RTXLCPX_ejd.Invoke(dje_zPNM7NYHC_ejd, OptionalContentGroupID);
        }

        /// <summary>
        /// No arguments; the result is the delegate's int unchanged.
        /// </summary>
        public int GetOrigin()
        {
            if (dje_zW853JU4U_ejd == null)
            {
                return 0;
            }
            return dje_zW853JU4U_ejd.dje_zXHNVNMS6FKL2YS5F55XAS76S2SNA_ejd.Invoke(dje_zPNM7NYHC_ejd);
        }

        /// <summary>
        /// Forwards OutlineID and returns an int.
        /// </summary>
        public int GetOutlineActionID(int OutlineID)
        {
            if (dje_zW853JU4U_ejd == null)
            {
                return 0;
            }
            return dje_zW853JU4U_ejd.dje_zCNWSYJ4HBHPGW6S3WQM3U2P3DPW95BS8AZ_ejd.Invoke(dje_zPNM7NYHC_ejd, OutlineID);
        }

        /// <summary>
        /// Double-returning query. Both ints are forwarded in order, and a null library object
        /// yields 0.0.
        /// </summary>
        public double GetOutlineColor(int OutlineID, int ColorComponent)
        {
            if (dje_zW853JU4U_ejd == null)
            {
                return 0.0;
            }
            return dje_zW853JU4U_ejd.dje_zJRZNQ36MZ5R88TLPAF45S3RJDZXQ_ejd.Invoke(dje_zPNM7NYHC_ejd, OutlineID, ColorComponent);
        }

        /// <summary>
        /// Int result from the delegate, returned without change.
        /// </summary>
        public int GetOutlineDest(int OutlineID)
        {
            if (dje_zW853JU4U_ejd == null)
            {
                return 0;
            }
            return dje_zW853JU4U_ejd.dje_zS92NP79G83VSZCD4P87QS6EGCMCUX987T2_ejd.Invoke(dje_zPNM7NYHC_ejd, OutlineID);
        }

        /// <summary>
        /// Takes a positional Index, unlike the neighbouring outline methods, which take an
        /// OutlineID.
        /// </summary>
        public int GetOutlineID(int Index)
        {
            if (dje_zW853JU4U_ejd == null)
            {
                return 0;
            }
            return dje_zW853JU4U_ejd.dje_zBKPYDBQBEX56JBUVALQZXDSFP6MQ_ejd.Invoke(dje_zPNM7NYHC_ejd, Index);
        }

        /// <summary>
        /// String result built by dje_zY72Y4TF8_ejd from the delegate's return for this OutlineID.
        /// </summary>
        public string GetOutlineJavaScript(int OutlineID)
        {
            if (dje_zW853JU4U_ejd == null)
            {
                return string.Empty;
            }
            return dje_zY72Y4TF8_ejd(dje_zW853JU4U_ejd.dje_zPEP3PHE3VA83N6FHWQESD52LKE9YUD723Q_ejd.Invoke(dje_zPNM7NYHC_ejd, OutlineID));
        }

        /// <summary>
        /// Returns the delegate's int for the given OutlineID.
        /// </summary>
        public int GetOutlineObjectNumber(int OutlineID)
        {
            if (dje_zW853JU4U_ejd == null)
            {
                return 0;
            }
            return dje_zW853JU4U_ejd.dje_z8HBGUHBEMLBUHBQVVTYYPT6ZASVAAYT6ZZ_ejd.Invoke(dje_zPNM7NYHC_ejd, OutlineID);
        }

        /// <summary>
        /// Same string path as GetOutlineJavaScript, but through a different delegate.
        /// </summary>
        public string GetOutlineOpenFile(int OutlineID)
        {
            if (dje_zW853JU4U_ejd == null)
            {
                return string.Empty;
            }
            return dje_zY72Y4TF8_ejd(dje_zW853JU4U_ejd.dje_zAKTYKMJ6EQBUDJCJBPZBS283TV2WZDGZFZ_ejd.Invoke(dje_zPNM7NYHC_ejd, OutlineID));
        }

        /// <summary>
        /// Int result unchanged; 0 also stands for the null-guard case.
        /// </summary>
        public int GetOutlinePage(int OutlineID)
        {
            if (dje_zW853JU4U_ejd == null)
            {
                return 0;
            }
            return dje_zW853JU4U_ejd.dje_zV52EGF8VZX22MSW9J7SVDS2GJRBA_ejd.Invoke(dje_zPNM7NYHC_ejd, OutlineID);
        }

        /// <summary>
        /// Returns the int as given; no decoding into separate flags happens here.
        /// </summary>
        public int GetOutlineStyle(int OutlineID)
        {
            if (dje_zW853JU4U_ejd == null)
            {
                return 0;
            }
            return dje_zW853JU4U_ejd.dje_z2J38JMMXKC3SD8YBFK959W8YNQ6359JSUX_ejd.Invoke(dje_zPNM7NYHC_ejd, OutlineID);
        }

        /// <summary>
        /// Another outline string query, converted by dje_zY72Y4TF8_ejd.
        /// </summary>
        public string GetOutlineWebLink(int OutlineID)
        {
            if (dje_zW853JU4U_ejd == null)
            {
                return string.Empty;
            }
            return dje_zY72Y4TF8_ejd(dje_zW853JU4U_ejd.dje_zQ2YGBEG76ZX7LQRXRK3GQTD8733NYW5SAX_ejd.Invoke(dje_zPNM7NYHC_ejd, OutlineID));
        }

        /// <summary>
        /// Forwards BoxType and Dimension in that order and returns a double, with 0.0 when the
        /// library object is missing.
        /// </summary>
        public double GetPageBox(int BoxType, int Dimension)
        {
            if (dje_zW853JU4U_ejd == null)
            {
                return 0.0;
            }
            return dje_zW853JU4U_ejd.dje_zJMPXWYUCVDVNKAX4HXKY35DYHCDA_ejd.Invoke(dje_zPNM7NYHC_ejd, BoxType, Dimension);
        }

        /// <summary>
        /// Options is forwarded unchanged, and the delegate's result is converted to a string.
        /// </summary>
        public string GetPageColorSpaces(int Options)
        {
            if (dje_zW853JU4U_ejd == null)
            {
                return string.Empty;
            }
            return dje_zY72Y4TF8_ejd(dje_zW853JU4U_ejd.dje_z82WLXZYCM5SKNA6SUZCFQCVCQ4PQELDMT2_ejd.Invoke(dje_zPNM7NYHC_ejd, Options));
        }

        /// <summary>
        /// Same pointer, count and copy sequence as GetObjectToString, and it uses the same count
        /// delegate. The only difference is that the first call receives no argument besides
        /// dje_zPNM7NYHC_ejd.
        /// </summary>
        public byte[] GetPageContentToString()
        {
            if (dje_zW853JU4U_ejd == null)
            {
                return new byte[0];
            }
            // The pointer is taken first, so the count call that follows describes this result.
            IntPtr intPtr = dje_zW853JU4U_ejd.dje_zCG674F4HDYML6UM55AY7YYPM7ZG5QWEZY3_ejd.Invoke(dje_zPNM7NYHC_ejd);
            int num = dje_zW853JU4U_ejd.dje_zWXGVRDXRCP2PQWAV36UY5V43K7CHCUVGSZ_ejd.Invoke(dje_zPNM7NYHC_ejd);
            byte[] destination = new byte[num];
            Marshal.Copy(intPtr, destination, 0, num);
            return destination;
        }

        /// <summary>
        /// Returns an int for the given Options; no list object is built on the managed side.
        /// </summary>
        public int GetPageImageList(int Options)
        {
            if (dje_zW853JU4U_ejd == null)
            {
                return 0;
            }
            return dje_zW853JU4U_ejd.dje_z98QHY6LZLVK3V7K62W942GYGKHAS3ENN3Q_ejd.Invoke(dje_zPNM7NYHC_ejd, Options);
        }

        /// <summary>
        /// ActionType is passed straight to the delegate with no null or empty check, so a null
        /// string reaches it as is.
        /// </summary>
        public string GetPageJavaScript(string ActionType)
        {
            if (dje_zW853JU4U_ejd == null)
            {
                return string.Empty;
            }
            return dje_zY72Y4TF8_ejd(dje_zW853JU4U_ejd.dje_z3JENLQHVXJHGN6UGZS99ZCFYFRXDVK4YZW_ejd.Invoke(dje_zPNM7NYHC_ejd, ActionType));
        }

        /// <summary>
        /// DictIndex is forwarded, and the result is converted to a string.
        /// </summary>
        public string GetPageLGIDictContent(int DictIndex)
        {
            if (dje_zW853JU4U_ejd == null)
            {
                return string.Empty;
            }
            return dje_zY72Y4TF8_ejd(dje_zW853JU4U_ejd.dje_zEYLT3ARV54K68E3U2A9K6F6HXQ75FZUMB5QSETYE_ejd.Invoke(dje_zPNM7NYHC_ejd, DictIndex));
        }

        /// <summary>
        /// Count query with no arguments.
        /// </summary>
        public int GetPageLGIDictCount()
        {
            if (dje_zW853JU4U_ejd == null)
            {
                return 0;
            }
            return dje_zW853JU4U_ejd.dje_z9W39BWZ76C3AXJMQD5S2BCHLYCVVPKXN93_ejd.Invoke(dje_zPNM7NYHC_ejd);
        }

        /// <summary>
        /// Page is forwarded unchanged; this wrapper does no adjustment between zero-based and
        /// one-based numbering.
        /// </summary>
        public string GetPageLabel(int Page)
        {
            if (dje_zW853JU4U_ejd == null)
            {
                return string.Empty;
            }
            return dje_zY72Y4TF8_ejd(dje_zW853JU4U_ejd.dje_z898L2ZF5477K9PXDK858GP7USURQ_ejd.Invoke(dje_zPNM7NYHC_ejd, Page));
        }

        /// <summary>
        /// Int result returned without change.
        /// </summary>
        public int GetPageLayout()
        {
            if (dje_zW853JU4U_ejd == null)
            {
                return 0;
            }
            return dje_zW853JU4U_ejd.dje_zNCY6ZL8TWSD94GJXTFA8DACWKFNA_ejd.Invoke(dje_zPNM7NYHC_ejd);
        }

        /// <summary>
        /// StartPage, EndPage and Options are forwarded in order. The byte array is then assembled
        /// by the shared pointer-then-count copy pattern.
        /// </summary>
        public byte[] GetPageMetricsToString(int StartPage, int EndPage, int Options)
        {
            if (dje_zW853JU4U_ejd == null)
            {
                return new byte[0];
            }
            // The count call must stay right after this one, since it takes only dje_zPNM7NYHC_ejd
            // and is matched to this pointer only by sequence.
            IntPtr intPtr = dje_zW853JU4U_ejd.dje_zVHESK3L6GRM6E7EEQJSLJ3QZV6X2ANG93Q_ejd.Invoke(dje_zPNM7NYHC_ejd, StartPage, EndPage, Options);
            int num = dje_zW853JU4U_ejd.dje_zWXGVRDXRCP2PQWAV36UY5V43K7CHCUVGSZ_ejd.Invoke(dje_zPNM7NYHC_ejd);
            byte[] destination = new byte[num];
            Marshal.Copy(intPtr, destination, 0, num);
            return destination;
        }

        /// <summary>
        /// No arguments; returns the delegate's int.
        /// </summary>
        public int GetPageMode()
        {
            if (dje_zW853JU4U_ejd == null)
            {
                return 0;
            }
            return dje_zW853JU4U_ejd.dje_z5JAZCJQBZF84MFCG7HU8P7US2JYQ_ejd.Invoke(dje_zPNM7NYHC_ejd);
        }

        /// <summary>
        /// ExtractOptions is forwarded unchanged, and the result becomes a string through
        /// dje_zY72Y4TF8_ejd.
        /// </summary>
        public string GetPageText(int ExtractOptions)
        {
            if (dje_zW853JU4U_ejd == null)
            {
                return string.Empty;
            }
            return dje_zY72Y4TF8_ejd(dje_zW853JU4U_ejd.dje_zRM88CNMDK6ZLYUJWCEC97JXXSN3A_ejd.Invoke(dje_zPNM7NYHC_ejd, ExtractOptions));
        }

        /// <summary>
        /// Double result, or 0.0 on the null path. Callers that divide by it need to handle that
        /// 0.0.
        /// </summary>
        public double GetPageUserUnit()
        {
            if (dje_zW853JU4U_ejd == null)
            {
                return 0.0;
            }
            return dje_zW853JU4U_ejd.dje_zNGKR5M6LNX5C2MRUFXSWGB4NV6PKPKTCKX_ejd.Invoke(dje_zPNM7NYHC_ejd);
        }

        /// <summary>
        /// Count query; pairs with GetPageViewPortID, whose Index argument this code does not
        /// bound.
        /// </summary>
        public int GetPageViewPortCount()
        {
            if (dje_zW853JU4U_ejd == null)
            {
                return 0;
            }
            return dje_zW853JU4U_ejd.dje_zLA79SPX2AYMB52QYYHE6GGY36JKK7W76PX_ejd.Invoke(dje_zPNM7NYHC_ejd);
        }

        /// <summary>
        /// Index forwarded; the returned int is what GetViewPortBBox and GetViewPortMeasureDict
        /// accept as ViewPortID.
        /// </summary>
        public int GetPageViewPortID(int Index)
        {
            if (dje_zW853JU4U_ejd == null)
            {
                return 0;
            }
            return dje_zW853JU4U_ejd.dje_zVGZHM6XBJ2T56UBFG4YCVSK45JVGCFRA5A_ejd.Invoke(dje_zPNM7NYHC_ejd, Index);
        }

        /// <summary>
        /// Forwards OutlineID and returns an int.
        /// </summary>
        public int GetParentOutline(int OutlineID)
        {
            if (dje_zW853JU4U_ejd == null)
            {
                return 0;
            }
            return dje_zW853JU4U_ejd.dje_zJTFQS7TXKSRCBF98YJYDNYLY7JRQ_ejd.Invoke(dje_zPNM7NYHC_ejd, OutlineID);
        }

        /// <summary>
        /// Mirror of GetNextOutline through a different delegate.
        /// </summary>
        public int GetPrevOutline(int OutlineID)
        {
            if (dje_zW853JU4U_ejd == null)
            {
                return 0;
            }
            return dje_zW853JU4U_ejd.dje_z8B86UQZJVDUGJNJRSQH3NY3QBMGFJ4RLPQ_ejd.Invoke(dje_zPNM7NYHC_ejd, OutlineID);
        }

        /// <summary>
        /// Five arguments are forwarded in declared order, PrinterName first. The resulting bytes
        /// are copied out using the shared count delegate.
        /// </summary>
        public byte[] GetPrintPreviewBitmapToString(string PrinterName, int PreviewPage, int PrintOptions, int MaxDimension, int PreviewOptions)
        {
            if (dje_zW853JU4U_ejd == null)
            {
                return new byte[0];
            }
            IntPtr intPtr = dje_zW853JU4U_ejd.dje_zTVY9HPCDPLYJ65HADFY9MBLEU8KBGPK5R3JPVTVJ_ejd.Invoke(dje_zPNM7NYHC_ejd, PrinterName, PreviewPage, PrintOptions, MaxDimension, PreviewOptions);
            int num = dje_zW853JU4U_ejd.dje_zWXGVRDXRCP2PQWAV36UY5V43K7CHCUVGSZ_ejd.Invoke(dje_zPNM7NYHC_ejd);
            byte[] destination = new byte[num];
            Marshal.Copy(intPtr, destination, 0, num);
            return destination;
        }

        /// <summary>
        /// PrinterName goes to the delegate unchanged, and the result is converted to a string.
        /// </summary>
        public string GetPrinterBins(string PrinterName)
        {
            if (dje_zW853JU4U_ejd == null)
            {
                return string.Empty;
            }
            return dje_zY72Y4TF8_ejd(dje_zW853JU4U_ejd.dje_zRX75THF6XGNXS9QKV8NN6JJ2KBHKDF53JZ_ejd.Invoke(dje_zPNM7NYHC_ejd, PrinterName));
        }

        /// <summary>
        /// Byte-array result for PrinterName. The count again comes from the shared delegate called
        /// immediately after the pointer call.
        /// </summary>
        public byte[] GetPrinterDevModeToString(string PrinterName)
        {
            if (dje_zW853JU4U_ejd == null)
            {
                return new byte[0];
            }
            // If the count were read before this call, it would not be tied to this pointer,
            // because the count delegate gets no pointer argument.
            IntPtr intPtr = dje_zW853JU4U_ejd.dje_zR6NN62LZK429GSPHANGRAXSMXF2UXQKD95CPXTDX_ejd.Invoke(dje_zPNM7NYHC_ejd, PrinterName);
            int num = dje_zW853JU4U_ejd.dje_zWXGVRDXRCP2PQWAV36UY5V43K7CHCUVGSZ_ejd.Invoke(dje_zPNM7NYHC_ejd);
            byte[] destination = new byte[num];
            Marshal.Copy(intPtr, destination, 0, num);
            return destination;
        }

        /// <summary>
        /// Same PrinterName-in, string-out shape as GetPrinterBins.
        /// </summary>
        public string GetPrinterMediaTypes(string PrinterName)
        {
            if (dje_zW853JU4U_ejd == null)
            {
                return string.Empty;
            }
            return dje_zY72Y4TF8_ejd(dje_zW853JU4U_ejd.dje_zHNB34U7V3CYMVG9K9MMB3YBQQM2GSESTK2_ejd.Invoke(dje_zPNM7NYHC_ejd, PrinterName));
        }

        /// <summary>
        /// No arguments; the whole result comes back as a single string.
        /// </summary>
        public string GetPrinterNames()
        {
            if (dje_zW853JU4U_ejd == null)
            {
                return string.Empty;
            }
            return dje_zY72Y4TF8_ejd(dje_zW853JU4U_ejd.dje_zEPXXWBMXHP625A7GZY54SMMJ4E77DMD7KS_ejd.Invoke(dje_zPNM7NYHC_ejd));
        }

        /// <summary>
        /// Double with no arguments; 0.0 if the library object is absent.
        /// </summary>
        public double GetRenderScale()
        {
            if (dje_zW853JU4U_ejd == null)
            {
                return 0.0;
            }
            return dje_zW853JU4U_ejd.dje_zJNL4MCQXRES9ES4JGXXNJ6D55AWMX5LQQQ_ejd.Invoke(dje_zPNM7NYHC_ejd);
        }

        /// <summary>
        /// Both ints are forwarded in order, and the int result is returned unchanged.
        /// </summary>
        public int GetSignProcessByteRange(int SignProcessID, int ArrayPosition)
        {
            if (dje_zW853JU4U_ejd == null)
            {
                return 0;
            }
            return dje_zW853JU4U_ejd.dje_z3MURNBUBH6Q2YZXC29PMZX377M6L5PT89X_ejd.Invoke(dje_zPNM7NYHC_ejd, SignProcessID, ArrayPosition);
        }

        /// <summary>
        /// Returns the delegate's int for SignProcessID.
        /// </summary>
        public int GetSignProcessResult(int SignProcessID)
        {
            if (dje_zW853JU4U_ejd == null)
            {
                return 0;
            }
            return dje_zW853JU4U_ejd.dje_zES3C3NG55B66UK7DWWV4GBN5JDHEQLVA9Z_ejd.Invoke(dje_zPNM7NYHC_ejd, SignProcessID);
        }

        /// <summary>
        /// Count query for a string list. GetStringListItem's ItemIndex is not checked against it
        /// here.
        /// </summary>
        public int GetStringListCount(int StringListID)
        {
            if (dje_zW853JU4U_ejd == null)
            {
                return 0;
            }
            return dje_zW853JU4U_ejd.dje_z6PVTYXCVMWG7R45ZBFWMK9VDHUPA_ejd.Invoke(dje_zPNM7NYHC_ejd, StringListID);
        }

        /// <summary>
        /// Passes the list ID and then the item index, and converts the result to a string.
        /// </summary>
        public string GetStringListItem(int StringListID, int ItemIndex)
        {
            if (dje_zW853JU4U_ejd == null)
            {
                return string.Empty;
            }
            return dje_zY72Y4TF8_ejd(dje_zW853JU4U_ejd.dje_z85HAZ64CS2DNJ8SZ63PSFEQNU8LQ_ejd.Invoke(dje_zPNM7NYHC_ejd, StringListID, ItemIndex));
        }

        /// <summary>
        /// String result with no arguments.
        /// </summary>
        public string GetTabOrderMode()
        {
            if (dje_zW853JU4U_ejd == null)
            {
                return string.Empty;
            }
            return dje_zY72Y4TF8_ejd(dje_zW853JU4U_ejd.dje_zVVH7V52TFKU5C9G8HVCR3M5Q92L7HYHCW2_ejd.Invoke(dje_zPNM7NYHC_ejd));
        }

        /// <summary>
        /// One of three table-cell getters sharing the same four int arguments; they differ only in
        /// delegate and return type. This one returns a double.
        /// </summary>
        public double GetTableCellDblProperty(int TableID, int RowNumber, int ColumnNumber, int Tag)
        {
            if (dje_zW853JU4U_ejd == null)
            {
                return 0.0;
            }
            return dje_zW853JU4U_ejd.dje_z53RWWVHJUBHF4NBHLAH7NYLVDP56GLMBGZ_ejd.Invoke(dje_zPNM7NYHC_ejd, TableID, RowNumber, ColumnNumber, Tag);
        }

        /// <summary>
        /// Int-returning variant of the same cell query.
        /// </summary>
        public int GetTableCellIntProperty(int TableID, int RowNumber, int ColumnNumber, int Tag)
        {
            if (dje_zW853JU4U_ejd == null)
            {
                return 0;
            }
            return dje_zW853JU4U_ejd.dje_zJG7SCRB5BNL8CWVSES4Y5ZRAM78CJVTPFW_ejd.Invoke(dje_zPNM7NYHC_ejd, TableID, RowNumber, ColumnNumber, Tag);
        }

        /// <summary>
        /// String variant; the delegate's result goes through dje_zY72Y4TF8_ejd.
        /// </summary>
        public string GetTableCellStrProperty(int TableID, int RowNumber, int ColumnNumber, int Tag)
        {
            if (dje_zW853JU4U_ejd == null)
            {
                return string.Empty;
            }
            return dje_zY72Y4TF8_ejd(dje_zW853JU4U_ejd.dje_zUTWYN6GJ9DLUG3SMN9CZV8CR3JKN3X9ZEX_ejd.Invoke(dje_zPNM7NYHC_ejd, TableID, RowNumber, ColumnNumber, Tag));
        }

        /// <summary>
        /// Returns the column count for TableID as given by the delegate.
        /// </summary>
        public int GetTableColumnCount(int TableID)
        {
            if (dje_zW853JU4U_ejd == null)
            {
                return 0;
            }
            return dje_zW853JU4U_ejd.dje_z3G9RV955P5BFLLGHEKA7JSEJD9BA_ejd.Invoke(dje_zPNM7NYHC_ejd, TableID);
        }

        /// <summary>
        /// Int result unchanged; 0 is also returned when the library object is missing.
        /// </summary>
        public int GetTableLastDrawnRow(int TableID)
        {
            if (dje_zW853JU4U_ejd == null)
            {
                return 0;
            }
            return dje_zW853JU4U_ejd.dje_zHQ3YE23GDYKLDV6TGY34LV5TVMZQS7GD5BQN5BEZ_ejd.Invoke(dje_zPNM7NYHC_ejd, TableID);
        }

        /// <summary>
        /// Row count for TableID; like the column count, it is not cached.
        /// </summary>
        public int GetTableRowCount(int TableID)
        {
            if (dje_zW853JU4U_ejd == null)
            {
                return 0;
            }
            return dje_zW853JU4U_ejd.dje_z4JNYWGB9DR6FVRHS352HPJ5AHVKA_ejd.Invoke(dje_zPNM7NYHC_ejd, TableID);
        }

        /// <summary>
        /// No arguments; the result is converted to a string.
        /// </summary>
        public string GetTempPath()
        {
            if (dje_zW853JU4U_ejd == null)
            {
                return string.Empty;
            }
            return dje_zY72Y4TF8_ejd(dje_zW853JU4U_ejd.dje_zW2QVQMEQ52ZKJ99QNBNWUSNLTD3A_ejd.Invoke(dje_zPNM7NYHC_ejd));
        }

        /// <summary>
        /// The text metric getters below take no arguments and return doubles, or 0.0 on the null
        /// path.
        /// </summary>
        public double GetTextAscent()
        {
            if (dje_zW853JU4U_ejd == null)
            {
                return 0.0;
            }
            return dje_zW853JU4U_ejd.dje_z7PKMASCVTUEXU9ZVAPZQHS6ELGCMEWT77S_ejd.Invoke(dje_zPNM7NYHC_ejd);
        }

        /// <summary>
        /// Passes TextBlockListID and Index in that order, and the result becomes a string.
        /// </summary>
        public string GetTextBlockAsString(int TextBlockListID, int Index)
        {
            if (dje_zW853JU4U_ejd == null)
            {
                return string.Empty;
            }
            return dje_zY72Y4TF8_ejd(dje_zW853JU4U_ejd.dje_zY4VXH6J85C6DFGJA3NYHTUVJM8RANVZXG3_ejd.Invoke(dje_zPNM7NYHC_ejd, TextBlockListID, Index));
        }

        /// <summary>
        /// Three ints are forwarded, with BoundIndex last, and a double is returned.
        /// </summary>
        public double GetTextBlockBound(int TextBlockListID, int Index, int BoundIndex)
        {
            if (dje_zW853JU4U_ejd == null)
            {
                return 0.0;
            }
            return dje_zW853JU4U_ejd.dje_z8745T36K2S36QLCPCS5YY29TQVNRCJ7AZW_ejd.Invoke(dje_zPNM7NYHC_ejd, TextBlockListID, Index, BoundIndex);
        }

        /// <summary>
        /// CharIndex is forwarded with the list ID and index; this code checks no range.
        /// </summary>
        public double GetTextBlockCharWidth(int TextBlockListID, int Index, int CharIndex)
        {
            if (dje_zW853JU4U_ejd == null)
            {
                return 0.0;
            }
            return dje_zW853JU4U_ejd.dje_zUDETC4WSJA5RX5WMGNDYWFJ23QLFWXMW92_ejd.Invoke(dje_zPNM7NYHC_ejd, TextBlockListID, Index, CharIndex);
        }

        /// <summary>
        /// Same argument shape as the bound query, but for a colour component.
        /// </summary>
        public double GetTextBlockColor(int TextBlockListID, int Index, int ColorComponent)
        {
            if (dje_zW853JU4U_ejd == null)
            {
                return 0.0;
            }
            return dje_zW853JU4U_ejd.dje_zR37673NU4YKHZ6SQDU8FK2NNVYDMX48NFW_ejd.Invoke(dje_zPNM7NYHC_ejd, TextBlockListID, Index, ColorComponent);
        }

        /// <summary>
        /// Returns the delegate's int unchanged.
        /// </summary>
        public int GetTextBlockColorType(int TextBlockListID, int Index)
        {
            if (dje_zW853JU4U_ejd == null)
            {
                return 0;
            }
            return dje_zW853JU4U_ejd.dje_z4BPTRBTFRJYR227AHJ59T7EQFGA5KWNVBZ_ejd.Invoke(dje_zPNM7NYHC_ejd, TextBlockListID, Index);
        }

        /// <summary>
        /// Block count for a list; the Index used by the block getters is not checked against it
        /// here.
        /// </summary>
        public int GetTextBlockCount(int TextBlockListID)
        {
            if (dje_zW853JU4U_ejd == null)
            {
                return 0;
            }
            return dje_zW853JU4U_ejd.dje_zYYD3MG5K8GCWYY5SNW2XBQ72342WAPC2QW_ejd.Invoke(dje_zPNM7NYHC_ejd, TextBlockListID);
        }

        /// <summary>
        /// String result from dje_zY72Y4TF8_ejd.
        /// </summary>
        public string GetTextBlockFontName(int TextBlockListID, int Index)
        {
            if (dje_zW853JU4U_ejd == null)
            {
                return string.Empty;
            }
            return dje_zY72Y4TF8_ejd(dje_zW853JU4U_ejd.dje_zF3BBVCE959KT64QD5E4BCG4A2B7NHQVHHX_ejd.Invoke(dje_zPNM7NYHC_ejd, TextBlockListID, Index));
        }

        /// <summary>
        /// Double result, or 0.0 if the library object is missing.
        /// </summary>
        public double GetTextBlockFontSize(int TextBlockListID, int Index)
        {
            if (dje_zW853JU4U_ejd == null)
            {
                return 0.0;
            }
            return dje_zW853JU4U_ejd.dje_zSBNHM68DBQ4MUM96TX86PU465WWN7ZLXY3_ejd.Invoke(dje_zPNM7NYHC_ejd, TextBlockListID, Index);
        }

        /// <summary>
        /// Same arguments as GetTextBlockAsString, but through a different delegate.
        /// </summary>
        public string GetTextBlockText(int TextBlockListID, int Index)
        {
            if (dje_zW853JU4U_ejd == null)
            {
                return string.Empty;
            }
            return dje_zY72Y4TF8_ejd(dje_zW853JU4U_ejd.dje_zWJSDAWGTGLG3Q5BPFE3VHKYESYFT3V89BX_ejd.Invoke(dje_zPNM7NYHC_ejd, TextBlockListID, Index));
        }

        /// <summary>
        /// Edge is forwarded unchanged, and a double is returned.
        /// </summary>
        public double GetTextBound(int Edge)
        {
            if (dje_zW853JU4U_ejd == null)
            {
                return 0.0;
            }
            return dje_zW853JU4U_ejd.dje_z6SCJNYHHRJA79GQ6E4MTSHCCTBMQ_ejd.Invoke(dje_zPNM7NYHC_ejd, Edge);
        }

        /// <summary>
        /// No arguments; returns a double.
        /// </summary>
        public double GetTextDescent()
        {
            if (dje_zW853JU4U_ejd == null)
            {
                return 0.0;
            }
            return dje_zW853JU4U_ejd.dje_zSWUWPEFWTN4U5LSGECGPTBJPEKXBWL47SB366F4Q_ejd.Invoke(dje_zPNM7NYHC_ejd);
        }

        /// <summary>
        /// No arguments; 0.0 on the null path.
        /// </summary>
        public double GetTextHeight()
        {
            if (dje_zW853JU4U_ejd == null)
            {
                return 0.0;
            }
            return dje_zW853JU4U_ejd.dje_zE7SS4CFFQELXCME6U4CMDUBDM4DQ_ejd.Invoke(dje_zPNM7NYHC_ejd);
        }

        /// <summary>
        /// Returns the delegate's double unchanged.
        /// </summary>
        public double GetTextSize()
        {
            if (dje_zW853JU4U_ejd == null)
            {
                return 0.0;
            }
            return dje_zW853JU4U_ejd.dje_zNU3237LRNEZ4TLYHCXAPFW5B46QQ_ejd.Invoke(dje_zPNM7NYHC_ejd);
        }

        /// <summary>
        /// Text goes straight to the delegate without a null check; the double it returns is passed
        /// back.
        /// </summary>
        public double GetTextWidth(string Text)
        {
            if (dje_zW853JU4U_ejd == null)
            {
                return 0.0;
            }
            return dje_zW853JU4U_ejd.dje_z6R922B9T57KLDLQLMP4HFJCJNTFA_ejd.Invoke(dje_zPNM7NYHC_ejd, Text);
        }

        /// <summary>
        /// Encoding is forwarded as an int, and the result is converted to a string.
        /// </summary>
        public string GetUnicodeCharactersFromEncoding(int Encoding)
        {
            if (dje_zW853JU4U_ejd == null)
            {
                return string.Empty;
            }
            return dje_zY72Y4TF8_ejd(dje_zW853JU4U_ejd.dje_z4PTJ3N2BAB8N4QP2MVAK4CVJDCAH5PVQ9Q_ejd.Invoke(dje_zPNM7NYHC_ejd, Encoding));
        }

        /// <summary>
        /// ViewPortID and Dimension are forwarded in order, and the result is a double.
        /// </summary>
        public double GetViewPortBBox(int ViewPortID, int Dimension)
        {
            if (dje_zW853JU4U_ejd == null)
            {
                return 0.0;
            }
            return dje_zW853JU4U_ejd.dje_zXYXV2TZR6U8WRYXCV9US7W7TT4CMAAH2YW_ejd.Invoke(dje_zPNM7NYHC_ejd, ViewPortID, Dimension);
        }

        /// <summary>
        /// Returns the delegate's int for ViewPortID, or 0 when dje_zW853JU4U_ejd is null.
        /// </summary>
        public int GetViewPortMeasureDict(int ViewPortID)
        {
            if (dje_zW853JU4U_ejd == null)
            {
                return 0;
            }
            return dje_zW853JU4U_ejd.dje_z38V3R9EWWBWVDGPC2ACVNW9QNENVAM47SQ_ejd.Invoke(dje_zPNM7NYHC_ejd, ViewPortID);
        }
    }
}
