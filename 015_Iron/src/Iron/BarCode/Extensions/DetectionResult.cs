/*
 * DetectionResult holds one detection: a label, a confidence score and four corner points. The
 * corners are given directly or computed from a rotated box. The class follows record-style value
 * semantics: EqualityContract, Equals, GetHashCode and the operators all compare the same three
 * fields, and Clone and Deconstruct reuse them.
 */
using Iron.BarCode.Extensions;
namespace Iron.BarCode.Extensions;

using System;
using System.Linq;
using System.Text;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using SixLabors.ImageSharp;
internal class DetectionResult:IEquatable<DetectionResult>
{
    private readonly suwwyn label;

    private readonly float confidence;

    private readonly PointF[] corners;

    public DetectionResult(suwwyn label, float confidence, PointF[] corners)
    {
        this.label = label;
        this.confidence = confidence;
        this.corners = corners;
    }

    protected virtual Type EqualityContract => typeof(DetectionResult);

    public suwwyn Label {
        get => label;
        init => label=value;
    }

    public float Confidence {
        get => confidence;
        init => confidence=value;
    }

    public PointF[] Corners {
        get => corners;
        init => corners=value;
    }

    public DetectionResult(suwwyn label, float confidence, float centerX, float centerY, float width, float height, float angle)
        :this(label, confidence, CornersFromRotatedBox(centerX, centerY, width, height, angle))
    {
    }

    /// <summary>
    /// Turns a center, size and angle in radians into four corners. The half-width vector c and the
    /// half-height vector d are combined with each sign pairing. Example: center (10,20), width 4,
    /// height 2, angle 0 gives c=(2,0) and d=(0,-1), so the corners are (12,19), (12,21), (8,21),
    /// (8,19), in that order.
    /// </summary>
    private static PointF[] CornersFromRotatedBox(float centerX, float centerY, float width, float height, float angle)
    {
        var a=(float)Math.Cos(angle);
        var b=(float)Math.Sin(angle);
        // The Y component is negated, so a positive angle turns the box the opposite way in Y-down
        // image coordinates.
        var c=new PointF(width/2*a, -width/2*b);
        var d=new PointF(-height/2*b, -height/2*a);
        return new PointF[4] {
            new PointF(centerX+c.X+d.X, centerY+c.Y+d.Y),
            new PointF(centerX+c.X-d.X, centerY+c.Y-d.Y),
            new PointF(centerX-c.X-d.X, centerY-c.Y-d.Y),
            new PointF(centerX-c.X+d.X, centerY-c.Y+d.Y)
        };
    }

    public override string ToString()
    {
        var stringBuilder=new StringBuilder();
        stringBuilder.Append(suwwyy.xhkjdk(34282));
        stringBuilder.Append(suwwyy.xhkjdk(34238));
        // PrintMembers always returns true, so a space always precedes the closing brace.
        if (PrintMembers(stringBuilder)) {
            stringBuilder.Append(' ');
        }

        stringBuilder.Append('}');
        return stringBuilder.ToString();
    }

    protected virtual bool PrintMembers(StringBuilder builder)
    {
        // Throws InsufficientExecutionStackException instead of overflowing if printing recurses
        // too deeply.
        RuntimeHelpers.EnsureSufficientExecutionStack();
        builder.Append(suwwyy.xhkjdk(34244));
        builder.Append(Label);
        builder.Append(suwwyy.xhkjdk(34259));
        builder.Append(Confidence.ToString());
        builder.Append(suwwyy.xhkjdk(34264));
        builder.Append(Corners);
        return true;
    }

    public static bool operator !=(DetectionResult left, DetectionResult right)
    {
        return !(left==right);
    }

    public static bool operator ==(DetectionResult left, DetectionResult right)
    {
        // Two null references are equal, and a null left operand is unequal to any non-null right
        // operand.
        if (!ReferenceEquals(left, right)) {
            return left is not null&&left.Equals(right);
        }

        return true;
    }

    public override int GetHashCode()
    {
        // Combines the same members that Equals compares, so equal instances hash alike. The
        // corners array hashes by reference, not by its points.
        return (((EqualityComparer<Type>.Default.GetHashCode(EqualityContract)*-1521134295+EqualityComparer<suwwyn>.Default.GetHashCode(label))*-1521134295+EqualityComparer<float>.Default.GetHashCode(confidence))*-1521134295+EqualityComparer<PointF[]>.Default.GetHashCode(corners));
    }

    public override bool Equals(object obj)
    {
        return Equals(obj as DetectionResult);
    }

    public virtual bool Equals(DetectionResult other)
    {
        if (!ReferenceEquals(this, other)) {
            // A subclass with a different EqualityContract never equals a base instance, even when
            // all fields match.
            if (other is not null&&EqualityContract==other.EqualityContract&&EqualityComparer<suwwyn>.Default.Equals(label, other.label)&&EqualityComparer<float>.Default.Equals(confidence, other.confidence)) {
                // Arrays compare by reference, so two results holding equal points in separate
                // arrays are unequal.
                return EqualityComparer<PointF[]>.Default.Equals(corners, other.corners);
            }

            return false;
        }

        return true;
    }

    public virtual DetectionResult Clone()
    {
        return new DetectionResult(this);
    }

    protected DetectionResult(DetectionResult original)
    {
        label=original.label;
        confidence=original.confidence;
        // The clone shares the same corners array, so changing a point through one instance is
        // visible through the other.
        corners=original.corners;
    }

    public void Deconstruct(out suwwyn label, out float confidence, out PointF[] corners)
    {
        label=Label;
        confidence=Confidence;
        corners=Corners;
    }
}
