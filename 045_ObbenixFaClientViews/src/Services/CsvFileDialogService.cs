/*
 * Save and open dialogs preset to CSV files with an all-files fallback entry, titles picked by the
 * base class from the dialog mode.
 */
using System.Windows.Forms;
using Obbenix.Fa.Client.Framework.Presentation.Reporting;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.Localization;

namespace Obbenix.Fa.Client.Views.Services;

public class CsvFileDialogService : FileDialogService
{
    public CsvFileDialogService(IWin32Window owner, DialogMode? dialogServiceMode = null) : base("csv files |*.csv|All files (*.*)|*.*", "*.csv", owner, dialogServiceMode)
    {
    }
}
