/*
 * Fetches a report's data as a DataSet, given the report's id, name and type, option values,
 * localization id and a request DataSet.
 */
using System.Data;

namespace Obbenix.Fa.Client.Framework.Framework.LegacyServices;

public interface IReportDataService
{
    Task<DataSet> GetReportData(
        Guid reportId,
        string reportName,
        int reportType,
        IDictionary<string, object> reportOption,
        int localizationId,
        DataSet requestDataSet,
        CancellationToken ct);
}
