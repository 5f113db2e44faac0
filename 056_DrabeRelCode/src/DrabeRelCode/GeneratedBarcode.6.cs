using System;
using System.Linq;
using Iron.BarCode.Extensions;
using IronSoftware.Drawing;

namespace DrabeRelCode;

/// <summary>
/// Represents the generated barcode.
/// </summary>
public partial class GeneratedBarcode
{
    /// <summary>
    /// Changes the color of the barcode.
    /// </summary>
    /// <param name="barcodeColor">The new color of the barcode.</param>
    /// <param name="forcedChangeColor">Whether the color change is forced.</param>
    public GeneratedBarcode ChangeBarCodeColor(Color barcodeColor, bool forcedChangeColor = false)
    {
        // This only records the colour and the flag on ygaqwp. It returns this, so the call can be
        // chained with the other setters.
        this.ygaqwp.BarcodeColor = barcodeColor;
        this.ygaqwp.ForcedChangeColor = forcedChangeColor;

        return this;
    }

    /// <summary>
    /// Resizes the barcode to the specified width and height in pixels.
    /// </summary>
    /// <param name="width">The width in pixels.</param>
    /// <param name="height">The height in pixels.</param>
    public GeneratedBarcode ResizeTo(int width, int height)
    {
        // Zero is the value a dimension gets when the request is not positive. The messages below
        // call this keeping the barcode size without resizing.
        const int DefaultSize = 0;

        // The caps are sixteen times ocjlsm and ocjlsn. For example, if ocjlsm is 100, any width
        // above 1600 is cut to 1600.
        int maxWidth = this.ocjlsm * 16;
        int maxHeight = this.ocjlsn * 16;

        // The checks only log and never throw. The actual limiting happens when the values are
        // assigned below, so the warning text and the clamp must stay in step.
        if (width > maxWidth)
        {
            IronSoftware.Logger.Log($"GeneratedBarcode.ResizeTo() requires the width argument to be lower than {maxWidth}." +
                $" Defaulting to the maximum width.", ConsoleColor.DarkYellow);
        }

        if (height > maxHeight)
        {
            IronSoftware.Logger.Log($"GeneratedBarcode.ResizeTo() requires the height argument to be lower than {maxHeight}." +
                $" Defaulting to the maximum height.", ConsoleColor.DarkYellow);
        }

        // A width of 0 or below is caught here. The too-large check above cannot also fire for the
        // same value, so at most one width warning is logged.
        if (width < 1)
        {
            IronSoftware.Logger.Log($"GeneratedBarcode.ResizeTo() requires the width argument to be a positive, non-zero value." +
                $" Defaulting to barcode length without resizing. Width: {DefaultSize}", ConsoleColor.DarkYellow);
        }

        if (height < 1)
        {
            IronSoftware.Logger.Log($"GeneratedBarcode.ResizeTo() requires the height argument to be a positive, non-zero value." +
                $" Defaulting to barcode height without resizing. Height: {DefaultSize}", ConsoleColor.DarkYellow);
        }

        // Non-positive values become DefaultSize, and any other value is capped at the maximum. A
        // request of 5000 against a cap of 1600 stores 1600, while 0 or -3 stores 0.
        this.ygaqwp.Width = width < 1 ? DefaultSize : Math.Min(width, maxWidth);
        this.ygaqwp.Height = height < 1 ? DefaultSize : Math.Min(height, maxHeight);
        // Width and Height are both assigned before UpdateSize runs, so it never sees a
        // half-updated pair.
        this.ygaqwp.UpdateSize();

        return this;
    }

