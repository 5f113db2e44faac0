/*
 * Command that names one cockpit, the tenants it goes to, and a list of codes.
 */
using MediatR;
using Obbenix.Fa.Cockpits.Application.Contracts;
using Obbenix.Fa.Cockpits.Domain.Entities;

namespace Obbenix.Fa.Cockpits.Application.Features.Commands.Cockpit;

public record AssignBalanceCockpitToTenantCommand(Guid CockpitId, Guid[] TenantIds, List<string> codes) : ICommandRequest;
