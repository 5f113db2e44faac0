/*
 * Declares how IPosting values become ParsedPosting DTOs, either one at a time through
 * ToParsedPosting or as a whole sequence through ToParsedPostings, which returns a list.
 */
namespace Obbenix.Core.Application.Mapping
{
    using System.Collections.Generic;
    using Obbenix.Core.Application.Services.Accounting.Synchronization.PostingParsing;
    using Obbenix.Core.Common.DTO.Accounting.Syncronization;

    /// <summary>
    /// Mapper for parsed postings.
    /// </summary>
    public interface IParseMapper
    {
        ParsedPosting ToParsedPosting(IPosting source);
        
        IList<ParsedPosting> ToParsedPostings(IEnumerable<IPosting> source);
    }
}
