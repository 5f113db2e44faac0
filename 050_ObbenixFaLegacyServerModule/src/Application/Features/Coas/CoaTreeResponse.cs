using System.Collections.Generic;
using Obbenix.Fa.LegacyServer.Module.Application.Common;
using Obbenix.Fa.LegacyServer.Module.Application.Features.Coas.CoaTree;

namespace Obbenix.Fa.LegacyServer.Module.Application.Features.Coas;

/// <summary>
/// Response for the CoA tree query.
/// </summary>
public record CoaTreeResponse(IReadOnlyList<AccountAreaWithItemsDto> AccountAreas);
