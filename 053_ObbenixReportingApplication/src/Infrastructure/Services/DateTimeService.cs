/*
 * Supplies IDateTime with the machine's local current time, not UTC.
 */
using Obbenix.Reporting.Application.Domain.Common;

namespace Obbenix.Reporting.Application.Infrastructure.Services;

public class DateTimeService : IDateTime
{
    public DateTime Now => DateTime.Now;
}
