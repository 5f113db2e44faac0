using System;
using Obbenix.Fa.LegacyServer.Module.Application.Contracts;

namespace Obbenix.Fa.LegacyServer.Module.Application.Features.Tenant;

/// <summary>
/// Liefert die Stammdaten eines Mandanten: Mandantenadresse,
/// Mehrwertsteuer-Konfiguration, Währung, EDI-Freikreis-Flags
/// und alle Geschäftsjahre.
/// </summary>
public record GetTenantInfoQuery : TenantQueryBase<TenantInfoDto>
{
    /// <param name="tenantId">UUID des Mandanten.</param>
    public GetTenantInfoQuery(Guid tenantId) : base(tenantId)
    {
    }
}
