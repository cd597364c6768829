/*
 * Exposes a group of PDFLibrary setters as thin instance methods over the native function table
 * held in functionTable. Each method first checks whether functionTable is null and, if so,
 * returns 0 without touching native code. Otherwise it forwards its arguments, unchanged and in
 * declared order, behind documentHandle to the functionTable entry of the same name, and returns
 * that call's int result as-is. Every call therefore acts on whatever documentHandle holds at that
 * moment. SetContentStreamFromString is the one method that does more: it copies its input into a
 * native buffer instead of passing it straight through.
 */
namespace DebenuPDFLibraryDLL1212 {
    using System;
    using System.Runtime.InteropServices;

    public partial class PDFLibrary {
        /// <summary>
        /// After documentHandle, the four ints go across in this exact order. The wrapper does no
        /// range checks, so the native side gets whatever the caller supplied.
        /// </summary>
        public int SetCapturedPageTransparencyGroup(int CaptureID, int CS, int Isolate, int Knockout) {
			// Because of this guard, a missing function table yields 0. The caller cannot tell
			// that result apart from a native call that itself returned 0.
			if (functionTable == null) {
				return 0;
			}
			else {
				// documentHandle is read on every call, so if it changes between calls, later
				// setters act on the new value.
				return functionTable.SetCapturedPageTransparencyGroup(documentHandle, CaptureID, CS, Isolate, Knockout);
			}
		}

        /// <summary>
        /// Both strings are passed as managed references. How they are converted for native code is
        /// fixed by the declaration of the functionTable entry, not by this method.
        /// </summary>
        public int SetCatalogInformation(string Key, string NewValue) {
			if (functionTable == null) {
				return 0;
			}
			else {
				return functionTable.SetCatalogInformation(documentHandle, Key, NewValue);
			}
		}

        /// <summary>
        /// Both values are plain ints passed through without checks, so a negative width or an
        /// out-of-range code still reaches the native call.
        /// </summary>
        public int SetCharWidth(int CharCode, int NewWidth) {
			if (functionTable == null) {
				return 0;
			}
			else {
				return functionTable.SetCharWidth(documentHandle, CharCode, NewWidth);
			}
		}

        /// <summary>
        /// Only documentHandle is passed, so any path this works with must come from state kept on
        /// the native side for that document.
        /// </summary>
        public int SetClippingPath() {
			if (functionTable == null) {
				return 0;
			}
			else {
				return functionTable.SetClippingPath(documentHandle);
			}
		}

        /// <summary>
        /// Takes the same single argument as SetClippingPath and differs only in which native entry
        /// is called.
        /// </summary>
        public int SetClippingPathEvenOdd() {
			if (functionTable == null) {
				return 0;
			}
			else {
				return functionTable.SetClippingPathEvenOdd(documentHandle);
			}
		}

        /// <summary>
        /// The item comes before the mode. Since both are ints, swapping them at a call site
        /// compiles without complaint.
        /// </summary>
        public int SetCompatibility(int CompatibilityItem, int CompatibilityMode) {
			if (functionTable == null) {
				return 0;
			}
			else {
				return functionTable.SetCompatibility(documentHandle, CompatibilityItem, CompatibilityMode);
			}
		}

        /// <summary>
        /// Unlike the other setters, Source is not handed over directly. Its bytes are copied into
        /// a native buffer made for this call, the buffer handle goes to the native setter, and the
        /// buffer is released before returning. Example: a 120-byte Source creates a 120-byte
        /// buffer, 120 bytes are copied from the pinned array, then the buffer and the pin are both
        /// freed.
        /// </summary>
        public int SetContentStreamFromString(byte[] Source) {
			if (functionTable == null) {
				return 0;
			}
			else {
				// Pinning stops the garbage collector from moving the array while its raw address
				// is in use. The pin must last at least until AddToBuffer has finished copying.
				GCHandle sourceHandle = GCHandle.Alloc(Source, GCHandleType.Pinned);
				// The buffer is sized from Source.Length so the copy on the next line fills it
				// exactly.
				IntPtr buffer = functionTable.CreateBuffer(documentHandle, Source.Length);
				// Copies Source.Length bytes from the pinned address into the native buffer. This
				// is why the array had to be pinned first.
				functionTable.AddToBuffer(documentHandle, buffer, sourceHandle.AddrOfPinnedObject(), Source.Length);
				// The native setter receives the buffer handle, not the array. Its result is kept
				// in a local so cleanup can run before it is returned.
				int result = functionTable.SetContentStreamFromString(documentHandle, buffer);
				// The buffer is released only after the setter has returned, because the setter
				// reads from it.
				functionTable.ReleaseBuffer(documentHandle, buffer);
				// Frees the pin. Without this step the array would stay pinned, so it could
				// neither be moved nor collected.
				sourceHandle.Free();
				return result;
			}
		}

