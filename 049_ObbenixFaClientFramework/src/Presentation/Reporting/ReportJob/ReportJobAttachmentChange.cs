namespace Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportJob;

/// <summary>
/// Describes what a report-job attachment edit means for sibling items that share the
/// same attachment, so a single edit can fan out to its peers (invalidate their cached
/// preview and mark them for re-render).
/// </summary>
/// <param name="InvalidatesPreview">
/// True when the edited attachment is linked to report-job items, so the generated output
/// of the items sharing it is invalidated.
/// </param>
/// <param name="ItemsToReload">
/// IDs of the sibling report-job items that share the attachment, excluding the item the
/// edit was made on (the sender keeps its own preview). Empty when there are no siblings.
/// </param>
public sealed record ReportJobAttachmentChange(
	bool InvalidatesPreview,
	IReadOnlyList<Guid> ItemsToReload)
{
	/// <summary>
	/// Evaluates a change against the links already fetched for the attachment.
	/// </summary>
	/// <param name="links">The attachment-link rows for the edited attachment (already fetched).</param>
	/// <param name="attachmentId">The edited attachment's id.</param>
	/// <param name="senderViewModelId">The edited view model's id; its item is skipped (it re-renders itself).</param>
	public static ReportJobAttachmentChange Evaluate(
		IEnumerable<ReportJobAttachmentLink> links,
		Guid attachmentId,
		Guid senderViewModelId)
	{
		// Links for other attachments are dropped first, so callers may pass an unfiltered set
		// without fanning out to unrelated items.
		var rows = links.Where(l => l.AttachmentId == attachmentId).ToList();

		// No link rows means no report-job item uses this attachment, so nothing is invalidated
		// and nothing reloads.
		if (rows.Count == 0)
		{
			return new ReportJobAttachmentChange(false, Array.Empty<Guid>());
		}

		// Every report-job item bound to this attachment except the one the edit came from.
		var itemsToReload = rows
			.Where(l => l.HostViewModelId != senderViewModelId)
			.Select(l => l.ReportJobItemId)
			.ToList();

		// The preview is invalidated even when the sender is the only user and the reload list
		// ends up empty.
		return new ReportJobAttachmentChange(true, itemsToReload);
	}
}
