/*
 * Forwards a batch of document, page, drawing, outline, optional-content and rendering setters to
 * the native function table. Each call passes the instance's documentHandle first and returns the
 * native int result unchanged. Every method first checks functionTable and returns 0 without
 * touching native code when it is null, so a 0 result can mean either that no table is loaded or
 * that the native call itself returned 0. The four byte-array methods share one marshalling
 * sequence: pin the managed array, create a native buffer of the same length, copy the pinned
 * bytes into it, pass the buffer pointer to the target call, then release the buffer and unpin the
 * array. Every other method passes its scalars and strings straight through to the same-named
 * functionTable member.
 */
using System;
using System.Runtime.InteropServices;

namespace DebenuPDFLibraryDLL1212
{
    public partial class PDFLibrary
    {
        #region Other public methods

        /// <summary>
        /// Takes raw bytes rather than a string, so this wrapper does no text conversion, and the
        /// array's Length, not any terminator, fixes how many bytes are copied across.
        /// </summary>
        public int SetHeaderCommentsFromString(byte[] Source)
        {
            // The guard runs before pinning, so with no function table nothing is allocated and
            // nothing needs freeing.
            if (functionTable == null) return 0;

            // Pinning stops the garbage collector from moving the array while its address is in
            // use by the AddToBuffer call below. The handle must be freed later, or the array
            // stays pinned.
            GCHandle handleSource = GCHandle.Alloc(Source, GCHandleType.Pinned);

            // The buffer is requested with the exact byte count of Source, so a 12-byte array
            // yields a 12-byte request tied to documentHandle.
            IntPtr SourcePtr = functionTable.CreateBuffer(documentHandle, Source.Length);

            // Copies Source.Length bytes from the pinned address into the native buffer. This must
            // happen before the setter call below, which receives only the buffer pointer and not
            // the managed array.
            functionTable.AddToBuffer(documentHandle, SourcePtr, handleSource.AddrOfPinnedObject(), Source.Length);

            // Result is captured before cleanup, so the native status is still returned after the
            // release and unpin steps.
            int Result = functionTable.SetHeaderCommentsFromString(documentHandle, SourcePtr);

            // The buffer is released only after the setter has returned, because the setter is
            // given SourcePtr to read from.
            functionTable.ReleaseBuffer(documentHandle, SourcePtr);

            // Unpinning comes last; after this the array may be moved or collected again.
            handleSource.Free();

            return Result;
        }

        /// <summary>
        /// A null function table short-circuits to 0; otherwise MaskType is forwarded untouched,
        /// with no range check on the managed side.
        /// </summary>
        public int SetImageAsMask(int MaskType)
        {
            if (functionTable == null) return 0;

            return functionTable.SetImageAsMask(documentHandle, MaskType);
        }

        /// <summary>
        /// Six colour components are passed as a From triple then a To triple, each in red, green,
        /// blue order. The wrapper neither validates nor reorders them, so swapped arguments still
        /// compile and silently change the range sent.
        /// </summary>
        public int SetImageMask(double FromRed, double FromGreen, double FromBlue, double ToRed, double ToGreen, double ToBlue)
        {
            if (functionTable == null) return 0;

            return functionTable.SetImageMask(documentHandle, FromRed, FromGreen, FromBlue, ToRed, ToGreen, ToBlue);
        }

        /// <summary>
        /// CMYK counterpart of SetImageMask: eight components, From C, M, Y, K then To C, M, Y, K,
        /// forwarded in exactly that order.
        /// </summary>
        public int SetImageMaskCMYK(double FromC, double FromM, double FromY, double FromK, double ToC, double ToM, double ToY, double ToK)
        {
            if (functionTable == null) return 0;

            return functionTable.SetImageMaskCMYK(documentHandle, FromC, FromM, FromY, FromK, ToC, ToM, ToY, ToK);
        }

        public int SetImageMaskFromImage(int ImageID)
        {
            if (functionTable == null) return 0;

            return functionTable.SetImageMaskFromImage(documentHandle, ImageID);
        }

