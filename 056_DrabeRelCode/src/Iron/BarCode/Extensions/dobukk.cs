/*
 * Describes the visible appearance of a stamp or signature: an image, a baseline and a location
 * rectangle. The three constructors differ only in where the image comes from: an existing
 * AnyBitmap, a file path or raw bytes. All of them require bounds and throw ArgumentNullException
 * without them. feocre is a standalone code mapping.
 */
using System;
using IronSoftware.Drawing;

namespace Iron.BarCode.Extensions
{
    internal class dobukk
    {
        #region Public API

        /// <summary>
        /// Image to use as the appearance for this stamp/signature.
        /// </summary>
        public IronSoftware.Drawing.AnyBitmap njbulx
        {
            get { return appearanceImage; }
            set { appearanceImage = value; }
        }
        private IronSoftware.Drawing.AnyBitmap appearanceImage;

        public int njbuly
        {
            get { return baselineInPoints; }
            set { baselineInPoints = value; }
        }
        private int baselineInPoints;

        public Rectangle njbulz
        {
            get { return locationBounds; }
            set { locationBounds = value; }
        }
        /// <summary>
        /// Every constructor assigns njbulz, or throws when bounds is null, so this default is
        /// replaced on every path that creates an object.
        /// </summary>
        private Rectangle locationBounds = new Rectangle(dobuln.cqlxap(1), dobuln.cqlxap(1), dobuln.cqlxap(12), dobuln.cqlxap(12), (MeasurementUnits)dobuln.cqlxap(1));
        #endregion

        #region Constructor

        public dobukk(IronSoftware.Drawing.AnyBitmap image, int baseline, Rectangle bounds)
        {
            // The image is checked before the bounds, so when both are null the exception names
            // the image.
            njbulx = image ?? throw new ArgumentNullException(dobulm.cqlxam(125));
            njbuly = baseline;
            njbulz = bounds ?? throw new ArgumentNullException(dobulm.cqlxam(71));
        }

        public dobukk(string file, int baseline, Rectangle locationBounds)
        {
            // A null, empty or whitespace path is rejected before AnyBitmap.FromFile is called.
            if (string.IsNullOrWhiteSpace(file)) throw new ArgumentNullException(dobulm.cqlxam(81));
            this.njbulx = AnyBitmap.FromFile(file);
            this.njbuly = baseline;
            njbulz = locationBounds ?? throw new ArgumentNullException(dobulm.cqlxam(89));
        }

        public dobukk(byte[] imageBytes, int baseline, Rectangle bounds)
        {
            // Only null is rejected here. Bytes that are not a valid image are left to
            // AnyBitmap.FromBytes.
            if (imageBytes == null) throw new ArgumentNullException(dobulm.cqlxam(164));
            this.njbulx = AnyBitmap.FromBytes(imageBytes);
            this.njbuly = baseline;
            njbulz = bounds ?? throw new ArgumentNullException(dobulm.cqlxam(175));
        }
        #endregion
        /// <summary>
        /// Maps each listed input value to a fixed negative code, for example 108 to -10 and 115 to
        /// -20. Any other value gives -1.
        /// </summary>
        internal static int feocre(int value)
        {
            switch (value)
            {
                case 97:
                    return -58;
                case 105:
                    return -54;
                case 106:
                    return -24;
                case 107:
                    return -57;
                case 108:
                    return -10;
                case 110:
                    return -56;
                case 115:
                    return -20;
                case 118:
                    return -19;
                case 119:
                    return -21;
                case 121:
                    return -18;
                default:
                    return -1;
            }
        }

    }
}
