/*
 * Record with no properties, so any two instances compare equal by value.
 */
namespace Obbenix.Fa.Reporting.Contracts.Models
{
    public record GetReportJobsRequest();
}