    public GeneratedBarcode ResizeToMil(double milWidth, double inchHeight = 1, int DPI = 96)
    {
        // Encodings listed in ResizeToMilUnsupportedEncodings throw NotSupportedException here,
        // before any size state is touched, so a rejected call leaves the current size as it was.
        if (ResizeToMilUnsupportedEncodings.Contains(this.ygaqwp.BarcodeType))
        {
            //belum bisa resize
            throw new NotSupportedException("At this moment, this resize method is not supported for this type of barcode");
        }

        // This is the smallest milWidth accepted at this DPI. At the default 96 DPI it is 16 / 96,
        // about 0.1667, and that value works out to 1 pixel through the conversion below. A higher
        // DPI lowers this floor, for example 16 / 300, about 0.053.
        var MinMilWidth = 16d / DPI;   // 2px = 16 pixel need 0.1666  so default 1/6 is 0.1667

        // The limits are sixteen times ocjlsm and ocjlsn. They are the same caps ResizeTo uses,
        // held here as doubles so the clamps below compare without integer truncation.
        double maxWidth = 16 * this.ocjlsm;
        double maxHeight = 16 * this.ocjlsn;

        // Values below the floor are only logged here. The clamp further down replaces them, so a
        // caller never gets an exception for a milWidth that is too small.
        if (milWidth < MinMilWidth)
        {
            IronSoftware.Logger.Log($"GeneratedBarcode.ResizeToMil() requires the milWidth argument to be a positive, over {MinMilWidth} value." +
                $" Defaulting to barcode MinMilWidth without resizing.", ConsoleColor.DarkYellow);
        }

        // Only a negative height is logged. Zero passes without a warning and is kept by the clamp
        // below, which gives a height of 0 pixels.
        if (inchHeight < 0d)
        {
            IronSoftware.Logger.Log($"GeneratedBarcode.ResizeToMil() requires the inchHeight argument to be a positive, non-zero value." +
              $" Defaulting to barcode width. inchHeight: {inchHeight}", ConsoleColor.DarkYellow);
        }

        //max milWidth
        if (milWidth * 16 * DPI > maxWidth)
        {
            IronSoftware.Logger.Log($"GeneratedBarcode.ResizeToMil() requires the milWidth argument to be a BarcodeWidth  * MPI, lower than {maxWidth} value." +
              $" Defaulting to barcode width.", ConsoleColor.DarkYellow);
        }

        //max inchHeight
        if (inchHeight * DPI > maxHeight)
        {
            IronSoftware.Logger.Log($"GeneratedBarcode.ResizeToMil() requires the inchHeight argument to be a BarcodeHeight  * MPI, lower than {maxHeight} value." +
              $" Defaulting to barcode width.", ConsoleColor.DarkYellow);
        }

        // This clamps milWidth into the range from MinMilWidth to maxWidth, in mil units, before
        // the conversion. The lower bound is applied first, so a NaN or negative input ends at
        // MinMilWidth.
        milWidth = Math.Min(maxWidth, Math.Max(MinMilWidth, milWidth));

        // This clamps the height into the range from 0 to maxHeight in inches. The upper bound is
        // compared against a pixel cap, so only very large inputs are reduced.
        inchHeight = Math.Min(maxHeight, Math.Max(0d, inchHeight));

        // This converts mil to pixels as DPI / 16 * milWidth, rounded. At 96 DPI, 10 mil gives 60
        // pixels, and the 0.1667 floor gives 1 pixel.
        this.ygaqwp.Width = (int)Math.Round(DPI / 16d * milWidth);

        // OriginalWidth is overwritten along with Width, so later resizing starts from this
        // mil-derived size and not from the first generated one.
        this.ygaqwp.OriginalWidth = this.ygaqwp.Width;   //The bar width CHANGE

        // Height in pixels is inches times DPI, rounded. The default of 1 inch at 96 DPI gives 96
        // pixels, and 0.5 inch at 300 DPI gives 150.
        this.ygaqwp.Height = (int)Math.Round(DPI * inchHeight);

        this.ygaqwp.OriginalHeight = this.ygaqwp.Height;
        // The DPI is stored with the size, so whatever reads MilDPI sees the same DPI used to
        // compute Width and Height.
        this.ygaqwp.MilDPI = DPI; //The resize dpi CHANGE

        // UpdateSize runs only after Width, Height, their originals and MilDPI are all set, so it
        // sees one consistent set of values.
        this.ygaqwp.UpdateSize();

        return this;
    }

    /// <summary>
    /// This flocharp determines whether the barcode should keep its aspect ratio, this is default to false.
    /// </summary>
    /// <param name="keepAspectRatio">The flocharp to set whether the barcode should keep its aspect ratio.</param>
    /// <param name="barCodeAspectSide">The barcode aspect side to use for the aspect ratio, if keepAspectRatio is set to true.</param>
    /// <remarks>
    /// This setting ignored some barocde formats
    /// </remarks>
    public GeneratedBarcode KeepAspectRatio(bool keepAspectRatio, BarCodeAspectSide barCodeAspectSide = BarCodeAspectSide.Horizontal)
    {
        // Formats other than Code128 get only a console message. The flags are still stored below,
        // and the call still returns normally.
        if (this.ygaqwp.BarcodeType != BarcodeEncoding.Code128)
        {
            Console.WriteLine("Unsupported format for Keep Aspect Ratio");
        }

        // Both the switch and the side are stored together. The side is recorded even when
        // keepAspectRatio is false.
        this.ygaqwp.KeepAspectRatio = keepAspectRatio;
        this.ygaqwp.KeepAspectRatioSide = barCodeAspectSide;

        return this;
    }

