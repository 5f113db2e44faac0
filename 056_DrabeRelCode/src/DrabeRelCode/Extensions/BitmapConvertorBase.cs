/*
 * Holds a single conversion source, either a Bitmap or an upnptg value, for subclasses that
 * implement Convert. The two property setters keep the sources exclusive by clearing the other one
 * whenever a non-null value is assigned.
 */
namespace DrabeRelCode.Extensions
{
    using System.Drawing;

    internal abstract class BitmapConvertorBase : upnptw
    {
        private Bitmap sourceBitmap;
        private upnptg sourceImage;

        /// <summary>
        /// The base class never calls this itself; subclasses supply and invoke the conversion.
        /// </summary>
        protected abstract void Convert(upnptg first, upnptg second, upnptg third);

        public Bitmap SourceBitmap
        {
            get
            {
                return sourceBitmap;
            }
            set
            {
                sourceBitmap = value;
                // Assigning null clears only the bitmap and leaves the image as it was, so both
                // sources can end up null.
                if (value != null)
                {
                    sourceImage = null;
                }
            }
        }

        public upnptg SourceImage
        {
            get
            {
                return sourceImage;
            }
            set
            {
                sourceImage = value;
                if (value != null)
                {
                    sourceBitmap = null;
                }
            }
        }

        /// <summary>
        /// Leaves both sources null until a property is set.
        /// </summary>
        protected BitmapConvertorBase()
        {
        }

        protected BitmapConvertorBase(Bitmap bitmap)
        {
            sourceBitmap = bitmap;
        }

        protected BitmapConvertorBase(upnptg image)
        {
            sourceImage = image;
        }
    }
}
