/*
 * Declares the internal contracts for a PDF back end. IPdfClient works on handles: a document is
 * opened from a stream, byte array, file path or job id into an IPdfDocumentId, and most other
 * members take that id as their first argument to read, edit, render, sign, save or close it. The
 * smaller interfaces describe values passed in or returned, such as margins, header and footer
 * text and page sizes, plus objects that keep a reference to their client and a signer. The enums
 * fix the integer values exchanged for image placement, layers, signature state and permissions,
 * standard fonts and font types.
 */
namespace Iron.BarCode.Extensions
{
    /// <summary>
    /// Browsable(false) hides the interface from designer property grids, Bindable(false) from data
    /// binding, and EditorBrowsable(Never) from completion lists; none of them changes
    /// accessibility or runtime behavior.
    /// </summary>
    [System.ComponentModel.Browsable(false)]
    [System.ComponentModel.Bindable(false)]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    internal interface IPdfClient
    {
        /// <summary>
        /// Takes only a name and no content; SetAttachmentData is the member that accepts bytes,
        /// and it addresses attachments by Int32 index, like GetAttachmentData, GetAttachmentName
        /// and RemoveAttachment.
        /// </summary>
        System.Int32 AddAttachment(IronSoftware.IPdfDocumentId documentId, System.String name);

        void AddBookmark(IronSoftware.IPdfDocumentId documentId, System.String title, System.String parentTitle, System.String insertAfter, System.Int32 pageIndex);

        System.Int32 AddFormField(IronSoftware.IPdfDocumentId documentId, mkourb field);

        System.Int32 AddFormFieldAnnotation(IronSoftware.IPdfDocumentId documentId, mkourb field, mkourd annotation);

        /// <summary>
        /// Interface parameter defaults are compiled into each call site from this declaration. A
        /// call through IPdfClient that omits width and height therefore passes 100 and 20, even if
        /// the implementing class declares other defaults, and changing them needs the callers
        /// recompiled.
        /// </summary>
        void AddLinkAnnotation(
            IronSoftware.IPdfDocumentId documentId,
            System.String text,
            System.String url,
            System.Int32 pageIndex,
            System.Int32 x,
            System.Int32 y,
            System.Int32 width = 100,
            System.Int32 height = 20);

        System.Int32 AddSignature(IronSoftware.IPdfDocumentId documentId, mkoust signature, System.Int32 pageIndex, PdfSignaturePermissions permissions);

        void AddSignatureImage(IronSoftware.IPdfDocumentId documentId, IronSoftware.Drawing.AnyBitmap image, System.Int32 pageIndex, System.Int32 signatureIndex, System.Double x, System.Double y, System.Double width, System.Double height);

        System.Int32 AddTextAnnotation(IronSoftware.IPdfDocumentId documentId, mkoutt annotation);

        void AddTextHeadersAndFooters(
            IronSoftware.IPdfDocumentId documentId,
            IHeaderFooterOptions options,
            System.Collections.Generic.IEnumerable<System.Int32> pageIndices,
            System.String title,
            System.String url,
            System.String fileName);

        /// <summary>
        /// Takes page indices for the target document but a single otherPageIndex for the source,
        /// which is 0 when omitted.
        /// </summary>
        void AddLayersFromAnotherPdf(
            IronSoftware.IPdfDocumentId documentId,
            PdfLayerMode mode,
            System.Collections.Generic.IEnumerable<System.Int32> pageIndices,
            IronSoftware.IPdfDocumentId otherDocumentId,
            System.Int32 otherPageIndex = 0);

        System.Int32 CloseDocument(IronSoftware.IPdfDocumentId documentId);

        void CompressImages(IronSoftware.IPdfDocumentId documentId, System.Int32 quality, System.Boolean highQualitySubsampling);

        void ConvertToPdfA(IronSoftware.IPdfDocumentId documentId, System.Byte[] iccProfile);

        void ConvertToPdfUA(IronSoftware.IPdfDocumentId documentId);

        /// <summary>
        /// Returns an IPdfDocumentId, as Merge and SetPermissions also do, while most editing
        /// members return void; callers of these three get a handle back that they have to keep
        /// track of.
        /// </summary>
        IronSoftware.IPdfDocumentId CopyPages(IronSoftware.IPdfDocumentId documentId, System.Collections.Generic.IEnumerable<System.Int32> pageIndices);

        /// <summary>
        /// Placement defaults to Absolute at the call site; leaving a PdfImagePlacement variable
        /// unassigned would give 0, which matches no member of that enum.
        /// </summary>
        void DrawImage(
            IronSoftware.IPdfDocumentId documentId,
            IronSoftware.Drawing.AnyBitmap image,
            System.Int32 pageIndex,
            System.Double x,
            System.Double y,
            System.Double width,
            System.Double height,
            PdfImagePlacement placement = PdfImagePlacement.Absolute);

        /// <summary>
        /// Takes concrete List arguments where most members accept IEnumerable, so callers have to
        /// build lists before the call. One image is passed for all entries.
        /// </summary>
        void DrawImages(
            IronSoftware.IPdfDocumentId documentId,
            IronSoftware.Drawing.AnyBitmap image,
            System.Collections.Generic.List<System.Int32> pageIndices,
            System.Collections.Generic.List<System.Double> xs,
            System.Collections.Generic.List<System.Double> ys,
            System.Collections.Generic.List<System.Double> widths,
            System.Collections.Generic.List<System.Double> heights,
            PdfImagePlacement placement = PdfImagePlacement.Absolute);

        void DrawLine(
            IronSoftware.IPdfDocumentId documentId,
            System.Int32 pageIndex,
            IronSoftware.Drawing.PointF start,
            IronSoftware.Drawing.PointF end,
            System.Double lineWidth,
            IronSoftware.Drawing.Color color);

        void DrawRectangle(
            IronSoftware.IPdfDocumentId documentId,
            System.Int32 pageIndex,
            IronSoftware.Drawing.RectangleF rectangle,
            IronSoftware.Drawing.Color lineColor,
            IronSoftware.Drawing.Color fillColor,
            System.Double lineWidth);

        void DrawText(
            IronSoftware.IPdfDocumentId documentId,
            System.String text,
            System.String fontName,
            System.Double fontSize,
            System.Int32 pageIndex,
            System.Double x,
            System.Double y,
            IronSoftware.Drawing.Color color,
            System.Double rotation,
            System.Double characterSpacing);

        void EditTextAnnotation(IronSoftware.IPdfDocumentId documentId, mkoutt annotation);

        /// <summary>
        /// Returns a list of mkourm for the pages given; what each entry holds depends on the
        /// implementation.
        /// </summary>
        System.Collections.Generic.List<mkourm> FlattenPages(
            IronSoftware.IPdfDocumentId documentId,
            System.Collections.Generic.IEnumerable<System.Int32> pageIndices,
            mkourn options);

        System.Int32 GetAnnotationCount(IronSoftware.IPdfDocumentId documentId, System.Int32 pageIndex);

        System.Collections.Generic.List<mkouto> GetAnnotations(IronSoftware.IPdfDocumentId documentId, System.Int32 pageIndex);

        System.Int32 GetAttachmentCount(IronSoftware.IPdfDocumentId documentId);

        System.Byte[] GetAttachmentData(IronSoftware.IPdfDocumentId documentId, System.Int32 index);

        System.String GetAttachmentName(IronSoftware.IPdfDocumentId documentId, System.Int32 index);

        System.Collections.Generic.List<mkourw> GetBookmarks(IronSoftware.IPdfDocumentId documentId);

        /// <summary>
        /// Only incremental must be given. The struct-tree and linearize flags default to false,
        /// and signatures defaults to null, all fixed at the call site as described for
        /// AddLinkAnnotation.
        /// </summary>
        System.Byte[] GetBytes(
            IronSoftware.IPdfDocumentId documentId,
            System.Boolean incremental,
            System.Boolean removeStructTree = false,
            System.Boolean linearize = false,
            System.Collections.Generic.List<mkoust> signatures = null);

        System.Collections.Generic.List<mkoutd> GetFontInfo(IronSoftware.IPdfDocumentId documentId);

        mkouqu GetFormFields(IronSoftware.IPdfDocumentId documentId);

        IronSoftware.IDocumentCharCollection GetCharacters(IronSoftware.IPdfDocumentId documentId, System.Int32 pageIndex);

        IronSoftware.IDocumentTextObjectCollection GetTextObjects(IronSoftware.IPdfDocumentId documentId, System.Int32 pageIndex);

        System.String GetMetadata(IronSoftware.IPdfDocumentId documentId, System.String key);

        System.Collections.Generic.Dictionary<System.String, System.String> GetMetadataDict(IronSoftware.IPdfDocumentId documentId);

        System.Collections.Generic.List<System.String> GetMetadataKeys(IronSoftware.IPdfDocumentId documentId);

        System.Int32 GetPageCount(IronSoftware.IPdfDocumentId documentId);

        /// <summary>
        /// With the next overload this forms a pair: a call with two arguments binds here, because
        /// C# prefers the overload that needs no default argument. Only a call passing
        /// addLineBreaks explicitly reaches the three-parameter version.
        /// </summary>
        System.String GetPageText(IronSoftware.IPdfDocumentId documentId, System.Collections.Generic.IEnumerable<System.Int32> pageIndices);

        System.String GetPageText(IronSoftware.IPdfDocumentId documentId, System.Collections.Generic.IEnumerable<System.Int32> pageIndices, System.Boolean addLineBreaks = true);

        /// <summary>
        /// imageBounds is an out parameter, so the method has to assign it and the caller need not
        /// initialize it; the returned list holds raw byte arrays rather than bitmaps.
        /// </summary>
        System.Collections.Generic.List<System.Byte[]> GetRawPageImages(
            IronSoftware.IPdfDocumentId documentId,
            System.Collections.Generic.IEnumerable<System.Int32> pageIndices,
            mkouro options,
            out System.Collections.Generic.List<SixLabors.ImageSharp.RectangleF> imageBounds);

        System.Int32 GetRevisionCount(IronSoftware.IPdfDocumentId documentId);

        System.Byte[] GetRevision(IronSoftware.IPdfDocumentId documentId, System.Int32 index);

        /// <summary>
        /// Like GetRawPageImages but returns AnyBitmap objects and adds a second out list,
        /// imagePageIndices, which is also assigned by the method.
        /// </summary>
        System.Collections.Generic.List<IronSoftware.Drawing.AnyBitmap> GetPageImages(
            IronSoftware.IPdfDocumentId documentId,
            System.Collections.Generic.IEnumerable<System.Int32> pageIndices,
            mkouro options,
            out System.Collections.Generic.List<SixLabors.ImageSharp.RectangleF> imageBounds,
            out System.Collections.Generic.List<System.Int32> imagePageIndices);

        /// <summary>
        /// Without a page index this overload returns a list of mkousy for the document. The next
        /// overload takes an index and returns a single IPageInfo.
        /// </summary>
        System.Collections.Generic.List<mkousy> GetPageInfo(IronSoftware.IPdfDocumentId documentId);

        IPageInfo GetPageInfo(IronSoftware.IPdfDocumentId documentId, System.Int32 pageIndex);

        mkoutg GetPageRotation(IronSoftware.IPdfDocumentId documentId, System.Int32 pageIndex);

        /// <summary>
        /// Needs no document id: it looks up a preset by name and writes both dimensions through
        /// out parameters.
        /// </summary>
        void GetPaperSizePreset(System.String name, out System.Double width, out System.Double height);

        System.Int32[] GetSignatureByteRange(IronSoftware.IPdfDocumentId documentId, System.Int32 signatureIndex);

        System.Int32 GetSignatureCount(IronSoftware.IPdfDocumentId documentId);

        mkoutt GetTextAnnotation(IronSoftware.IPdfDocumentId documentId, System.Int32 pageIndex, System.Int32 annotationIndex);

        System.Collections.Generic.List<mkousw> GetVerifiedSignatures(IronSoftware.IPdfDocumentId documentId, System.Byte[] pdfBytes);

        /// <summary>
        /// The four edges are ref parameters rather than out, so the caller must assign them before
        /// the call, and the implementation may read the incoming values as well as overwrite them.
        /// </summary>
        void GetPageBounds(
            IronSoftware.IPdfDocumentId documentId,
            System.Int32 pageIndex,
            ref System.Double left,
            ref System.Double bottom,
            ref System.Double right,
            ref System.Double top);

        mkourl GetPermissions(IronSoftware.IPdfDocumentId documentId);

        /// <summary>
        /// Returns an Int32, as CloseDocument does; callers pairing the two should check the
        /// implementation for what the count means.
        /// </summary>
        System.Int32 IncrementReference(IronSoftware.IPdfDocumentId documentId);

        void InsertPdf(IronSoftware.IPdfDocumentId documentId, IronSoftware.IPdfDocumentId otherDocumentId, System.Int32 insertionIndex = 0);

        IronSoftware.IPdfDocumentId Merge(System.Collections.Generic.IEnumerable<IronSoftware.IPdfDocumentId> documentIds);

        void MergePageObjectsAppend(IronSoftware.IPdfDocumentId documentId, System.Int32 pageIndex, IronSoftware.IPdfDocumentId otherDocumentId, System.Int32 otherPageIndex, System.Boolean overlay);

        /// <summary>
        /// All three OpenDocument overloads share the same compiled-in default for options. The two
        /// job-result variants take no options, and the WithoutForms one also takes no owner
        /// password.
        /// </summary>
        IronSoftware.IPdfDocumentId OpenDocument(System.IO.Stream stream, System.String userPassword, System.String ownerPassword, mkouth options = mkouth.yexlks);

        IronSoftware.IPdfDocumentId OpenDocument(System.Byte[] data, System.String userPassword, System.String ownerPassword, mkouth options = mkouth.yexlks);

        IronSoftware.IPdfDocumentId OpenDocumentFromJobResult(System.Int32 jobId, System.String userPassword, System.String ownerPassword);

        IronSoftware.IPdfDocumentId OpenDocumentFromJobResultWithoutForms(System.Int32 jobId, System.String userPassword);

        IronSoftware.IPdfDocumentId OpenDocument(System.String filePath, System.String userPassword, System.String ownerPassword, mkouth options = mkouth.yexlks);

        void RemoveMetadataKey(IronSoftware.IPdfDocumentId documentId, System.String key);

        void RemovePasswordsAndEncryption(IronSoftware.IPdfDocumentId documentId);

        /// <summary>
        /// Width and height are nullable, so either can be left out as null while dpi is always
        /// supplied.
        /// </summary>
        System.Collections.Generic.List<System.Byte[]> RenderPageImages(
            IronSoftware.IPdfDocumentId documentId,
            System.Collections.Generic.IEnumerable<System.Int32> pageIndices,
            System.Nullable<System.Int32> width,
            System.Nullable<System.Int32> height,
            mkourk options,
            System.Int32 dpi);

        void SetMetadata(IronSoftware.IPdfDocumentId documentId, System.String key, System.String value);

        void SetMetadataDict(IronSoftware.IPdfDocumentId documentId, System.Collections.Generic.Dictionary<System.String, System.String> metadata);

        void SetPageRotation(IronSoftware.IPdfDocumentId documentId, System.Collections.Generic.IEnumerable<System.Int32> pageIndices, mkoutg rotation);

        /// <summary>
        /// Returns an Int32, unlike RemoveAttachment and RemoveSignatures, which return void.
        /// </summary>
        System.Int32 RemovePages(IronSoftware.IPdfDocumentId documentId, System.Collections.Generic.IEnumerable<System.Int32> pageIndices);

        void RemoveSignatures(IronSoftware.IPdfDocumentId documentId);

        void ReplaceText(IronSoftware.IPdfDocumentId documentId, System.Int32 pageIndex, System.String oldText, System.String newText);

        void RemoveAttachment(IronSoftware.IPdfDocumentId documentId, System.Int32 index);

        System.Int32 RemoveAnnotation(IronSoftware.IPdfDocumentId documentId, System.Int32 pageIndex, System.Int32 annotationIndex);

        void RemoveBookmark(IronSoftware.IPdfDocumentId documentId, mkoutj bookmark);

        void RemoveBookmarks(IronSoftware.IPdfDocumentId documentId, System.Collections.Generic.List<mkoutj> bookmarks);

        void RemoveFormField(IronSoftware.IPdfDocumentId documentId, mkourb field);

        void RemoveFormFieldAnnotation(IronSoftware.IPdfDocumentId documentId, mkourb field, mkourd annotation);

        void RemoveStructTree(IronSoftware.IPdfDocumentId documentId);

        void ResizePage(IronSoftware.IPdfDocumentId documentId, System.Int32 pageIndex, System.Double width, System.Double height);

        System.Int32 SetAttachmentData(IronSoftware.IPdfDocumentId documentId, System.Int32 index, System.Byte[] data);

        void SetFormFieldValue(IronSoftware.IPdfDocumentId documentId, mkourb field, System.String value);

        /// <summary>
        /// Returns an IPdfDocumentId. The owner password comes before the user password here, while
        /// the OpenDocument overloads take the user password first.
        /// </summary>
        IronSoftware.IPdfDocumentId SetPermissions(IronSoftware.IPdfDocumentId documentId, mkourl permissions, System.String ownerPassword, System.String userPassword);

        void StampBackgroundWatermark(IronSoftware.IPdfDocumentId documentId, IronSoftware.Drawing.AnyBitmap image);

        void StampFooterWatermark(IronSoftware.IPdfDocumentId documentId, IronSoftware.Drawing.AnyBitmap image);

        void SetTextFieldFont(IronSoftware.IPdfDocumentId documentId, System.String fieldName, IronSoftware.Drawing.FontTypes font, System.Double fontSize);

        void UpdateFormField(IronSoftware.IPdfDocumentId documentId, mkourb field);

        void UpdateFormFieldAnnotation(IronSoftware.IPdfDocumentId documentId, mkourb field, mkourd annotation);

        /// <summary>
        /// Needs no document id; both font-name helpers work on names or StandardFont values alone.
        /// </summary>
        System.String ResolveStandardFontName(System.String fontName);

        System.String GetStandardFontName(StandardFont font);

        mkoutd GetFontInfoAt(IronSoftware.IPdfDocumentId documentId, System.UInt32 fontIndex);

        mkoutd AddFont(IronSoftware.IPdfDocumentId documentId, System.String fontName);

        mkoutd AddFont(IronSoftware.IPdfDocumentId documentId, StandardFont font);

        mkoutd AddFontFromFilePath(IronSoftware.IPdfDocumentId documentId, System.String filePath);

        /// <summary>
        /// Takes the byte count as a separate UInt32 alongside the array. EmbedFont and ReplaceFont
        /// follow the same array-plus-length shape, and each also has a Stream overload.
        /// </summary>
        mkoutd AddFont(IronSoftware.IPdfDocumentId documentId, System.Byte[] fontData, System.UInt32 length);

        mkoutd AddFont(IronSoftware.IPdfDocumentId documentId, System.IO.Stream stream);

        /// <summary>
        /// Reports its outcome as a Boolean, whereas RemoveFont, ReplaceFont and UnEmbedFont return
        /// UInt32.
        /// </summary>
        System.Boolean EmbedFont(IronSoftware.IPdfDocumentId documentId, System.UInt32 fontIndex, System.String filePath, PdfFontType fontType);

        System.Boolean EmbedFont(IronSoftware.IPdfDocumentId documentId, System.UInt32 fontIndex, System.Byte[] fontData, System.UInt32 length, PdfFontType fontType);

        System.Boolean EmbedFont(IronSoftware.IPdfDocumentId documentId, System.UInt32 fontIndex, System.IO.Stream stream, PdfFontType fontType);

        System.UInt32 RemoveFont(IronSoftware.IPdfDocumentId documentId, System.String fontName);

        System.UInt32 ReplaceFont(IronSoftware.IPdfDocumentId documentId, System.UInt32 fontIndex, System.String fontName);

        System.UInt32 ReplaceFont(IronSoftware.IPdfDocumentId documentId, System.UInt32 fontIndex, StandardFont font);

        /// <summary>
        /// Each ReplaceFont variant that takes font data defaults fontType to CIDFontType2, which
        /// is value 5 in PdfFontType; the name and StandardFont variants take no font type.
        /// </summary>
        System.UInt32 ReplaceFontFromFilePath(IronSoftware.IPdfDocumentId documentId, System.UInt32 fontIndex, System.String filePath, PdfFontType fontType = PdfFontType.CIDFontType2);

        System.UInt32 ReplaceFont(IronSoftware.IPdfDocumentId documentId, System.UInt32 fontIndex, System.Byte[] fontData, System.UInt32 length, PdfFontType fontType = PdfFontType.CIDFontType2);

        System.UInt32 ReplaceFont(IronSoftware.IPdfDocumentId documentId, System.UInt32 fontIndex, System.IO.Stream stream, PdfFontType fontType = PdfFontType.CIDFontType2);

        System.UInt32 UnEmbedFont(IronSoftware.IPdfDocumentId documentId, System.String fontName);

        System.UInt32 UnEmbedFont(IronSoftware.IPdfDocumentId documentId, System.UInt32 fontIndex);

        System.Collections.Generic.List<mkoutd> FindFonts(IronSoftware.IPdfDocumentId documentId, System.String fontName);
    }

