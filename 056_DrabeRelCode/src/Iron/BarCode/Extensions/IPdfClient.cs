/*
 * Declares the PDF operations routed through one client: opening, page editing, drawing, text and
 * image extraction, forms, annotations, bookmarks, fonts, signatures, rendering, saving and
 * closing. Documents travel as hpb handles, produced by the OpenDocument overloads,
 * OpenEmptyDocument, the two job-result openers, CopyPages, Merge, CombinePages and
 * SetPermissions. Apart from FreeBytes, GetPaperSizePreset, Merge and the openers, every member
 * takes such a handle as its first argument, so a handle must exist before any edit, query or
 * save. Pages, annotations, attachments, signatures and revisions are addressed by int indices,
 * and most font members use a uint fontIndex.
 */
using IronSoftware;
using IronSoftware.Drawing;
using SixLabors.ImageSharp;
using SixLabors.ImageSharp.PixelFormats;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Threading;
using Color = IronSoftware.Drawing.Color;
using PointF = IronSoftware.Drawing.PointF;
using RectangleF = IronSoftware.Drawing.RectangleF;

namespace Iron.BarCode.Extensions
{
    [Browsable(false)]
    [Bindable(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    internal interface IPdfClient
    {
        /// <summary>
        /// Returns an int, as do AddFormField, AddFormFieldAnnotation, AddPage, AddSignature and
        /// AddTextAnnotation, while AddBookmark and AddLinkAnnotation return void.
        /// </summary>
        int AddAttachment(hpb document, string name);
        void AddBookmark(hpb document, IBookmark bookmark);
        int AddFormField(hpb document, dobuii field);
        int AddFormFieldAnnotation(hpb document, dobuii field, dobuik annotation);
        /// <summary>
        /// Position is given as int x and y; when width and height are omitted the link box is 100
        /// by 20, and hidden defaults to false.
        /// </summary>
        void AddLinkAnnotation(hpb document, string text, string url, int pageIndex, int x, int y, int width = 100, int height = 20, bool hidden = false);
        int AddPage(hpb document, double width, double height);
        /// <summary>
        /// Takes an int index and a SignaturePermissions value; AddSignatureImage refers to a
        /// signature only by its int signatureIndex.
        /// </summary>
        int AddSignature(hpb document, dobuki signature, int index, SignaturePermissions permissions);
        void AddSignatureImage(hpb document, Image<Rgba32> image, int signatureIndex, int pageIndex, double x, double y, double width, double height);
        int AddTextAnnotation(hpb document, ITextAnnotation annotation);
        void AddTextHeadersAndFooters(hpb document, IHeaderFooterOptions options, IEnumerable<int> pageIndices, string title, string url, string fileName);
        /// <summary>
        /// otherPageIndex defaults to 0, and LayerMode chooses between Background and Foreground.
        /// </summary>
        void AddLayersFromAnotherPdf(hpb document, LayerMode mode, IEnumerable<int> pageIndices, hpb otherDocument, int otherPageIndex = 0);
        int CloseDocument(hpb document);
        void CompressImages(hpb document, int quality, bool shrinkImages, bool highQualitySubsampling);
        /// <summary>
        /// Conformance is a plain int here and in both ConvertToPdfUA methods, and the colour
        /// profile arrives as raw bytes.
        /// </summary>
        void ConvertToPdfA(hpb document, byte[] colorProfile, int conformance, bool strict);
        void ConvertToPdfUA(hpb document, int conformance);
        void ConvertToPdfUAForScreenReader(hpb document, string language, int conformance);
        hpb CopyPages(hpb document, IEnumerable<int> pageIndices);
        /// <summary>
        /// placement defaults to FitInBounds; coordinates and size are doubles, unlike the int box
        /// of AddLinkAnnotation.
        /// </summary>
        void DrawImage(hpb document, Image<Rgba32> image, int pageIndex, double x, double y, double width, double height, ImagePlacement placement = ImagePlacement.FitInBounds);
        /// <summary>
        /// Takes one image with parallel lists of page indices, x, y, widths and heights, in place
        /// of one DrawImage call per placement.
        /// </summary>
        void DrawImages(hpb document, Image<Rgba32> image, List<int> pageIndices, List<double> xs, List<double> ys, List<double> widths, List<double> heights, ImagePlacement placement = ImagePlacement.FitInBounds);
        void DrawLine(hpb document, int pageIndex, PointF start, PointF end, double lineWidth, Color color);
        void DrawPath(hpb document, int pageIndex, hpl path);
        void DrawRectangle(hpb document, int pageIndex, RectangleF rectangle, Color lineColor, Color fillColor, double lineWidth);
        void DrawText(hpb document, string text, dobukt font, double fontSize, int pageIndex, double x, double y, Color color, double rotation, double opacity);
        void DrawText(hpb document, int pageIndex, hpo textObject);
        void EditTextAnnotation(hpb document, ITextAnnotation annotation);
        void EmbedFileToPdfA(hpb document, byte[] fileData, string fileName);
        void ExtendPageSize(hpb document, int pageIndex, double left, double right, double top, double bottom);
        /// <summary>
        /// Returns a List of FlattenResult values in place of a single status.
        /// </summary>
        List<FlattenResult> FlattenPages(hpb document, IEnumerable<int> pageIndices, FlattenMode mode);
        /// <summary>
        /// Accepts a raw IntPtr, like the one RenderPageImage returns, together with the
        /// ownedByNative flag, and needs no document handle.
        /// </summary>
        void FreeBytes(IntPtr pointer, bool ownedByNative);
        int GetAnnotationCount(hpb document, int pageIndex);
        List<dobulf> GetAnnotations(hpb document, int pageIndex);
        int GetAttachmentCount(hpb document);
        byte[] GetAttachmentData(hpb document, int index);
        string GetAttachmentName(hpb document, int index);
        List<dobujf> GetBookmarks(hpb document);
        /// <summary>
        /// incremental is a plain bool; the watermarks, signatures and footer text default to null,
        /// so a bare call passes only the document and the flag.
        /// </summary>
        byte[] GetBytes(hpb document, bool incremental, AnyBitmap backgroundWatermark = null, AnyBitmap footerWatermark = null, List<dobuki> signatures = null, string footerText = null);
        hox GetCharacters(hpb document, int pageIndex);
        dobuku GetFontInfo(hpb document);
        dobuhn GetFormFields(hpb document);
        dobugx GetImageObjects(hpb document, int pageIndex);
        string GetMetadata(hpb document, string key);
        Dictionary<string, string> GetMetadataDict(hpb document);
        List<string> GetMetadataKeys(hpb document);
        int GetPageCount(hpb document);
        /// <summary>
        /// includeLineBreaks defaults to true, and the cancellation token defaults to none.
        /// </summary>
        string GetPageText(hpb document, IEnumerable<int> pageIndices, bool includeLineBreaks = true, CancellationToken cancellationToken = default(CancellationToken));
        dobuhe GetPathObjects(hpb document, int pageIndex);
        /// <summary>
        /// Returns raw byte arrays; GetPageImages below returns decoded Rgba32 images and adds an
        /// imagePageIndices output.
        /// </summary>
        List<byte[]> GetRawPageImages(hpb document, IEnumerable<int> pageIndices, ImageExtractionMode mode, out List<ImageInfo> imageInfos);
        int GetRevisionCount(hpb document);
        byte[] GetRevision(hpb document, int index);
        List<Image<Rgba32>> GetPageImages(hpb document, IEnumerable<int> pageIndices, ImageExtractionMode mode, out List<ImageInfo> imageInfos, out List<int> imagePageIndices);
        /// <summary>
        /// Without a page index this returns an IList; the overload with pageIndex returns a single
        /// IPageInfo.
        /// </summary>
        IList<IPageInfo> GetPageInfo(hpb document);
        IPageInfo GetPageInfo(hpb document, int pageIndex);
        PageRotation GetPageRotation(hpb document, int pageIndex);
        /// <summary>
        /// Needs no document: a preset name yields width and height through out parameters, which
        /// C# requires to be assigned on every normal return.
        /// </summary>
        void GetPaperSizePreset(string name, out double width, out double height);
        int[] GetSignatureByteRange(hpb document, int index);
        int GetSignatureCount(hpb document);
        ITextAnnotation GetTextAnnotation(hpb document, int pageIndex, int annotationIndex);
        dobuie GetTextObjects(hpb document, int pageIndex);
        List<dobukl> GetVerifiedSignatures(hpb document, byte[] data);
        /// <summary>
        /// The ref arguments must be assigned before the call, as C# requires for ref, and their
        /// order, left, bottom, right, top, matches NativeObjectInfo.
        /// </summary>
        void GetPageBounds(hpb document, int pageIndex, ref double left, ref double bottom, ref double right, ref double top);
        PdfPermissionFlags GetPermissions(hpb document);
        int IncrementReference(hpb document);
        void InsertPdf(hpb document, hpb otherDocument, int index = 0);
        /// <summary>
        /// The only member that takes a sequence of handles; it returns a single hpb.
        /// </summary>
        hpb Merge(IEnumerable<hpb> documents);
        void MergePageObjectsAppend(hpb document, int pageIndex, hpb otherDocument, int otherPageIndex, bool includeAnnotations);
        void MergePageObjectsPrepend(hpb document, int pageIndex, hpb otherDocument, int otherPageIndex, bool includeAnnotations);
        /// <summary>
        /// The three overloads read from a Stream, a ReadOnlySpan of bytes or a file path; each
        /// takes user and owner passwords and defaults trackingMode to Auto.
        /// </summary>
        hpb OpenDocument(Stream stream, string userPassword, string ownerPassword, ChangeTrackingMode trackingMode = ChangeTrackingMode.Auto);
        hpb OpenDocument(ReadOnlySpan<byte> bytes, string userPassword, string ownerPassword, ChangeTrackingMode trackingMode = ChangeTrackingMode.Auto);
        /// <summary>
        /// The job-result openers take a jobId and no trackingMode; the WithoutForms variant takes
        /// only a user password.
        /// </summary>
        hpb OpenDocumentFromJobResult(int jobId, string userPassword, string ownerPassword);
        hpb OpenDocumentFromJobResultWithoutForms(int jobId, string userPassword);
        hpb OpenEmptyDocument(double width, double height);
        hpb OpenDocument(string path, string userPassword, string ownerPassword, ChangeTrackingMode trackingMode = ChangeTrackingMode.Auto);
        hpb CombinePages(hpb document, double width, double height, int columns, int rows, bool drawBorders);
        void RemoveMetadataKey(hpb document, string key);
        void RemovePasswordsAndEncryption(hpb document);
        /// <summary>
        /// Returns a raw pixel pointer with its size in out parameters. Stride is the byte length
        /// of one row, so the block spans stride × outputHeight bytes, for example 4000 × 1000 =
        /// 4,000,000. Width and height are nullable, while dpi is always passed.
        /// </summary>
        IntPtr RenderPageImage(hpb document, int pageIndex, int? width, int? height, RenderFlags flags, int dpi, out int outputWidth, out int outputHeight, out int stride, bool renderForms);
        /// <summary>
        /// Returns managed Rgba32 images for a set of page indices in place of a pointer.
        /// </summary>
        List<Image<Rgba32>> RenderPageImages(hpb document, IEnumerable<int> pageIndices, int? width, int? height, RenderFlags flags, int dpi, bool renderForms);
        void SetMetadata(hpb document, string key, string value);
        void SetMetadataDict(hpb document, Dictionary<string, string> metadata);
        void SetPageRotation(hpb document, IEnumerable<int> pageIndices, PageRotation rotation);
        /// <summary>
        /// RedactText matches text with case and whole-word options and a replacement string;
        /// RedactRegions takes rectangles, and both take drawRectangles.
        /// </summary>
        void RedactText(hpb document, int pageIndex, string text, bool caseSensitive, bool wholeWordsOnly, string replacement, bool drawRectangles);
        void RedactRegions(hpb document, int pageIndex, IEnumerable<RectangleF> regions, bool drawRectangles);
        int RemovePages(hpb document, IEnumerable<int> pageIndices);
        void RemoveSignatures(hpb document);
        void ReplaceText(hpb document, int pageIndex, string oldText, string newText, dobukt font, float fontSize);
        void RemoveAttachment(hpb document, int index);
        int RemoveAnnotation(hpb document, int pageIndex, int annotationIndex);
        void RemoveBookmark(hpb document, IBookmark bookmark);
        void RemoveBookmarks(hpb document, List<IBookmark> bookmarks);
        void RemoveFormField(hpb document, dobuii field);
        void RemoveFormFieldAnnotation(hpb document, dobuii field, dobuik annotation);
        void RemoveImageObject(hpb document, dobugz imageObject);
        void RemovePathObject(hpb document, hpl pathObject);
        void RemoveStructTree(hpb document);
        void RemoveTextObject(hpb document, hpo textObject);
        void ResizePage(hpb document, int pageIndex, double width, double height);
        int SetAttachmentData(hpb document, int index, ReadOnlySpan<byte> data);
        void SetFormFieldValue(hpb document, dobuii field, string value);
        /// <summary>
        /// Returns an hpb, whereas most editing members return void.
        /// </summary>
        hpb SetPermissions(hpb document, PdfPermissionFlags permissions, string ownerPassword, string userPassword);
        void StampBackgroundWatermark(hpb document, AnyBitmap image);
        void StampFooterWatermark(hpb document, AnyBitmap image, string text = null);
        void TransformPage(hpb document, int pageIndex, double moveX, double moveY, double scaleX, double scaleY);
        void UpdateFormField(hpb document, dobuii field);
        void UpdateFormFieldAnnotation(hpb document, dobuii field, dobuik annotation);
        void UpdateImageObject(hpb document, dobugz imageObject);
        void UpdatePathObject(hpb document, hpl pathObject);
        void UpdateTextObject(hpb document, hpo textObject);
        /// <summary>
        /// Most font members address fonts by uint fontIndex and return dobukt or uint; RemoveFont
        /// takes a name and UnEmbedFont takes an hpa.
        /// </summary>
        dobukt GetFontInfoAt(hpb document, uint fontIndex);
        dobukt AddFont(hpb document, string fontName);
        dobukt AddFont(hpb document, byte[] fontData);
        /// <summary>
        /// Reports the outcome as a bool and takes the FontType of the supplied bytes.
        /// </summary>
        bool EmbedFont(hpb document, uint fontIndex, byte[] fontData, FontType fontType);
        uint RemoveFont(hpb document, string fontName);
        uint ReplaceFont(hpb document, uint fontIndex, string newFontName);
        /// <summary>
        /// fontType defaults to OpenType, so other formats must be named explicitly.
        /// </summary>
        uint ReplaceFont(hpb document, uint fontIndex, byte[] fontData, FontType fontType = FontType.OpenType);
        uint UnEmbedFont(hpb document, hpa font);
        dobuku FindFonts(hpb document, string fontName);
        string AddFontIntoPageResources(hpb document, int pageIndex, dobukt font);
    }
}