    /// <summary>
    /// Adds the actual barcode Value as a line of text above the barcode in the image. This uses the default font from <see cref="CommonConstants.DefaultBarCodeFont"/>.
    /// </summary>
    public GeneratedBarcode AddBarcodeValueTextAboveBarcode()
    {
        // This is the same as passing 0 for the spacing, which then applies to both the top and
        // the bottom gap.
        return this.AddBarcodeValueTextAboveBarcode(0);
    }

    /// <summary>
    /// Adds the actual barcode Value as a line of text above the barcode in the image.
    /// </summary>
    /// <param name="textSpacing">The spacing between the text and the barcode.</param>
    public GeneratedBarcode AddBarcodeValueTextAboveBarcode(int textSpacing)
    {
        // One spacing value is used for both the top and the bottom gap.
        return this.AddBarcodeValueTextAboveBarcode(textSpacing, textSpacing);
    }

    /// <summary>
    /// Adds the actual barcode Value as a line of text above the barcode in the image.
    /// </summary>
    /// <param name="fontPath">The path to the font file.</param>
    public GeneratedBarcode AddBarcodeValueTextAboveBarcode(string fontPath)
    {
        return this.AddBarcodeValueTextAboveBarcode(fontPath, 0, 0);
    }

    /// <summary>
    /// Adds the actual barcode Value as a line of text above the barcode in the image.
    /// </summary>
    /// <param name="fontPath">The path to the font file.</param>
    /// <param name="textSpacing">The spacing between the text and the barcode.</param>
    public GeneratedBarcode AddBarcodeValueTextAboveBarcode(string fontPath, int textSpacing)
    {
        return this.AddBarcodeValueTextAboveBarcode(fontPath, textSpacing, textSpacing);
    }

    /// <summary>
    /// Adds the actual barcode Value as a line of text above the barcode in the image.
    /// </summary>
    /// <param name="topTextSpacing">The spacing between the top Text field and the barcode.</param>
    /// <param name="bottomTextSpacing">The spacing between the bottom and the barcode.</param>
    public GeneratedBarcode AddBarcodeValueTextAboveBarcode(int topTextSpacing, int bottomTextSpacing)
    {

        // The text is this.Value as read at this moment. If Value changes later, the stored label
        // is not updated. FontPath, Font and FontColor are left unset here.
        var createBarcodeLabelParameters = new CreateBarcodeLabelParameters
        {
            Text = this.Value
            ,
            TopTextSpacing = topTextSpacing,
            BottomTextSpacing = bottomTextSpacing

        };
        // This replaces any earlier above-text settings, including annotation text. Only one label
        // above the barcode is kept at a time.
        this.ygaqwp.TextAboveBarcodeParameters = createBarcodeLabelParameters;

        return this;
    }

    /// <summary>
    /// Adds the actual barcode Value as a line of text above the barcode in the image.
    /// </summary>
    /// <param name="fontPath">The path to the font file.</param>
    /// <param name="topTextSpacing">The spacing between the top Text field and the barcode.</param>
    /// <param name="bottomTextSpacing">The spacing between the bottom and the barcode.</param>
    public GeneratedBarcode AddBarcodeValueTextAboveBarcode(string fontPath, int topTextSpacing, int bottomTextSpacing)
    {
        var createBarcodeLabelParameters = new CreateBarcodeLabelParameters
        {
            Text = this.Value,
            FontPath = fontPath,
            TopTextSpacing = topTextSpacing,
            BottomTextSpacing = bottomTextSpacing

        };
        // This also replaces any earlier above-text settings, whether they came from a value label
        // or an annotation.
        this.ygaqwp.TextAboveBarcodeParameters = createBarcodeLabelParameters;

        return this;
    }

    /// <summary>
    /// Adds the actual barcode Value as a line of text above the barcode in the image.
    /// </summary>
    /// <param name="fontFace">The desired font face of this IText.</param>
    /// <param name="fontColor">The text color.</param>
    public GeneratedBarcode AddBarcodeValueTextAboveBarcode(Font fontFace, Color fontColor)
    {
        return this.AddBarcodeValueTextAboveBarcode(fontFace, fontColor, 0);
    }

