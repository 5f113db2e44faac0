/*
 * Save and open dialogs for JSON files whose filter text comes from the reporting localization
 * resources instead of a literal string.
 */
using System.Windows.Forms;
using Obbenix.Fa.Client.Framework.Presentation.Reporting;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.Localization;

namespace Obbenix.Fa.Client.Views.Services;

public class JsonFileDialogService : FileDialogService
{
    public JsonFileDialogService(IWin32Window owner, DialogMode? dialogServiceMode = null) : base(ReportingLocalization.dialogControl_Filter, "*.json", owner, dialogServiceMode)
    {

    }
}