        /// <summary>
        /// The group id is forwarded as given. Any link between it and an existing group is
        /// resolved on the native side.
        /// </summary>
        public int SetContentStreamOptional(int OptionalContentGroupID) {
			if (functionTable == null) {
				return 0;
			}
			else {
				return functionTable.SetContentStreamOptional(documentHandle, OptionalContentGroupID);
			}
		}

        /// <summary>
        /// The rectangle is given as Left, Top, Width, Height, the same shape SetFormFieldBounds
        /// uses, not as two corner points.
        /// </summary>
        public int SetCropBox(double Left, double Top, double Width, double Height) {
			if (functionTable == null) {
				return 0;
			}
			else {
				return functionTable.SetCropBox(documentHandle, Left, Top, Width, Height);
			}
		}

        /// <summary>
        /// Has the same two-string shape as SetCatalogInformation but calls a different native
        /// entry, so the two cannot be swapped for each other.
        /// </summary>
        public int SetCustomInformation(string Key, string NewValue) {
			if (functionTable == null) {
				return 0;
			}
			else {
				return functionTable.SetCustomInformation(documentHandle, Key, NewValue);
			}
		}

        /// <summary>
        /// The dash pattern arrives as one string and the phase as a double. The wrapper does not
        /// parse the pattern.
        /// </summary>
        public int SetCustomLineDash(string DashPattern, double DashPhase) {
			if (functionTable == null) {
				return 0;
			}
			else {
				return functionTable.SetCustomLineDash(documentHandle, DashPattern, DashPhase);
			}
		}

        /// <summary>
        /// The file name string is forwarded as-is, with no check here that the file exists.
        /// </summary>
        public int SetDPLRFileName(string FileName) {
			if (functionTable == null) {
				return 0;
			}
			else {
				return functionTable.SetDPLRFileName(documentHandle, FileName);
			}
		}

        /// <summary>
        /// The new mode is a bare int, and any value is forwarded.
        /// </summary>
        public int SetDecodeMode(int NewDecodeMode) {
			if (functionTable == null) {
				return 0;
			}
			else {
				return functionTable.SetDecodeMode(documentHandle, NewDecodeMode);
			}
		}

        /// <summary>
        /// Unlike SetCropBox and SetFormFieldBounds, the rectangle here is passed as Left, Top,
        /// Right, Bottom, after the two int settings Zoom and DestType. Callers must follow this
        /// order, since all four edges are doubles and a mix-up still compiles.
        /// </summary>
        public int SetDestProperties(int DestID, int Zoom, int DestType, double Left, double Top, double Right, double Bottom) {
			if (functionTable == null) {
				return 0;
			}
			else {
				return functionTable.SetDestProperties(documentHandle, DestID, Zoom, DestType, Left, Top, Right, Bottom);
			}
		}

        /// <summary>
        /// The key selects which value to change and is forwarded as a bare int alongside the
        /// double.
        /// </summary>
        public int SetDestValue(int DestID, int ValueKey, double NewValue) {
			if (functionTable == null) {
				return 0;
			}
			else {
				return functionTable.SetDestValue(documentHandle, DestID, ValueKey, NewValue);
			}
		}

        /// <summary>
        /// The XMP text goes across as a single string argument, not through a native buffer as in
        /// SetContentStreamFromString.
        /// </summary>
        public int SetDocumentMetadata(string XMP) {
			if (functionTable == null) {
				return 0;
			}
			else {
				return functionTable.SetDocumentMetadata(documentHandle, XMP);
			}
		}

