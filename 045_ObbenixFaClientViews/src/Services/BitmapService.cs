/*
 * Asks OleDialog for a bitmap of the requested size from a file and returns it encoded as PNG
 * bytes, or null when no bitmap comes back.
 */
using System.Drawing.Imaging;
using System.IO;
using Obbenix.Fa.Client.Framework;
using Obbenix.Fa.ListLabels;

namespace Obbenix.Fa.Client.Views.Services;

public class BitmapService : IBitmapService
{
    public byte[] GetBitmapFromFile(int width, int height, string fileName)
    {
        var bitmap = OleDialog.GetOleBitmapFromFile(width, height, fileName);
        if (bitmap == null)
            return null;

        using var ms = new MemoryStream();
        bitmap.Save(ms, ImageFormat.Png);
        return ms.ToArray();
    }
}
