using System.Reactive;
using ReactiveUI;
using Obbenix.Fa.Client.Framework.DI;
using Obbenix.Fa.Client.Framework.Framework.Dialogs;

namespace Obbenix.Fa.Client.Framework.Presentation.BaseClasses;

public interface IDialogViewModel:IActivatableViewModel
{
    ReactiveCommand<Unit, bool> OkCommand { get; }
    ReactiveCommand<Unit, bool> CancelCommand { get; }

    /// <summary>
    /// Picks the button set from which commands exist: both give OK and Cancel, only OK gives OK,
    /// anything else shows no buttons.
    /// </summary>
    bool ShowDialog(string title, string description)
    {
        var dialogService = this.GetRequiredService<IDialogService>();
        if (OkCommand != null && CancelCommand != null)
        {
            return dialogService.ShowDialog(this, title, description, new WindowsManagerOptions() 
            { Buttons = DialogButtons.OKCancel }) .Ok;
        }
        else if (OkCommand != null && CancelCommand == null)
        {
            return dialogService.ShowDialog(this, title, description, new WindowsManagerOptions() { Buttons = DialogButtons.OK }).Ok;
        }
        else
        {
            // With no buttons there is no OK result to read, so the dialog always counts as
            // accepted.
            dialogService.ShowDialog(this, title, description, new WindowsManagerOptions() { Buttons = DialogButtons.None });
            return true;
        }
    }
}
