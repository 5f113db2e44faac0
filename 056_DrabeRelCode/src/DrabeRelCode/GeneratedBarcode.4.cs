/*
 * Turns the barcode options held in ygaqwp into a finished ImageSharp image, with optional
 * annotations. ToBitmap first swaps a few encodings for substitutes and checks UPCA values through
 * ProcessQrCodeData, then draws the bars through the QR or regular path. It then resizes,
 * recolours and adds a logo as needed, and sends the result through AddAnnotationsToImage when
 * there is annotation text or any margin. The font helpers pick a size that fits the image width.
 * DiethereQr and FindElementWidths work on pixels to merge an overlay into a QR code and to
 * measure runs of equal colour.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Numerics;
using System.Text.RegularExpressions;
using Iron.BarCode.Extensions;
using DrabeRelCode.Exceptions;
using IronSoftware;
using SixLabors.Fonts;
using SixLabors.ImageSharp;
using SixLabors.ImageSharp.Drawing.Processing;
using SixLabors.ImageSharp.Processing;
using IColor = SixLabors.ImageSharp.Color;
using Rgba32 = SixLabors.ImageSharp.PixelFormats.Rgba32;
#pragma warning disable CA1416

namespace DrabeRelCode
{
    /// <summary>
    /// An in-memory barcode image and optional annotation results.
    /// </summary>
    public partial class GeneratedBarcode
    {
        /// <summary>
        /// Builds the final image in a fixed order: substitute the encoding, draw, resize,
        /// recolour, add a logo, clone, annotate. Each step works on the previous step's image, so
        /// changing the order changes what each step sees. The substitutions write into
        /// ygaqwp.encoding itself, so the options keep the new encoding after this call returns.
        /// </summary>
        internal Image<Rgba32> ToBitmap()
        {
            // Codabar is logged and drawn as Code128 instead.
            if (ygaqwp.encoding == BarcodeEncoding.Codabar)
            {
                Logger.Log(HelpTools.GetMessage(MessageType.Codabar), ConsoleColor.Yellow);
                ygaqwp.encoding = BarcodeEncoding.Code128;
            }

            // DataMatrix is logged and drawn as Code128 instead.
            if (ygaqwp.encoding == BarcodeEncoding.DataMatrix)
            {
                Logger.Log(HelpTools.GetMessage(MessageType.RecommendedWriteAsPng), ConsoleColor.Yellow);
                ygaqwp.encoding = BarcodeEncoding.Code128;
            }

            // MaxiCode is logged and drawn as QRCode instead, which then sends it down the QR
            // drawing path.
            if (ygaqwp.encoding == BarcodeEncoding.MaxiCode)
            {
                Logger.Log(HelpTools.GetMessage(MessageType.RecommendedToToDataURI), ConsoleColor.Yellow);
                ygaqwp.encoding = BarcodeEncoding.QRCode;
            }

            // UPCA values go through ProcessQrCodeData, which can throw or insert a hyphen before
            // any drawing starts.
            if (ygaqwp.encoding is BarcodeEncoding.UPCA)
            {
                ProcessQrCodeData();
            }

            Image<Rgba32> barcodeImage;
            // The pattern match picks the drawing path from the runtime type of the options, not
            // from the encoding value.
            if (ygaqwp is QRCodeWriterOptions qrCodeWriter)
            {
                barcodeImage = MakeBarcodeBitmap_QR(qrCodeWriter);
            }
            else
            {
                barcodeImage = MakeBarcodeBitmap_Regular(ygaqwp);
            }

            // Resizing runs only when the requested size differs from the original size, so an
            // unchanged request leaves the drawn pixels as they are.
            if (ygaqwp.resizeWidth != ygaqwp.originalWidth
                || ygaqwp.resizeHeight != ygaqwp.originalHeight)
            {
                barcodeImage.Mutate(ResizeToRequestedDimensions);
            }

            Image<Rgba32> styledImage = barcodeImage;
            // Recolouring is skipped for the default black-on-white pair, so styledImage may still
            // be the same object as barcodeImage.
            if (ygaqwp.barcodeColor != IronSoftware.Drawing.Color.Black
                || ygaqwp.backgroundColor != IronSoftware.Drawing.Color.White)
            {
                styledImage = RecolorBitmap(styledImage);
            }

            // A logo is drawn only when both the Logo settings and the image inside them are set.
            // The unstyled barcodeImage is passed along with the styled one.
            if (ygaqwp is QRCodeWriterOptions { Logo: not null } qwriter2)
            {
                if (qwriter2.Logo.Logo is not null)
                {
                    styledImage = MakeQrCodeLogo(qwriter2.Logo, styledImage, barcodeImage, qwriter2);
                }
            }

            // Working on a clone means barcodeImage can be disposed below even when styledImage is
            // the same object.
            Image<Rgba32> outputImage = styledImage.Clone();
            if (ygaqwp.topAnnotation != null ||
                ygaqwp.bottomAnnotation != null ||
                ygaqwp.marginTop > 0 ||
                ygaqwp.marginBottom > 0 ||
                ygaqwp.marginLeft > 0 ||
                ygaqwp.marginRight > 0)
            {
                // AddAnnotationsToImage disposes the image it is given and returns a new one, so
                // outputImage is replaced rather than changed in place.
                outputImage = AddAnnotationsToImage(outputImage);
            }

            barcodeImage.Dispose();

            // The warning fires only for a non-default width that the output goes past. For
            // example, a requested width of 200 and an annotated output 240 pixels wide prints it.
            if (ygaqwp.resizeWidth != BarcodeWriter.DefaultWidth &&
                outputImage.Width > ygaqwp.resizeWidth)
            {
                Console.WriteLine(
                    $"Warning: Barcode {ygaqwp.encoding} (Width: {ygaqwp.originalWidth}) " +
                    $"Readable Code actual dimensions are Width: {outputImage.Width}");
            }

            // UPCE output is resized once more to the requested dimensions, and that copy is
            // returned in place of outputImage.
            if (ygaqwp.encoding == BarcodeEncoding.UPCE)
            {
                return DimensionsFitToRequest(outputImage);
            }

            return outputImage;
        }

        /// <summary>
        /// Checks the barcode value and pads it when it is too long.
        /// </summary>
        private void ProcessQrCodeData()
        {
            // The value must match this pattern or an encoding exception is thrown before any
            // padding happens.
            if (!new Regex("^(?:(?<=^)|(?<=\\s))(?:[\u00001-\u007F]|[\u00002-DF-Za-z][\u000300-36F]*)+", RegexOptions.None)
                    .IsMatch(ygaqwp.barcodeValue))
            {
                throw new DrabeRelCodeEncodingException("Current QR code length is too long");
            }

            // A hyphen is inserted only when the value is longer than 107 characters and has none
            // yet. A 110-character value with no hyphen becomes 111 characters, with the hyphen at
            // index 107. A value that already has a hyphen is left unchanged.
            if (ygaqwp.barcodeValue.Length > 107 && !ygaqwp.barcodeValue.Contains('-'))
            {
                ygaqwp.barcodeValue = ygaqwp.barcodeValue.Insert(107, "-");
            }
        }

        /// <summary>
        /// Used to make UPCE encodings readable to device recognition.
        /// </summary>
        /// <returns></returns>
        private Image<Rgba32> DimensionsFitToRequest(Image<Rgba32> barcodeImage)
        {
            // The requested size is used as it is unless the aspect ratio must be kept.
            int newWidth = ygaqwp.resizeWidth;
            int newHeight = ygaqwp.resizeHeight;

            if (ygaqwp.maintainAspectRatio)
            {
                // With the aspect ratio kept, one factor scales both sides. It is width-based by
                // default and height-based for FitHeight. For a 100×50 image with a requested
                // width of 200, the factor is 2, giving 200×100. With FitHeight and a requested
                // height of 80, the factor is 1.6, giving 160×80.
                float scaleFactor = (float)ygaqwp.resizeWidth / (float)barcodeImage.Width;
                float scaleFactor_Modified;
                if (ygaqwp.scaleMode != ScaleMode.FitHeight)
                {
                    scaleFactor_Modified = scaleFactor;
                }
                else
                {
                    float scaleFactorH = (float)ygaqwp.resizeHeight / (float)barcodeImage.Height;
                    scaleFactor_Modified = scaleFactorH;
                }

                // Ceiling rounds fractional sizes up, so a side is never cut below the scaled
                // size.
                newWidth = (int)(Math.Ceiling((double)(barcodeImage.Width * scaleFactor_Modified)));
                newHeight = (int)(Math.Ceiling((double)(barcodeImage.Height * scaleFactor_Modified)));
            }

            // Clone-with-resize returns a new image and leaves the one passed in unchanged.
            return barcodeImage.Clone(x =>
            {
                x.Resize(
                    newWidth,
                    newHeight
                );
            });
        }

        /// <summary>
        /// Blends an image into the QR code and, unless told otherwise, checks that the result can still be read.
        /// </summary>
        private Image<Rgba32> DiethereQr(
            IronSoftware.Drawing.AnyBitmap originalBarcode,
            Image<Rgba32> rgba32Image,
            int w,
            int h,
            float ditherPercentage = 0.0f,
            bool skipReadCheck = false
        )
        {
            // The clone and the merged canvas are both disposed when the using blocks end, which
            // is why a clone of mergedImage is returned.
            using (Image<Rgba32> qrImage = rgba32Image.Clone())
            using (Image<Rgba32> mergedImage = new Image<Rgba32>(qrImage.Width, qrImage.Height))
            {
                Image<Rgba32> overlayImage;
                // A positive percentage dithers the overlay through DitherImage. Otherwise the
                // bitmap is cast and resized to w×h directly.
                if (ditherPercentage > 0)
                {
                    overlayImage = DitherImage(originalBarcode, w, h, ditherPercentage);
                }
                else
                {
                    overlayImage = (Image<Rgba32>)originalBarcode;
                    overlayImage.Mutate(ctx =>
                    {
                        ctx.Resize(w, h);
                    });
                }

                // The QR image is drawn first and the overlay second, both at the origin and fully
                // opaque, so the overlay covers the QR code wherever they overlap.
                mergedImage.Mutate(ctx =>
                {
                    ctx.DrawImage(qrImage, new Point(0, 0), 1.0f);
                    ctx.DrawImage(overlayImage, new Point(0, 0), 1.0f);
                });

                // Unless skipped, one balanced basic scan must find at least one barcode in the
                // merged image. If it finds none, null is returned instead of an image.
                if (!skipReadCheck)
                {
                    BarcodeReaderOptions readerOptions = new BarcodeReaderOptions
                    {
                        ScanMode = BarcodeScanMode.OnlyBasicScan,
                        Speed = ReadingSpeed.Balanced
                    };

                    if (!BarcodeReader.Read((IronSoftware.Drawing.AnyBitmap)mergedImage, readerOptions).Any())
                    {
                        return null;
                    }
                }

                return mergedImage.Clone();
            }
        }

        /// <summary>
        /// Measures the runs of equal colour along the middle row and the middle column.
        /// </summary>
        /// <param name="originalImageData"></param>
        /// <returns></returns>
        private List<int> FindElementWidths(Image<Rgba32> originalImageData)
        {
            // Starting with a count of zero means the first pixel can never close a run, whatever
            // lastVal starts as.
            int barCurLength = 0;
            byte lastVal = 0x52;
            List<int> piecesOfColors = new List<int>();
            int xInd;
            int yInd = originalImageData.Height / 2;
            // Only the red channel is compared, scanning left to right along the middle row. A
            // run's length is added when the value changes. For example, a row reading
            // 0,0,255,255,255,0 adds 2 and then 3.
            for (xInd = 0; xInd < originalImageData.Width; xInd++)
            {
                byte val = originalImageData[xInd, yInd].R;
                if ((val != lastVal) && (barCurLength > 0))
                {
                    piecesOfColors.Add(barCurLength);
                    barCurLength = 0;
                }

                barCurLength++;
                lastVal = val;
            }

            // The column scan runs top to bottom at the middle column. It keeps lastVal and the
            // open count from the row scan, so the two scans share one list.
            xInd = originalImageData.Width / 2;
            for (yInd = 0; yInd < originalImageData.Height; yInd++)
            {
                byte val = originalImageData[xInd, yInd].R;
                if ((val != lastVal) && (barCurLength > 0))
                {
                    piecesOfColors.Add(barCurLength);
                    barCurLength = 0;
                }

                barCurLength++;
                lastVal = val;
            }
            return piecesOfColors;
        }

        /// <summary>
        /// Centre alignment makes the Origin set later the horizontal centre of the text rather
        /// than its left edge.
        /// </summary>
        private static RichTextOptions GetFontOption(Font font)
        {
            RichTextOptions textGraphicsOptions = new RichTextOptions(font);
            textGraphicsOptions.HorizontalAlignment = HorizontalAlignment.Center;
            textGraphicsOptions.TextDirection = TextDirection.Auto;

            return textGraphicsOptions;
        }

        /// <summary>
        /// Returns the rendered bounds of the text with these options, which GetFontProperties
        /// compares with the maximum width.
        /// </summary>
        private static FontRectangle MeasurerBounds(string annotation, RichTextOptions textGraphicsOptions)
        {
            return TextMeasurer.MeasureBounds(annotation, textGraphicsOptions);
        }

        /// <summary>
        /// Finds the largest font size at which the annotation fits within the given width.
        /// </summary>
        private static FontProperties GetFontProperties(
            string annotation,
            FontFamily fontFamily,
            double maxWidth,
            IronSoftware.Drawing.FontStyle? fStyle = null
        )
        {
            FontProperties properties = null;
            // Tries sizes from 18 down to 2.5 in steps of 0.5, which is 32 sizes, and keeps the
            // first one whose measured width is strictly below maxWidth. If none fits, the result
            // stays null.
            for (float i = 18; i > 2; i -= 0.5f)
            {
                RichTextOptions textGraphicsOptions = GetFontOption(fStyle != null
                    ? fontFamily.CreateFont(i, fStyle.Value)
                    : fontFamily.CreateFont(i));

                try
                {
                    FontRectangle fontRectangle = MeasurerBounds(annotation, textGraphicsOptions);

                    if (fontRectangle.Width < maxWidth)
                    {
                        properties = new FontProperties
                        {
                            Text = annotation,
                            FontHeight = fontRectangle.Height,
                            FontWidth = fontRectangle.Width,
                            TextOptions = textGraphicsOptions
                        };

                        break;
                    }
                }
                catch (MissingFontTableException)
                {
                    properties = null;
                    break;
                }
            }

            return properties;
        }

        private Image<Rgba32> AddAnnotationsToImage(Image<Rgba32> passedImagedata)
        {
            float topAnnotationHeight = 0.0f;
            float bottomAnnotationHeight = 0.0f;

            float topAnnotationDescenderHeight = 0.0f;
            float bottomAnnotationDescenderHeight = 0.0f;

            float topAnnotationMarginTop = 0.0f;
            float bottomAnnotationMarginBottom = 0.0f;

            int annotationPaddingTop = 0;
            int annotationPaddingBottom = 0;

            FontProperties topAnnotationProperties = null;
            FontProperties bottomAnnotationProperties = null;

            // Blank bottom text is ignored. If no font properties can be made, only a console
            // message is printed and the annotation adds no height.
            if (ygaqwp.bottomAnnotation != null &&
                !string.IsNullOrWhiteSpace(ygaqwp.bottomAnnotation.text))
            {
                bottomAnnotationProperties = FontProperties.FromAnnotation(ygaqwp.bottomAnnotation, passedImagedata);
                if (bottomAnnotationProperties != null)
                {
                    bottomAnnotationHeight = bottomAnnotationProperties.FontHeight;

                    // The margins around the annotation are added to the extra height as well as
                    // the font height.
                    bottomAnnotationDescenderHeight =
                        (ygaqwp.bottomAnnotation.marginTop + ygaqwp.bottomAnnotation.marginBottom);
                    bottomAnnotationMarginBottom = ygaqwp.bottomAnnotation.marginBottom;
                }
                else if (!string.IsNullOrEmpty(ygaqwp.bottomAnnotation.text))
                {
                    if (bottomAnnotationProperties == null)
                    {
                        Console.WriteLine("Annotation is missing font file: ");
                    }
                }
            }

            if (ygaqwp.topAnnotation != null && !string.IsNullOrWhiteSpace(ygaqwp.topAnnotation.text))
            {
                topAnnotationProperties = FontProperties.FromAnnotation(ygaqwp.topAnnotation, passedImagedata);

                if (topAnnotationProperties != null)
                {
                    topAnnotationHeight = topAnnotationProperties.FontHeight;

                    topAnnotationDescenderHeight =
                        (ygaqwp.topAnnotation.marginTop + ygaqwp.topAnnotation.marginBottom);
                    topAnnotationMarginTop = ygaqwp.topAnnotation.marginTop;
                }
                else if (!string.IsNullOrEmpty(ygaqwp.topAnnotation.text))
                {
                    if (topAnnotationProperties == null)
                    {
                        Console.WriteLine("Annotation is missing font data: ");
                    }
                }
            }

            // The canvas grows by the outer margins plus each annotation's height and margins. For
            // example, a 100×50 image with margins of 10 and a top annotation 12 high with margins
            // 2 and 3 gives a 120×87 canvas.
            float newWidth = (float)(passedImagedata.Width) +
                             ygaqwp.marginLeft + ygaqwp.marginRight;
            float newHeight = passedImagedata.Height +
                              ygaqwp.marginTop + ygaqwp.marginBottom +
                              topAnnotationHeight +
                              bottomAnnotationHeight + bottomAnnotationDescenderHeight +
                              topAnnotationDescenderHeight;

            Image<Rgba32> tmpImage = new Image<Rgba32>(
                (int)(Math.Ceiling((double)(float)(newWidth))),
                (int)(Math.Ceiling((double)(float)(newHeight))));

            try
            {
                // The canvas is filled with white before the barcode is drawn, so the margins and
                // annotation areas come out white.
                tmpImage.Mutate(ctx =>
                {
                    ctx.BackgroundColor(IColor.White);
                });

                tmpImage.Mutate(ctx =>
                {
                    // The barcode sits below the top margin and the top annotation's space. In the
                    // example above, it is drawn at (10, 27).
                    ctx.DrawImage(passedImagedata, new Point(
                            ygaqwp.marginLeft,
                            (int)(ygaqwp.marginTop + topAnnotationHeight + topAnnotationDescenderHeight)),
                        1.0f
                    );
                });

                // xPos is the canvas centre, which matches the centre-aligned text options.
                int xPos = (int)(newWidth / 2.0f);

                if (topAnnotationProperties != null)
                {
                    Brush topBrush = Brushes.Solid((IColor)ygaqwp.topAnnotation.fontColor);
                    // The padding is a tenth of the font height, rounded, and moves the text up.
                    // In the example, round(1.2) = 1, so the top text starts at y = 10 + 2 − 1 =
                    // 11.
                    annotationPaddingTop =
                        (int)Math.Round(topAnnotationProperties.FontHeight / 10.0);
                    topAnnotationProperties.TextOptions.Origin = new Vector2(
                        xPos,
                        (int)(ygaqwp.marginTop + topAnnotationMarginTop - annotationPaddingTop));

                    tmpImage.Mutate(ctx =>
                    {
                        ctx.DrawText(topAnnotationProperties.TextOptions, topAnnotationProperties.Text, topBrush);
                    });
                }

                if (bottomAnnotationProperties != null)
                {
                    Brush bottomBrush = Brushes.Solid((IColor)ygaqwp.bottomAnnotation.fontColor);
                    annotationPaddingBottom =
                        (int)Math.Round(bottomAnnotationProperties.FontHeight / 10.0);
                    // The bottom text is placed by counting up from the canvas bottom: its own
                    // bottom margin, its font height and its padding.
                    bottomAnnotationProperties.TextOptions.Origin = new Vector2(
                        xPos,
                        (int)(newHeight - bottomAnnotationMarginBottom - bottomAnnotationProperties.FontHeight -
                              annotationPaddingBottom));

                    tmpImage.Mutate(ctx =>
                    {
                        ctx.DrawText(bottomAnnotationProperties.TextOptions, bottomAnnotationProperties.Text, bottomBrush);
                    });
                }

                // The passed image is disposed here and its content now lives on the canvas. The
                // canvas is cloned because the finally block disposes tmpImage.
                passedImagedata.Dispose();
                return tmpImage.Clone();
            }
            finally
            {
                if (tmpImage != null)
                {
                    tmpImage.Dispose();
                }
            }
        }
    }
}