    /// <summary>
    /// Extends IDocumentObject with a settable IPdfClient, so a document object can carry the
    /// client used to reach its document; the client can be swapped after construction.
    /// </summary>
    internal interface IPdfClientDocumentObject : IronSoftware.IDocumentObject
    {
        IPdfClient Client { get; set; }
    }

    /// <summary>
    /// Exposes a string Identifier that can be both read and reassigned.
    /// </summary>
    internal interface IPdfIdentifiable
    {
        System.String Identifier { get; set; }
    }

    /// <summary>
    /// Hidden from designers and completion lists like IPdfClient. It has two members with the
    /// implicit values 0 and 1, so an unassigned field reads as Default.
    /// </summary>
    [System.ComponentModel.Browsable(false)]
    [System.ComponentModel.Bindable(false)]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    internal enum PdfRenderMode : System.Int32
    {
        Default,
        Alternate,
    }

    /// <summary>
    /// Sign takes an mkousf and a byte array and returns bytes; GetMaxSignatureSize reports an
    /// Int32 size on its own, without a call to Sign.
    /// </summary>
    internal interface IPdfSigner
    {
        System.Byte[] Sign(mkousf signature, System.Byte[] data);

        System.Int32 GetMaxSignatureSize();
    }

    /// <summary>
    /// These are const fields, so their values are copied into every assembly that references them
    /// at compile time; changing them has no effect on callers until those callers are recompiled.
    /// </summary>
    internal static class PdfModelPackageInfo
    {
        public const System.String PackageName = "IronSoftware.Native.PdfModel";
        public const System.String PackageVersion = "2024.1.166";
    }