        /// <summary>
        /// Index and Tag are both ints ahead of the string, so they can be swapped at a call site
        /// without a compile error.
        /// </summary>
        public int SetEmbeddedFileStrProperty(int Index, int Tag, string NewValue) {
			if (functionTable == null) {
				return 0;
			}
			else {
				return functionTable.SetEmbeddedFileStrProperty(documentHandle, Index, Tag, NewValue);
			}
		}

        /// <summary>
        /// The three components are forwarded without clamping, so a value such as 1.5 reaches the
        /// native call unchanged.
        /// </summary>
        public int SetFillColor(double Red, double Green, double Blue) {
			if (functionTable == null) {
				return 0;
			}
			else {
				return functionTable.SetFillColor(documentHandle, Red, Green, Blue);
			}
		}

        /// <summary>
        /// The four doubles are forwarded in the declared order, with no clamping in the wrapper.
        /// </summary>
        public int SetFillColorCMYK(double C, double M, double Y, double K) {
			if (functionTable == null) {
				return 0;
			}
			else {
				return functionTable.SetFillColorCMYK(documentHandle, C, M, Y, K);
			}
		}

        /// <summary>
        /// The color name string comes before the tint double, the same shape the separation-color
        /// setters for form fields use after their Index.
        /// </summary>
        public int SetFillColorSep(string ColorName, double Tint) {
			if (functionTable == null) {
				return 0;
			}
			else {
				return functionTable.SetFillColorSep(documentHandle, ColorName, Tint);
			}
		}

        /// <summary>
        /// The shader name is forwarded as a string. Any lookup of that name happens on the native
        /// side.
        /// </summary>
        public int SetFillShader(string ShaderName) {
			if (functionTable == null) {
				return 0;
			}
			else {
				return functionTable.SetFillShader(documentHandle, ShaderName);
			}
		}

        /// <summary>
        /// Has the same single-string shape as SetFillShader but calls its own native entry.
        /// </summary>
        public int SetFillTilingPattern(string PatternName) {
			if (functionTable == null) {
				return 0;
			}
			else {
				return functionTable.SetFillTilingPattern(documentHandle, PatternName);
			}
		}

        /// <summary>
        /// The mode is a bare int forwarded unchecked.
        /// </summary>
        public int SetFindImagesMode(int NewFindImagesMode) {
			if (functionTable == null) {
				return 0;
			}
			else {
				return functionTable.SetFindImagesMode(documentHandle, NewFindImagesMode);
			}
		}

        /// <summary>
        /// The encoding value is forwarded as an int, with no mapping in the wrapper.
        /// </summary>
        public int SetFontEncoding(int Encoding) {
			if (functionTable == null) {
				return 0;
			}
			else {
				return functionTable.SetFontEncoding(documentHandle, Encoding);
			}
		}

        /// <summary>
        /// Eight ints are passed positionally. Since they all share one type, the compiler cannot
        /// catch two swapped flags, so call sites must keep this exact order.
        /// </summary>
        public int SetFontFlags(int Fixed, int Serif, int Symbolic, int Script, int Italic, int AllCap, int SmallCap, int ForceBold) {
			if (functionTable == null) {
				return 0;
			}
			else {
				return functionTable.SetFontFlags(documentHandle, Fixed, Serif, Symbolic, Script, Italic, AllCap, SmallCap, ForceBold);
			}
		}

        /// <summary>
        /// Every SetFormField method except SetFormFieldValueByTitle takes the field Index as its
        /// first argument after documentHandle. The wrapper does not check Index against any field
        /// count.
        /// </summary>
        public int SetFormFieldAlignment(int Index, int Alignment) {
			if (functionTable == null) {
				return 0;
			}
			else {
				return functionTable.SetFormFieldAlignment(documentHandle, Index, Alignment);
			}
		}

        public int SetFormFieldAnnotFlags(int Index, int NewFlags) {
			if (functionTable == null) {
				return 0;
			}
			else {
				return functionTable.SetFormFieldAnnotFlags(documentHandle, Index, NewFlags);
			}
		}

