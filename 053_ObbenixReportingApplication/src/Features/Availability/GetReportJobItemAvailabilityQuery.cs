/*
 * Request naming a tenant, a report job and an item within it, answered with an ItemAvailability.
 */
namespace Obbenix.Reporting.Application.Features.Availability;

using Obbenix.Fa.Reporting.Contracts.Models;
using Obbenix.Reporting.Application.Contracts;

public record GetReportJobItemAvailabilityQuery(Guid TenantId, Guid ReportJobId, Guid ItemId)
    : QueryBase<ItemAvailability>;
