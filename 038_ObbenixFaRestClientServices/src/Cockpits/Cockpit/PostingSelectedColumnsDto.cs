/*
 * Records for column selection: each entry has an id, a name and a selected flag, and the second
 * record wraps a list of these entries.
 */
using System.Collections.Generic;

namespace Obbenix.Fa.Rest.Client.Services.Cockpits.Cockpit;

public record PostingSelectedColumnsDto(int SelectedNameId, string Name, bool IsSelected);

public record PostingSelectedColumnsDtos(List<PostingSelectedColumnsDto> SelectedColumns);