        /// <summary>
        /// The background and border color setters come in four forms: three doubles, four doubles,
        /// one gray double, or a name plus tint. Each form calls its own native entry.
        /// </summary>
        public int SetFormFieldBackgroundColor(int Index, double Red, double Green, double Blue) {
			if (functionTable == null) {
				return 0;
			}
			else {
				return functionTable.SetFormFieldBackgroundColor(documentHandle, Index, Red, Green, Blue);
			}
		}

        /// <summary>
        /// Index comes first, then the four doubles in declared order.
        /// </summary>
        public int SetFormFieldBackgroundColorCMYK(int Index, double C, double M, double Y, double K) {
			if (functionTable == null) {
				return 0;
			}
			else {
				return functionTable.SetFormFieldBackgroundColorCMYK(documentHandle, Index, C, M, Y, K);
			}
		}

        /// <summary>
        /// Takes a single gray double after Index, the shortest of the color forms.
        /// </summary>
        public int SetFormFieldBackgroundColorGray(int Index, double Gray) {
			if (functionTable == null) {
				return 0;
			}
			else {
				return functionTable.SetFormFieldBackgroundColorGray(documentHandle, Index, Gray);
			}
		}

        /// <summary>
        /// Follows the same name-then-tint order as SetFillColorSep, with Index placed in front.
        /// </summary>
        public int SetFormFieldBackgroundColorSep(int Index, string ColorName, double Tint) {
			if (functionTable == null) {
				return 0;
			}
			else {
				return functionTable.SetFormFieldBackgroundColorSep(documentHandle, Index, ColorName, Tint);
			}
		}

        /// <summary>
        /// Mirrors SetFormFieldBackgroundColor argument for argument but goes to the border entry.
        /// </summary>
        public int SetFormFieldBorderColor(int Index, double Red, double Green, double Blue) {
			if (functionTable == null) {
				return 0;
			}
			else {
				return functionTable.SetFormFieldBorderColor(documentHandle, Index, Red, Green, Blue);
			}
		}

        public int SetFormFieldBorderColorCMYK(int Index, double C, double M, double Y, double K) {
			if (functionTable == null) {
				return 0;
			}
			else {
				return functionTable.SetFormFieldBorderColorCMYK(documentHandle, Index, C, M, Y, K);
			}
		}

        public int SetFormFieldBorderColorGray(int Index, double Gray) {
			if (functionTable == null) {
				return 0;
			}
			else {
				return functionTable.SetFormFieldBorderColorGray(documentHandle, Index, Gray);
			}
		}

        public int SetFormFieldBorderColorSep(int Index, string ColorName, double Tint) {
			if (functionTable == null) {
				return 0;
			}
			else {
				return functionTable.SetFormFieldBorderColorSep(documentHandle, Index, ColorName, Tint);
			}
		}

        /// <summary>
        /// The types alternate double, int, double, double after Index, so only the Style position
        /// would catch a misplaced int at compile time.
        /// </summary>
        public int SetFormFieldBorderStyle(int Index, double Width, int Style, double DashOn, double DashOff) {
			if (functionTable == null) {
				return 0;
			}
			else {
				return functionTable.SetFormFieldBorderStyle(documentHandle, Index, Width, Style, DashOn, DashOff);
			}
		}

        /// <summary>
        /// Follows SetCropBox's Left, Top, Width, Height order, with Index placed in front.
        /// </summary>
        public int SetFormFieldBounds(int Index, double Left, double Top, double Width, double Height) {
			if (functionTable == null) {
				return 0;
			}
			else {
				return functionTable.SetFormFieldBounds(documentHandle, Index, Left, Top, Width, Height);
			}
		}

        public int SetFormFieldCalcOrder(int Index, int Order) {
			if (functionTable == null) {
				return 0;
			}
			else {
				return functionTable.SetFormFieldCalcOrder(documentHandle, Index, Order);
			}
		}

        public int SetFormFieldCaption(int Index, string NewCaption) {
			if (functionTable == null) {
				return 0;
			}
			else {
				return functionTable.SetFormFieldCaption(documentHandle, Index, NewCaption);
			}
		}

