/*
 * Runs an embedded ONNX detection model over an image and returns an annotated copy together with
 * the detections that pass a confidence threshold. Either constructor fixes the source image and
 * threshold, and DetectBarCode fetches the model bytes through EmbeddedResourceLoader and hands
 * that stream to PredictObject. PredictObject predicts on a clone, drops low-scoring boxes, draws
 * each kept box and label onto the clone, and wraps the result, whose constructor clones the image
 * once more.
 */
using System.Runtime.CompilerServices;
using System.Reflection;
using TorvoNo;
using TorvoNo.Exceptions;
using IronSoftware.Drawing;
using Microsoft.ML.OnnxRuntime;
using SixLabors.Fonts;
using SixLabors.ImageSharp;
using SixLabors.ImageSharp.Drawing.Processing;
using SixLabors.ImageSharp.PixelFormats;
using SixLabors.ImageSharp.Processing;
using Iron.BarCode.Extensions;
using PointF = SixLabors.ImageSharp.PointF;
using RectangleF = SixLabors.ImageSharp.RectangleF;

namespace TorvoNo;

internal partial class BarcodeDetect
{
    private const string MODEL_NAME = "BarcodesVisionModel8";
    internal double CONFIDENCE_THRESHOLD { get; private set; }
    internal Image<Rgba32> _inputImage { get; private set; }

    internal BarcodeDetect(string imagePath, double confidenceThreshold)
    {
        _inputImage = Image.Load<Rgba32>(imagePath);
        CONFIDENCE_THRESHOLD = confidenceThreshold;
    }

    internal BarcodeDetect(AnyBitmap anyBitmap, double confidenceThreshold)
    {
        _inputImage = (Image<Rgba32>)anyBitmap;
        CONFIDENCE_THRESHOLD = confidenceThreshold;
    }

    internal DetectionResult DetectBarCode()
    {
        // The model stream is disposed once PredictObject returns.
        using var modelStream = LoadModel();
        return PredictObject<BarcodesVisionModel8>(modelStream);
    }

    /// <summary>
    ///     Loads onnx model as stream.
    /// </summary>
    /// <returns> The ONNX model as a stream.</returns>
    internal Stream LoadModel()
    {
        return EmbeddedResourceLoader.LoadResource("TorvoNo.Assets.BarcodesVisionModel8.onnx");
    }

    internal DetectionResult PredictObject<TModel>(Stream modelStream)
        where TModel : IObjectDetectionModel
    {
        // Create a copy of the input image because this method is
        // supposed to mutate the image and we don't want to modify
        // the input image

        var predictions = new List<Prediction>();
        var detections = new List<Detection>();

        var inputWidth = _inputImage.Width;
        var inputHeight = _inputImage.Height;

        using var processedImage = _inputImage.Clone();
        //Render Label
        var predictorFontStream = typeof(BarcodeDetect).Assembly.GetManifestResourceStream("TorvoNo.Assets.Roboto.ttf");
        var family = new FontCollection().Add(predictorFontStream);
        var font = family.CreateFont(30);

        // Invoke model and retrieve predictions
        try
        {
            using var predictor = new StandardModelPredictor<TModel>(modelStream);
            predictions = predictor.Predict(processedImage);
        }
        catch (TypeInitializationException e) when (e.InnerException is DllNotFoundException dll)
        {
            // This catch comes before the general one, so a type initializer that fails on a
            // missing native library is reported as missing runtimes rather than as a prediction
            // error.
            throw new DrabeRelcodeRuntimesCopyException(IRON_BARCODE_RUNTIMES_MISSING,dll);
        }
        catch (Exception ex)
        {
            throw new TorvoNoException(TORVONO_PREDICTION_EXCEPTION, ex);
        }
        
        foreach (var prediction in predictions)
        {
            // Get score and label
            var score = Math.Round(prediction.Score, 2);

            // The threshold test uses the score rounded to two places, but the detection keeps the
            // raw score; for example, 0.846 rounds to 0.85 and passes a threshold of 0.85.
            if (score < CONFIDENCE_THRESHOLD) continue;

            detections.Add(new Detection(prediction.Score, prediction.Rectangle));

            //Adjusting the location
            var x = prediction.Rectangle.Left - 3;
            // The label sits 3 pixels left of and 23 above the box corner, so a box at (100, 50)
            // gets its text at (97, 27).
            var y = prediction.Rectangle.Top - 23;

            // Draw bounding box
            processedImage.Mutate(a => a.DrawPolygon(Pens.Solid(prediction.Label.Color, 2),
                new PointF(prediction.Rectangle.Left, prediction.Rectangle.Top),
                new PointF(prediction.Rectangle.Right, prediction.Rectangle.Top),
                new PointF(prediction.Rectangle.Right, prediction.Rectangle.Bottom),
                new PointF(prediction.Rectangle.Left, prediction.Rectangle.Bottom)
            ));

            // Draw bounding box label
            processedImage.Mutate(a => a.DrawText($"{prediction.Label.Name} [{score}]", font,
                prediction.Label.Color, new PointF(x, y)));
        }

        // processedImage is disposed when this method exits, so DetectionResult keeps its own
        // clone.
        return new DetectionResult(processedImage, detections);
    }

}


/// <summary>
/// Holds the annotated image and the kept detections; the list is stored as given, not copied.
/// </summary>
public readonly struct DetectionResult
{
    public Image<Rgba32> ProcessedImage { get; }
    public List<Detection> Detections { get; }

    public DetectionResult(Image<Rgba32> processedImage, List<Detection> detections)
    {
        ProcessedImage = processedImage.Clone();
        Detections = detections;
    }
}

/// <summary>
/// Detection is a mutable value type, so setting properties on a copy read from the list leaves the
/// list entry unchanged.
/// </summary>
public struct Detection
{
    public float Confidence { readonly get; set; }
    public RectangleF Rectangle { readonly get; set; }
    public Detection(float confidence, RectangleF rectangle)
    {
        Confidence = confidence;
        Rectangle = rectangle;
    }
}
