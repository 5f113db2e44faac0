/*
 * Save and open dialogs preset to XML files with an all-files fallback entry, titles picked by the
 * base class from the dialog mode.
 */
using System.Windows.Forms;
using Obbenix.Fa.Client.Framework.Presentation.Reporting;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.Localization;

namespace Obbenix.Fa.Client.Views.Services;

public class XmlFileDialogService : FileDialogService
{
    public XmlFileDialogService(IWin32Window owner, DialogMode? dialogServiceMode = null) : base("xml files |*.xml|All files (*.*)|*.*", "*.xml", owner, dialogServiceMode)
    {

    }
}
