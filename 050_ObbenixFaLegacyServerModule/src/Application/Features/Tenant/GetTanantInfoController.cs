using System;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Obbenix.Fa.LegacyServer.Module.Application.Common;
using Obbenix.Fa.LegacyServer.Module.Application.Contracts;

namespace Obbenix.Fa.LegacyServer.Module.Application.Features.Tenant;

/// <summary>
/// Gibt die Mandantenstammdaten (Name, Adresse, Mehrwertsteuerkonfiguration,
/// Währung, EDI-Freikreis-Flags, alle Geschäftsjahre) für den angegebenen
/// Mandanten zurück.
/// </summary>
[ApiExplorerSettings(GroupName = "Tenants")]
public class GetTanantInfoController : ApiControllerBase
{
    /// <summary>
    /// Ruft die Stammdaten des angegebenen Mandanten ab.
    /// </summary>
    [Authorize]
    [HttpGet("/api/finance/v1/tenants/{tenantId:guid}")]
    public Task<TenantInfoDto> Get(Guid tenantId, CancellationToken cancellationToken)
        => Module.Send<TenantInfoDto>(new GetTenantInfoQuery(tenantId), cancellationToken);
}
