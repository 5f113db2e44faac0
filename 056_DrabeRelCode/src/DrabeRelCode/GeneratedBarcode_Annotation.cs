using System.Collections.Generic;
using System.IO;
using Iron.BarCode.Extensions;
using DrabeRelCode.Exceptions;
using SixLabors.Fonts;
using SixLabors.ImageSharp;
using SixLabors.ImageSharp.Drawing.Processing;
using SixLabors.ImageSharp.PixelFormats;
using SixLabors.ImageSharp.Processing;

namespace DrabeRelCode;

public partial class GeneratedBarcode
{
    /// <summary>
    /// Add a text line below the barcode, indicating TopSpacing and BottomSpacing white space padding.
    ///
    /// For font choices and support: <see href="https://docs.microsoft.com/en-us/dotnet/api/system.drawing.font.-ctor" />.
    /// </summary>
    /// <param name="annotationText">The text to add below the bar code within the same image.</param>
    /// <param name="fontFace">The font face to use, for example IronSoftware.Drawing.Font("Arial").</param>
    /// <param name="fontColor">The color to use.</param>
    /// <param name="fontPath">The full path to the local TrueType font file, or "" for none.</param>
    /// <param name="topTextSpacing">A margin top added below the bar code within the same image.</param>
    /// <param name="bottomTextSpacing">A margin bottom added below the bar code within the same image.</param>
    public GeneratedBarcode AddAnnotationTextBelowBarcode(string annotationText,
        IronSoftware.Drawing.Font fontFace,
        IronSoftware.Drawing.Color fontColor,
        string fontPath,
        int topTextSpacing,
        int bottomTextSpacing)
    {
        orrbcd.acfxgt(System.Reflection.MethodBase.GetCurrentMethod(),
            new object[] { annotationText, fontFace, fontColor, fontPath, topTextSpacing, bottomTextSpacing });
        // Only one caption is held: this replaces any earlier one and draws nothing yet, so
        // calling it twice keeps just the second text, font and spacing.
        ygaqwp.avcayp = new orraqt
        {
            dakxjd = annotationText,
            dakxje = fontFace,
            dakxjf = fontColor,
            dakxjg = fontPath,
            dakxjh = topTextSpacing,
            dakxji = bottomTextSpacing,
        };
        // Returning the same instance lets callers chain further settings on the barcode.
        return this;
    }

    private void ResizeToBarcodeSize(IImageProcessingContext context)
    {
        // Nearest-neighbour resampling copies whole pixels, so bar edges stay hard and no blended
        // grey columns appear between bars and spaces.
        context.Resize(ygaqwp.avcaya, ygaqwp.avcayb, KnownResamplers.NearestNeighbor);
    }

    private sealed class AnnotationTextLayout
    {
        private static readonly string[] FallbackFontFamilies = { "", "", "", "", "" };

        public RichTextOptions TextOptions;

        public string Text;

        public float Width;

        public float Height;

        public static AnnotationTextLayout Create(orraqt annotation, Image<Rgba32> image)
        {
            // The caption may use at most 95% of the image width, leaving a small side margin; a
            // 400 px wide image allows 380 px of text.
            double maxWidth = (double)image.Width * 0.95;
            string text = annotation.dakxjd;
            AnnotationTextLayout result = null;
            // A font face wins over a font path: the path is read only when no face is given or
            // its family is not installed, and then the fallback list is skipped.
            if ((object)annotation.dakxje != null
                && SystemFonts.TryGet(annotation.dakxje.FamilyName, out var fontFamily))
            {
                RichTextOptions richTextOptions = rftofk(fontFamily.CreateFont(annotation.dakxje.Size, annotation.dakxje.Style));
                FontRectangle fontRectangle = rftofl(text, richTextOptions);
                // The requested size is kept only when the text fits; wider text goes to rftofm
                // with the width limit and the requested style.
                if (fontRectangle.Width > maxWidth)
                {
                    result = rftofm(text, fontFamily, maxWidth, annotation.dakxje.Style);
                }
                else
                {
                    // Width and height come from the measurement at the requested size, so the
                    // layout matches what will be drawn.
                    result = new AnnotationTextLayout
                    {
                        Text = text,
                        Height = fontRectangle.Height,
                        Width = fontRectangle.Width,
                        TextOptions = richTextOptions
                    };
                }
            }
            else if (!string.IsNullOrEmpty(annotation.dakxjg))
            {
                try
                {
                    FontCollection fonts = new FontCollection();
                    // A font loaded from a file gets no style, since the face with its style was
                    // not used on this path.
                    result = rftofm(text, fonts.Add(annotation.dakxjg), maxWidth, null);
                }
                catch (FileNotFoundException)
                {
                    // Only a missing file becomes DrabeRelCodeFileException; any other load error
                    // passes up unchanged.
                    throw new DrabeRelCode.Exceptions.DrabeRelCodeFileException(wuybfb.wgbrfb + annotation.dakxjg + wuybfb.wgbrfc);
                }
            }
            else
            {
                // Fallback families are tried in order, and the first one that is installed and
                // gives a layout is used.
                string[] fallbackFamilies = FallbackFontFamilies;
                foreach (string fontFamilyName in fallbackFamilies)
                {
                    if (SystemFonts.TryGet(fontFamilyName, out var fallbackFamily))
                    {
                        result = rftofm(text, fallbackFamily, maxWidth, null);
                        if (result is not null)
                        {
                            break;
                        }
                    }
                }
            }

            // As a last resort every installed family is tried in turn. The result can still be
            // null when nothing is installed or no family fits, so callers must handle a null
            // layout.
            if (result is null && SystemFonts.Collection.Families != null)
            {
                using IEnumerator<FontFamily> enumerator = SystemFonts.Collection.Families.GetEnumerator();
                while (enumerator.MoveNext())
                {
                    FontFamily current = enumerator.Current;
                    result = rftofm(text, current, maxWidth, null);
                    if (result != null)
                    {
                        break;
                    }
                }
            }

            return result;
        }
    }
}
