/*
 * One VAT group, with its description, integer VAT ids and activity id.
 */
namespace Obbenix.Fa.LegacyServer.Module.Application.Features.Vats;

public record VatGroupDto(string Code, string Description, IReadOnlyList<int> VatIds, string ActivityId);
