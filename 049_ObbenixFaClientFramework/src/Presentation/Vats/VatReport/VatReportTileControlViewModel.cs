/*
 * Backs a tile that lists VAT report items and forwards its toolbar actions to whichever item is
 * selected. When Items is replaced with a non-empty list, the first item marked active becomes the
 * selection. Each command then checks that a selection exists and awaits the matching command on
 * that item. Lock and unlock can run only while their permission observables allow it, every
 * command is wrapped by HandleExceptions, and the items are disposed along with this view model.
 */
using System;
using System.Reactive;
using System.Reactive.Linq;
using System.Reactive.Disposables;
using System.Collections.Generic;
using System.Linq;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using Obbenix.Fa.Client.Framework.Framework;
using Obbenix.Fa.Client.Framework.Framework.Helpers;
using Obbenix.Fa.Client.Framework.Presentation.BaseClasses;

namespace Obbenix.Fa.Client.Framework.Presentation.Vats.VatReport;

public class VatReportTileControlViewModel : InitializedViewModel
{
    [Reactive]
    public IReadOnlyList<VatReportTileItemViewModel> Items { get; set; } =
        Array.Empty<VatReportTileItemViewModel>();

    [Reactive]
    public VatReportTileItemViewModel? SelectedItem { get; set; }

    public ReactiveCommand<Unit, Unit> OpenCommand { get; }

    public ReactiveCommand<Unit, Unit> MoreCommand { get; }

    public ReactiveCommand<Unit, Unit> LockCommand { get; }

    public ReactiveCommand<Unit, Unit> UnlockCommand { get; }

    public ReactiveCommand<Unit, Unit> DeleteCommand { get; }

    public ReactiveCommand<IFileDialogService, Unit> ExportCommand { get; }

    public ReactiveCommand<Unit, Unit> CreateCompoundTransactionCommand { get; }

	public ReactiveCommand<Unit, Unit> CreatePayableInvoiceCommand { get; }

    public VatReportTileControlViewModel()
    {
        // Empty lists are filtered out, so assigning an empty Items keeps the previous
        // SelectedItem; a non-empty list with no active item sets SelectedItem to null.
        this.WhenAnyValue(x => x.Items)
            .Where(x => x.Any())
            .Subscribe(x => SelectedItem = x.FirstOrDefault(item => item.IsActive))
            .DisposeWith(_disposables);

        OpenCommand = ReactiveCommand
            .CreateFromTask(async () =>
            {
                // With no selection this throws inside the task, which faults this command's
                // execution instead of calling into a missing item.
                ArgumentNullException.ThrowIfNull(SelectedItem);
                await SelectedItem.ShowCommand.Execute();
            })
            .HandleExceptions(this);

        MoreCommand = ReactiveCommand
            .CreateFromTask(async () =>
            {
                ArgumentNullException.ThrowIfNull(SelectedItem);
                await SelectedItem.MoreCommand.Execute();
            })
            .HandleExceptions(this);

        // The second argument is the can-execute observable, so the command stays disabled until
        // the observable returned by ObservableHasPermissionFor for this key yields true.
        LockCommand = ReactiveCommand
            .CreateFromTask(async () =>
            {
                ArgumentNullException.ThrowIfNull(SelectedItem);
                await SelectedItem.LockCommand.Execute();
            },
              ObservableHasPermissionFor("vat.report.lock"))
            .HandleExceptions(this);

        // Unlock uses its own permission key, so a user may be able to lock without being able to
        // unlock.
        UnlockCommand = ReactiveCommand
            .CreateFromTask(async () =>
            {
                ArgumentNullException.ThrowIfNull(SelectedItem);
                await SelectedItem.UnlockCommand.Execute();
            },
                ObservableHasPermissionFor("vat.report.unlock"))
            .HandleExceptions(this);

        DeleteCommand = ReactiveCommand
            .CreateFromTask(async () =>
            {
                ArgumentNullException.ThrowIfNull(SelectedItem);
                await SelectedItem.DeleteTransactionCommand.Execute();
            })
            .HandleExceptions(this);

        // The dialog service given to Execute is handed straight to the item's export command; the
        // explicit Unit.Default return is needed by this typed overload.
        ExportCommand = ReactiveCommand
            .CreateFromTask<IFileDialogService, Unit>(async dialog =>
            {
                ArgumentNullException.ThrowIfNull(SelectedItem);
                await SelectedItem.ExportCommand.Execute(dialog);
				return Unit.Default;
            })
            .HandleExceptions(this);

		CreateCompoundTransactionCommand = ReactiveCommand
			.CreateFromTask(async () =>
			{
				ArgumentNullException.ThrowIfNull(SelectedItem);
				await SelectedItem.CreateCompoundTransactionCommand.Execute();
			})
			.HandleExceptions(this);

		CreatePayableInvoiceCommand = ReactiveCommand
			.CreateFromTask(async () =>
			{
				ArgumentNullException.ThrowIfNull(SelectedItem);
				await SelectedItem.CreatePayableInvoiceCommand.Execute();
			})
			.HandleExceptions(this);
	}

    /// <summary>
    /// Base cleanup runs first, then each item in the current Items list is disposed.
    /// </summary>
    protected override void OnDisposing()
    {
        base.OnDisposing();

        foreach (var item in Items)
            item.Dispose();
    }
}
