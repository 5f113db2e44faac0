/*
 * An immutable display record for a report-job item. IsFavorite is the only member that can change
 * after construction.
 */
using Obbenix.Fa.Rest.Client.Common;
using Obbenix.Fa.Rest.Client.Services.Reporting.ReportJobs;

namespace Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportJob;

public record class ReportJobItemViewModel(Guid Id, string Title, string SubTitle, string Description, bool IsEmpty)
{
	public bool IsFavorite { get; set; }
}
