/*
 * Exposes these PDF operations on the partial class PDFLibrary as thin wrappers. Each method
 * forwards its arguments to the instance field dje_zW853JU4U_ejd and passes dje_zPNM7NYHC_ejd as
 * the first argument. Each method returns 0 without calling anything when that field is null.
 * StoreCustomDataFromString alone does more: it pins a managed byte array, moves it through an
 * unmanaged pointer and releases both afterwards.
 */
using System;
using System.Runtime.InteropServices;

namespace DebenuPDFLibraryDLL1212
{
    public partial class PDFLibrary
    {
        /// <summary>
        /// All nine strings are forwarded unchanged and in their declared order, so callers must
        /// match that order exactly.
        /// </summary>
        public int SignFile(string InputFileName, string OpenPassword, string SignatureFieldName, string OutputFileName, string PFXFileName, string PFXPassword, string Reason, string Location, string ContactInfo) { if (dje_zW853JU4U_ejd == null) { return 0; } return dje_zW853JU4U_ejd.dje_zQD2ABX4HBEUJEHNJR9AB66VSVUCA_ejd(dje_zPNM7NYHC_ejd, InputFileName, OpenPassword, SignatureFieldName, OutputFileName, PFXFileName, PFXPassword, Reason, Location, ContactInfo); }
        public int SplitPageText(int Options) { if (dje_zW853JU4U_ejd == null) { return 0; } return dje_zW853JU4U_ejd.dje_z29NM8UCGEQPQT2YLWY453AKBSV3Q_ejd(dje_zPNM7NYHC_ejd, Options); }
        public int StartPath(double StartX, double StartY) { if (dje_zW853JU4U_ejd == null) { return 0; } return dje_zW853JU4U_ejd.dje_z7NGRKE7DH6ZEG5Z4RGW7NEHBKNYQ_ejd(dje_zPNM7NYHC_ejd, StartX, StartY); }
        public int StoreCustomDataFromFile(string Key, string FileName, int Location, int Options) { if (dje_zW853JU4U_ejd == null) { return 0; } return dje_zW853JU4U_ejd.dje_zPAFFR8RLRJYM93K53RH6KN6TT3YKLJQRJQ_ejd(dje_zPNM7NYHC_ejd, Key, FileName, Location, Options); }
        /// <summary>
        /// The byte array cannot be passed by reference, so it is pinned and handed over through an
        /// unmanaged pointer. The pointer and the pin must live until the store call below has
        /// returned.
        /// </summary>
        public int StoreCustomDataFromString(string Key, byte[] NewValue, int Location, int Options)
        {
            if (dje_zW853JU4U_ejd == null)
            {
                return 0;
            }
            // A null NewValue throws at NewValue.Length on the next line, not at this Alloc.
            GCHandle myNewValue = GCHandle.Alloc(NewValue, GCHandleType.Pinned); // Pinned to get actual pointer from value
            // The pointer is requested for exactly NewValue.Length bytes, for example 16 for a
            // 16-byte array.
            IntPtr unmanagedPointerNewValue = dje_zW853JU4U_ejd.dje_zHMEGEEQYRY68P55HH9BETNUGQFZA_ejd(dje_zPNM7NYHC_ejd, NewValue.Length);
            // Passes the pointer, the pinned array's address and its length, so the array's bytes
            // can reach the unmanaged side before the store call reads the pointer.
            dje_zW853JU4U_ejd.dje_zZL4PV3MUB5CD73PVSM3WSL9MMZUA_ejd(dje_zPNM7NYHC_ejd, unmanagedPointerNewValue, myNewValue.AddrOfPinnedObject(), NewValue.Length);

            int returnVal = dje_zW853JU4U_ejd.dje_zLG6GWWGDJBUJEFFRXZQV928H9EF9CUGP8Z_ejd(dje_zPNM7NYHC_ejd, Key, unmanagedPointerNewValue, Location, Options);

            // Hands the same pointer back once the result is captured; it must not be used after
            // this call.
            dje_zW853JU4U_ejd.dje_z86QHQJ3FLRK7M6P7RYKCXEZDYDPA_ejd(dje_zPNM7NYHC_ejd, unmanagedPointerNewValue);
            // Freeing the handle lets the garbage collector move NewValue again.
            myNewValue.Free(); // Unpin
            return returnVal;
        }
        public int StringResultLength() { if (dje_zW853JU4U_ejd == null) { return 0; } return dje_zW853JU4U_ejd.dje_zXMQNRCWR8B7L7EJ3AJCCQS8QGMLQ_ejd(dje_zPNM7NYHC_ejd); }
        public int TestTempPath() { if (dje_zW853JU4U_ejd == null) { return 0; } return dje_zW853JU4U_ejd.dje_zB9DQNL6GTKS432MQPLL3KNMCVS3A_ejd(dje_zPNM7NYHC_ejd); }
        public int TransformFile(string InputFileName, string Password, string OutputFileName, int TransformType, int Options) { if (dje_zW853JU4U_ejd == null) { return 0; } return dje_zW853JU4U_ejd.dje_zTX37XL35WCY334S5GGS78S3NHYAQ_ejd(dje_zPNM7NYHC_ejd, InputFileName, Password, OutputFileName, TransformType, Options); }
        /// <summary>
        /// The native int is returned as is, so a 0 here can mean either a native result of 0 or a
        /// null dje_zW853JU4U_ejd.
        /// </summary>
        public int UnlockKey(string LicenseKey) { if (dje_zW853JU4U_ejd == null) { return 0; } return dje_zW853JU4U_ejd.dje_zCP6GRF2ZCCNRP7Q6F3NQGN8D29PQ_ejd(dje_zPNM7NYHC_ejd, LicenseKey); }
        public int Unlocked() { if (dje_zW853JU4U_ejd == null) { return 0; } return dje_zW853JU4U_ejd.dje_zX2P6XMKSCPDKLGNF5KN7E2ZYH2TA_ejd(dje_zPNM7NYHC_ejd); }
        public int UpdateAndFlattenFormField(int Index) { if (dje_zW853JU4U_ejd == null) { return 0; } return dje_zW853JU4U_ejd.dje_zB4ZHKHHB9RF8FUBHY6RWJ7MFVWY64VAUAX_ejd(dje_zPNM7NYHC_ejd, Index); }
        public int UpdateAppearanceStream(int Index) { if (dje_zW853JU4U_ejd == null) { return 0; } return dje_zW853JU4U_ejd.dje_zKVJVZPNM2BF9B9QYH5MAD9P4K46DNQKUFZ_ejd(dje_zPNM7NYHC_ejd, Index); }
        public int UpdateTrueTypeSubsettedFont(string SubsetChars) { if (dje_zW853JU4U_ejd == null) { return 0; } return dje_zW853JU4U_ejd.dje_z5TLAVLWEDCUHUF5RND937EHX69J8T6XVBDFF2PNSLDQTKS2_ejd(dje_zPNM7NYHC_ejd, SubsetChars); }
        public int UseKerning(int Kern) { if (dje_zW853JU4U_ejd == null) { return 0; } return dje_zW853JU4U_ejd.dje_z45TL36YWDDE3GKRJ5RFLDXQUZCCYKBD2VR9HVUER_ejd(dje_zPNM7NYHC_ejd, Kern); }
        public int UseUnsafeContentStreams(int SafetyLevel) { if (dje_zW853JU4U_ejd == null) { return 0; } return dje_zW853JU4U_ejd.dje_zFJCMHUDQESZKJQTCJE87FZF3Z9MWC3DKBS_ejd(dje_zPNM7NYHC_ejd, SafetyLevel); }
    }
}
