/*
 * Query for a tenant's budgets, carrying the tenant id and a fiscal year id.
 */
using System;
using Obbenix.Fa.LegacyServer.Module.Application.Contracts;

namespace Obbenix.Fa.LegacyServer.Module.Application.Features.Budgets;

internal record GetBudgetQuery(
    Guid TenantId,
    int FiscalYearId
) : TenantQueryBase<IReadOnlyList<Budget>>(TenantId);
