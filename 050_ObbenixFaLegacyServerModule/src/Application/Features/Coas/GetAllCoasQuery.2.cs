/*
 * Declares a MediatR request that asks for one tenant's charts of accounts.
 */
using MediatR;

namespace Obbenix.Fa.LegacyServer.Module.Application.Features.Coas;

internal sealed record GetAllCoasQuery(Guid TenantId) : IRequest<CoasResponse>;
