/*
 * Shows a save dialog limited to PDF files and returns the chosen path paired with the Pdf export
 * target, or null when the dialog is not confirmed with OK. The owner window is stored once and
 * parents every dialog shown.
 */
using System.Windows.Forms;
using Obbenix.Fa.Client.Framework.Framework;
using Obbenix.Fa.Client.Framework.Presentation.Reporting;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.Common;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.Localization;
using OpenSaveFileDialog = System.Windows.Forms.SaveFileDialog;

namespace Obbenix.Fa.Client.Views.Services;

public class PdfSaveFileDialogService : ISaveReportFileDialogService
{
    private const string Filter = "PDF|*.pdf";

    private readonly IWin32Window _owner;

    public PdfSaveFileDialogService(IWin32Window owner) => _owner = owner;

    public SaveReportFileResult? PickSaveFile(string defaultFileName)
    {
        // With AddExtension on and DefaultExt set, a name typed without an extension gets .pdf
        // appended before it is returned.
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

        return new SaveReportFileResult(d.FileName, ExportTarget.Pdf);

    }
}