        public int SetImageOptional(int OptionalContentGroupID)
        {
            if (functionTable == null) return 0;

            return functionTable.SetImageOptional(documentHandle, OptionalContentGroupID);
        }

        public int SetImageResolution(int Horizontal, int Vertical, int Units)
        {
            if (functionTable == null) return 0;

            return functionTable.SetImageResolution(documentHandle, Horizontal, Vertical, Units);
        }

        /// <summary>
        /// NewValue is handed to the function table as a managed string; any conversion to native
        /// text happens in that table's declaration, not in this method.
        /// </summary>
        public int SetInformation(int Key, string NewValue)
        {
            if (functionTable == null) return 0;

            return functionTable.SetInformation(documentHandle, Key, NewValue);
        }

        public int SetJPEGQuality(int Quality)
        {
            if (functionTable == null) return 0;

            return functionTable.SetJPEGQuality(documentHandle, Quality);
        }

        public int SetJavaScriptMode(int JSMode)
        {
            if (functionTable == null) return 0;

            return functionTable.SetJavaScriptMode(documentHandle, JSMode);
        }

        /// <summary>
        /// CharPair and Adjustment are forwarded as given; the managed side does not check the
        /// length of CharPair.
        /// </summary>
        public int SetKerning(string CharPair, int Adjustment)
        {
            if (functionTable == null) return 0;

            return functionTable.SetKerning(documentHandle, CharPair, Adjustment);
        }

        public int SetLineCap(int LineCap)
        {
            if (functionTable == null) return 0;

            return functionTable.SetLineCap(documentHandle, LineCap);
        }

        public int SetLineColor(double Red, double Green, double Blue)
        {
            if (functionTable == null) return 0;

            return functionTable.SetLineColor(documentHandle, Red, Green, Blue);
        }

        public int SetLineColorCMYK(double C, double M, double Y, double K)
        {
            if (functionTable == null) return 0;

            return functionTable.SetLineColorCMYK(documentHandle, C, M, Y, K);
        }

        public int SetLineColorSep(string ColorName, double Tint)
        {
            if (functionTable == null) return 0;

            return functionTable.SetLineColorSep(documentHandle, ColorName, Tint);
        }

        /// <summary>
        /// Takes a two-value dash pattern as on and off lengths; SetLineDashEx below takes the
        /// pattern as a string instead.
        /// </summary>
        public int SetLineDash(double DashOn, double DashOff)
        {
            if (functionTable == null) return 0;

            return functionTable.SetLineDash(documentHandle, DashOn, DashOff);
        }

        /// <summary>
        /// DashValues goes through as one unparsed string, so any checking of its format can only
        /// happen on the native side.
        /// </summary>
        public int SetLineDashEx(string DashValues)
        {
            if (functionTable == null) return 0;

            return functionTable.SetLineDashEx(documentHandle, DashValues);
        }

        public int SetLineJoin(int LineJoin)
        {
            if (functionTable == null) return 0;

            return functionTable.SetLineJoin(documentHandle, LineJoin);
        }

        public int SetLineShader(string ShaderName)
        {
            if (functionTable == null) return 0;

            return functionTable.SetLineShader(documentHandle, ShaderName);
        }

        public int SetLineWidth(double LineWidth)
        {
            if (functionTable == null) return 0;

            return functionTable.SetLineWidth(documentHandle, LineWidth);
        }

        public int SetMarkupAnnotStyle(int Index, double Red, double Green, double Blue, double Transparency)
        {
            if (functionTable == null) return 0;

            return functionTable.SetMarkupAnnotStyle(documentHandle, Index, Red, Green, Blue, Transparency);
        }

        /// <summary>
        /// Each MeasureDict method takes the MeasureDictID right after documentHandle. Count
        /// setters and Item setters are separate calls, and ItemIndex is forwarded here without any
        /// bounds check against the count.
        /// </summary>
        public int SetMeasureDictBoundsCount(int MeasureDictID, int NewCount)
        {
            if (functionTable == null) return 0;

            return functionTable.SetMeasureDictBoundsCount(documentHandle, MeasureDictID, NewCount);
        }

