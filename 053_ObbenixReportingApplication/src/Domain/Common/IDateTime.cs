/*
 * Clock abstraction; NowDateOnly defaults to the date part of Now.
 */
namespace Obbenix.Reporting.Application.Domain.Common;

public interface IDateTime
{
    DateTime Now { get; }

    DateOnly NowDateOnly => DateOnly.FromDateTime(Now);
}
