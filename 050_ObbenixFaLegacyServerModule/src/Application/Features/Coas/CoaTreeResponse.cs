using System.Collections.Generic;
using Obbenix.Fa.LegacyServer.Module.Application.Common;
using Obbenix.Fa.LegacyServer.Module.Application.Features.Coas.CoaTree;
using Obbenix.Fa.LegacyServer.Module.Application.Features.GroupNumeratives;
using Obbenix.Fa.LegacyServer.Module.Domain.Entities.NUMERATIVETABLE;

namespace Obbenix.Fa.LegacyServer.Module.Application.Features.Coas;

/// <summary>
/// Response for the CoA tree query.
/// </summary>
public record CoaTreeResponse(IReadOnlyList<AccountAreaWithItemsDto> AccountAreas);
