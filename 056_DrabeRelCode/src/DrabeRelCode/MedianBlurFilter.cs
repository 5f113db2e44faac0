namespace DrabeRelCode;

/// <summary>
/// Represents a median blur filter for an image.
/// </summary>
/// <remarks>
/// The median blur filter is a smoothing filter that replaces the center value of a kernel with the statistical median of all the pixel values.
/// This filter is particularly useful for reducing noise in an image while keeping the edges sharp.
/// </remarks>
public class MedianBlurFilter : IImageFilter
{
    /// <summary>
    /// Gets or sets the size of the kernel used in the median filter operation.
    /// </summary>
    /// <remarks>
    /// The kernel size determines the number of pixels used in the median calculation.
    /// Larger values can produce better noise removal but can also cause blur. The value should be an odd number.
    /// </remarks>
    public int KernelSize { get; set; } = 5;
    /// <summary>
    /// Represents a median blur filter for an image.
    /// </summary>
    /// <remarks>
    /// The median blur filter is a smoothing filter that replaces the center value of a kernel with the statistical median of all the pixel values. 
    /// This filter is particularly useful for reducing noise in an image while keeping the edges sharp.
    /// </remarks>
    public MedianBlurFilter()
    {
    }
    /// <summary>
    /// Represents a median blur filter for an image.
    /// </summary>
    /// <remarks>
    /// The median blur filter is a smoothing filter that replaces the center value of a kernel with the statistical median of all the pixel values.
    /// This filter is particularly useful for reducing noise in an image while keeping the edges sharp.
    /// </remarks>
    public MedianBlurFilter(int kernelSize)
    {
        // The value is stored as given, with no check for odd size, zero or negatives; the shown
        // code does nothing to enforce the odd-number rule stated on the property.
        KernelSize = kernelSize;
    }
}
