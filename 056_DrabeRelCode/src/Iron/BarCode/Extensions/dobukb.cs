/*
 * Holds settings from dobulk for one figure. Both constructors set the figure height, file name
 * and extension through the settable properties, and the second also sets a font and a rate. The
 * other properties only return their fields.
 */
using System;

namespace Iron.BarCode.Extensions
{
    internal class dobukb : dobulk
    {

        private int unitRate;
        private IronSoftware.hpb font;
        private int figureHeight;
        private readonly int pixelSize;
        private readonly int margin;
        private readonly int threshold;
        private readonly int horizontalResolution;
        private string extension;
        private string fileName;
        private readonly int contentLength;
        private readonly string firstLabel;
        private readonly string secondLabel;

        /// <summary>
        /// This constructor leaves the font null and the rate at 0, so callers using the font must
        /// check for null.
        /// </summary>
        public  dobukb(int figHeight, string fileName, string extension)
        {
            this.otjjmn = figHeight;
            this.otjjmt = fileName;
            this.otjjms = extension;
        }
        /// <summary>
        /// Values go through the property setters rather than the fields, so any setter logic added
        /// later runs here too.
        /// </summary>
        public dobukb(IronSoftware.hpb font, int figHeight, int rate, string fileName, string extension)
        {
            this.otjjmm = font;
            this.otjjmn = figHeight;
            this.otjjml = rate;
            this.otjjmt = fileName;
            this.otjjms = extension;

        }

        /// <summary>
        /// The rate is settable after construction. It is 0 unless the second constructor or a
        /// caller sets it.
        /// </summary>
        public int otjjml
        {
            get { return unitRate; }
            set { unitRate = value; }
        }
        public IronSoftware.hpb otjjmm
        {
            get { return font; }
            set { font = value; }
        }
        public int otjjmn
        {
            get { return figureHeight; }
            set { figureHeight = value; }
        }
        /// <summary>
        /// This property, like the other get-only ones, has no setter and reads a readonly field
        /// that neither constructor assigns.
        /// </summary>
        public int otjjmo 
        { 
            get { return pixelSize; } 
        }
        public int otjjmp 
        { 
            get { return margin; } 
        }
        public int otjjmq 
        { 
            get { return threshold; } 
        }
        public int otjjmr 
        { 
            get { return horizontalResolution; } 
        }
        /// <summary>
        /// The extension and file name are stored separately and can be replaced after
        /// construction.
        /// </summary>
        public String otjjms 
        { 
            get { return extension; }
            set { extension = value; }
        }
        public String otjjmt 
        { 
            get { return fileName; }
            set { fileName = value; }
        }
        public int mqvtad 
        { 
            get { return contentLength; } 
        }
        public string mqvtae 
        { 
            get { return firstLabel; } 
        }
        public string mqvtaf
        {
            get { return secondLabel; }
        }
    }
}