        public int SetMeasureDictBoundsItem(int MeasureDictID, int ItemIndex, double NewValue)
        {
            if (functionTable == null) return 0;

            return functionTable.SetMeasureDictBoundsItem(documentHandle, MeasureDictID, ItemIndex, NewValue);
        }

        public int SetMeasureDictCoordinateSystem(int MeasureDictID, int CoordinateSystemID)
        {
            if (functionTable == null) return 0;

            return functionTable.SetMeasureDictCoordinateSystem(documentHandle, MeasureDictID, CoordinateSystemID);
        }

        public int SetMeasureDictGPTSCount(int MeasureDictID, int NewCount)
        {
            if (functionTable == null) return 0;

            return functionTable.SetMeasureDictGPTSCount(documentHandle, MeasureDictID, NewCount);
        }

        public int SetMeasureDictGPTSItem(int MeasureDictID, int ItemIndex, double NewValue)
        {
            if (functionTable == null) return 0;

            return functionTable.SetMeasureDictGPTSItem(documentHandle, MeasureDictID, ItemIndex, NewValue);
        }

        public int SetMeasureDictLPTSCount(int MeasureDictID, int NewCount)
        {
            if (functionTable == null) return 0;

            return functionTable.SetMeasureDictLPTSCount(documentHandle, MeasureDictID, NewCount);
        }

        public int SetMeasureDictLPTSItem(int MeasureDictID, int ItemIndex, double NewValue)
        {
            if (functionTable == null) return 0;

            return functionTable.SetMeasureDictLPTSItem(documentHandle, MeasureDictID, ItemIndex, NewValue);
        }

        public int SetMeasureDictPDU(int MeasureDictID, int LinearUnit, int AreaUnit, int AngularUnit)
        {
            if (functionTable == null) return 0;

            return functionTable.SetMeasureDictPDU(documentHandle, MeasureDictID, LinearUnit, AreaUnit, AngularUnit);
        }

        public int SetMeasurementUnits(int MeasurementUnits)
        {
            if (functionTable == null) return 0;

            return functionTable.SetMeasurementUnits(documentHandle, MeasurementUnits);
        }

        public int SetNeedAppearances(int NewValue)
        {
            if (functionTable == null) return 0;

            return functionTable.SetNeedAppearances(documentHandle, NewValue);
        }

        /// <summary>
        /// Uses the same pin, buffer, call, release sequence as SetHeaderCommentsFromString, with
        /// ObjectNumber passed alongside the buffer pointer.
        /// </summary>
        public int SetObjectFromString(int ObjectNumber, byte[] Source)
        {
            if (functionTable == null) return 0;

            GCHandle handleSource = GCHandle.Alloc(Source, GCHandleType.Pinned);

            IntPtr SourcePtr = functionTable.CreateBuffer(documentHandle, Source.Length);

            functionTable.AddToBuffer(documentHandle, SourcePtr, handleSource.AddrOfPinnedObject(), Source.Length);

            // ObjectNumber comes before SourcePtr in the native argument list.
            int Result = functionTable.SetObjectFromString(documentHandle, ObjectNumber, SourcePtr);

            functionTable.ReleaseBuffer(documentHandle, SourcePtr);

            handleSource.Free();

            return Result;
        }

        public int SetOpenActionDestination(int OpenPage, int Zoom)
        {
            if (functionTable == null) return 0;

            return functionTable.SetOpenActionDestination(documentHandle, OpenPage, Zoom);
        }

        /// <summary>
        /// Extends SetOpenActionDestination with DestType and a Left, Top, Right, Bottom rectangle,
        /// all forwarded in that order.
        /// </summary>
        public int SetOpenActionDestinationFull(int OpenPage, int Zoom, int DestType, double Left, double Top, double Right, double Bottom)
        {
            if (functionTable == null) return 0;

            return functionTable.SetOpenActionDestinationFull(documentHandle, OpenPage, Zoom, DestType, Left, Top, Right, Bottom);
        }

