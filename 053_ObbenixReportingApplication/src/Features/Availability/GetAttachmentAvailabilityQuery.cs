/*
 * Request carrying a tenant id and an attachment id, answered with an ItemAvailability.
 */
namespace Obbenix.Reporting.Application.Features.Availability;

using Obbenix.Fa.Reporting.Contracts.Models;
using Obbenix.Reporting.Application.Contracts;

public record GetAttachmentAvailabilityQuery(Guid TenantId, Guid AttachmentId)
    : QueryBase<ItemAvailability>;
