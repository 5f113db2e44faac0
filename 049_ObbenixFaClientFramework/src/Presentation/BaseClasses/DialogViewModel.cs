/*
 * Base class for dialog view models. Its Ok and Cancel commands run overridable hooks and catch
 * any exception, so the command returns false and the error message is shown in a message box.
 * ShowDialog opens the dialog through the resolved IDialogService on the main-thread scheduler,
 * runs OnShowedDialog, and returns the dialog's Ok result.
 */
using System.Reactive;
using System.Reactive.Linq;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using Obbenix.Fa.Client.Framework.DI;
using Obbenix.Fa.Client.Framework.Framework;
using Obbenix.Fa.Client.Framework.Framework.Dialogs;

namespace Obbenix.Fa.Client.Framework.Presentation.BaseClasses;

public abstract class DialogViewModel : ViewModel, IDialogViewModel
{
    public virtual ReactiveCommand<Unit, bool> OkCommand { get; }
    public virtual ReactiveCommand<Unit, bool> CancelCommand { get; }

    public DialogViewModel()
    {
        // Returns true when OnOkCommand completes. Any exception is shown by its message via
        // IMessageBoxService and makes the command return false.
        OkCommand = ReactiveCommand.Create<bool>(() =>
        {
            try
            {
                OnOkCommand();
                return true;
            }
            catch (Exception ex)
            {
                this.GetRequiredService<IMessageBoxService>().ShowError(ex.Message);
                return false;
            }
        });

        // Same pattern as OkCommand, but around OnCancelCommand.
        CancelCommand = ReactiveCommand.Create<bool>(() =>
        {
            try
            {
                OnCancelCommand();
                return true;
            }
            catch (Exception ex)
            {
                this.GetRequiredService<IMessageBoxService>().ShowError(ex.Message);
                return false;
            }
        });
    }

    protected virtual void OnOkCommand()
    {

    }

    protected virtual void OnCancelCommand()
    { 

    }

    protected virtual void OnShowedDialog()
    { 
    
    }


    /// <summary>
    /// Awaiting Observable.Start waits until the service call on the main thread has returned. So
    /// OnShowedDialog runs after that call, and tcs already holds result.Ok. If the service throws,
    /// the await rethrows and OnShowedDialog is skipped.
    /// </summary>
    public async Task<bool> ShowDialog(string title, string description, WindowsManagerOptions windowsManagerOptions)
    {
        var tcs = new TaskCompletionSource<bool>();
        await Observable.Start(() =>
        {
            var result = this.GetRequiredService<IDialogService>().ShowDialog(this, title, description, windowsManagerOptions);
            tcs.SetResult(result.Ok);
        }, RxApp.MainThreadScheduler);
        OnShowedDialog();
        return await tcs.Task;
    }

}
