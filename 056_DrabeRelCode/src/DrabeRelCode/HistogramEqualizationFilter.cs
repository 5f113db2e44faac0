namespace DrabeRelCode;

/// <summary>
/// Represents a histogram equalization filter for an image.
/// </summary>
/// <remarks>
/// Histogram equalization is a method in image processing of contrast adjustment using the image's histogram.
/// This filter adjusts the intensity distribution, which leads to higher contrast in the areas where intensity is crowded.
/// </remarks>
public class HistogramEqualizationFilter : IImageFilter
{
}
