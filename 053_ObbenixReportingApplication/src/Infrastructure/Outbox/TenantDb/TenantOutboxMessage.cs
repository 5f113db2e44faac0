using Obbenix.Fa.BuildingBlocks.Application.Outbox;
using Obbenix.Reporting.Application.Domain.Common.ValueObjects;

namespace Obbenix.Reporting.Application.Infrastructure.Outbox.TenantDb;

/// <summary>
/// An outbox row of the tenant database. It is an OutboxMessage, so TenantDbUnitOfWorkBehaviour
/// sees new rows; it also records the tenant by its external and internal id.
/// </summary>
public record TenantOutboxMessage(
    Guid Id,
    DateTime OccurredOn,
    string Type,
    string Data,
    DateTime? ProcessedDate,
    ExternalTenantId ExternalTenantId,
    TenantId TenantId)
    : OutboxMessage(Id, OccurredOn, Type, Data, ProcessedDate);
