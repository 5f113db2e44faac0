/*
 * Mapperly generates the bodies of these partial methods, converting parsed, source, result and
 * posting types into preview and sync types, both singly and as collections. The collection
 * methods reuse the single-item mappings, and posting error arrays pass through unchanged.
 */
using Riok.Mapperly.Abstractions;
using Obbenix.Core.Application.Services.Accounting.Synchronization.Entities;
using Obbenix.Core.Common.DTO.Accounting.Syncronization;
using Obbenix.Core.Application.Providers.Postings.DTO;

namespace Obbenix.Core.Application.Mapping;

[Mapper]
public partial class SyncPreviewMapper: ISyncPreviewMapper
{
	public partial SourcePosting? ToSourcePosting(ParsedPosting source);

	public partial IEnumerable<SourcePosting> ToSourcePostings(IEnumerable<ParsedPosting> source);
	public partial SynchronizationPosting? ToSynchronizationPosting(IResultPosting source);

	public partial IList<SynchronizationPosting> ToSynchronizationPostings(IEnumerable<IResultPosting> source);

	public partial ParsedPosting? ToParsedPosting(ISourcePosting source);

	public partial TargetPosting? ToTargetPosting(Posting source);

	public partial IEnumerable<TargetPosting> ToTargetPostings(IEnumerable<Posting> source);

	/// <summary>
	/// Returns the same array instance, so mapped postings share their error arrays with the source
	/// rather than receiving new ones.
	/// </summary>
	private static IPostingError[] MapPostingErrors(IPostingError[] source) => source;
}