    /// <summary>
    /// Adds the actual barcode Value as a line of text above the barcode in the image.
    /// </summary>
    /// <param name="fontFace">The desired font face of this IText.</param>
    /// <param name="fontColor">The text color.</param>
    /// <param name="textSpacing">The spacing between the text and the barcode.</param>
    public GeneratedBarcode AddBarcodeValueTextAboveBarcode(Font fontFace, Color fontColor, int textSpacing)
    {
        return this.AddBarcodeValueTextAboveBarcode(fontFace, fontColor, textSpacing, textSpacing);
    }

    /// <summary>
    /// Adds the actual barcode Value as a line of text above the barcode in the image.
    /// </summary>
    /// <param name="fontFace">The desired font face of this IText.</param>
    /// <param name="fontColor">The text color.</param>
    /// <param name="topTextSpacing">The spacing between the top text and the barcode.</param>
    /// <param name="bottomTextSpacing">The spacing between the bottom text and the barcode.</param>
    public GeneratedBarcode AddBarcodeValueTextAboveBarcode(Font fontFace, Color fontColor, int topTextSpacing, int bottomTextSpacing)
    {
        // Font and FontColor are set, but FontPath is left unset in this overload.
        var createBarcodeLabelParameters = new CreateBarcodeLabelParameters
        {
            Text = this.Value,
            FontColor = fontColor,
            Font = fontFace,
            TopTextSpacing = topTextSpacing,
            BottomTextSpacing = bottomTextSpacing

        };
        // This overwrites whatever was set above the barcode before, including a label that had a
        // font path.
        this.ygaqwp.TextAboveBarcodeParameters = createBarcodeLabelParameters;

        return this;
    }

    /// <summary>
    /// Adds the actual barcode Value as a line of text under the barcode in the image. This uses the default font from <see cref="CommonConstants.DefaultBarCodeFont"/>.
    /// </summary>
    public GeneratedBarcode AddBarcodeValueTextBelowBarcode()
    {
        return this.AddBarcodeValueTextBelowBarcode(0);
    }

    /// <summary>
    /// Adds the actual barcode Value as a line of text under the barcode in the image.
    /// </summary>
    /// <param name="textSpacing">The spacing between the text and the barcode.</param>
    public GeneratedBarcode AddBarcodeValueTextBelowBarcode(int textSpacing)
    {
        return this.AddBarcodeValueTextBelowBarcode(textSpacing, textSpacing);
    }

    /// <summary>
    /// Adds the actual barcode Value as a line of text under the barcode in the image.
    /// </summary>
    /// <param name="fontPath">The path to the font file.</param>
    public GeneratedBarcode AddBarcodeValueTextBelowBarcode(string fontPath)
    {
        return this.AddBarcodeValueTextBelowBarcode(fontPath, 0, 0);
    }

    /// <summary>
    /// Adds the actual barcode Value as a line of text under the barcode in the image.
    /// </summary>
    /// <param name="fontPath">The path to the font file.</param>
    /// <param name="textSpacing">The spacing between the text and the barcode.</param>
    public GeneratedBarcode AddBarcodeValueTextBelowBarcode(string fontPath, int textSpacing)
    {
        return this.AddBarcodeValueTextBelowBarcode(fontPath, textSpacing, textSpacing);
    }

    /// <summary>
    /// Adds the actual barcode Value as a line of text under the barcode in the image.
    /// </summary>
    /// <param name="topTextSpacing">The spacing between the top text and the barcode.</param>
    /// <param name="bottomTextSpacing">The spacing between the bottom text and the barcode.</param>
    public GeneratedBarcode AddBarcodeValueTextBelowBarcode(int topTextSpacing, int bottomTextSpacing)
    {
        // The text is this.Value as read now, with only the spacing set and no font settings.
        var createBarcodeLabelParameters = new CreateBarcodeLabelParameters
        {
            Text = this.Value,
            TopTextSpacing = topTextSpacing,
            BottomTextSpacing = bottomTextSpacing

        };
        // Value labels and annotations share this one below-barcode slot, so the last call wins.
        this.ygaqwp.TextBelowBarcodeParameters = createBarcodeLabelParameters;

        return this;
    }

