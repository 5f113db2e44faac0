using System;
using System.Collections.Generic;
using Dapper;
using Obbenix.Fa.BuildingBlocks.Application.Interfaces;
using Obbenix.Fa.LegacyServer.Module.Application.Common.Interfaces;
using Obbenix.Fa.LegacyServer.Module.Application.Contracts;
using Obbenix.Fa.LegacyServer.Module.Application.Features.Coas.CoaTree;

namespace Obbenix.Fa.LegacyServer.Module.Application.Features.Coas;

/// <summary>
/// Returns the full hierarchical CoA tree for a given CoaId.
/// </summary>
public record GetCoaTreeQuery(Guid TenantId, int CoaId, IReadOnlyList<int> AccountAreaIds) : TenantQueryBase<CoaTreeResponse>(TenantId);
