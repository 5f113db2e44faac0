namespace DrabeRelCode;

/// <summary>
/// Represents a bilateral filter for an image.
/// </summary>
/// <remarks>
/// The bilateral filter is an edge-preserving filter that has the effect of 'smoothing' an image while maintaining edges. 
/// It achieves this through a weighted average of each pixel with its neighbors, but the weights are based on both 
/// the spatial distance and the tonal difference between pixels.
/// </remarks>
public class BilateralFilter : IImageFilter
{
    /// <summary>
    /// Gets or sets the diameter of each pixel's neighborhood.
    /// During the bilateral filter computation, each output pixel value is determined by taking a weighted average of the input pixel values within a window of diameter specified by this property.
    /// </summary>
    public int NeighborhoodDiameter { get; set; } = 5;
    /// <summary>
    /// Gets or sets the sigma value of the color space. Higher sigmaColor values increase color mixing.
    /// It determines the standard deviation of the Gaussian filter applied in the color space.
    /// </summary>
    public float SigmaColor { get; set; } = 13;
    /// <summary>
    /// Gets or sets the sigma value of the space. Higher sigmaSpace values increase the influence of distant pixels.
    /// It determines the standard deviation of the Gaussian filter applied in the spatial domain.
    /// </summary>
    public float SigmaSpace { get; set; } = 13;
    /// <summary>
    /// Represents a bilateral filter for an image.
    /// </summary>
    /// <remarks>
    /// The bilateral filter is an edge-preserving filter that has the effect of 'smoothing' an image while maintaining edges.
    /// It achieves this through a weighted average of each pixel with its neighbors, but the weights are based on both the spatial distance and the tonal difference between pixels.
    /// </remarks>
    public BilateralFilter()
    {
    }
    /// <summary>
    /// Represents a bilateral filter for an image.
    /// </summary>
    /// <remarks>
    /// The bilateral filter is an edge-preserving filter that has the effect of 'smoothing' an image while maintaining edges.
    /// It achieves this through a weighted average of each pixel with its neighbors, but the weights are based on both the spatial distance and the tonal difference between pixels.
    /// </remarks>
    public BilateralFilter(int neighborhoodDiameter,
        float sigmaColor,
        float sigmaSpace)
    {
        // All three values are stored unchecked, so zero or negative diameters and sigmas pass
        // through to whatever applies the filter.
        NeighborhoodDiameter = neighborhoodDiameter;
        // Color and space sigmas are independent; setting one here never changes the other, and
        // both otherwise default to 13.
        SigmaColor = sigmaColor;
        // Each argument replaces its default outright, so callers wanting only a new diameter must
        // still pass 13 for both sigmas to keep the defaults.
        SigmaSpace = sigmaSpace;
    }
}