    /// <summary>
    /// Adds the actual barcode Value as a line of text under the barcode in the image.
    /// </summary>
    /// <param name="fontPath">The path to the font file.</param>
    /// <param name="topTextSpacing">The spacing between the top text and the barcode.</param>
    /// <param name="bottomTextSpacing">The spacing between the bottom text and the barcode.</param>
    public GeneratedBarcode AddBarcodeValueTextBelowBarcode(string fontPath, int topTextSpacing, int bottomTextSpacing)
    {
        var createBarcodeLabelParameters = new CreateBarcodeLabelParameters
        {
            Text = this.Value,
            FontPath = fontPath,
            TopTextSpacing = topTextSpacing,
            BottomTextSpacing = bottomTextSpacing

        };
        // This replaces any earlier below-barcode settings.
        this.ygaqwp.TextBelowBarcodeParameters = createBarcodeLabelParameters;

        return this;
    }

    /// <summary>
    /// Adds the actual barcode Value as a line of text under the barcode in the image.
    /// </summary>
    /// <param name="fontFace">The desired font face of this IText.</param>
    /// <param name="fontColor">The text color.</param>
    public GeneratedBarcode AddBarcodeValueTextBelowBarcode(Font fontFace, Color fontColor)
    {
        return this.AddBarcodeValueTextBelowBarcode(fontFace, fontColor, 0);
    }

    /// <summary>
    /// Adds the actual barcode Value as a line of text under the barcode in the image.
    /// </summary>
    /// <param name="fontFace">The desired font face of this IText.</param>
    /// <param name="fontColor">The text color.</param>
    /// <param name="textSpacing">The spacing between the text and the barcode.</param>
    public GeneratedBarcode AddBarcodeValueTextBelowBarcode(Font fontFace, Color fontColor, int textSpacing)
    {
        return this.AddBarcodeValueTextBelowBarcode(fontFace, fontColor, textSpacing, textSpacing);
    }

    /// <summary>
    /// Adds the actual barcode Value as a line of text under the barcode in the image.
    /// </summary>
    /// <param name="fontFace">The desired font face of this IText.</param>
    /// <param name="fontColor">The text color.</param>
    /// <param name="topTextSpacing">The spacing between the top text and the barcode.</param>
    /// <param name="bottomTextSpacing">The spacing between the bottom text and the barcode.</param>
    public GeneratedBarcode AddBarcodeValueTextBelowBarcode(Font fontFace, Color fontColor, int topTextSpacing, int bottomTextSpacing)
    {
        var createBarcodeLabelParameters = new CreateBarcodeLabelParameters
        {
            Text = this.Value,
            FontColor = fontColor,
            Font = fontFace,
            TopTextSpacing = topTextSpacing,
            BottomTextSpacing = bottomTextSpacing

        };
        // The last call to any below-text method decides the label under the barcode.
        this.ygaqwp.TextBelowBarcodeParameters = createBarcodeLabelParameters;

        return this;
    }

    /// <summary>
    /// Adds an annotation text above _BarCode. This uses the default font from <see cref="CommonConstants.DefaultBarCodeFont"/>.
    /// </summary>
    /// <param name="annotationText">The text to create the _IBarCode.</param>
    public GeneratedBarcode AddAnnotationTextAboveBarcode(string annotationText)
    {
        return this.AddAnnotationTextAboveBarcode(annotationText, 0);
    }

    /// <summary>
    /// Adds an annotation text above _BarCode. This uses the default font from <see cref="CommonConstants.DefaultBarCodeFont"/>.
    /// </summary>
    /// <param name="annotationText">The text to create the _IBarCode.</param>
    /// <param name="textSpacing">The spacing between the text and the barcode.</param>
    public GeneratedBarcode AddAnnotationTextAboveBarcode(string annotationText, int textSpacing)
    {
        // The null cast picks the string fontPath overload and avoids ambiguity with the Font
        // overloads. A null path is stored as is.
        return this.AddAnnotationTextAboveBarcode(annotationText, (string)null, textSpacing, textSpacing);
    }

    /// <summary>
    /// Adds an annotation text above _BarCode. This uses the default font from <see cref="CommonConstants.DefaultBarCodeFont"/>.
    /// </summary>
    /// <param name="annotationText">The text to create the _IBarCode.</param>
    /// <param name="fontPath">The path to the font file.</param>
    /// <param name="textSpacing">The spacing between the text and the barcode.</param>
    public GeneratedBarcode AddAnnotationTextAboveBarcode(string annotationText, string fontPath, int textSpacing)
    {
        return this.AddAnnotationTextAboveBarcode(annotationText, fontPath, textSpacing, textSpacing);
    }

