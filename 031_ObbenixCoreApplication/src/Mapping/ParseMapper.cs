/*
 * Mapperly generates both mappings from IPosting to ParsedPosting by matching property names, one
 * for a single posting and one for a sequence returned as a list.
 */
using Riok.Mapperly.Abstractions;
using System.Collections.Generic;
using Obbenix.Core.Application.Services.Accounting.Synchronization.PostingParsing;
using Obbenix.Core.Common.DTO.Accounting.Syncronization;

namespace Obbenix.Core.Application.Mapping;

[Mapper]
public partial class ParseMapper : IParseMapper
{
    public partial ParsedPosting ToParsedPosting(IPosting source);

    public partial IList<ParsedPosting> ToParsedPostings(IEnumerable<IPosting> source);
}
