/*
 * Runs an import delegate in the background while a modal progress dialog is shown, and hands the
 * outcome back to the caller. Run starts RunAsync without awaiting it and then shows the dialog.
 * On success or failure, RunAsync stores Result or Error and closes the dialog by executing
 * OkCommand on the main thread. CancelCommand cancels the shared token source instead, so Run
 * returns null with no Error.
 */
using System;
using System.Reactive;
using System.Reactive.Concurrency;
using System.Reactive.Linq;
using System.Threading;
using System.Threading.Tasks;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using Obbenix.Fa.Client.Framework.Framework.Dialogs;
using Obbenix.Fa.Client.Framework.Presentation.BaseClasses;
using Obbenix.Fa.Client.Framework.Presentation.Common.Localization;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.Localization;
using Obbenix.Fa.Rest.Client.Services.Reporting.Import;

namespace Obbenix.Fa.Client.Framework.Presentation.Reporting.Import;

public sealed class ImportProgressDialogViewModel : ReactiveObject, IDialogViewModel, IActivatableViewModel
{
    /// <summary>
    /// Receives _cts.Token, so a Cancel from CancelCommand reaches the running import.
    /// </summary>
    private readonly Func<CancellationToken, Task<ImportReportingItemsResult>> _import;
    private readonly IDialogService _dialogService;
    private readonly string _headerText;
    /// <summary>
    /// Used by CancelCommand, RunAsync and Run, and disposed at the end of Run.
    /// </summary>
    private readonly CancellationTokenSource _cts = new();

    public ViewModelActivator Activator { get; } = new();

    [Reactive]
    public string StatusText { get; private set; } = string.Empty;

    /// <summary>
    /// Set only when the import completes; stays null after cancellation or failure.
    /// </summary>
    public ImportReportingItemsResult? Result { get; private set; }

    /// <summary>
    /// Set only for failures other than a cancellation this dialog requested.
    /// </summary>
    public Exception? Error { get; private set; }

    public ReactiveCommand<Unit, bool> OkCommand { get; }

    public ReactiveCommand<Unit, bool> CancelCommand { get; }

    public ImportProgressDialogViewModel(
        Func<CancellationToken, Task<ImportReportingItemsResult>> import,
        IDialogService dialogService,
        string headerText)
    {
        _import = import;
        _dialogService = dialogService;
        _headerText = headerText;
        StatusText = ReportingLocalization.Import_importing_items;

        OkCommand = ReactiveCommand.Create(() => true);
        // Returns false and triggers the token, which makes RunAsync stop quietly.
        CancelCommand = ReactiveCommand.Create(() =>
        {
            _cts.Cancel();
            return false;
        });
    }

    public ImportReportingItemsResult? Run()
    {
        // Started before the dialog is shown, so the import runs while the dialog is open.
        _ = RunAsync();

        try
        {
            _dialogService.ShowDialog(
                this,
                string.Empty,
                _headerText,
                new WindowsManagerOptions
                {
                    STANDARD_FORM = false,
                    Buttons = DialogButtons.OKCancel,
                    OnlyCloseButton = true,
                    OkButtonCaption = string.Empty,
                    CancelButtonCaption = CommonLocalization.DefaultCancelButtonCaption,
                    ShowMaximizeMinimizeBoxes = false,
                    IsResizable = false,
                    ShowCloseButton = false,
                    ShowButtonSeparators = false,
                    ButtonsAlignment = DialogButtonsAlignment.Right,
                    FormWidth = 420
                });

            return Result;
        }
        finally
        {
            // Disposed whether ShowDialog returns or throws.
            _cts.Dispose();
        }
    }

    private async Task RunAsync()
    {
        // An OperationCanceledException is ignored only when _cts was cancelled. One from any
        // other source falls through to the general catch and is stored as Error.
        try
        {
            Result = await _import(_cts.Token);
            CloseDialog();
        }
        catch (OperationCanceledException) when (_cts.IsCancellationRequested)
        {
        }
        catch (Exception ex)
        {
            Error = ex;
            CloseDialog();
        }
    }

    private void CloseDialog()
    {
        // Posted to the main-thread scheduler because RunAsync may resume on another thread after
        // the await.
        Scheduler.Schedule(RxApp.MainThreadScheduler, () => OkCommand.Execute().Subscribe());
    }
}