    /// <summary>
    /// Adds an annotation text above _BarCode. This uses the default font from <see cref="CommonConstants.DefaultBarCodeFont"/>.
    /// </summary>
    /// <param name="annotationText">The text to create the _IBarCode.</param>
    /// <param name="topTextSpacing">The spacing between the top text and the barcode.</param>
    /// <param name="bottomTextSpacing">The spacing between the bottom text and the barcode.</param>
    public GeneratedBarcode AddAnnotationTextAboveBarcode(string annotationText, int topTextSpacing, int bottomTextSpacing)
    {
        // The null font path is passed through unchanged, and the spacing is forwarded as separate
        // top and bottom values.
        return this.AddAnnotationTextAboveBarcode(annotationText, (string)null, topTextSpacing, bottomTextSpacing);
    }

    /// <summary>
    /// Adds an annotation text above _BarCode. This uses the default font from <see cref="CommonConstants.DefaultBarCodeFont"/>.
    /// </summary>
    /// <param name="annotationText">The text to create the _IBarCode.</param>
    /// <param name="fontPath">The path to the font file.</param>
    /// <param name="topTextSpacing">The spacing between the top text and the barcode.</param>
    /// <param name="bottomTextSpacing">The spacing between the bottom text and the barcode.</param>
    public GeneratedBarcode AddAnnotationTextAboveBarcode(string annotationText, string fontPath, int topTextSpacing = 0, int bottomTextSpacing = 0)
    {
        // The annotation text is stored exactly as given, with no check for null or empty.
        var createBarcodeLabelParameters = new CreateBarcodeLabelParameters
        {
            Text = annotationText,
            FontPath = fontPath,
            TopTextSpacing = topTextSpacing,
            BottomTextSpacing = bottomTextSpacing
        };
        // This shares the above-barcode slot with the value-text methods and replaces whatever was
        // there.
        this.ygaqwp.TextAboveBarcodeParameters = createBarcodeLabelParameters;
        return this;
    }

    /// <summary>
    /// Adds an annotation text above _BarCode. This uses the default font from <see cref="CommonConstants.DefaultBarCodeFont"/>.
    /// </summary>
    /// <param name="annotationText">The text to create the _IBarCode.</param>
    /// <param name="fontFace">The desired font face of this IText.</param>
    /// <param name="fontColor">The text color.</param>
    public GeneratedBarcode AddAnnotationTextAboveBarcode(string annotationText, Font fontFace, Color fontColor)
    {
        return this.AddAnnotationTextAboveBarcode(annotationText, fontFace, fontColor, 0);
    }

    /// <summary>
    /// Adds an annotation text above _BarCode. This uses the default font from <see cref="CommonConstants.DefaultBarCodeFont"/>.
    /// </summary>
    /// <param name="annotationText">The text to create the _IBarCode.</param>
    /// <param name="fontFace">The desired font face of this IText.</param>
    /// <param name="fontColor">The text color.</param>
    /// <param name="textSpacing">The spacing between the text and the barcode.</param>
    public GeneratedBarcode AddAnnotationTextAboveBarcode(string annotationText, Font fontFace, Color fontColor, int textSpacing)
    {
        // The explicit null picks the overload that takes both a Font and a font path.
        return this.AddAnnotationTextAboveBarcode(annotationText, fontFace, fontColor, (string)null, textSpacing, textSpacing);
    }

    /// <summary>
    /// Adds an annotation text above _BarCode. This uses the default font from <see cref="CommonConstants.DefaultBarCodeFont"/>.
    /// </summary>
    /// <param name="annotationText">The text to create the _IBarCode.</param>
    /// <param name="fontFace">The desired font face of this IText.</param>
    /// <param name="fontColor">The text color.</param>
    /// <param name="topTextSpacing">The spacing between the top text and the barcode.</param>
    /// <param name="bottomTextSpacing">The spacing between the bottom text and the barcode.</param>
    public GeneratedBarcode AddAnnotationTextAboveBarcode(string annotationText, Font fontFace, Color fontColor, int topTextSpacing, int bottomTextSpacing)
    {
        return this.AddAnnotationTextAboveBarcode(annotationText, fontFace, fontColor, (string)null, topTextSpacing, bottomTextSpacing);
    }

