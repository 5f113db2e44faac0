/*
 * Loads a page of an image file as a System.Drawing Bitmap and pages through multi-frame files,
 * plus static helpers to crop, auto-crop, copy to 24-bit and convert to 1-bit black and white. WPF
 * decoders read TIFF, JPEG, GIF and PNG frames, and each frame is re-encoded as BMP so GDI+ can
 * load it. Other extensions are loaded straight into a Bitmap as a single page. The paging state
 * (current page, page count, direction) is shared by NextBitmap, PrevBitmap and CurrBitmap and is
 * cleared by Reset whenever the file changes. OCR mode returns null at the ends of the file,
 * rethrows errors and normalises unusual pixel formats.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Media.Imaging;
using System.Windows.Interop;
namespace TelbeNix
{
    public class TzImageHelper
    {
        #region Properties

        /// <summary>
        /// -1 means no page has been decoded since the last Reset, so the next step picks a first
        /// page from Direction.
        /// </summary>
        private int currentPage = -1;
        /// <summary>
        /// Stays 0 until a decode runs; it sets 1 for single-image files or the frame count
        /// otherwise.
        /// </summary>
        private int totalPages = 0;
        private string filePath;
        /// <summary>
        /// true steps forward and false steps backward; it also decides whether a fresh start opens
        /// the first or the last page.
        /// </summary>
        private bool direction;

        /// <summary>
        /// When set, stepping past either end returns null instead of the edge page again, errors
        /// are rethrown, and pages in pixel formats outside CheckPixelFormat's list are redrawn as
        /// 24-bit RGB.
        /// </summary>
        public bool OCR = false;

        public bool Direction
        {
            get
            {
                return direction;
            }
            set
            {
                direction = value;
            }
        }

        public int CurrentPage
        {
            get
            {
                return currentPage;
            }
        }

        public int TotalPages
        {
            get
            {
                return totalPages;
            }
        }

        public string FilePath
        {
            get
            {
                return filePath;
            }
            set
            {
                filePath = value;
                // Changing the file invalidates the old page count and position.
                Reset();
            }
        }

        #endregion

        public TzImageHelper()
        {

        }

        public void Init(string filePath, bool direction)
        {
            this.filePath = filePath;
            this.direction = direction;
            Reset();
        }

        public void Reset()
        {
            totalPages = 0;
            currentPage = -1;
        }

        /// <summary>
        /// Sets the direction as a side effect, so later CurrBitmap or GetBitmap calls keep
        /// stepping forward.
        /// </summary>
        public Bitmap NextBitmap()
        {
            direction = true;
            return GetBitmap();
        }

        public Bitmap PrevBitmap()
        {
            direction = false;
            return GetBitmap();
        }

        public Bitmap CurrBitmap()
        {
            // Before any page is loaded, currentPage is -1, so this takes the step path and opens
            // the first page for the current direction.
            return GetBitmap(currentPage);
        }

        /// <summary>
        /// Makes up to three attempts, retrying only on OutOfMemoryException. It sleeps 100, 200
        /// and then 300 ms after each failure and returns null once all three have failed; any
        /// other outcome of GetBitmapCore is passed straight through.
        /// </summary>
        public Bitmap GetBitmap(int page = -1)
        {
            int cnt = 0;
            while (cnt < 3)
            {
                try
                {
                    return GetBitmapCore(page);
                }
                catch (System.OutOfMemoryException)
                {
                }

                System.Threading.Thread.Sleep((cnt + 1) * 100);
                cnt++;
            }

            return null;
        }

        /// <summary>
        /// page -1 means step one page in Direction from currentPage; any other value selects that
        /// page directly.
        /// </summary>
        public Bitmap GetBitmapCore(int page = -1)
        {
            try
            {
                if (string.IsNullOrEmpty(filePath))
                    return null;

                if (!File.Exists(filePath))
                    return null;

                if (page == -1)
                {
                    if (currentPage != -1)
                    {
                        // Example: with 3 pages at page 2 stepping forward, curr is 3, which is
                        // out of range. currentPage stays 2, so page 2 is returned again, or null
                        // in OCR mode.
                        int curr = (direction == true) ? (currentPage + 1) : (currentPage - 1);

                        if (curr >= 0 && curr <= totalPages - 1)
                            currentPage = curr;
                        else
                        {
                            if (OCR == true)
                                return null;
                        }
                    }
                }
                else
                    currentPage = page;

                // Must be captured before decoding, because totalPages is only known afterwards.
                var getFirstPage = (currentPage == -1);

                using (Stream imageStreamSource = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.Read))
                {
                    BitmapDecoder decoder = null;

                    // PDFs return null before totalPages is updated, so the page count keeps its
                    // previous value.
                    if (StringComparer.OrdinalIgnoreCase.Compare(Path.GetExtension(filePath), ".pdf") == 0)
                        return null;
                    else if (StringComparer.OrdinalIgnoreCase.Compare(Path.GetExtension(filePath), ".tif") == 0 || StringComparer.OrdinalIgnoreCase.Compare(Path.GetExtension(filePath), ".tiff") == 0)
                        decoder = new TiffBitmapDecoder(imageStreamSource, BitmapCreateOptions.PreservePixelFormat, BitmapCacheOption.Default);
                    else if (StringComparer.OrdinalIgnoreCase.Compare(Path.GetExtension(filePath), ".jpeg") == 0)
                        decoder = new JpegBitmapDecoder(imageStreamSource, BitmapCreateOptions.PreservePixelFormat, BitmapCacheOption.Default);
                    else if (StringComparer.OrdinalIgnoreCase.Compare(Path.GetExtension(filePath), ".gif") == 0)
                        decoder = new GifBitmapDecoder(imageStreamSource, BitmapCreateOptions.PreservePixelFormat, BitmapCacheOption.Default);
                    else if (StringComparer.OrdinalIgnoreCase.Compare(Path.GetExtension(filePath), ".png") == 0)
                        decoder = new PngBitmapDecoder(imageStreamSource, BitmapCreateOptions.PreservePixelFormat, BitmapCacheOption.Default);

                    // Files with no matching decoder count as one page.
                    totalPages = (decoder == null) ? 1 : decoder.Frames.Count;

                    if (getFirstPage == true)
                        currentPage = (direction == true) ? 0 : totalPages - 1;

                    if (decoder == null)
                    {
                        // GDI+ needs its source stream for the Bitmap's lifetime, so the file is
                        // copied to memory; the FileStream closes at the end of the using block.
                        MemoryStream memoryCopy = new MemoryStream();
                        imageStreamSource.CopyTo(memoryCopy);
                        memoryCopy.Position = 0;
                        return new Bitmap(memoryCopy);
                    }

                    BitmapSource bitmapSource = decoder.Frames[currentPage];

                    using (MemoryStream outStream = new MemoryStream())
                    {
                        // Re-encoding the WPF frame as BMP lets System.Drawing.Bitmap read it.
                        BitmapEncoder enc = new BmpBitmapEncoder();
                        enc.Frames.Add(BitmapFrame.Create(bitmapSource));
                        enc.Save(outStream);
                        Bitmap bitmap = new System.Drawing.Bitmap(outStream);
                        if (OCR == true)
                        {
                            if (CheckPixelFormat(bitmap.PixelFormat) == false)
                            {
                                // The 24-bit copy is returned and the decoded bitmap is disposed.
                                using (bitmap)
                                {
                                    return Clone(bitmap);
                                }
                            }
                        }

                        return bitmap;
                    }
                }
            }
            catch (System.OutOfMemoryException)
            {
                // Rethrown so GetBitmap can wait and retry.
                throw;
            }
            catch (Exception)
            {
                if (OCR == true)
                    throw;
                else
                    return null;
            }
        }

        /// <summary>
        /// Copies cropArea, in source pixels, into a new bitmap with the source's resolution; the
        /// caller owns the result.
        /// </summary>
        public static Image Crop(Image image, Rectangle cropArea)
        {
            Bitmap bmpImage = new Bitmap(cropArea.Width, cropArea.Height);
            bmpImage.SetResolution(image.HorizontalResolution, image.VerticalResolution);
            using (Graphics gfx = Graphics.FromImage(bmpImage))
            {
                gfx.DrawImage(image, 0, 0, cropArea, GraphicsUnit.Pixel);
            }
            return bmpImage;
        }

        /// <summary>
        /// Treats every pixel whose red channel is 255 as background and finds the content's bounds
        /// by scanning from the top, then the left, the bottom and the right, each scan limited by
        /// the bounds already found. Example: in a 100x50 image with content in columns 10-20 and
        /// rows 5-8, the bounds become x1=10, y1=5, x2=20, y2=8, giving an 11x4 result.
        /// </summary>
        public static Bitmap AutoCrop(Bitmap source)
        {
            // Margin added around the found bounds; at 0 the bounds are unchanged.
            int pix = 0;
            int width = source.Width;
            int height = source.Height;
            int x1 = 0, y1 = 0, x2 = width, y2 = height;
            bool found = false;
            for (int i = 0; i < height && !found; i++)
            {
                for (int j = 0; j < width; j++)
                {
                    if (source.GetPixel(j, i).R != 255)
                    { y1 = i; found = true; break; }
                }
            }
            found = false;
            for (int i = 0; i < width && !found; i++)
            {
                for (int j = y1; j < height; j++)
                {
                    if (source.GetPixel(i, j).R != 255)
                    { x1 = i; found = true; break; }
                }
            }
            found = false;
            for (int i = height - 1; i >= y1 && !found; i--)
            {
                for (int j = x1; j < width; j++)
                {
                    if (source.GetPixel(j, i).R != 255)
                    { y2 = i; found = true; break; }
                }
            }
            found = false;
            for (int i = width - 1; i >= x1 && !found; i--)
            {
                for (int j = y1; j <= y2 && j < height; j++)
                {
                    if (source.GetPixel(i, j).R != 255)
                    { x2 = i; found = true; break; }
                }
            }
            if (x1 - pix >= 0) x1 = x1 - pix;
            if (y1 - pix >= 0) y1 = y1 - pix;
            if (x2 + pix <= width) x2 = x2 + pix;
            if (y2 + pix <= height) y2 = y2 + pix;

            // Reached only when no non-background pixel exists, because then the bottom and right
            // scans leave y2 and x2 at the full size. The source instance itself is returned, not
            // a copy, so the caller must not dispose both.
            if (x1 == 0 && y1 == 0 && x2 == width && y2 == height)
                return source;

            // The bounds are inclusive, hence +1.
            var w = x2 - x1 + 1;
            var h = y2 - y1 + 1;

            Bitmap bmpImage = new Bitmap(w, h);
            bmpImage.SetResolution(source.HorizontalResolution, source.VerticalResolution);
            using (Graphics gfx = Graphics.FromImage(bmpImage))
            {
                gfx.DrawImage(source, new RectangleF(0.0f, 0.0f, w, h),
                                new RectangleF(x1, y1, w, h), GraphicsUnit.Pixel);
            }
            return bmpImage;
        }

        /// <summary>
        /// Redraws the source into a new 24-bit RGB bitmap at the same resolution, which gives a
        /// format GDI+ handles widely and an object independent of the source.
        /// </summary>
        public static Bitmap Clone(Bitmap source)
        {
            Bitmap bmpImage = new Bitmap(source.Width, source.Height, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
            bmpImage.SetResolution(source.HorizontalResolution, source.VerticalResolution);
            using (Graphics gfx = Graphics.FromImage(bmpImage))
            {
                gfx.DrawImage(source, 0, 0);
            }

            return bmpImage;
        }

        /// <summary>
        /// Already 1-bit images are returned as the same instance. Other images get a new 1-bit
        /// bitmap in which a pixel is set only when its HSL lightness is above 0.5. Example:
        /// (200,200,200) has lightness about 0.78 and is set, while (255,0,0) is exactly 0.5 and is
        /// not.
        /// </summary>
        public static Bitmap ConvertMonochrome(Bitmap img)
        {
            if (img.PixelFormat == System.Drawing.Imaging.PixelFormat.Format1bppIndexed)
                return img;
            Bitmap original = img;
            if (img.PixelFormat != System.Drawing.Imaging.PixelFormat.Format32bppPArgb) //if not 32bit PARGB image, convert
            {
                // The 32bpp PArgb copy guarantees 4 bytes per pixel in B, G, R, A order, which the
                // offset arithmetic below relies on.
                System.Drawing.Bitmap backup = new System.Drawing.Bitmap(img.Width, img.Height, System.Drawing.Imaging.PixelFormat.Format32bppPArgb);
                backup.SetResolution(img.HorizontalResolution, img.VerticalResolution);
                System.Drawing.Graphics graph = System.Drawing.Graphics.FromImage(backup);
                graph.DrawImage(img, new System.Drawing.Rectangle(0, 0, img.Width, img.Height), 0, 0, img.Width, img.Height, System.Drawing.GraphicsUnit.Pixel);
                graph.Dispose();
                img = backup;
            }
            System.Drawing.Imaging.BitmapData bmpdata = img.LockBits(new System.Drawing.Rectangle(0, 0, img.Width, img.Height), System.Drawing.Imaging.ImageLockMode.ReadOnly, img.PixelFormat);
            //create new 1bpp (black&white)bitmap to hold the new image.
            System.Drawing.Bitmap bwImg = new System.Drawing.Bitmap(img.Width, img.Height, System.Drawing.Imaging.PixelFormat.Format1bppIndexed);
            bwImg.SetResolution(img.HorizontalResolution, img.VerticalResolution);
            System.Drawing.Imaging.BitmapData bwbmpdata = bwImg.LockBits(new System.Drawing.Rectangle(0, 0, bwImg.Width, bwImg.Height), System.Drawing.Imaging.ImageLockMode.ReadWrite, System.Drawing.Imaging.PixelFormat.Format1bppIndexed);
            //for each RGB value, determine if the pixel is black or white and write the correct Index value into the bitmap.
            for (int y = 0; y < img.Height; y++)
            {
                for (int x = 0; x < img.Width; x++)
                {
                    // Offsets +2, +1 and +0 read red, green and blue. Because the copy is
                    // premultiplied, transparent pixels read as dark.
                    int index = y * bmpdata.Stride + x * 4;
                    System.Drawing.Color p = System.Drawing.Color.FromArgb(System.Runtime.InteropServices.Marshal.ReadByte(bmpdata.Scan0, index + 2),
                                                             System.Runtime.InteropServices.Marshal.ReadByte(bmpdata.Scan0, index + 1),
                                                             System.Runtime.InteropServices.Marshal.ReadByte(bmpdata.Scan0, index));

                    float brightness = p.GetBrightness();

                    if (brightness > 0.5f)
                        SetIndexedPixel(x, y, bwbmpdata, true);
                }
            }
            bwImg.UnlockBits(bwbmpdata);
            img.UnlockBits(bmpdata);
            // Only the temporary copy is disposed; the caller keeps ownership of the input.
            if (!ReferenceEquals(img, original))
                img.Dispose();
            return bwImg;
        }

        /// <summary>
        /// Lists the formats OCR mode keeps as decoded; any other format is converted to 24-bit
        /// RGB.
        /// </summary>
        private bool CheckPixelFormat(System.Drawing.Imaging.PixelFormat pixelFormat)
        {
            switch (pixelFormat)
            {
                case System.Drawing.Imaging.PixelFormat.Format24bppRgb:
                case System.Drawing.Imaging.PixelFormat.Format1bppIndexed:
                case System.Drawing.Imaging.PixelFormat.Format8bppIndexed:
                case System.Drawing.Imaging.PixelFormat.Format32bppArgb:
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Eight pixels share a byte, and the most significant bit is the leftmost pixel. Example:
        /// x=10 gives byte offset 1 in the row and mask 0x20. The read-modify-write keeps the other
        /// seven bits.
        /// </summary>
        private static void SetIndexedPixel(int x, int y, System.Drawing.Imaging.BitmapData bmd, bool pixel)
        {
            int index = y * bmd.Stride + (x >> 3);
            byte p = System.Runtime.InteropServices.Marshal.ReadByte(bmd.Scan0, index);
            byte mask = (byte)(0x80 >> (x & 0x7));
            if (pixel)
                p |= mask;
            else
                p &= (byte)(mask ^ 0xff);
            System.Runtime.InteropServices.Marshal.WriteByte(bmd.Scan0, index, p);
        }
    }
}
