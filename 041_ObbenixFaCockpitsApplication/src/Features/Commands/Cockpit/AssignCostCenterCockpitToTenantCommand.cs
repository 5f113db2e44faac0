/*
 * Carries a cockpit id, target tenants, and account and cost-center codes as a command request.
 */
using Obbenix.Fa.Cockpits.Application.Contracts;

namespace Obbenix.Fa.Cockpits.Application.Features.Commands.Cockpit;

public record AssignCostCenterCockpitToTenantCommand(Guid CockpitId, Guid[] TenantIds, List<string> AccountCodes, List<string> CostCenterCodes) : ICommandRequest;
