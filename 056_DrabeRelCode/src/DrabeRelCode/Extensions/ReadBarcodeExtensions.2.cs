/*
 * Models the colorspaces of PDF image XObjects, plus the image and CCITT decoding metadata read
 * from their dictionaries. ColorSpaceFactory maps a ColorSpace entry to a PdfColorSpace subclass
 * by its family name. PdfImageInfo reads the size, bit depth and colorspace of an image dictionary
 * through that factory, and CcittDecodeParameters reads optional fax decoding keys over fixed
 * defaults. Indexed colorspaces read their lookup bytes lazily, from an inline array or a
 * referenced stream, and turn them into a GDI+ ColorPalette. The base class carries three flags,
 * each false unless a subclass overrides it.
 */
namespace DrabeRelCode.Extensions
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Drawing.Imaging;
    using System.Globalization;
    using System.Linq;
    using System.Threading.Tasks;

    internal static partial class ReadBarcodeExtensions
    {
        /// <summary>
        /// Base of every colorspace; subclasses override only the flags that differ, so a plain
        /// subclass reports no palette, no CPU-efficient drawing and no pixel conversion.
        /// </summary>
        private abstract class PdfColorSpace
        {
            public virtual bool UsesPalette => false;
            public virtual bool DrawingMethodIsCpuEfficient => false;
            public virtual bool PixelRequiresConversion => false;
        }

        private abstract partial class PaletteColorSpace : PdfColorSpace
        {
            /// <summary>
            /// Stores the largest valid palette index, not the count; NumColors adds one when read.
            /// </summary>
            private int highestIndex;

            public abstract ColorPalette GetColorPalette();

            /// <summary>
            /// Count of palette entries derived from the stored index: a highest index of 255 gives
            /// 256 colors, and 0 gives 1.
            /// </summary>
            public int NumColors
            {
                get
                {
                    return highestIndex + 1;
                }

                // Writes straight into highestIndex, so the value passed in is treated as an
                // index, not a count.
                private set
                {
                    highestIndex = value;
                }
            }

            public override bool UsesPalette => true;

            /// <summary>
            /// The highest index passes unchanged through the setter into highestIndex, so
            /// NumColors later reads it back plus one.
            /// </summary>
            protected PaletteColorSpace(int highestIndex)
            {
                NumColors = highestIndex;
            }

            /// <summary>
            /// Dispatches on the artifact kind: an inline array is read item by item and a
            /// reference is followed to its stream; any other kind is rejected.
            /// </summary>
            protected virtual IEnumerable<byte> GetStripFromImage(PdfArtifact image)
            {
                if (PdfArtifactExtensions.IsArray(image))
                    return GetStripFromImage(image as PdfArray);
                if (PdfArtifactExtensions.IsReference(image))
                    return GetStripFromImage(image as PdfReference);
                throw new ArgumentException("PDF image is not an XObject or an Image", nameof(image));
            }

            protected virtual IEnumerable<byte> GetStripFromImage(PdfArray image)
            {
                if (image == null)
                {
                    throw new ArgumentNullException("Decode", "Image data does not contain a colorspace");
                }

                // Non-numeric items become 0 so each position still yields one byte;
                // Convert.ToByte throws OverflowException for numbers outside 0 to 255.
                foreach (var artifact in image.Items)
                {
                    var number = artifact as PdfNumber;
                    if (number == null)
                    {
                        yield return 0;
                        continue;
                    }

                    yield return Convert.ToByte(number.Value);
                }
            }

            protected virtual IEnumerable<byte> GetStripFromImage(PdfReference image)
            {
                if (image == null)
                {
                    throw new ArgumentNullException(nameof(image), "PDF image stream cannot be null");
                }

                // A reference that does not resolve to a dictionary yields no bytes instead of
                // throwing.
                var target = image.Target as PdfDictionary;

                if (target == null)
                {
                    return new byte[0];
                }
                return target.Stream.DecodedData;
            }

            public static ColorPalette CreateColorPalette(int numColors)
            {
                // ColorPalette has no public constructor, so reflection invokes its non-public
                // instance constructor taking the entry count; the palette comes back with
                // numColors entries.
                return (ColorPalette)Activator.CreateInstance(typeof(ColorPalette), System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance, null, new object[] { numColors }, CultureInfo.InvariantCulture);
            }

            /// <summary>
            /// Builds a palette from the given colors through BuildColorPalette.
            /// </summary>
            public static ColorPalette CreateColorPalette(params Color[] source)
            {
                return BuildColorPalette(source);
            }

            /// <summary>
            /// Sizes the palette from NumColors, giving one entry for each index from 0 up to the
            /// highest index.
            /// </summary>
            protected virtual ColorPalette CreateColorPalette()
            {
                return CreateColorPalette(NumColors);
            }
        }

        private class IndexedColorSpace : PaletteColorSpace
        {
            /// <summary>
            /// Lookup artifact taken from the Indexed array: either an inline array of numbers or a
            /// reference to a stream.
            /// </summary>
            private readonly PdfArtifact _palette;
            protected Color[] abstractColors;

            /// <summary>
            /// Decodes the lookup on first read and caches the result in abstractColors; later
            /// reads return the same array.
            /// </summary>
            public virtual Color[] Colors
            {
                get {
                    var e = abstractColors;
                    if (e == null)
                        abstractColors = e = EnumerateColors().ToArray();
                    return e;
                }
            }

            public override bool DrawingMethodIsCpuEfficient
            {
                get { return true; }
            }

            public IndexedColorSpace(PdfArtifact palette, int highestIndex)
                : base(highestIndex)
            {
                if (palette == null)
                    throw new ArgumentNullException(nameof(palette), "PdfIndexedColorSpace must be initialised with an index");

                this._palette = palette;
            }

            /// <summary>
            /// Each color takes three consecutive lookup bytes in R, G, B order, with color i
            /// starting at byte 3i. For example, NumColors 2 with lookup 255,0,0,0,0,255 yields red
            /// and then blue. Only the first 3 × NumColors bytes are read.
            /// </summary>
            protected virtual IEnumerable<Color> EnumerateColors()
            {
                var lookup = GetStripFromImage(_palette).ToArray();
                var componentsPerColor = 3;
                var numColors = NumColors;

                for (int i = 0; i < numColors; i++)
                {
                    yield return Color.FromArgb(lookup[i * componentsPerColor], lookup[i * componentsPerColor + 1], lookup[i * componentsPerColor + 2]);
                }
            }

            /// <summary>
            /// Copies each cached color into the palette entry with the same index; Colors has
            /// NumColors entries, matching the palette size.
            /// </summary>
            public override ColorPalette GetColorPalette()
            {
                var colorPalette = CreateColorPalette();
                for (int i = 0; i < Colors.Length; i++)
                    colorPalette.Entries[i] = Colors[i];

                return colorPalette;
            }
        }

        /// <summary>
        /// Also the fallback PdfImageInfo uses when an image has no ColorSpace entry.
        /// </summary>
        private class RgbColorSpace : PdfColorSpace
        {
            public override bool DrawingMethodIsCpuEfficient
            {
                get
                {
                    return true;
                }
            }
        }

        /// <summary>
        /// Derives from RgbColorSpace, so a test for RgbColorSpace also matches grayscale.
        /// </summary>
        private class GrayscaleColorSpace : RgbColorSpace
        {
            public GrayscaleColorSpace() { }

            public ColorPalette GetGrayscaleColorPalette(int numBits)
            {
                // More than 8 bits cannot fit a gray palette with 8 bits per channel, so it is
                // rejected.
                if (numBits > 8)
                {
                    throw new ArgumentException("Number of bits per component was too large to be Grayscale.", nameof(numBits));
                }

                // Above one bit the count is 2^numBits, so 2 bits give 4 colors and 8 bits give
                // 256; 1 bit gives 2 colors and 0 bits give 1.
                var numColors = numBits > 1 ? Convert.ToInt32(Math.Pow(2, numBits)) : numBits + 1;

                var palette = PaletteColorSpace.CreateColorPalette(numColors);

                // Each iteration writes only its own index, so no two parallel iterations touch
                // the same entry.
                Parallel.For(0, numColors, index =>
                {
                    // Spreads gray evenly from 0 to 255. With 4 colors the step is 255/3 = 85,
                    // giving 0, 85, 170 and 255.
                    var grayscaleValue =
                    (int)Math.Floor(byte.MaxValue / (float)(numColors - 1) * index);

                    palette.Entries[index] =
                        Color.FromArgb(grayscaleValue, grayscaleValue, grayscaleValue);
                });

                return palette;
            }
        }

        private class ConvertingColorSpace : PdfColorSpace
        {
            public override bool PixelRequiresConversion => true;
        }

        private class ColorSpaceFactory
        {
            /// <summary>
            /// Resolves the family name recursively. An array gives its first item, as with
            /// /Indexed in [/Indexed /DeviceRGB 255 lookup]; a name gives its value; a reference
            /// gives its target's name. Anything else gives null.
            /// </summary>
            private static string GetColorSpaceName(PdfArtifact value)
            {
                if (value == null)
                    return null;
                if (PdfArtifactExtensions.IsArray(value))
                    return GetColorSpaceName(((PdfArray)value).Items[0]);
                if (PdfArtifactExtensions.IsName(value))
                    return ((PdfName)value).Value;
                if (PdfArtifactExtensions.IsReference(value))
                {
                    var reference = value as PdfReference;
                    if (reference != null)
                        return GetColorSpaceName(reference.Target);
                }
                return null;
            }

            public static PdfColorSpace Create(PdfArtifact colorspace)
            {
                if (colorspace == null)
                    throw new System.ArgumentNullException(nameof(colorspace), "PDF image data contains no colorspace");

                // Fallback for names missing from the table; it throws, and its message includes
                // the resolved name.
                Func<PdfArtifact, PdfColorSpace> unrecognised = a =>
                {
                    throw new Exception($"PDF colorspace {GetColorSpaceName(a)} was not recognised.");
                };

                // The table is rebuilt on each call, and its keys match PDF family names exactly
                // and case-sensitively.
                IDictionary<string, Func<PdfArtifact, PdfColorSpace>> creationDictionary = new Dictionary<string, Func<PdfArtifact, PdfColorSpace>> {
                    { "Indexed", CreateIndexedColorSpace },
                    { "DeviceRGB", a => new RgbColorSpace() },
                    { "DeviceGray", a => new GrayscaleColorSpace() },
                    { "DeviceCMYK", a => { throw new NotImplementedException("DeviceCMYK colorspace is not supported"); } }
                    };

                var colorSpaceName = GetColorSpaceName(colorspace);

                // A null name, from an artifact that is neither a name, an array nor a reference,
                // makes ContainsKey throw ArgumentNullException before any factory runs.
                return (creationDictionary.ContainsKey(colorSpaceName) ? creationDictionary[colorSpaceName] : unrecognised)(colorspace);
            }

            /// <summary>
            /// Expects the layout [/Indexed base hival lookup]: item 1 is the base colorspace, item
            /// 2 the highest index and item 3 the lookup table.
            /// </summary>
            private static PdfColorSpace CreateIndexedColorSpace(PdfArtifact colorspace)
            {
                if (colorspace == null)
                    throw new ArgumentNullException(nameof(colorspace), "Indexed colorspace cannot be null");

                // A non-array artifact is resolved first, so an Indexed definition reached through
                // a reference is accepted too.
                var array = colorspace as PdfArray;
                if (!(colorspace is PdfArray))
                    array = PdfArtifactExtensions.Resolve(colorspace) as PdfArray;

                if (array == null)
                    throw new ArgumentException(nameof(colorspace), "Indexed colorspace is not an array");

                var baseColorSpace = PdfArtifactExtensions.Resolve(array.Items[1]);
                var highestIndex = array.Items.GetInteger(2);
                var lookup = array.Items[3];

                // Only a DeviceRGB base is accepted, which matches the three bytes per color that
                // IndexedColorSpace reads.
                if (PdfArtifactExtensions.IsName(baseColorSpace) && ((PdfName)baseColorSpace).Value == "DeviceRGB")
                    return new IndexedColorSpace(lookup, highestIndex);

                throw new NotImplementedException($"Indexed colorspace based on {GetColorSpaceName(baseColorSpace)} is not supported");
            }
        }

        /// <summary>
        /// Holds the parsed properties of one image XObject. The constructor reads them all at once
        /// and throws if the dictionary is null or not an image.
        /// </summary>
        private class PdfImageInfo
        {
            private int decode;
            private int height;
            private int width;
            private int bitsPerComponent;
            private PdfColorSpace colorSpace;

            public int Decode
            {
                get
                {
                    return this.decode;
                }

                set
                {
                    this.decode = value;
                }
            }
            public int Height
            {
                get
                {
                    return this.height;
                }

                set
                {
                    this.height = value;
                }
            }
            public int Width
            {
                get
                {
                    return this.width;
                }

                set
                {
                    this.width = value;
                }
            }
            public int BitsPerComponent
            {
                get
                {
                    return this.bitsPerComponent;
                }

                set
                {
                    this.bitsPerComponent = value;
                }
            }
            public PdfColorSpace ColorSpace
            {
                get
                {
                    return this.colorSpace;
                }

                set
                {
                    this.colorSpace = value;
                }
            }

            public PdfImageInfo(PdfDictionary image)
            {
                this.Read(image);
            }

            private void Read(PdfDictionary image)
            {
                PdfArtifact colorSpaceArtifact = null;

                if (image == null)
                {
                    throw new ArgumentNullException(nameof(image), "Cannot process null PDF image stream");
                }
                if (!IsImage(image))
                {
                    throw new ArgumentException("Processed stream is not a PDF image", "image");
                }

                // All four numeric entries are read through GetInteger, so Decode is kept as a
                // single integer.
                this.Height = image.Meta.GetInteger("Height");
                this.Decode = image.Meta.GetInteger("Decode");
                this.Width = image.Meta.GetInteger("Width");
                this.BitsPerComponent = image.Meta.GetInteger("BitsPerComponent");

                // A present ColorSpace goes through ColorSpaceFactory, which can throw for
                // unsupported families.
                if (image.Meta.TryGetValue("ColorSpace", out colorSpaceArtifact))
                {
                    this.ColorSpace = ColorSpaceFactory.Create(colorSpaceArtifact);
                }
                else
                {
                    this.ColorSpace = new RgbColorSpace();
                }
            }

            public override string ToString()
            {
                Func<IEnumerable<string>> a = new Func<IEnumerable<string>>(GetPixelData);

                object[] b = new object[4];
                b[0] = this.Width;
                b[1] = this.Height;
                b[2] = this.BitsPerComponent;
                // Palette details appear only for IndexedColorSpace. For any other colorspace the
                // fourth argument is null, and string.Format renders it as empty, giving for
                // example 'Width: 10, Height: 5, BitDepth: 8, ColorEncoding: '.
                b[3] = this.ColorSpace is IndexedColorSpace ? string.Format("Color Palette {0}: {{{1}}}", ((PaletteColorSpace)this.ColorSpace).NumColors, string.Join(", ", a.Invoke())) : null;

                return string.Format("Width: {0}, Height: {1}, BitDepth: {2}, ColorEncoding: {3}", b);
            }

            /// <summary>
            /// Called only from ToString after the IndexedColorSpace check, so the cast holds. Each
            /// color renders like '#0: {A=255, R=255, G=0, B=0}', since FromArgb with three
            /// components sets alpha to 255.
            /// </summary>
            private IEnumerable<string> GetPixelData()
            {
                Color[] colors = ((IndexedColorSpace)this.ColorSpace).Colors;

                return colors.Select((color, index) => $"#{index}: {{A={color.A}, R={color.R}, G={color.G}, B={color.B}}}");
            }
        }

        /// <summary>
        /// Options for CCITT fax decoding read from a DecodeParms dictionary; each field keeps its
        /// default unless its key is present.
        /// </summary>
        private class CcittDecodeParameters
        {
            /// <summary>
            /// The keys include the leading slash, so they match only Meta keys stored with that
            /// slash.
            /// </summary>
            private const string KeyK = "/K";

            private const string KeyEndOfLine = "/EndOfLine";

            private const string KeyEncodedByteAlign = "/EncodedByteAlign";

            private const string KeyColumns = "/Columns";

            private const string KeyRows = "/Rows";

            private const string KeyEndOfBlock = "/EndOfBlock";

            private const string KeyBlackIs1 = "/BlackIs1";

            private const string KeyDamagedRowsBeforeError = "/DamagedRowsBeforeError";
            private int columns;
            private bool endOfBlock;
            private int k;
            private bool endOfLine;
            private bool encodedByteAlign;
            private int rows;
            private bool blackIs1;
            private int damagedRowsBeforeError;

            public int K
            {
                get
                {
                    return this.k;
                }

                set
                {
                    this.k = value;
                }
            }
            public bool EndOfLine
            {
                get
                {
                    return this.endOfLine;
                }

                set
                {
                    this.endOfLine = value;
                }
            }
            public bool EncodedByteAlign
            {
                get
                {
                    return this.encodedByteAlign;
                }

                set
                {
                    this.encodedByteAlign = value;
                }
            }
            public int Columns
            {
                get
                {
                    return this.columns;
                }

                set
                {
                    this.columns = value;
                }
            }
            public int Rows
            {
                get
                {
                    return this.rows;
                }

                set
                {
                    this.rows = value;
                }
            }
            public bool EndOfBlock
            {
                get
                {
                    return this.endOfBlock;
                }

                set
                {
                    this.endOfBlock = value;
                }
            }
            public bool BlackIs1
            {
                get
                {
                    return this.blackIs1;
                }

                set
                {
                    this.blackIs1 = value;
                }
            }
            public int DamagedRowsBeforeError
            {
                get
                {
                    return this.damagedRowsBeforeError;
                }

                set
                {
                    this.damagedRowsBeforeError = value;
                }
            }

            /// <summary>
            /// Columns defaults to 100000 and EndOfBlock to true; K, Rows and
            /// DamagedRowsBeforeError stay 0, and the other flags stay false.
            /// </summary>
            public CcittDecodeParameters()
            {
                this.columns = 100000;
                this.endOfBlock = true;
            }

            public CcittDecodeParameters(PdfDictionary parameters)
                : this()
            {
                // A null dictionary, such as one whose DecodeParms did not resolve to a
                // dictionary, leaves every default in place.
                if (parameters == null)
                {
                    return;
                }
                if (parameters.Meta.ContainsKey(KeyK))
                {
                    this.K = parameters.Meta.GetInteger(KeyK);
                }
                if (parameters.Meta.ContainsKey(KeyEndOfLine))
                {
                    this.EndOfLine = parameters.Meta.GetBoolean(KeyEndOfLine);
                }
                if (parameters.Meta.ContainsKey(KeyEncodedByteAlign))
                {
                    this.EncodedByteAlign = parameters.Meta.GetBoolean(KeyEncodedByteAlign);
                }
                if (parameters.Meta.ContainsKey(KeyColumns))
                {
                    this.Columns = parameters.Meta.GetInteger(KeyColumns);
                }
                if (parameters.Meta.ContainsKey(KeyRows))
                {
                    this.Rows = parameters.Meta.GetInteger(KeyRows);
                }
                if (parameters.Meta.ContainsKey(KeyEndOfBlock))
                {
                    this.EndOfBlock = parameters.Meta.GetBoolean(KeyEndOfBlock);
                }
                if (parameters.Meta.ContainsKey(KeyBlackIs1))
                {
                    this.BlackIs1 = parameters.Meta.GetBoolean(KeyBlackIs1);
                }
                if (parameters.Meta.ContainsKey(KeyDamagedRowsBeforeError))
                {
                    this.DamagedRowsBeforeError = parameters.Meta.GetInteger(KeyDamagedRowsBeforeError);
                }
            }
        }
    }
}
