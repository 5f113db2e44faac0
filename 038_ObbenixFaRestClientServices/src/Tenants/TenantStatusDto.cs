/*
 * One entry of the tenant list, reporting tenant and database availability, each with its reason.
 */
global using System;

namespace Obbenix.Fa.Rest.Client.Services.Tenants;

public record TenantStatusDto(
	Guid TenantId,
	int InternalId,
	string DbId,
	bool IsAvailable,
	bool DbIsAvailable,
	string UnavailableReason,
	string DbUnavailableReason);
