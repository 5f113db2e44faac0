/*
 * Pairs a period's start date with the VAT groups listed for it.
 */
namespace Obbenix.Fa.LegacyServer.Module.Application.Features.Vats;

public record VatGroupPeriodDto(DateOnly DateFrom, IReadOnlyList<VatGroupDto> VatGroups);
