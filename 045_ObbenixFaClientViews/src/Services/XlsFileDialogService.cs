/*
 * Save and open dialogs preset to XLS files only, with titles picked by the base class from the
 * dialog mode.
 */
using System.Windows.Forms;
using Obbenix.Fa.Client.Framework.Presentation.Reporting;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.Localization;

namespace Obbenix.Fa.Client.Views.Services;

public class XlsFileDialogService : FileDialogService
{
    public XlsFileDialogService(IWin32Window owner, DialogMode? dialogServiceMode = null) : base("xls files |*.xls", "*.xls", owner, dialogServiceMode)
    {
    }
}
