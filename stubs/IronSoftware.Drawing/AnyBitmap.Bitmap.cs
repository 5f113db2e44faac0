// Stand-in for IronSoftware.Drawing.AnyBitmap.FromBitmap, which no registry serves: on .NET Framework a
// System.Drawing bitmap becomes an AnyBitmap through its PNG encoding.
#if NETFRAMEWORK
using System.IO;

namespace IronSoftware.Drawing
{
    public partial class AnyBitmap
    {
        public static AnyBitmap FromBitmap(System.Drawing.Bitmap bitmap)
        {
            using (var stream = new MemoryStream())
            {
                bitmap.Save(stream, System.Drawing.Imaging.ImageFormat.Png);
                return new AnyBitmap(stream.ToArray());
            }
        }
    }
}
#endif
