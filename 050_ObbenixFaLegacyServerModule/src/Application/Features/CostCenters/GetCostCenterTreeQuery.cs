using System;
using System.Collections.Generic;
using Obbenix.Fa.LegacyServer.Module.Application.Contracts;

namespace Obbenix.Fa.LegacyServer.Module.Application.Features.CostCenters;

/// <summary>
/// Cost center tree item.
/// </summary>
/// <param name="Id">Id.</param>
/// <param name="Code">Code.</param>
/// <param name="Name">Name.</param>
/// <param name="Comment">Comment.</param>
/// <param name="IsGroup">IsGroup.</param>
/// <param name="GroupId">GroupId.</param>
public record CostCenterItem(
       int Id,
       string Code,
       string? Name,
       string? Comment,
       bool IsGroup,
       int GroupId);

/// <summary>
/// Query to fetch the full cost center tree.
/// </summary>
internal record GetCostCenterTreeQuery(Guid TenantId) : TenantQueryBase<IReadOnlyList<CostCenterItem>>(TenantId)
{
}
