using System.Drawing;
using IronSoftware.DetectionScorer;
using SixLabors.ImageSharp;
using Color = SixLabors.ImageSharp.Color;

namespace TorvoNo;

/// <summary>
/// A class that is used for the labeling of the objects after detections.
/// </summary>
internal record Label(int Index, string Name, Color Color, DetectionLabelKind DetectionKind)
{
    /// <summary>
    /// When no colour is given, the label defaults to yellow and DetectionLabelKind.Generic.
    /// </summary>
    public Label(int index, string name) : this(index, name, Color.Yellow, DetectionLabelKind.Generic)
    {
    }

    public Label(int index, string name, Color color) : this(index, name, color, DetectionLabelKind.Generic)
    {
    }
}
