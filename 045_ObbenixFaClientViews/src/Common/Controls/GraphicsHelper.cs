/*
 * Builds a closed GraphicsPath that traces a rectangle with rounded corners. The caller owns the
 * returned path and disposes it.
 */
using System.Drawing.Drawing2D;

namespace Obbenix.Fa.Client.Views.Common.Controls;

internal static class GraphicsHelper
{
    internal static GraphicsPath CreateRoundedRectanglePath(Rectangle bounds, int radius)
    {
        GraphicsPath path = new();
        if (radius <= 0)
        {
            path.AddRectangle(bounds);
            return path;
        }

        // The radius is clamped to half the shorter side: bounds of 40×10 with radius 8 give
        // maxRadius 5 and diameter 10.
        int maxRadius = Math.Min(bounds.Width, bounds.Height) / 2;
        float diameter = Math.Min(radius, maxRadius) * 2f;
        // The half-pixel offset and the -1 on width and height place the edges at pixel centers,
        // from X+0.5 to X+Width-0.5.
        float x = bounds.X + 0.5f;
        float y = bounds.Y + 0.5f;
        float right = bounds.Width - 1f;
        float bottom = bounds.Height - 1f;

        path.AddArc(x, y, diameter, diameter, 180, 90);
        path.AddArc(x + right - diameter, y, diameter, diameter, 270, 90);
        path.AddArc(x + right - diameter, y + bottom - diameter, diameter, diameter, 0, 90);
        path.AddArc(x, y + bottom - diameter, diameter, diameter, 90, 90);
        path.CloseFigure();

        return path;
    }
}
