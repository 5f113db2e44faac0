/*
 * Request carrying a tenant id and a report id, answered with an ItemAvailability.
 */
namespace Obbenix.Reporting.Application.Features.Availability;

using Obbenix.Fa.Reporting.Contracts.Models;
using Obbenix.Reporting.Application.Contracts;

public record GetReportAvailabilityQuery(Guid TenantId, Guid ReportId)
    : QueryBase<ItemAvailability>;