    /// <summary>
    /// Members carry explicit, non-sequential values, and those integers are what gets passed
    /// across IPdfClient; renumbering them changes what the implementation receives, and
    /// default(PdfImagePlacement) is 0, which names neither member.
    /// </summary>
    internal enum PdfImagePlacement : System.Int32
    {
        Centered = 139273,
        Absolute = 2498570,
    }

    /// <summary>
    /// The implicit values are 0 and 1; AddLayersFromAnotherPdf receives one of them as its mode.
    /// </summary>
    internal enum PdfLayerMode : System.Int32
    {
        Background,
        Foreground,
    }

    /// <summary>
    /// Four independent double margins with settable values; no unit is fixed by the interface.
    /// </summary>
    internal interface IMargins
    {
        System.Double MarginTop { get; set; }

        System.Double MarginRight { get; set; }

        System.Double MarginBottom { get; set; }

        System.Double MarginLeft { get; set; }
    }

    /// <summary>
    /// Extends IMargins, so header and footer options carry their margins directly. FirstPageNumber
    /// and the separate header and footer text blocks complete the options that
    /// AddTextHeadersAndFooters receives.
    /// </summary>
    [System.ComponentModel.Browsable(false)]
    [System.ComponentModel.Bindable(false)]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    internal interface IHeaderFooterOptions : IMargins
    {
        System.Int32 FirstPageNumber { get; set; }

        ITextHeaderFooter TextHeader { get; set; }

        ITextHeaderFooter TextFooter { get; set; }
    }

