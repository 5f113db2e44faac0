/*
 * Holds internal helpers for image crop input, document metadata and page geometry. ImageCropInput
 * pairs an AnyBitmap, loaded from a bitmap, a file path or bytes, with an index and a crop
 * rectangle. DocumentMetadataSummary is a fixed snapshot of metadata. DocumentMetadataAccessor and
 * CustomMetadata read and write live values through a pssccp provider keyed by the document id, so
 * the provider has to be injected before any metadata value is read or written. DocumentPageInfo
 * keeps page size in two measures, derives one from the other through psscdd, and throws
 * NotImplementedException for per-page content and cropping.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Ninject;
using IronSoftware;
using IronSoftware.Abstractions;
using IronSoftware.Drawing;

namespace Iron.BarCode.Extensions;

/// <summary>
/// Bundles one image with an index and a crop rectangle; every constructor rejects a null image
/// source and a null crop mask.
/// </summary>
internal class ImageCropInput
{
    private AnyBitmap image;

    public AnyBitmap Image
    {
        get { return image; }
        set { image = value; }
    }

    private int index;

    public int Index
    {
        get { return index; }
        set { index = value; }
    }


    /// <summary>
    /// The 1,1,12,12 millimetre default is replaced in every constructor, so a new instance only
    /// ever holds the mask passed in.
    /// </summary>
    private Rectangle cropMask =
        new Rectangle(
            1,
            1,
            12,
            12,
            MeasurementUnits.Millimeters);

    public Rectangle CropMask
    {
        get { return cropMask; }
        set { cropMask = value; }
    }

    public ImageCropInput(AnyBitmap image, int index, Rectangle cropMask)
    {
        // The index is not range-checked, so negative values are accepted as given.
        Image = image ?? throw new ArgumentNullException("image");
        Index = index;
        CropMask = cropMask ?? throw new ArgumentNullException("cropMask");
    }

    public ImageCropInput(string imageUri, int index, Rectangle cropMask)
    {
        // Empty and whitespace-only paths are rejected together with null, before any attempt to
        // load the file.
        if (string.IsNullOrWhiteSpace(imageUri))
        {
            throw new ArgumentNullException("imageUri");
        }
        // The file is loaded here, so a bad or unreadable path fails at construction rather than
        // on later use.
        Image = AnyBitmap.FromFile(imageUri);
        Index = index;
        CropMask = cropMask ?? throw new ArgumentNullException("cropMask");
    }

    public ImageCropInput(byte[] imageBytes, int index, Rectangle cropMask)
    {
        // Only null is rejected; an empty array still goes on to AnyBitmap.FromBytes.
        if (imageBytes == null)
        {
            throw new ArgumentNullException("imageBytes");
        }
        Image = AnyBitmap.FromBytes(imageBytes);
        Index = index;
        CropMask = cropMask ?? throw new ArgumentNullException("cropMask");
    }
}

/// <summary>
/// All fields are readonly except the cached size, which has a private setter and is filled only by
/// FromDocumentInfo.
/// </summary>
internal class DocumentMetadataSummary
{
    internal static readonly DocumentMetadataSummary empty;

    private readonly string producer;

    private readonly string author;

    private readonly string title;

    private readonly DateTime creationDate;

    private readonly string keywords;

    private readonly string subject;

    private readonly bool isLoadedFromFile;

    private string cachedSizeInMemory;

    internal DocumentMetadataSummary(
        string author,
        string title,
        string subject,
        string keywords,
        string producer,
        DateTime creationDate,
        bool isLoadedFromFile)
    {
        this.author = author;
        this.title = title;
        this.subject = subject;
        this.keywords = keywords;
        this.creationDate = creationDate;
        this.producer = producer;
        this.isLoadedFromFile = isLoadedFromFile;
    }

    /// <summary>
    /// Author and producer are always set to empty strings here. Title comes from wvltjn, subject
    /// from wvltji, keywords from wvltjg and the creation date from wvltjk. The object initializer
    /// assigns the uollms() result after the constructor has run.
    /// </summary>
    internal static DocumentMetadataSummary FromDocumentInfo(psscdi info, bool isLoadedFromFile)
    {
        return new DocumentMetadataSummary(
            "",
            info.wvltjn,
            info.wvltji,
            info.wvltjg,
            "",
            info.wvltjk,
            isLoadedFromFile) {CachedSizeInMemory = info.uollms()};
    }

    /// <summary>
    /// The shared empty instance has null strings, DateTime.MinValue, IsLoadedFromFile false and a
    /// null cached size.
    /// </summary>
    internal static DocumentMetadataSummary Empty => empty;

    /// <summary>
    /// Producer is not included in this text, although the snapshot holds it.
    /// </summary>
    public override string ToString()
    {
        return string.Format(
            "Document Metadata: Author={0}, Title={1}, SubjectOrDescription={2}, Created={3}, Keywords={4}, CachedSizeInMemory={5}, IsLoadedFromFile={6}",
            (object) Author,
            (object) Title,
            (object) Subject,
            (object) CreationDate,
            (object) Keywords,
            (object) CachedSizeInMemory,
            (object) IsLoadedFromFile);
    }

    public string Producer => producer;

    public string Author => author;

    public string Title => title;

    public DateTime CreationDate => creationDate;

    public string Keywords => keywords;

    public string Subject => subject;

    public bool IsLoadedFromFile => isLoadedFromFile;

    public string CachedSizeInMemory
    {
        get { return cachedSizeInMemory; }
        private set { cachedSizeInMemory = value; }
    }

    /// <summary>
    /// Runs once before the first use of the type, so Empty is never null when read.
    /// </summary>
    static DocumentMetadataSummary()
    {
        empty = new DocumentMetadataSummary(null, null, null, null, null, DateTime.MinValue, false);
    }
}

/// <summary>
/// Gives dictionary-style access to arbitrary keys of one document; each call goes straight to the
/// provider, and nothing is cached here.
/// </summary>
internal class CustomMetadata
{
    private readonly IDocumentId documentId;

    private pssccp metadataProvider;

    [EditorBrowsable(EditorBrowsableState.Never)]
    [Browsable(false)]
    [Bindable(false)]
    [Inject]
    public pssccp MetadataProvider
    {
        get { return metadataProvider; }
        set { metadataProvider = value; }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    [Browsable(false)]
    [Bindable(false)]
    public CustomMetadata(IDocumentId document)
    {
        if (document == null)
        {
            throw new ArgumentNullException("document", "document cannot be null.");
        }
        documentId = document;
    }

    public string this[string key]
    {
        get { return MetadataProvider.GetMetadata(documentId, key); }
        // The indexer setter and Set make the same provider call, so both behave identically for
        // new and existing keys.
        set { MetadataProvider.SetMetadata(documentId, key, value); }
    }

    public void Set(string key, string value)
    {
        MetadataProvider.SetMetadata(documentId, key, value);
    }

    /// <summary>
    /// Returns true without checking whether the key existed or was removed.
    /// </summary>
    public bool Remove(string key)
    {
        MetadataProvider.RemoveMetadataKey(documentId, key);
        return true;
    }
}

/// <summary>
/// Maps named metadata properties onto fixed provider keys for one document. Dates pass through
/// dateConverter, while all other values are stored as plain strings.
/// </summary>
internal class DocumentMetadataAccessor
{
    private readonly IDocumentId documentId;

    private pssccp metadataProvider;

    private readonly CustomMetadata customProperties;

    [EditorBrowsable(EditorBrowsableState.Never)]
    [Browsable(false)]
    [Bindable(false)]
    [Inject]
    public pssccp MetadataProvider
    {
        get { return metadataProvider; }
        set
        {
            metadataProvider = value;
            // This keeps the nested CustomMetadata on the same provider; without it the custom
            // view would have no provider after injection.
            customProperties.MetadataProvider = value;
        }
    }

    /// <summary>
    /// vikasi turns a DateTime into the text that is stored, and vikasj turns stored text back into
    /// a DateTime in GetDate.
    /// </summary>
    private readonly pssccn dateConverter = new pssccn();

    [EditorBrowsable(EditorBrowsableState.Never)]
    [Browsable(false)]
    [Bindable(false)]
    public DocumentMetadataAccessor(IDocumentId document)
    {
        if (document == null)
        {
            throw new ArgumentNullException("document", "document cannot be null.");
        }
        documentId = document;
        // The custom view shares the same document id and receives its provider whenever this
        // accessor's MetadataProvider is set.
        customProperties = new CustomMetadata(document);
    }

    public string Author
    {
        get { return MetadataProvider.GetMetadata(documentId, "Author"); }
        set { MetadataProvider.SetMetadata(documentId, "Author", value); }
    }

    public DateTime CreationDate
    {
        get { return GetDate("CreationDate"); }
        set
        {
            string dateText = dateConverter.vikasi(value);
            MetadataProvider.SetMetadata(documentId, "CreationDate", dateText);
        }
    }

    public DateTime ModifiedDate
    {
        // The stored key is "ModDate", not the property name, so other code reading the raw
        // dictionary must use that key.
        get { return GetDate("ModDate"); }
        set
        {
            string dateText = dateConverter.vikasi(value);
            MetadataProvider.SetMetadata(documentId, "ModDate", dateText);
        }
    }

    public string Keywords
    {
        get { return MetadataProvider.GetMetadata(documentId, "Keywords"); }
        set { MetadataProvider.SetMetadata(documentId, "Keywords", value); }
    }

    public CustomMetadata CustomProperties => customProperties;

    public string Producer
    {
        get { return MetadataProvider.GetMetadata(documentId, "Producer"); }
        set { MetadataProvider.SetMetadata(documentId, "Producer", value); }
    }

    public string Title
    {
        get { return MetadataProvider.GetMetadata(documentId, "Title"); }
        set { MetadataProvider.SetMetadata(documentId, "Title", value); }
    }

    public string Subject
    {
        get { return MetadataProvider.GetMetadata(documentId, "Subject"); }
        set { MetadataProvider.SetMetadata(documentId, "Subject", value); }
    }

    public string CachedFileSizeInMemory
    {
        // This value is kept under the underscore key "Cached_FileSizeInMemory" alongside the
        // standard entries.
        get { return MetadataProvider.GetMetadata(documentId, "Cached_FileSizeInMemory"); }
        set { MetadataProvider.SetMetadata(documentId, "Cached_FileSizeInMemory", value); }
    }

    /// <summary>
    /// Only the conversion and the ToLocalTime call are inside the try, so a failure in the
    /// provider call itself still propagates. When stored text cannot be converted, the key, value
    /// and document id are logged in yellow and DateTime.MinValue is returned. Callers therefore
    /// get MinValue for bad data, not an exception.
    /// </summary>
    private DateTime GetDate(string key)
    {
        string text = MetadataProvider.GetMetadata(documentId, key);
        try
        {
            DateTime dateTime = dateConverter.vikasj(text);
            // A successful conversion is always handed back in local time.
            return dateTime.ToLocalTime();
        }
        catch (Exception ex)
        {
            Logger.Log(
                $"Invalid Date Time found for key {key}. Value was '{text}' for PDF {documentId}",
                ex,
                ConsoleColor.Yellow);
            return DateTime.MinValue;
        }
    }

    /// <summary>
    /// This and the following dictionary methods pass straight through to the provider for this
    /// document.
    /// </summary>
    public List<string> GetMetadataKeys()
    {
        return MetadataProvider.GetMetadataKeys(documentId);
    }

    public void RemoveMetadataKey(string key)
    {
        MetadataProvider.RemoveMetadataKey(documentId, key);
    }

    public Dictionary<string, string> GetMetadataDictionary()
    {
        return MetadataProvider.GetMetadataDict(documentId);
    }

    public void SetMetadataDictionary(Dictionary<string, string> metadata)
    {
        MetadataProvider.SetMetadataDict(documentId, metadata);
    }

    /// <summary>
    /// Static and independent of the provider. It maps five specific codes to fixed negatives: for
    /// example 92 returns -50 and 96 returns -2. Any other input, such as 0, falls to the default
    /// and returns -1.
    /// </summary>
    internal static int MapCode(int code)
    {
        switch (code)
        {
            case 87:
                return -16;
            case 92:
                return -50;
            case 95:
                return -12;
            case 96:
                return -2;
            case 98:
                return -3;
            default:
                return -1;
        }
    }
}

/// <summary>
/// Carries page size, layout, index and margins only. Size, layout and index are set once by a
/// constructor through private setters; the margins stay settable afterwards. Text, cropping and
/// object-model members are not served per page and throw NotImplementedException.
/// </summary>
internal class DocumentPageInfo : psscec, IDocumentPage<psscdg>, IPageContainer
{
    private double heightInPoints;

    private double widthInPoints;

    private double height;

    private psscek layout;

    private double width;

    private int pageIndex;

    private double marginLeft;

    private double marginRight;

    private double marginTop;

    private double marginBottom;

    /// <summary>
    /// Leaves every value at zero, so both point getters fall back to converting a zero Height or
    /// Width.
    /// </summary>
    internal DocumentPageInfo()
    {
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    [Browsable(false)]
    [Bindable(false)]
    internal DocumentPageInfo(int pageIndex, double width, double height, psscek layout)
    {
        PageIndex = pageIndex;
        Height = height;
        Width = width;
        Layout = layout;
    }

    internal DocumentPageInfo(
        double height,
        double width,
        double heightInPoints,
        double widthInPoints,
        psscek layout)
    {
        // Both measures are stored as given, with no check that they agree with each other.
        Height = height;
        Width = width;
        HeightInPoints = heightInPoints;
        WidthInPoints = widthInPoints;
        Layout = layout;
    }

    internal DocumentPageInfo(double heightInPoints, double widthInPoints, psscek layout)
    {
        HeightInPoints = heightInPoints;
        WidthInPoints = widthInPoints;
        // Height and Width are derived from the point values through psscdd.ncsusq rather than
        // passed in.
        Height = psscdd.ncsusq(HeightInPoints);
        Width = psscdd.ncsusq(WidthInPoints);
        Layout = layout;
    }

    internal DocumentPageInfo(double heightInPoints, double widthInPoints, psscek layout, int pageIndex)
    {
        HeightInPoints = heightInPoints;
        WidthInPoints = widthInPoints;
        Height = psscdd.ncsusq(HeightInPoints);
        Width = psscdd.ncsusq(WidthInPoints);
        Layout = layout;
        // Same as the previous constructor, but also records the page index, which otherwise stays
        // 0.
        PageIndex = pageIndex;
    }

    public double Height
    {
        get { return height; }
        private set { height = value; }
    }
    
    public psscek Layout
    {
        get { return layout; }
        private set { layout = value; }
    }

    public double HeightInPoints
    {
        get
        {
            // The negated comparison also sends NaN, zero and negative stored values to the
            // fallback. For example, a page built with Height 10 and no point height returns
            // psscdd.ncsusp(10).
            if (!(heightInPoints > 1E-08))
            {
                return psscdd.ncsusp(Height);
            }
            return heightInPoints;
        }
        private set { heightInPoints = value; }
    }

    public double WidthInPoints
    {
        get
        {
            // Same fallback as the height getter, applied to Width.
            if (!(widthInPoints > 1E-08))
            {
                return psscdd.ncsusp(Width);
            }
            return widthInPoints;
        }
        private set { widthInPoints = value; }
    }

    public double Width
    {
        get { return width; }
        private set { width = value; }
    }
    
    public int PageIndex
    {
        get { return pageIndex; }
        private set { pageIndex = value; }
    }

    public double MarginLeft
    {
        get { return marginLeft; }
        set { marginLeft = value; }
    }
    
    public double MarginRight
    {
        get { return marginRight; }
        set { marginRight = value; }
    }

    public double MarginTop
    {
        get { return marginTop; }
        set { marginTop = value; }
    }

    public double MarginBottom
    {
        get { return marginBottom; }
        set { marginBottom = value; }
    }

    /// <summary>
    /// Accessing any of these content properties throws, so callers must not touch them on a page
    /// object.
    /// </summary>
    public psscdg ObjectModel => throw new NotImplementedException("Returning Page object as object model");

    public string Text =>
        throw new NotImplementedException(
            "Page maintains it's own text content. To query the combined text from an entire PDF Document object model, use its ExtractAllText() method. https://docs.example/?#/examples/text");

    public psscbm CropBox =>
        throw new NotImplementedException(
            "Page maintains its own cropping data. To query the combined data from an entire PDF Document object model, use this PDF Document's RenderWithJavascript() method. https://docs.example/?#/examples/javascript");

    public IDocumentCharCollection Characters =>
        throw new NotImplementedException(
            "Page maintains it's own character list. To query the combined character list from an entire PDF Document object model, use its ExtractAllText() method. https://docs.example/?#/examples/javascript");

    public psscbm CropRegion =>
        throw new NotImplementedException(
            "Page maintains it's own cropping data. To query the combined data from an entire PDF Document object model, use this PDF Document's RenderWithJavascript() method. https://docs.example/?#/examples/javascript");

    public void Crop(
        double cropMarginLeft,
        double cropMarginTop,
        double cropMarginRight,
        double cropMarginBottom,
        psscei unit = psscei.xqfsjx)
    {
        // Always throws, whatever the arguments; the unit default psscei.xqfsjx is never read.
        throw new NotImplementedException(
            "Cropping a page individually is not supported. To crop every page instead, use the PDF Document's Crop() method. https://docs.example/?#/examples/cropping");
    }

    public void CropSymmetric(double cropMarginWidth, double cropMarginHeight,
        psscei unit = psscei.xqfsjx)
    {
        // Always throws, like Crop.
        throw new NotImplementedException(
            "Cropping a page individually is not supported. To crop every page instead, use the PDF Document's Crop() method. https://docs.example/?#/examples/cropping");
    }

    public void CropToRegion(double width, double height, double x, double y)
    {
        // Always throws, like Crop, and the arguments are never used.
        throw new NotImplementedException(
            "Cropping a page individually is not supported. To crop every page instead, use the PDF Document's Crop() method. https://docs.example/?#/examples/cropping");
    }


}
