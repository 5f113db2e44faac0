/*
 * Contract for a dialog view model with Ok and Cancel commands. The extension ShowDialog chooses
 * the buttons from which commands exist and opens the dialog through the IDialogService resolved
 * for that view model.
 */
using System.Reactive;
using ReactiveUI;
using Obbenix.Fa.Client.Framework.DI;
using Obbenix.Fa.Client.Framework.Framework.Dialogs;

namespace Obbenix.Fa.Client.Framework.Presentation.BaseClasses;

public interface IDialogViewModel:IActivatableViewModel
{
    ReactiveCommand<Unit, bool> OkCommand { get; }
    ReactiveCommand<Unit, bool> CancelCommand { get; }
}

/// <summary>
/// ShowDialog was a default interface member, which .NET Framework's runtime does not support.
/// </summary>
public static class DialogViewModelExtensions
{
    /// <summary>
    /// With both commands it shows OKCancel and returns the result's Ok. With only OkCommand it
    /// shows OK.
    /// </summary>
    public static bool ShowDialog(this IDialogViewModel dialog, string title, string description)
    {
        var dialogService = dialog.GetRequiredService<IDialogService>();
        if (dialog.OkCommand != null && dialog.CancelCommand != null)
        {
            return dialogService.ShowDialog(dialog, title, description, new WindowsManagerOptions() 
            { Buttons = DialogButtons.OKCancel }) .Ok;
        }
        else if (dialog.OkCommand != null && dialog.CancelCommand == null)
        {
            return dialogService.ShowDialog(dialog, title, description, new WindowsManagerOptions() { Buttons = DialogButtons.OK }).Ok;
        }
        else
        {
            // With no OkCommand, whether or not CancelCommand exists, no buttons are shown, the
            // result is ignored and true is returned.
            dialogService.ShowDialog(dialog, title, description, new WindowsManagerOptions() { Buttons = DialogButtons.None });
            return true;
        }
    }
}