    /// <summary>
    /// Adds an annotation text above _BarCode. This uses the default font from <see cref="CommonConstants.DefaultBarCodeFont"/>.
    /// </summary>
    /// <param name="annotationText">The text to create the _IBarCode.</param>
    /// <param name="fontFace">The desired font face of this IText.</param>
    /// <param name="fontColor">The text color.</param>
    /// <param name="fontPath">The path to the font file.</param>
    /// <param name="textSpacing">The spacing between the text and the barcode.</param>
    public GeneratedBarcode AddAnnotationTextAboveBarcode(string annotationText, Font fontFace, Color fontColor, string fontPath, int textSpacing)
    {
        return this.AddAnnotationTextAboveBarcode(annotationText, fontFace, fontColor, fontPath, textSpacing, textSpacing);
    }

    /// <summary>
    /// Adds an annotation text above _BarCode. This uses the default font from <see cref="CommonConstants.DefaultBarCodeFont"/>.
    /// </summary>
    /// <param name="annotationText">The text to create the _IBarCode.</param>
    /// <param name="fontFace">The desired font face of this IText.</param>
    /// <param name="fontColor">The text color.</param>
    /// <param name="fontPath">The path to the font file.</param>
    /// <param name="topTextSpacing">The spacing between the top text and the barcode.</param>
    /// <param name="bottomTextSpacing">The spacing between the bottom text and the barcode.</param>
    public GeneratedBarcode AddAnnotationTextAboveBarcode(string annotationText, Font fontFace, Color fontColor, string fontPath, int topTextSpacing = 0, int bottomTextSpacing = 0)
    {
        // All three font inputs are stored side by side. Nothing here decides which one takes
        // precedence.
        var createBarcodeLabelParameters = new CreateBarcodeLabelParameters
        {
            Text = annotationText,
            FontColor = fontColor,
            Font = fontFace,
            FontPath = fontPath,
            TopTextSpacing = topTextSpacing,
            BottomTextSpacing = bottomTextSpacing
        };
        // This replaces any earlier above-barcode label.
        this.ygaqwp.TextAboveBarcodeParameters = createBarcodeLabelParameters;

        return this;
    }

    /// <summary>
    /// Adds an annotation text below _BarCode. This uses the default font from <see cref="CommonConstants.DefaultBarCodeFont"/>.
    /// </summary>
    /// <param name="annotationText">The text to create the _IBarCode.</param>
    public GeneratedBarcode AddAnnotationTextBelowBarcode(string annotationText)
    {
        return this.AddAnnotationTextBelowBarcode(annotationText, 0);
    }

    /// <summary>
    /// Adds an annotation text below _BarCode. This uses the default font from <see cref="CommonConstants.DefaultBarCodeFont"/>.
    /// </summary>
    /// <param name="annotationText">The text to create the _IBarCode.</param>
    /// <param name="textSpacing">The spacing between the text and the barcode.</param>
    public GeneratedBarcode AddAnnotationTextBelowBarcode(string annotationText, int textSpacing)
    {
        // A single spacing value is used as both the top and the bottom gap.
        return this.AddAnnotationTextBelowBarcode(annotationText, textSpacing, textSpacing);
    }

    /// <summary>
    /// Adds an annotation text below _BarCode. This uses the default font from <see cref="CommonConstants.DefaultBarCodeFont"/>.
    /// </summary>
    /// <param name="annotationText">The text to create the _IBarCode.</param>
    /// <param name="fontPath">The path to the font file.</param>
    /// <param name="textSpacing">The spacing between the text and the barcode.</param>
    public GeneratedBarcode AddAnnotationTextBelowBarcode(string annotationText, string fontPath, int textSpacing = 0)
    {
        return this.AddAnnotationTextBelowBarcode(annotationText, fontPath, textSpacing, textSpacing);
    }

    /// <summary>
    /// Adds an annotation text below _BarCode. This uses the default font from <see cref="CommonConstants.DefaultBarCodeFont"/>.
    /// </summary>
    /// <param name="annotationText">The text to create the _IBarCode.</param>
    /// <param name="topTextSpacing">The spacing between the top text and the barcode.</param>
    /// <param name="bottomTextSpacing">The spacing between the bottom text and the barcode.</param>
    public GeneratedBarcode AddAnnotationTextBelowBarcode(string annotationText, int topTextSpacing, int bottomTextSpacing)
    {
        // The null cast routes this call to the string fontPath overload and not to a Font
        // overload.
        return this.AddAnnotationTextBelowBarcode(annotationText, (string)null, topTextSpacing, bottomTextSpacing);
    }

