/*
 * Reads an image file and returns its bytes for a given width and height.
 */
namespace Obbenix.Fa.Client.Framework;

public interface IBitmapService
{
    byte[] GetBitmapFromFile(int width, int height, string fileName);
}
