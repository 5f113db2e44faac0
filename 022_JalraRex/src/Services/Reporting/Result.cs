namespace JalraRex.Services.Reporting;

/// <summary>
///     Represents the result of an operation.
/// </summary>
/// <param name="Success">A value indicating whether the operation was successful.</param>
/// <param name="FileName">The name of the output file, if applicable.</param>
/// <param name="Message">A message providing additional information about the result.</param>
public record Result(
    bool Success,
    string FileName,
    string Message);
