namespace Obbenix.Core.Application.Mapping
{
    using System.Collections.Generic;
    using Obbenix.Core.Application.Services.Accounting.Synchronization.Entities;
    using Obbenix.Core.Common.DTO.Accounting.Syncronization;

    /// <summary>
    /// Mapper for sync preview.
    /// </summary>
    public interface ISyncPreviewMapper
    {
        /// <summary>
        /// Maps a source transaction posting.
        /// </summary>
        /// <param name="source">The source.</param>
        SourcePosting ToSourcePosting(ParsedPosting source);

        /// <summary>
        /// Maps a collection posting.
        /// </summary>
        /// <param name="source">The source.</param>
        IEnumerable<SourcePosting> ToSourcePostings(IEnumerable<ParsedPosting> source);
        
        /// <summary>
        /// Maps to synchronization posting.
        /// </summary>
        /// <param name="source">The source.</param>
        SynchronizationPosting ToSynchronizationPosting(IResultPosting source);

        /// <summary>
        ///  Maps a collection synchronization posting.
        /// </summary>
        /// <param name="source">The source.</param>
        IList<SynchronizationPosting> ToSynchronizationPostings(IEnumerable<IResultPosting> source);
        
        /// <summary>
        /// Maps a from source posting to parsed posting.
        /// </summary>
        /// <param name="source">The source.</param>
        ParsedPosting ToParsedPosting(ISourcePosting source);
        
        /// <summary>
        /// Maps to target posting.
        /// </summary>
        /// <param name="source">The source.</param>
        TargetPosting ToTargetPosting(Providers.Postings.DTO.Posting source);

        /// <summary>
        /// Maps to target postings.
        /// </summary>
        /// <param name="source">The source.</param>
        IEnumerable<TargetPosting> ToTargetPostings(IEnumerable<Providers.Postings.DTO.Posting> source);
    }
}
