/*
 * Dialog view model holding the information text, which is set through the constructor.
 */
namespace Obbenix.Fa.Client.Framework.Presentation.Cockpit.Dialogs;

using Obbenix.Fa.Client.Framework.Presentation.BaseClasses;

public class InfoDialogViewModel : DialogViewModel
{
    public InfoDialogViewModel(string message)
        => Message = message;

    public string Message { get; set; }
}
