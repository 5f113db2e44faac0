/*
 * Shows Windows Forms save and open file dialogs, parented to the given window, with a filter
 * string and default extension fixed at construction. The dialog mode given at construction only
 * chooses titles: Export gives the export title when saving, Import gives the import title when
 * opening, and any other mode gives the report-file titles. Both methods return the confirmed
 * path, or null when the dialog does not end with OK, and each dialog is disposed after use.
 */
using System.Windows.Forms;
using Obbenix.Fa.Client.Framework.Framework;
using Obbenix.Fa.Client.Framework.Presentation.Reporting;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.Localization;
using SaveFileDialog = System.Windows.Forms.SaveFileDialog;
using OpenFileDialog = System.Windows.Forms.OpenFileDialog;

namespace Obbenix.Fa.Client.Views.Services;

public class FileDialogService : IFileDialogService
{
    public virtual string SaveTitle => _dialogServiceMode == DialogMode.Export
        ? ReportingLocalization.ExportDialogServiceTitle
        : ReportingLocalization.SaveReportFileDialogTitle;

    public virtual string OpenTitle => _dialogServiceMode == DialogMode.Import
        ? ReportingLocalization.ImportDialogServiceTitle
        : ReportingLocalization.OpenReportFileDialogTitle;

    private DialogMode _dialogServiceMode;
    private IWin32Window _owner;
    private string _filter;
    private string _defaultExt;

    public FileDialogService(string filter, string defaultExt, IWin32Window owner, DialogMode? dialogServiceMode = null)
    {
        _filter = filter;
        _defaultExt = defaultExt;
        _owner = owner;
        // When no mode is passed, the field keeps DialogMode's default value, and that value then
        // decides the titles.
        if (dialogServiceMode.HasValue)
            _dialogServiceMode = dialogServiceMode.Value;
    }

    public string SetFilePath(string defaultFileName, string directory = null)
    {
        using (var fileDialog = new SaveFileDialog())
        {
            fileDialog.FileName = defaultFileName;
            // A null or empty directory leaves the dialog's own starting folder in place.
            if (!string.IsNullOrEmpty(directory))
                fileDialog.InitialDirectory = directory;

            fileDialog.DefaultExt = _defaultExt;
            fileDialog.Filter = _filter;
            fileDialog.Title = SaveTitle;

            if (fileDialog.ShowDialog(_owner) == System.Windows.Forms.DialogResult.OK)
                return fileDialog.FileName;

            return null;
        }
    }

    public string GetFilePath(string defaultFileName)
    {
        // Unlike SetFilePath, no initial directory can be given here.
        using (var fileDialog = new OpenFileDialog())
        {
            fileDialog.DefaultExt = _defaultExt;
            fileDialog.Filter = _filter;
            fileDialog.FileName = defaultFileName;
            fileDialog.Title = OpenTitle;

            if (fileDialog.ShowDialog(_owner) == System.Windows.Forms.DialogResult.OK)
                return fileDialog.FileName;

            return null;
        }
    }
}
