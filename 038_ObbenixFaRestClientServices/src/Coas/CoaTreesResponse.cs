/*
 * Response wrapper holding every account area with its tree items.
 */
using Obbenix.Fa.Shared;

namespace Obbenix.Fa.Rest.Client.Services.Coas;

public record CoaTreesResponse(IReadOnlyList<AccountAreaWithItemsDto> AccountAreas);
