using Iron.BarCode.Extensions;
using IronSoftware.Pdfium.QPdf;

namespace IronSoftware.Pdfium.QPdf;

/// <summary>
/// Configuration options for QPDF JSON export.
/// </summary>
internal class QPdfJsonOptions {
    /// <summary>
    /// Gets or sets the JSON format version. Default is 2.
    /// </summary>
    public int JsonVersion { get; set; } = 2;

    /// <summary>
    /// Gets or sets how stream data should be handled in the JSON output.
    /// </summary>
    public orrbhu StreamDataMode { get; set; }

    /// <summary>
    /// Gets or sets how aggressively streams should be decoded in the JSON output.
    /// </summary>
    public orrbhv DecodeLevel { get; set; }

    /// <summary>
    /// Gets or sets a prefix for extracted stream files (required for file stream mode).
    /// </summary>
    public string? FilePrefix { get; set; }

    /// <summary>
    /// Creates a JSON options configuration for content comparison.
    /// </summary>
    public static QPdfJsonOptions ForComparison() {
        // Preset for comparing content. Only these two settings differ from the defaults.
        return new QPdfJsonOptions {
            StreamDataMode = orrbhu.rxtjis,
            DecodeLevel = orrbhv.ottcnz
        };
    }

}