        public int SetOpenActionJavaScript(string JavaScript)
        {
            if (functionTable == null) return 0;

            return functionTable.SetOpenActionJavaScript(documentHandle, JavaScript);
        }

        public int SetOpenActionMenu(string MenuItem)
        {
            if (functionTable == null) return 0;

            return functionTable.SetOpenActionMenu(documentHandle, MenuItem);
        }

        /// <summary>
        /// The lock and state setters both address a group within a configuration: configuration ID
        /// first, group ID second, then the new value.
        /// </summary>
        public int SetOptionalContentConfigLocked(int OptionalContentConfigID, int OptionalContentGroupID, int NewLocked)
        {
            if (functionTable == null) return 0;

            return functionTable.SetOptionalContentConfigLocked(documentHandle, OptionalContentConfigID, OptionalContentGroupID, NewLocked);
        }

        public int SetOptionalContentConfigState(int OptionalContentConfigID, int OptionalContentGroupID, int NewState)
        {
            if (functionTable == null) return 0;

            return functionTable.SetOptionalContentConfigState(documentHandle, OptionalContentConfigID, OptionalContentGroupID, NewState);
        }

        public int SetOptionalContentGroupName(int OptionalContentGroupID, string NewGroupName)
        {
            if (functionTable == null) return 0;

            return functionTable.SetOptionalContentGroupName(documentHandle, OptionalContentGroupID, NewGroupName);
        }

        public int SetOptionalContentGroupPrintable(int OptionalContentGroupID, int Printable)
        {
            if (functionTable == null) return 0;

            return functionTable.SetOptionalContentGroupPrintable(documentHandle, OptionalContentGroupID, Printable);
        }

        public int SetOptionalContentGroupVisible(int OptionalContentGroupID, int Visible)
        {
            if (functionTable == null) return 0;

            return functionTable.SetOptionalContentGroupVisible(documentHandle, OptionalContentGroupID, Visible);
        }

        public int SetOrigin(int Origin)
        {
            if (functionTable == null) return 0;

            return functionTable.SetOrigin(documentHandle, Origin);
        }

        /// <summary>
        /// The outline setters take OutlineID right after documentHandle, and the ID is not checked
        /// here.
        /// </summary>
        public int SetOutlineColor(int OutlineID, double Red, double Green, double Blue)
        {
            if (functionTable == null) return 0;

            return functionTable.SetOutlineColor(documentHandle, OutlineID, Red, Green, Blue);
        }

        public int SetOutlineDestination(int OutlineID, int DestPage, double DestPosition)
        {
            if (functionTable == null) return 0;

            return functionTable.SetOutlineDestination(documentHandle, OutlineID, DestPage, DestPosition);
        }

        /// <summary>
        /// This is the outline counterpart of SetOpenActionDestinationFull. It takes the same Zoom,
        /// DestType and rectangle arguments, plus the OutlineID and DestPage.
        /// </summary>
        public int SetOutlineDestinationFull(int OutlineID, int DestPage, int Zoom, int DestType, double Left, double Top, double Right, double Bottom)
        {
            if (functionTable == null) return 0;

            return functionTable.SetOutlineDestinationFull(documentHandle, OutlineID, DestPage, Zoom, DestType, Left, Top, Right, Bottom);
        }

        public int SetOutlineDestinationZoom(int OutlineID, int DestPage, double DestPosition, int Zoom)
        {
            if (functionTable == null) return 0;

            return functionTable.SetOutlineDestinationZoom(documentHandle, OutlineID, DestPage, DestPosition, Zoom);
        }

        public int SetOutlineJavaScript(int OutlineID, string JavaScript)
        {
            if (functionTable == null) return 0;

            return functionTable.SetOutlineJavaScript(documentHandle, OutlineID, JavaScript);
        }

