/*
 * Describes a tenant's deletion as an integration event record, passing Id and OccurredOn to the
 * IntegrationEvent base and nesting the tenant's database name and connection string.
 */
using Obbenix.Fa.BuildingBlocks.Application.EventBus;

namespace Obbenix.Fa.Tenants.IntegrationEvents;

public record TenantDeletedIntegrationEvent(
	Guid Id,
	DateTime OccurredOn,
	Guid TenantId,
	int TenantInternalId,
	string TenantName,
	TenantDatabaseInfo DatabaseInfo,
	string DeletedBy,
	string Reason) : IntegrationEvent(Id, OccurredOn);

/// <summary>
/// Being a record, two instances with equal name and connection string compare equal.
/// </summary>
public record TenantDatabaseInfo(
	string DatabaseName,
	string ConnectionString);
