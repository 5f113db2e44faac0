/*
 * Save and open dialogs preset to MHTML files only, with titles picked by the base class from the
 * dialog mode.
 */
using System.Windows.Forms;
using Obbenix.Fa.Client.Framework.Presentation.Reporting;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.Localization;

namespace Obbenix.Fa.Client.Views.Services;

public class MhtmlFileDialogService : FileDialogService
{
    public MhtmlFileDialogService(IWin32Window owner, DialogMode? dialogServiceMode = null) : base("mhtml files |*.mhtml", "*.mhtml", owner, dialogServiceMode)
    {
    }
}