        public int SetOutlineNamedDestination(int OutlineID, string DestName)
        {
            if (functionTable == null) return 0;

            return functionTable.SetOutlineNamedDestination(documentHandle, OutlineID, DestName);
        }

        public int SetOutlineOpenFile(int OutlineID, string FileName)
        {
            if (functionTable == null) return 0;

            return functionTable.SetOutlineOpenFile(documentHandle, OutlineID, FileName);
        }

        /// <summary>
        /// This is the widest call in the group, with eleven native arguments: documentHandle
        /// first, then the ten parameters in declaration order. A misordered Pnt coordinate still
        /// compiles, because all four are doubles.
        /// </summary>
        public int SetOutlineRemoteDestination(int OutlineID, string FileName, int OpenPage, int Zoom, int DestType, double PntLeft, double PntTop, double PntRight, double PntBottom, int NewWindow)
        {
            if (functionTable == null) return 0;

            return functionTable.SetOutlineRemoteDestination(documentHandle, OutlineID, FileName, OpenPage, Zoom, DestType, PntLeft, PntTop, PntRight, PntBottom, NewWindow);
        }

        public int SetOutlineStyle(int OutlineID, int SetItalic, int SetBold)
        {
            if (functionTable == null) return 0;

            return functionTable.SetOutlineStyle(documentHandle, OutlineID, SetItalic, SetBold);
        }

        public int SetOutlineTitle(int OutlineID, string NewTitle)
        {
            if (functionTable == null) return 0;

            return functionTable.SetOutlineTitle(documentHandle, OutlineID, NewTitle);
        }

        public int SetOutlineWebLink(int OutlineID, string Link)
        {
            if (functionTable == null) return 0;

            return functionTable.SetOutlineWebLink(documentHandle, OutlineID, Link);
        }

        public int SetOverprint(int StrokingOverprint, int OtherOverprint, int OverprintMode)
        {
            if (functionTable == null) return 0;

            return functionTable.SetOverprint(documentHandle, StrokingOverprint, OtherOverprint, OverprintMode);
        }

        public int SetPDFAMode(int NewMode)
        {
            if (functionTable == null) return 0;

            return functionTable.SetPDFAMode(documentHandle, NewMode);
        }

        /// <summary>
        /// These colour components are ints, unlike the double-valued colours in the line and
        /// outline setters, and the wrapper passes them without clamping to a byte range.
        /// </summary>
        public int SetPNGTransparencyColor(int RedByte, int GreenByte, int BlueByte)
        {
            if (functionTable == null) return 0;

            return functionTable.SetPNGTransparencyColor(documentHandle, RedByte, GreenByte, BlueByte);
        }

        public int SetPageActionMenu(string MenuItem)
        {
            if (functionTable == null) return 0;

            return functionTable.SetPageActionMenu(documentHandle, MenuItem);
        }

        /// <summary>
        /// The rectangle is given as Left, Top, Width, Height, unlike the destination methods
        /// above, which take Left, Top, Right, Bottom.
        /// </summary>
        public int SetPageBox(int BoxType, double Left, double Top, double Width, double Height)
        {
            if (functionTable == null) return 0;

            return functionTable.SetPageBox(documentHandle, BoxType, Left, Top, Width, Height);
        }

        /// <summary>
        /// Page content is marshalled through a native buffer exactly as the header comments are,
        /// so the byte count comes from the array length rather than from any terminator.
        /// </summary>
        public int SetPageContentFromString(byte[] Source)
        {
            if (functionTable == null) return 0;

            GCHandle handleSource = GCHandle.Alloc(Source, GCHandleType.Pinned);

            IntPtr SourcePtr = functionTable.CreateBuffer(documentHandle, Source.Length);

            functionTable.AddToBuffer(documentHandle, SourcePtr, handleSource.AddrOfPinnedObject(), Source.Length);

            int Result = functionTable.SetPageContentFromString(documentHandle, SourcePtr);

            functionTable.ReleaseBuffer(documentHandle, SourcePtr);

            handleSource.Free();

            return Result;
        }