        public int SetFormFieldCheckStyle(int Index, int CheckStyle, int Position) {
			if (functionTable == null) {
				return 0;
			}
			else {
				return functionTable.SetFormFieldCheckStyle(documentHandle, Index, CheckStyle, Position);
			}
		}

        public int SetFormFieldChildTitle(int Index, string NewTitle) {
			if (functionTable == null) {
				return 0;
			}
			else {
				return functionTable.SetFormFieldChildTitle(documentHandle, Index, NewTitle);
			}
		}

        /// <summary>
        /// Two ints come first, then two strings: the sub-item name first and the display name
        /// second.
        /// </summary>
        public int SetFormFieldChoiceSub(int Index, int SubIndex, string SubName, string DisplayName) {
			if (functionTable == null) {
				return 0;
			}
			else {
				return functionTable.SetFormFieldChoiceSub(documentHandle, Index, SubIndex, SubName, DisplayName);
			}
		}

        public int SetFormFieldChoiceType(int Index, int ChoiceType) {
			if (functionTable == null) {
				return 0;
			}
			else {
				return functionTable.SetFormFieldChoiceType(documentHandle, Index, ChoiceType);
			}
		}

        /// <summary>
        /// Has the same argument shape as the background and border color setters but calls a third
        /// native entry.
        /// </summary>
        public int SetFormFieldColor(int Index, double Red, double Green, double Blue) {
			if (functionTable == null) {
				return 0;
			}
			else {
				return functionTable.SetFormFieldColor(documentHandle, Index, Red, Green, Blue);
			}
		}

        public int SetFormFieldColorCMYK(int Index, double C, double M, double Y, double K) {
			if (functionTable == null) {
				return 0;
			}
			else {
				return functionTable.SetFormFieldColorCMYK(documentHandle, Index, C, M, Y, K);
			}
		}

        public int SetFormFieldColorSep(int Index, string ColorName, double Tint) {
			if (functionTable == null) {
				return 0;
			}
			else {
				return functionTable.SetFormFieldColorSep(documentHandle, Index, ColorName, Tint);
			}
		}

        public int SetFormFieldComb(int Index, int Comb) {
			if (functionTable == null) {
				return 0;
			}
			else {
				return functionTable.SetFormFieldComb(documentHandle, Index, Comb);
			}
		}

        public int SetFormFieldDefaultValue(int Index, string NewDefaultValue) {
			if (functionTable == null) {
				return 0;
			}
			else {
				return functionTable.SetFormFieldDefaultValue(documentHandle, Index, NewDefaultValue);
			}
		}

        public int SetFormFieldDescription(int Index, string NewDescription) {
			if (functionTable == null) {
				return 0;
			}
			else {
				return functionTable.SetFormFieldDescription(documentHandle, Index, NewDescription);
			}
		}

        public int SetFormFieldFlags(int Index, int NewFlags) {
			if (functionTable == null) {
				return 0;
			}
			else {
				return functionTable.SetFormFieldFlags(documentHandle, Index, NewFlags);
			}
		}

        public int SetFormFieldFont(int Index, int FontIndex) {
			if (functionTable == null) {
				return 0;
			}
			else {
				return functionTable.SetFormFieldFont(documentHandle, Index, FontIndex);
			}
		}

        public int SetFormFieldHighlightMode(int Index, int NewMode) {
			if (functionTable == null) {
				return 0;
			}
			else {
				return functionTable.SetFormFieldHighlightMode(documentHandle, Index, NewMode);
			}
		}

        /// <summary>
        /// Both IconType and CaptureID are ints forwarded unchecked after Index.
        /// </summary>
        public int SetFormFieldIcon(int Index, int IconType, int CaptureID) {
			if (functionTable == null) {
				return 0;
			}
			else {
				return functionTable.SetFormFieldIcon(documentHandle, Index, IconType, CaptureID);
			}
		}

