/*
 * Declares the tenant-scoped request for all charts of accounts and the records sent back for it.
 * Each chart carries its id, name, master flag and list of views, and the account areas come back
 * in their own list beside the charts.
 */
using System.Text.Json.Serialization;
using Dapper;
using Microsoft.AspNetCore.Http;
using Obbenix.Fa.LegacyServer.Module.Application.Common;
using Obbenix.Fa.LegacyServer.Module.Application.Common.Interfaces;
using Obbenix.Fa.LegacyServer.Module.Application.Contracts;

namespace Obbenix.Fa.LegacyServer.Module.Application.Features.Coas;

public record GetAllCoasQuery(Guid TenantId) : TenantQueryBase<CoasResponse>(TenantId);

/// <summary>
/// Represents the response containing a list of COAs.
/// </summary>
public record CoasResponse(
    IReadOnlyList<CoaDto> Coas,
    IReadOnlyList<AccountAreaDto> AccountAreas);

public record CoaDto(
    int Id,
    string Name,
    bool IsMaster,
    IReadOnlyList<CoaViewDto> Views);

public record AccountAreaDto(
    int Id,
    string Name,
    AccountAreaType Type);
