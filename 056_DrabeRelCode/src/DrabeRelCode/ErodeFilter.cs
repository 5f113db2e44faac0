using IronSoftware.Drawing;

namespace DrabeRelCode;

/// <summary>
/// Represents a filter that applies the erosion operation on an image.
/// </summary>
/// <remarks>
/// Erosion operation is a fundamental morphological operation that reduces the thickness of objects in an image.
/// This filter can be used to remove small speckles and objects, making foreground elements thinner or more refined.
/// </remarks>
public class ErodeFilter : IImageFilter
{
    /// <summary>
    /// Gets or sets the size of the kernel used in the erosion operation.
    /// </summary>
    /// <remarks>
    /// The kernel size determines the level of erosion. Larger values reduce the size of the foreground objects. 
    /// Odd numbers are typically used to maintain a central anchor point.
    /// </remarks>
    public int KernelSize = 3;
    /// <summary>
    /// Represents a filter that applies the erosion operation on an image.
    /// </summary>
    /// <remarks>
    /// Erosion operation is a fundamental morphological operation that reduces the thickness of objects in an image.
    /// This filter can be used to remove small speckles and objects, making foreground elements thinner or more refined.
    /// </remarks>
    public ErodeFilter()
    {
    }
    /// <summary>
    /// Represents a filter that applies the erosion operation on an image.
    /// </summary>
    /// <remarks>
    /// Erosion operation is a fundamental morphological operation that reduces the thickness of objects in an image.
    /// This filter can be used to remove small speckles and objects, making foreground elements thinner or more refined.
    /// </remarks>
    public ErodeFilter(int kernelSize)
    {
        // The field is stored as given and is a public field, not a property, so it can be changed
        // after construction with no check for odd size or a positive value.
        KernelSize = kernelSize;
    }
}