    /// <summary>
    /// Inherits ICloneable, whose Clone returns object, so callers must cast the copy back; whether
    /// the copy is deep or shallow is up to each implementation.
    /// </summary>
    [System.ComponentModel.Browsable(false)]
    [System.ComponentModel.Bindable(false)]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    internal interface ITextHeaderFooter : System.ICloneable
    {
        System.String CenterText { get; set; }

        System.Boolean DrawDividerLine { get; set; }

        IronSoftware.Drawing.Color DividerLineColor { get; set; }

        IronSoftware.Drawing.FontTypes Font { get; set; }

        System.Double FontSize { get; set; }

        System.String LeftText { get; set; }

        System.String RightText { get; set; }
    }

    /// <summary>
    /// Unknown has value 0, so an unassigned status reads as Unknown rather than Valid or Invalid.
    /// </summary>
    internal enum PdfSignatureStatus : System.Int32
    {
        Unknown,
        Valid,
        Invalid,
    }

    /// <summary>
    /// The values run from 0 to 3 in declaration order. A default of 0 is NoChanges, and
    /// AddSignature takes one of these values per signature.
    /// </summary>
    internal enum PdfSignaturePermissions : System.Int32
    {
        NoChanges,
        FormFilling,
        FormFillingAndAnnotations,
        Unrestricted,
    }

