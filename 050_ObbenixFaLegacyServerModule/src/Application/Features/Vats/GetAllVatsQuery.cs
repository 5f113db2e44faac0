/*
 * Defines a tenant-scoped query that returns a read-only list of VAT entries, each with its dated
 * rate records.
 */
using Obbenix.Fa.LegacyServer.Module.Application.Contracts;

namespace Obbenix.Fa.LegacyServer.Module.Application.Features.Vats;

/// <summary>
/// TenantId is passed on to TenantQueryBase, whose type argument sets the query's result type.
/// </summary>
public record GetAllVatsQuery(Guid TenantId) : TenantQueryBase<IReadOnlyList<VatDto>>(TenantId);

public record VatDto(
    int Id,
    string Code,
    string Description,
    List<VatRateDto> Rates
);

public record VatRateDto(
    DateTime DateFrom,
    decimal Rate,
    decimal Quote,
    bool InputTax
);
