using System;
using System.Collections.Generic;
using FluentValidation;
using Microsoft.Extensions.Localization;
using Obbenix.Fa.LegacyServer.Module.Application.Contracts;

namespace Obbenix.Fa.LegacyServer.Module.Application.Features.CostCenters;

/// <summary>
/// Represents a query to retrieve list of cost centers.
/// </summary>
/// <param name="TenantId">
/// Identification of the tenant.
/// </param>
internal record GetCostCentersQuery(
  Guid TenantId
  ) : TenantQueryBase<IReadOnlyList<CostCenter>>(TenantId);
/// <summary>
/// Id, Name and Comment are all required positional values of the record.
/// </summary>
public record CostCenter(int Id, string Name, string Comment);
