/*
 * Holds the settings a barcode writer needs: output path and bytes, pixel size, DPI, colors,
 * captions, margins and encoding. ComputeMarginedSize derives MarginedWidth and MarginedHeight
 * from Width and Height, and enlarges them only when the aieuev.pnmopz check on Encoding passes.
 * Setting OutputPath also fills FileName while it is still null. The QR and Data Matrix option
 * classes inherit all of these fields.
 */
using Newtonsoft.Json;

namespace Iron.BarCode.Extensions
{
    internal class BarcodeWriterOptions
    {
        internal const int DefaultWidth = 250; //Width default size
        internal const int DefaultHeight = 250; //Height default size

        internal string OutputPath
        {
            get { return outputPath; }
            set
            {
                outputPath = value;
                // FileName takes only the first path assigned here, so later paths leave it
                // unchanged, and a FileName set directly beforehand is never overwritten.
                if (FileName == null)
                {
                    FileName = value;
                }
            }
        }

        //returns a string to represent the options that are set
        public override string ToString()
        {
            return JsonConvert.SerializeObject(value: this);
        }

        //Computes the margined output size, scaling small outputs to 250 pixels on the longer side
        internal void ComputeMarginedSize()
        {
            // When this check fails, the margined size is a plain copy of Width and Height, the
            // same result as for outputs already at least 250 on both sides.
            if ((aieuev.pnmopz(Encoding)))
            {
                if (this.Width < 250 || this.Height < 250)
                {
                    double num = 1;
                    // Equal sides take the Width branch. For example, Width 100 and Height 200
                    // give num 1.25, so the margined size becomes 125 by 250, and the int cast
                    // truncates any fraction.
                    if (this.Width == this.Height || this.Width > this.Height)
                    {
                        num = ((double)250 / (double)this.Width);
                    }
                    else if (this.Width < this.Height)
                    {
                        num = ((double)250 / (double)this.Height);
                    }

                    MarginedWidth = (int)(num * (double)Width);
                    MarginedHeight = (int)(num * (double)Height);
                }
                else
                {
                    MarginedWidth = Width;
                    MarginedHeight = Height;
                }

                return;
            }

            MarginedWidth = Width;
            MarginedHeight = Height;
        }

        string outputPath;

        internal string FileName;

        internal byte[] OutputBytes;

        internal int Width = 250;              //Output width

        internal int Height = 250;              //Output height

        internal int MarginedWidth = 250;              //Output width (quiet zone margined)

        internal int MarginedHeight = 250;              //Output height (quiet zone margined)

        internal double? CustomValue;

        internal double? Scale = 1;

        internal int Dpi = 96;

        internal bool ExtraOption;

        internal bool AllowResize = true;

        internal DrabeRelCode.BarCodeAspectSide AspectSide;

        internal DrabeRelCode.BarcodeEncoding Encoding;

        internal bool Resized;

        internal IronSoftware.Drawing.Color ForeColor = IronSoftware.Drawing.Color.Black;

        internal BarcodeCaption TopCaption;

        internal BarcodeCaption BottomCaption;

        internal IronSoftware.Drawing.Color BackColor = IronSoftware.Drawing.Color.White;

        internal int MarginLeft;

        internal int MarginRight;

        internal int MarginTop;

        internal int MarginBottom;

    }
}
