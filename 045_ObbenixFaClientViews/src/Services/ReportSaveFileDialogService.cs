/*
 * Shows a save dialog offering PDF, RTF and XLSX, then returns the chosen path with the export
 * target matching the filter entry left selected, or null when the dialog is not confirmed.
 */
using System.Windows.Forms;
using Obbenix.Fa.Client.Framework.Framework;
using Obbenix.Fa.Client.Framework.Presentation.Reporting;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.Common;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.Localization;
using OpenSaveFileDialog = System.Windows.Forms.SaveFileDialog;

namespace Obbenix.Fa.Client.Views.Services;

public class ReportSaveFileDialogService : ISaveReportFileDialogService
{
    private const string Filter = "PDF|*.pdf|RTF|*.rtf|XSLX|*.xlsx";

    /// <summary>
    /// The order here must match the entries in Filter, because the selected filter position
    /// indexes this array.
    /// </summary>
    private static readonly ExportTarget[] FilterFormats =
    {
        ExportTarget.Pdf,
        ExportTarget.Rtf,
        ExportTarget.Xlsx,
    };

    private readonly IWin32Window _owner;

    public ReportSaveFileDialogService(IWin32Window owner) => _owner = owner;

    public SaveReportFileResult PickSaveFile(string defaultFileName)
    {
        using var d = new OpenSaveFileDialog
        {
            FileName = defaultFileName,
            Filter = Filter,
            FilterIndex = 1,
            DefaultExt = "pdf",
            AddExtension = true,
            Title = ReportingLocalization.dialogControl_SaveReportFileDialog_Title
        };

        if (d.ShowDialog(_owner) != System.Windows.Forms.DialogResult.OK)
            return null;

        // FilterIndex counts from 1: choosing RTF gives 2, minus one is index 1, which is Rtf; the
        // clamp keeps any out-of-range index on the first or last format.
        var target = FilterFormats[Math.Clamp(d.FilterIndex - 1, 0, FilterFormats.Length - 1)];
        return new SaveReportFileResult(d.FileName, target);

    }
}