        /// <summary>
        /// Five ints follow Index in declared order, with nothing to separate them by type.
        /// </summary>
        public int SetFormFieldIconStyle(int Index, int Placement, int Scale, int ScaleType, int HorizontalShift, int VerticalShift) {
			if (functionTable == null) {
				return 0;
			}
			else {
				return functionTable.SetFormFieldIconStyle(documentHandle, Index, Placement, Scale, ScaleType, HorizontalShift, VerticalShift);
			}
		}

        public int SetFormFieldMaxLen(int Index, int NewMaxLen) {
			if (functionTable == null) {
				return 0;
			}
			else {
				return functionTable.SetFormFieldMaxLen(documentHandle, Index, NewMaxLen);
			}
		}

        public int SetFormFieldNoExport(int Index, int NoExport) {
			if (functionTable == null) {
				return 0;
			}
			else {
				return functionTable.SetFormFieldNoExport(documentHandle, Index, NoExport);
			}
		}

        /// <summary>
        /// Has the same shape as SetContentStreamOptional, with Index added in front.
        /// </summary>
        public int SetFormFieldOptional(int Index, int OptionalContentGroupID) {
			if (functionTable == null) {
				return 0;
			}
			else {
				return functionTable.SetFormFieldOptional(documentHandle, Index, OptionalContentGroupID);
			}
		}

        public int SetFormFieldPage(int Index, int NewPage) {
			if (functionTable == null) {
				return 0;
			}
			else {
				return functionTable.SetFormFieldPage(documentHandle, Index, NewPage);
			}
		}

        public int SetFormFieldPrintable(int Index, int Printable) {
			if (functionTable == null) {
				return 0;
			}
			else {
				return functionTable.SetFormFieldPrintable(documentHandle, Index, Printable);
			}
		}

        public int SetFormFieldReadOnly(int Index, int ReadOnly) {
			if (functionTable == null) {
				return 0;
			}
			else {
				return functionTable.SetFormFieldReadOnly(documentHandle, Index, ReadOnly);
			}
		}

        public int SetFormFieldRequired(int Index, int Required) {
			if (functionTable == null) {
				return 0;
			}
			else {
				return functionTable.SetFormFieldRequired(documentHandle, Index, Required);
			}
		}

        public int SetFormFieldResetAction(int Index, string ActionType) {
			if (functionTable == null) {
				return 0;
			}
			else {
				return functionTable.SetFormFieldResetAction(documentHandle, Index, ActionType);
			}
		}

        /// <summary>
        /// Index comes first, then Key and then NewValue, both strings and easy to swap.
        /// </summary>
        public int SetFormFieldRichTextString(int Index, string Key, string NewValue) {
			if (functionTable == null) {
				return 0;
			}
			else {
				return functionTable.SetFormFieldRichTextString(documentHandle, Index, Key, NewValue);
			}
		}

        public int SetFormFieldRotation(int Index, int Angle) {
			if (functionTable == null) {
				return 0;
			}
			else {
				return functionTable.SetFormFieldRotation(documentHandle, Index, Angle);
			}
		}

        public int SetFormFieldSignatureImage(int Index, int ImageID, int Options) {
			if (functionTable == null) {
				return 0;
			}
			else {
				return functionTable.SetFormFieldSignatureImage(documentHandle, Index, ImageID, Options);
			}
		}

        public int SetFormFieldStandardFont(int Index, int StandardFontID) {
			if (functionTable == null) {
				return 0;
			}
			else {
				return functionTable.SetFormFieldStandardFont(documentHandle, Index, StandardFontID);
			}
		}

        /// <summary>
        /// Calls a separate native entry from the Ex variant below and passes no flags at all.
        /// </summary>
        public int SetFormFieldSubmitAction(int Index, string ActionType, string Link) {
			if (functionTable == null) {
				return 0;
			}
			else {
				return functionTable.SetFormFieldSubmitAction(documentHandle, Index, ActionType, Link);
			}
		}

        /// <summary>
        /// Identical to SetFormFieldSubmitAction except for the extra Flags int, which goes last.
        /// </summary>
        public int SetFormFieldSubmitActionEx(int Index, string ActionType, string Link, int Flags) {
			if (functionTable == null) {
				return 0;
			}
			else {
				return functionTable.SetFormFieldSubmitActionEx(documentHandle, Index, ActionType, Link, Flags);
			}
		}

