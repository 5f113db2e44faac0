/*
 * Declares an asynchronous contract that returns an item count and fetches PrintReportData by
 * index.
 */
namespace Obbenix.Fa.ListLabels;

public interface IReportDataProvider
{
    Task<int> GetItemCountAsync(CancellationToken cancellationToken);
    Task<PrintReportData> GetAsync(int index, CancellationToken cancellationToken);
}