        public int SetPageDimensions(double NewPageWidth, double NewPageHeight)
        {
            if (functionTable == null) return 0;

            return functionTable.SetPageDimensions(documentHandle, NewPageWidth, NewPageHeight);
        }

        public int SetPageLayout(int NewPageLayout)
        {
            if (functionTable == null) return 0;

            return functionTable.SetPageLayout(documentHandle, NewPageLayout);
        }

        public int SetPageMode(int NewPageMode)
        {
            if (functionTable == null) return 0;

            return functionTable.SetPageMode(documentHandle, NewPageMode);
        }

        public int SetPageSize(string PaperName)
        {
            if (functionTable == null) return 0;

            return functionTable.SetPageSize(documentHandle, PaperName);
        }

        /// <summary>
        /// Takes no arguments beyond the document handle.
        /// </summary>
        public int SetPageThumbnail()
        {
            if (functionTable == null) return 0;

            return functionTable.SetPageThumbnail(documentHandle);
        }

        public int SetPageTransparencyGroup(int CS, int Isolate, int Knockout)
        {
            if (functionTable == null) return 0;

            return functionTable.SetPageTransparencyGroup(documentHandle, CS, Isolate, Knockout);
        }

        public int SetPageUserUnit(double UserUnit)
        {
            if (functionTable == null) return 0;

            return functionTable.SetPageUserUnit(documentHandle, UserUnit);
        }

        public int SetPrecision(int NewPrecision)
        {
            if (functionTable == null) return 0;

            return functionTable.SetPrecision(documentHandle, NewPrecision);
        }

        /// <summary>
        /// This is the fourth method that uses the byte-buffer sequence. The array content is
        /// copied into the native buffer without any inspection on the managed side.
        /// </summary>
        public int SetPrinterDevModeFromString(byte[] Source)
        {
            if (functionTable == null) return 0;

            GCHandle handleSource = GCHandle.Alloc(Source, GCHandleType.Pinned);

            IntPtr SourcePtr = functionTable.CreateBuffer(documentHandle, Source.Length);

            functionTable.AddToBuffer(documentHandle, SourcePtr, handleSource.AddrOfPinnedObject(), Source.Length);

            int Result = functionTable.SetPrinterDevModeFromString(documentHandle, SourcePtr);

            functionTable.ReleaseBuffer(documentHandle, SourcePtr);

            handleSource.Free();

            return Result;
        }

        /// <summary>
        /// Uses the same Left, Top, Width, Height order as SetPageBox.
        /// </summary>
        public int SetRenderArea(double Left, double Top, double Width, double Height)
        {
            if (functionTable == null) return 0;

            return functionTable.SetRenderArea(documentHandle, Left, Top, Width, Height);
        }

        public int SetRenderCropType(int NewCropType)
        {
            if (functionTable == null) return 0;

            return functionTable.SetRenderCropType(documentHandle, NewCropType);
        }

        public int SetRenderDCErasePage(int NewErasePage)
        {
            if (functionTable == null) return 0;

            return functionTable.SetRenderDCErasePage(documentHandle, NewErasePage);
        }

        /// <summary>
        /// These offsets are ints, unlike the double-valued render area and scale setters.
        /// </summary>
        public int SetRenderDCOffset(int NewOffsetX, int NewOffsetY)
        {
            if (functionTable == null) return 0;

            return functionTable.SetRenderDCOffset(documentHandle, NewOffsetX, NewOffsetY);
        }

        public int SetRenderOptions(int OptionID, int NewValue)
        {
            if (functionTable == null) return 0;

            return functionTable.SetRenderOptions(documentHandle, OptionID, NewValue);
        }

        /// <summary>
        /// This is the last forwarder in the region. NewScale is passed as a double, with no
        /// managed-side check for zero or negative values.
        /// </summary>
        public int SetRenderScale(double NewScale)
        {
            if (functionTable == null) return 0;

            return functionTable.SetRenderScale(documentHandle, NewScale);
        }

        #endregion
    }
}
