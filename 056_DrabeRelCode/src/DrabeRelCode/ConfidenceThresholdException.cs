using System;

namespace DrabeRelCode;

/// <summary>
/// Exception class that is thrown when the required confidence threshold for a detection route is not met.
/// </summary>
public class ConfidenceThresholdException : ArgumentException
{
    /// <summary>
    /// Constructor for ConfidenceThresholdException
    /// </summary>
    /// <param name="paramName">Client set parameter name for easy identification</param>
    /// <param name="threshold">Client's minimum threshold requirement to be set</param>
    public ConfidenceThresholdException(string paramName, double threshold) : base($"The provided confidence score does not meet the requirements of the barcode route's required confidence threshold of {threshold}.", paramName)
    {
    }
}
