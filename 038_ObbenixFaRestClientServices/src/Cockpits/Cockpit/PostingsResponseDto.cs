/*
 * Wraps a list of postings as one response object.
 */
using System.Collections.Generic;

namespace Obbenix.Fa.Rest.Client.Services.Cockpits.Cockpit
{
    using Obbenix.Fa.Rest.Client.Services.Postings;

    public record PostingsResponseDto(IList<PostingDto> Postings);
}
