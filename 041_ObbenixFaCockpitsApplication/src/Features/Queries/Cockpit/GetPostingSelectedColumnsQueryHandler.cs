/*
 * Holds the localizer's resource marker type and the row record for stored column selections.
 */
using Microsoft.Extensions.Localization;

namespace Obbenix.Fa.Cockpits.Application.Features.Queries.Cockpit;

public class CreatePostingColumns(IStringLocalizer<CreatePostingColumns> localizer)
{

}
public record PostingSelectedColumn(int NameId, bool IsSelected);
