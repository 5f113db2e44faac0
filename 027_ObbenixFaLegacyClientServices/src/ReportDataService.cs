using System.Data;
using System.Text.Json;
using Obbenix.Fa.Client.Framework.Framework.LegacyServices;
using IxtaVik;

namespace Obbenix.Fa.Legacy.Client.Services;

/// <summary>
/// Has the legacy server compute a report's data (GetReport): the report in a "Report" row, its
/// options as JSON in a "ReportOptions" row, and the caller's own input tables.
/// </summary>
internal class ReportDataService : IReportDataService
{
    private readonly ObbenixManager _manager;

    internal ReportDataService(ObbenixManager manager)
    {
        _manager = manager;
    }

    public async Task<DataSet> GetReportData(Guid reportId, string reportName, int reportType, IDictionary<string, object> reportOption, int localizationId, DataSet requestDataSet, CancellationToken ct)
    {
        using var sendQuery = new TzQuery(this, TzCommand.GetReport);
        // Each caller table is added as a copy, because a DataTable can belong to only one
        // DataSet. Adding the caller's own table would throw.
        if (requestDataSet != null)
        {
            foreach (DataTable table in requestDataSet.Tables)
                sendQuery.DS.Tables.Add(table.Copy());
        }

        // The request set must not already hold a table named "Report" or "ReportOptions", or
        // these Adds throw DuplicateNameException.
        var report = sendQuery.DS.Tables.Add("Report");
        report.Columns.Add("reportId", typeof(Guid));
        report.Columns.Add("name", typeof(string));
        report.Columns.Add("reportType", typeof(int));
        report.Columns.Add("localizationID", typeof(int));
        report.Rows.Add(reportId, reportName, reportType, localizationId);

        var options = sendQuery.DS.Tables.Add("ReportOptions");
        options.Columns.Add("reportOptions", typeof(string));
        // Null options are sent as an empty JSON object, "{}".
        options.Rows.Add(JsonSerializer.Serialize(reportOption ?? new Dictionary<string, object>()));

        using var response = await _manager.TaskQuery(sendQuery, ct);
        if (!response.OK())
        {
            throw new ApplicationException(response.GetErrorMessage(false));
        }

        // The response is disposed when this method returns, so the caller gets a copy of its data
        // set.
        return response.DS.Copy();
    }
}
