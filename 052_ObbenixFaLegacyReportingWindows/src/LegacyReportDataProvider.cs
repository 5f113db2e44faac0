/*
 * Lets the report generator read a fixed number of report items through a caller-supplied callback
 * that fetches each item by index. The count is set at construction, and each fetched item is
 * converted into the generator's print-data shape, including its localized strings.
 */
using System;
using System.Linq;
using System.Runtime.Versioning;
using System.Threading;
using System.Threading.Tasks;
using Obbenix.Fa.ListLabels;

namespace Obbenix.Fa.Legacy.Reporting.Windows;

[SupportedOSPlatform("windows")]
internal sealed class LegacyReportDataProvider : IReportDataProvider
{
    private readonly int _count;
    private readonly Func<int, CancellationToken, Task<JalraRex.Services.Reporting.ReportData>> _getReportData;

    public LegacyReportDataProvider(
        int count,
        Func<int, CancellationToken, Task<JalraRex.Services.Reporting.ReportData>> getReportData)
    {
        _count = count;
        _getReportData = getReportData;
    }

    public Task<int> GetItemCountAsync(CancellationToken cancellationToken)
    {
        // Returns the count given at construction without calling the callback. The token is
        // ignored.
        return Task.FromResult(_count);
    }

    public async Task<PrintReportData> GetAsync(int index, CancellationToken cancellationToken)
    {
        // The index is passed to the callback unchanged, so the callback decides how indices map
        // to items.
        var p = await _getReportData(index, cancellationToken);
        return new PrintReportData(
            p.Title,
            p.FileName,
            p.DataSet,
            p.ReportOptions,
            p.LocalizationStrings.Select(Map).ToList(),
            p.HasDataMember,
            p.IsLabel,
            p.IsDocumentTemplate,
            p.IsPdsTemaplate,
            p.AttachmentFileName,
            p.LcId);
    }

    /// <summary>
    /// Copies the id and the four per-language values (De, En, Fr, It) into the generator's own
    /// localization types.
    /// </summary>
    private static LocalizationString Map(JalraRex.Services.Reporting.LocalizationString source)
    {
        return new LocalizationString(
            source.Id,
            new LocalizationValue(
                source.Value.De,
                source.Value.En,
                source.Value.Fr,
                source.Value.It));
    }
}