    /// <summary>
    /// Adds an annotation text below _BarCode. This uses the default font from <see cref="CommonConstants.DefaultBarCodeFont"/>.
    /// </summary>
    /// <param name="annotationText">The text to create the _IBarCode.</param>
    /// <param name="fontPath">The path to the font file.</param>
    /// <param name="topTextSpacing">The spacing between the top text and the barcode.</param>
    /// <param name="bottomTextSpacing">The spacing between the bottom text and the barcode.</param>
    public GeneratedBarcode AddAnnotationTextBelowBarcode(string annotationText, string fontPath, int topTextSpacing, int bottomTextSpacing)
    {
        var createBarcodeLabelParameters = new CreateBarcodeLabelParameters
        {
            Text = annotationText,
            FontPath = fontPath,
            TopTextSpacing = topTextSpacing,
            BottomTextSpacing = bottomTextSpacing
        };
        // This replaces any earlier below-barcode label, including one set by a value-text method.
        this.ygaqwp.TextBelowBarcodeParameters = createBarcodeLabelParameters;
        return this;
    }

    /// <summary>
    /// Adds an annotation text below _BarCode. This uses the default font from <see cref="CommonConstants.DefaultBarCodeFont"/>.
    /// </summary>
    /// <param name="annotationText">The text to create the _IBarCode.</param>
    /// <param name="fontFace">The desired font face of this IText.</param>
    /// <param name="fontColor">The text color.</param>
    public GeneratedBarcode AddAnnotationTextBelowBarcode(string annotationText, Font fontFace, Color fontColor)
    {
        return this.AddAnnotationTextBelowBarcode(annotationText, fontFace, fontColor, 0);
    }

    /// <summary>
    /// Adds an annotation text below _BarCode. This uses the default font from <see cref="CommonConstants.DefaultBarCodeFont"/>.
    /// </summary>
    /// <param name="annotationText">The text to create the _IBarCode.</param>
    /// <param name="fontFace">The desired font face of this IText.</param>
    /// <param name="fontColor">The text color.</param>
    /// <param name="textSpacing">The spacing between the text and the barcode.</param>
    public GeneratedBarcode AddAnnotationTextBelowBarcode(string annotationText, Font fontFace, Color fontColor, int textSpacing)
    {
        // The null path selects the six-argument overload, which carries the Font, the Color and
        // the path together.
        return this.AddAnnotationTextBelowBarcode(annotationText, fontFace, fontColor, (string)null, textSpacing, textSpacing);
    }

    /// <summary>
    /// Adds an annotation text below _BarCode. This uses the default font from <see cref="CommonConstants.DefaultBarCodeFont"/>.
    /// </summary>
    /// <param name="annotationText">The text to create the _IBarCode.</param>
    /// <param name="fontFace">The desired font face of this IText.</param>
    /// <param name="fontColor">The text color.</param>
    /// <param name="topTextSpacing">The spacing between the top text and the barcode.</param>
    /// <param name="bottomTextSpacing">The spacing between the bottom text and the barcode.</param>
    public GeneratedBarcode AddAnnotationTextBelowBarcode(string annotationText, Font fontFace, Color fontColor, int topTextSpacing, int bottomTextSpacing)
    {
        return this.AddAnnotationTextBelowBarcode(annotationText, fontFace, fontColor, (string)null, topTextSpacing, bottomTextSpacing);
    }

    /// <summary>
    /// Adds an annotation text below _BarCode. This uses the default font from <see cref="CommonConstants.DefaultBarCodeFont"/>.
    /// </summary>
    /// <param name="annotationText">The text to create the _IBarCode.</param>
    /// <param name="fontFace">The desired font face of this IText.</param>
    /// <param name="fontColor">The text color.</param>
    /// <param name="fontPath">The path to the font file.</param>
    /// <param name="textSpacing">The spacing between the text and the barcode.</param>
    public GeneratedBarcode AddAnnotationTextBelowBarcode(string annotationText, Font fontFace, Color fontColor, string fontPath, int textSpacing)
    {
        return this.AddAnnotationTextBelowBarcode(annotationText, fontFace, fontColor, fontPath, textSpacing, textSpacing);
    }
}
