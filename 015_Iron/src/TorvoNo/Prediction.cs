/*
 * Pairs a label with the model's score and its bounding box.
 */
using SixLabors.ImageSharp;
using RectangleF = SixLabors.ImageSharp.RectangleF;

namespace TorvoNo;

internal record Prediction(Label Label, float Score, RectangleF Rectangle);
