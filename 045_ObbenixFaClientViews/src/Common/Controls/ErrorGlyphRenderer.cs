/*
 * Renders an embedded SVG icon once into a Size-by-Size bitmap and draws it at the requested
 * point. Draw calls GetBitmap, which fills the static _cached field on first use and returns that
 * same bitmap on every later call.
 */
using System.IO;

using DevExpress.Utils.Svg;

namespace Obbenix.Fa.Client.Views.Common.Controls;

/// <summary>
/// Draws a small error mark from an embedded icon; cached after the first call.
/// </summary>
public static class ErrorGlyphRenderer
{
    public const int Size = 16;

    private const string ResourceName = "Obbenix.Fa.Client.Views.Resources.FabricIcons.ImportantSolid.svg";
    private static Bitmap? _cached;

    public static void Draw(Graphics g, int x, int y)
    {
        g.DrawImage(GetBitmap(), x, y, Size, Size);
    }

    private static Bitmap GetBitmap()
    {
        if (_cached is not null)
        {
            return _cached;
        }

        using Stream stream = typeof(ErrorGlyphRenderer).Assembly.GetManifestResourceStream(ResourceName)
                              ?? throw new InvalidOperationException($"Embedded resource '{ResourceName}' was not found.");

        // The bitmap is rendered at the drawn size, so DrawImage does not rescale it. If the
        // resource is missing, the throw happens before _cached is set, so a later call tries
        // again.
        _cached = (Bitmap)SvgBitmap.Create(SvgImage.FromStream(stream)).Render(new Size(Size, Size), null);
        return _cached;
    }
}
