using Obbenix.Fa.BuildingBlocks.Application.Exceptions;

namespace Obbenix.Reporting.Application.Common;

/// <summary>
/// Raised when a bulk delete includes a default report; nothing is deleted then.
/// </summary>
public class DefaultReportsCannotBeDeletedException : ObbenixBaseException
{
    public DefaultReportsCannotBeDeletedException(string? message) : base(message)
    {
    }
}

/// <summary>
/// Raised when a report id names no report.
/// </summary>
public class InvalidReportIdException : NotFoundException
{
    public InvalidReportIdException(string? message) : base(message)
    {
    }
}