        public int SetFormFieldTabOrder(int Index, int Order) {
			if (functionTable == null) {
				return 0;
			}
			else {
				return functionTable.SetFormFieldTabOrder(documentHandle, Index, Order);
			}
		}

        /// <summary>
        /// Five int flags follow Index. As with SetFontFlags, their order is the only thing keeping
        /// them apart.
        /// </summary>
        public int SetFormFieldTextFlags(int Index, int Multiline, int Password, int FileSelect, int DoNotSpellCheck, int DoNotScroll) {
			if (functionTable == null) {
				return 0;
			}
			else {
				return functionTable.SetFormFieldTextFlags(documentHandle, Index, Multiline, Password, FileSelect, DoNotSpellCheck, DoNotScroll);
			}
		}

        public int SetFormFieldTextSize(int Index, double NewTextSize) {
			if (functionTable == null) {
				return 0;
			}
			else {
				return functionTable.SetFormFieldTextSize(documentHandle, Index, NewTextSize);
			}
		}

        public int SetFormFieldTitle(int Index, string NewTitle) {
			if (functionTable == null) {
				return 0;
			}
			else {
				return functionTable.SetFormFieldTitle(documentHandle, Index, NewTitle);
			}
		}

        public int SetFormFieldValue(int Index, string NewValue) {
			if (functionTable == null) {
				return 0;
			}
			else {
				return functionTable.SetFormFieldValue(documentHandle, Index, NewValue);
			}
		}

        /// <summary>
        /// Picks the field by Title instead of Index. Matching the title to a field is left
        /// entirely to the native side.
        /// </summary>
        public int SetFormFieldValueByTitle(string Title, string NewValue) {
			if (functionTable == null) {
				return 0;
			}
			else {
				return functionTable.SetFormFieldValueByTitle(documentHandle, Title, NewValue);
			}
		}

        public int SetFormFieldVisible(int Index, int Visible) {
			if (functionTable == null) {
				return 0;
			}
			else {
				return functionTable.SetFormFieldVisible(documentHandle, Index, Visible);
			}
		}

        /// <summary>
        /// The DLL file name is forwarded as a string, with no path handling in the wrapper.
        /// </summary>
        public int SetGDIPlusFileName(string DLLFileName) {
			if (functionTable == null) {
				return 0;
			}
			else {
				return functionTable.SetGDIPlusFileName(documentHandle, DLLFileName);
			}
		}

        /// <summary>
        /// Both option id and value are ints forwarded unchecked.
        /// </summary>
        public int SetGDIPlusOptions(int OptionID, int NewValue) {
			if (functionTable == null) {
				return 0;
			}
			else {
				return functionTable.SetGDIPlusOptions(documentHandle, OptionID, NewValue);
			}
		}

        /// <summary>
        /// The four HTML font setters share the (FontSet, FontID) shape and differ only in which
        /// native entry they call.
        /// </summary>
        public int SetHTMLBoldFont(string FontSet, int FontID) {
			if (functionTable == null) {
				return 0;
			}
			else {
				return functionTable.SetHTMLBoldFont(documentHandle, FontSet, FontID);
			}
		}

        public int SetHTMLBoldItalicFont(string FontSet, int FontID) {
			if (functionTable == null) {
				return 0;
			}
			else {
				return functionTable.SetHTMLBoldItalicFont(documentHandle, FontSet, FontID);
			}
		}

        public int SetHTMLItalicFont(string FontSet, int FontID) {
			if (functionTable == null) {
				return 0;
			}
			else {
				return functionTable.SetHTMLItalicFont(documentHandle, FontSet, FontID);
			}
		}

        /// <summary>
        /// Completes the set of four HTML font setters and uses the same null guard and forwarding
        /// as the rest.
        /// </summary>
        public int SetHTMLNormalFont(string FontSet, int FontID) {
			if (functionTable == null) {
				return 0;
			}
			else {
				return functionTable.SetHTMLNormalFont(documentHandle, FontSet, FontID);
			}
		}
    }
}
