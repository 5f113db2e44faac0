using Iron.BarCode.Extensions;

namespace IronSoftware.Pdfium.QPdf;

/// <summary>
/// QPDF compression flags for PDF optimization.
/// </summary>
internal class QPdfCompressionFlags
{
    /// <summary>
    /// Gets or sets whether to compress uncompressed streams.
    /// </summary>
    public bool CompressStreams { get; set; } = true;

    /// <summary>
    /// Gets or sets the object stream mode.
    /// </summary>
    public orrbhy ObjectStreams { get; set; }

    /// <summary>
    /// Gets or sets whether to coalesce content stream segments.
    /// </summary>
    public bool CoalesceContents { get; set; } = true;

    /// <summary>
    /// Gets or sets whether to remove unreferenced resources.
    /// </summary>
    public bool RemoveUnreferencedResources { get; set; } = true;

    /// <summary>
    /// Gets or sets whether to recompress /Flate-encoded streams with stronger compression.
    /// </summary>
    public bool RecompressFlate { get; set; } = true;

    /// <summary>
    /// Gets or sets Flate compression level 1 (fast) to 9 (slow/best).
    /// </summary>
    public int CompressionLevel { get; set; } = 9;

    /// <summary>
    /// Gets or sets whether to decode potentially recognized binary formats in generalized streams.
    /// </summary>
    public bool DecodeGeneralizedStreams { get; set; } = true;

    /// <summary>
    /// Gets or sets whether to optimize images (compress eligible image streams using DCT).
    /// </summary>
    public bool OptimizeImages { get; set; } = false;

    /// <summary>
    /// Gets or sets the DCT compression quality used for re-encoding eligible images (0-100).
    /// </summary>
    public int? JpegQuality { get; set; } = null;

    /// <summary>
    /// Gets or sets the minimum width criterion for DCT compression (0 = no minimum).
    /// </summary>
    public int OptimizeImagesMinWidth { get; set; } = 0;

    /// <summary>
    /// Gets or sets the minimum height criterion for DCT compression (0 = no minimum).
    /// </summary>
    public int OptimizeImagesMinHeight { get; set; } = 0;

    /// <summary>
    /// Gets or sets the minimum image area criterion for DCT compression (0 = no minimum).
    /// </summary>
    public int OptimizeImagesMinArea { get; set; } = 0;

    /// <summary>
    /// Creates MaximumLossless internal flags.
    /// Enables lossless optimizations: stream decoding (generalized only) and aggressive
    /// recompression (level 9). No lossy image optimization.
    /// </summary>
    public static QPdfCompressionFlags MaximumLossless()
    {
        // Lossless preset. Image re-encoding stays off, so pixel data is never changed.
        return new QPdfCompressionFlags
        {
            CoalesceContents = true,
            RemoveUnreferencedResources = true,
            RecompressFlate = true,
            CompressionLevel = 9,
            DecodeGeneralizedStreams = true,
            OptimizeImages = false,
        };
    }

    /// <summary>
    /// Legacy internal flag set; images are optimized only when a JPEG quality is given.
    /// </summary>
    internal static QPdfCompressionFlags Legacy(int? jpeg)
    {
        // Unlike MaximumLossless, content streams are not coalesced. Images are re-encoded only
        // when a quality is passed, and that value is used as-is.
        return new QPdfCompressionFlags
        {
            CoalesceContents = false,
            DecodeGeneralizedStreams = true,
            RecompressFlate = true,
            RemoveUnreferencedResources = true,
            CompressionLevel = 9,
            OptimizeImages = jpeg != null,
            JpegQuality = jpeg,
        };
    }
}
