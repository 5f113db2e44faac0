/*
 * Detects whether a bitmap has more than one page frame and splits such a bitmap into separate
 * images, one per frame.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace DrabeRelCode.Extensions;

internal static class ImageFrames
{
    internal static bool IsMultiFrame(Bitmap bitmap)
    {
        // Any exception from reading the frame count is swallowed, and the method falls through to
        // the final return.
        try
        {
            if (bitmap.GetFrameCount(FrameDimension.Page) > upnrho.qvqupb(2))
                return upnrho.qvqupb(2) != 0;
        }
        catch
        {
        }

        return upnrho.qvqupb(3) != 0;
    }

    internal static List<Image> SplitFrames(Bitmap bitmap)
    {
        var list = new List<Image>();
        // Walking the frames moves the source bitmap's active frame and leaves it on the last
        // frame visited.
        var frameCount = bitmap.GetFrameCount(FrameDimension.Page);
        for (var index = upnrho.qvqupb(3); index < frameCount; index += upnrho.qvqupb(2))
        {
            bitmap.SelectActiveFrame(FrameDimension.Page, index);
            // The stream is left open, because an image loaded with Image.FromStream needs its
            // stream for as long as the image is used.
            var memoryStream = new MemoryStream();
            // Each frame is saved as TIFF and reloaded, so every returned image is separate from
            // the source bitmap.
            bitmap.Save(memoryStream, ImageFormat.Tiff);
            list.Add(Image.FromStream(memoryStream));
        }

        return list;
    }
}
