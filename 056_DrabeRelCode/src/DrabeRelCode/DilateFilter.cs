using IronSoftware.Drawing;

namespace DrabeRelCode;

/// <summary>
/// Applies a dilation filter to an image.
/// </summary>
/// <remarks>
/// Dilation is a morphological operation that grows or thickens objects in an image. It's particularly useful when you want to increase the size of features or fill in gaps in binary images.
/// </remarks>
public class DilateFilter : IImageFilter
{
    /// <summary>
    /// Gets or sets the size of the dilation kernel.
    /// </summary>
    /// <remarks>
    /// Kernel size influences the extent of dilation. Larger values dilate objects more.
    /// </remarks>
    public int KernelSize = 3;
    /// <summary>
    /// Applies a dilation filter to an image.
    /// </summary>
    /// <remarks>
    /// Dilation is a morphological operation that grows or thickens objects in an image. It's particularly useful when you want to increase the size of features or fill in gaps in binary images.
    /// </remarks>
    public DilateFilter()
    {
    }
    /// <summary>
    /// Applies a dilation filter to an image.
    /// </summary>
    /// <remarks>
    /// Dilation is a morphological operation that grows or thickens objects in an image. It's particularly useful when you want to increase the size of features or fill in gaps in binary images.
    /// </remarks>
    public DilateFilter(int kernelSize)
    {
        // Stored without validation; this public field can be reassigned at any time, and a zero
        // or negative size is accepted here.
        KernelSize = kernelSize;
    }
}