    /// <summary>
    /// Read-only view of one page. It gives both Width and Height and separate PrintWidth and
    /// PrintHeight, plus the rotation as mkoutg.
    /// </summary>
    internal interface IPageInfo
    {
        System.Int32 PageIndex { get; }

        System.Double Height { get; }

        mkoutg PageRotation { get; }

        System.Double PrintHeight { get; }

        System.Double PrintWidth { get; }

        System.Double Width { get; }
    }

    /// <summary>
    /// Backed by a byte, its 14 members take the values 0 to 13 in declaration order and match the
    /// PDF standard base-14 fonts. Inserting or reordering members shifts those values.
    /// </summary>
    internal enum StandardFont : System.Byte
    {
        Courier,
        CourierBold,
        CourierBoldOblique,
        CourierOblique,
        Helvetica,
        HelveticaBold,
        HelveticaBoldOblique,
        HelveticaOblique,
        Symbol,
        TimesBold,
        TimesBoldItalic,
        TimesItalic,
        TimesRoman,
        ZapfDingbats,
    }

    /// <summary>
    /// Lists PDF font types from 0 for Unknown to 7 for OpenType. CIDFontType2 is 5 and is the
    /// default fontType in ReplaceFont; reordering members would change that default's integer.
    /// </summary>
    internal enum PdfFontType : System.Int32
    {
        Unknown,
        Type1,
        Type1C,
        Type3,
        TrueType,
        CIDFontType2,
        CIDFontType0,
        OpenType,
    }
}
