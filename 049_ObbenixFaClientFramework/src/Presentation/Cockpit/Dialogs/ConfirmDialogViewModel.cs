/*
 * Dialog view model holding the confirmation text, which is set through the constructor.
 */
namespace Obbenix.Fa.Client.Framework.Presentation.Cockpit.Dialogs;

using Obbenix.Fa.Client.Framework.Presentation.BaseClasses;

public class ConfirmDialogViewModel : DialogViewModel
{
    public ConfirmDialogViewModel(string message)
        => Message = message;

    public string Message { get; set; }
}
