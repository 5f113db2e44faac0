/*
 * Holds a page image, its index and the rectangle where a signature goes, with the image taken
 * from an AnyBitmap, a file path or raw bytes. Each constructor checks its inputs and throws
 * ArgumentNullException for a missing image source or rectangle.
 */
using IronSoftware.Drawing;
using System;

namespace Iron.BarCode.Extensions
{
    internal class SignaturePage
    {
        private AnyBitmap image;
        private int pageIndex;
        public AnyBitmap Image { get => image; set => image = value; }

        /// <summary>
        /// Page number.
        /// </summary>
        public int PageIndex { get => pageIndex; set => pageIndex = value; }

        public Rectangle SignatureRectangle { get => signatureRectangle; set => signatureRectangle = value; }
        private Rectangle signatureRectangle = new(0, 0, 100, 100);
        public SignaturePage(AnyBitmap page, int pageIndex, Rectangle signatureRectangle)
        {
            Image = page ?? throw new ArgumentNullException(aieuwh.lnhjeq(61532));
            PageIndex = pageIndex;
            SignatureRectangle = signatureRectangle ?? throw new ArgumentNullException(aieuwh.lnhjeq(61519));
        }

        public SignaturePage(string page, int pageIndex, Rectangle signatureRectangle)
        {
            // Whitespace-only paths are rejected like null ones. The file is loaded before the
            // rectangle check, so a bad file throws first even when the rectangle is also null.
            if (string.IsNullOrWhiteSpace(page))
            {
                throw new ArgumentNullException(aieuwh.lnhjeq(61621));
            }

            Image = AnyBitmap.FromFile(page);
            PageIndex = pageIndex;
            SignatureRectangle = signatureRectangle ?? throw new ArgumentNullException(aieuwh.lnhjeq(61626));
        }

        public SignaturePage(byte[] page, int pageIndex, Rectangle signatureRectangle)
        {
            // Only null is rejected here; an empty array is still handed to AnyBitmap.FromBytes.
            if (page == null)
            {
                throw new ArgumentNullException(aieuwh.lnhjeq(61610));
            }

            Image = AnyBitmap.FromBytes(page);
            PageIndex = pageIndex;
            SignatureRectangle = signatureRectangle ?? throw new ArgumentNullException(aieuwh.lnhjeq(61598));
        }
    }
}
