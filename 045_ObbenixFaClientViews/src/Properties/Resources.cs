using System.IO;
using DevExpress.Utils.Svg;

namespace Obbenix.Fa.Client.Views.Properties;

/// <summary>
/// The client's own images: the SVG icons in Properties/Images and the window icon, embedded in
/// this assembly under "Obbenix.Fa.Client.Views.Properties.&lt;file&gt;".
/// </summary>
internal static class Resources
{
    /// <summary>
    /// Each access reads and parses the resource again, so callers that reuse an image should keep
    /// it.
    /// </summary>
    internal static SvgImage DoubleChevronLeft => Svg(nameof(DoubleChevronLeft));

    internal static SvgImage DoubleChevronRight => Svg(nameof(DoubleChevronRight));

    internal static SvgImage Delete => Svg(nameof(Delete));

    internal static SvgImage Unlock => Svg(nameof(Unlock));

    internal static SvgImage Lock => Svg(nameof(Lock));

    internal static SvgImage FileCSV => Svg(nameof(FileCSV));

    internal static SvgImage FileJSON => Svg(nameof(FileJSON));

    internal static SvgImage FileXML => Svg(nameof(FileXML));

    internal static SvgImage OpenInNewTab => Svg(nameof(OpenInNewTab));

    internal static SvgImage ChangeEntitlements => Svg(nameof(ChangeEntitlements));

    /// <summary>
    /// These are raw bytes rather than an SvgImage, for consumers that take bytes.
    /// </summary>
    internal static byte[] ChevronDown => Bytes("ChevronDown.svg");

    internal static byte[] ChevronRight => Bytes("ChevronRight.svg");

    internal static byte[] Obbenix_32x32_32bit => Bytes("Obbenix_32x32_32bit.ico");

    /// <summary>
    /// The property name must match the file name without ".svg". Renaming a property breaks the
    /// lookup at run time.
    /// </summary>
    private static SvgImage Svg(string name) => SvgImage.FromStream(new MemoryStream(Bytes(name + ".svg")));

    private static byte[] Bytes(string fileName)
    {
        // A missing resource throws an exception naming the file, instead of returning null.
        using var stream = typeof(Resources).Assembly.GetManifestResourceStream("Obbenix.Fa.Client.Views.Properties." + fileName)
            ?? throw new InvalidOperationException($"Embedded resource '{fileName}' was not found.");
        // The bytes are copied out so the array outlives the disposed resource stream.
        using var copy = new MemoryStream();
        stream.CopyTo(copy);
        return copy.ToArray();
    }
}
