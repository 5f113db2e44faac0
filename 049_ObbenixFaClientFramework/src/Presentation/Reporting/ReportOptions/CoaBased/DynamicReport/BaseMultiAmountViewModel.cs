/*
 * Keeps an ordered list of amount column view models for a dynamic report. Each column stores its
 * settings in the shared Options store under keys made of a prefix and the column's 1-based
 * position. The add, edit, move, delete and clear commands keep those numbered keys in step with
 * the list order, renumbering or swapping key sets as columns shift. MergeFromDictionary rebuilds
 * the list from the stored columnTypeN options, and a list-change handler limits the list to
 * twelve columns. Subclasses supply the concrete column types and the commands that add them.
 */
using System.ComponentModel;
using System.Reactive;
using System.Reactive.Disposables;
using System.Runtime.InteropServices;
using System.Windows.Input;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using Obbenix.Fa.Client.Framework.DI;
using Obbenix.Fa.Client.Framework.Framework.Dialogs;
using Obbenix.Fa.Client.Framework.Framework.Helpers;
using Obbenix.Fa.Client.Framework.Framework.LegacyServices.DataViews.DataViewTypes;
using Obbenix.Fa.Client.Framework.Presentation.BaseClasses;
using Obbenix.Fa.Client.Framework.Presentation.Common.Localization;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.Localization;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Base.Common;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.CoaBased.DynamicReport.Amounts;

namespace Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.CoaBased.DynamicReport;

/// <summary>
/// Pairs a display label with the command that adds one kind of column, as returned by
/// GetColumnCommandInfos.
/// </summary>
public record AddColumnCommandInfo(string Name, ICommand Command);

public abstract class BaseMultiAmountViewModel : CoaReportOptionsViewModel
{
    public abstract IReadOnlyList<AddColumnCommandInfo> GetColumnCommandInfos();

    /// <summary>
    /// Create specific amount vm by <see cref="ColumnType"/>
    /// </summary>
    protected abstract BaseAmountViewModel CreateAmountByType(ColumnType type, int index);

    public ReactiveCommand<BaseAmountViewModel, Unit> EditCommand { get; }
    public ReactiveCommand<BaseAmountViewModel, Unit> DeleteCommand { get; }
    public ReactiveCommand<BaseAmountViewModel, Unit> MoveUpCommand { get; }
    public ReactiveCommand<BaseAmountViewModel, Unit> MoveDownCommand { get; }
    public ReactiveCommand<Unit, Unit> RemoveAllCommand { get; }

    /// <summary>
    /// Order matters here: the item at 0-based position i owns the option keys ending in i + 1, so
    /// every reorder or removal must be matched by moving keys in Options.
    /// </summary>
    public BindingList<BaseAmountViewModel> AmountValues { get; }

    /// <summary>
    /// Recomputed on every list change and true while fewer than 12 columns exist.
    /// </summary>
    [Reactive]
    public bool CanAddedAmounts { get; private set; }

    public override DataViewType DataViewType => DataViewType.Posting;

    public BaseMultiAmountViewModel()
    {
        AmountValues = new BindingList<BaseAmountViewModel>();

        CanAddedAmounts = true;
        // Subscribed before any item is added, so the limit is also checked for columns loaded by
        // MergeFromDictionary.
        AmountValues.ListChanged += AmountValuesOnListChanged;

        RemoveAllCommand = ReactiveCommand.Create(() =>
        {
            // An empty list returns at once, without showing the confirmation dialog.
            if (AmountValues.Count == 0)
            {
                return;
            }

            var dlg = new CustomDialogViewModel(this.GetRequiredService<IDialogService>());
            if (!dlg.Show(string.Empty,
                    ReportingLocalization.Remove_previously_added_items,
                    string.Empty,
                    CommonLocalization.DeleteOkButtonCaption,
                    CommonLocalization.DefaultCancelButtonCaption,
                    string.Empty,
                    false,
                    false
                ))
            {
                return;
            }

            // Keys are removed by each item's 1-based position before the list is cleared, because
            // those positions no longer exist once the list is empty.
            for (var i = 0; i < AmountValues.Count; i++)
            {
                RemoveOptions(AmountValues[i], i + 1);
                AmountValues[i].Dispose();
            }

            AmountValues.Clear();
        });

        MoveUpCommand = ReactiveCommand.Create((BaseAmountViewModel vm) =>
        {
            var index = AmountValues.IndexOf(vm);
            // The neighbour at index - 1 must exist, and CanMoveUp gives the positions where it
            // does; MoveDownCommand likewise relies on index + 1.
            MoveModels(vm, AmountValues[index - 1]);
        }).HandleExceptions(this);

        MoveDownCommand = ReactiveCommand.Create((BaseAmountViewModel vm) =>
        {
            var index = AmountValues.IndexOf(vm);
            MoveModels(vm, AmountValues[index + 1]);
        }).HandleExceptions(this);

        EditCommand = ReactiveCommand.CreateFromTask(async (BaseAmountViewModel vm) =>
        {
            var isOK = false;
            // A snapshot of all options is taken before the dialog opens, so a cancelled edit can
            // be rolled back.
            var backup = ToDictionary();
            IDisposable? subscription = null;
            // isOK becomes true only if OK is pressed while the modal is open. The subscription
            // disposes itself after the first press and is also tied to the column's Disposables.
            subscription = vm.OkCommand.Subscribe(_ =>
            {
                isOK = true;
                subscription?.Dispose();
            }).DisposeWith(vm.Disposables);

            await this.ShowModalSettings(vm);

            // Cancel, restore model
            if (!isOK)
            {
                OnRestoreValues(backup);
            }
        });

        // Deletes the column, disposes it and renumbers the keys of every column after it.
        DeleteCommand = ReactiveCommand.Create((BaseAmountViewModel x) => { DeleteOptions(x, true); });
    }

    /// <summary>
    /// Appends this report's defaults to the base options: zero groups and zero counter results are
    /// included, zero accounts and empty items are excluded, and account code and percentage are
    /// shown.
    /// </summary>
    protected override IEnumerable<CommonOption> BuildCommonOptions() => base.BuildCommonOptions().Concat(
    [
        SetCommonOption(CommonOption.inclZeroGroup, true),
        SetCommonOption(CommonOption.inclZeroCounterResult, true),
        SetCommonOption(CommonOption.inclZeroAccount, false),

        SetCommonOption(CommonOption.showAccountCode, true),
        SetCommonOption(CommonOption.showAccPercentage, true),
        SetCommonOption(CommonOption.inclEmptyItem, false),
    ]);

    /// <summary>
    /// Clears the column list first, then lets the base class restore the option values from the
    /// snapshot.
    /// </summary>
    protected override void OnRestoreValues(IDictionary<string, object> backupValues)
    {
        AmountValues.Clear();
        base.OnRestoreValues(backupValues);
    }

    /// <summary>
    /// Moves vm1 to vm2's position and shifts the columns in between. Example with [A,B,C] and
    /// MoveModels(A,B): the range is 0..1 and toBottom is 1. A's keys from slot 1 and B's keys from
    /// slot 2 are saved and removed. Removing A gives [B,C], and inserting A at IndexOf(B)+1 = 1
    /// gives [B,A,C]. A's values are then written to slot 2 and B's to slot 1.
    /// </summary>
    public void MoveModels(BaseAmountViewModel vm1, BaseAmountViewModel vm2)
    {
        if (vm1 == vm2)
        {
            return;
        }

        var toBottom = 1;

        var fromIndex = AmountValues.IndexOf(vm1);
        var toIndex = AmountValues.IndexOf(vm2);

        // When moving upward, the range bounds are swapped and vm1 is inserted before vm2 instead
        // of after it.
        if (fromIndex > toIndex)
        {
            (fromIndex, toIndex) = (toIndex, fromIndex);
            toBottom = 0;
        }

        // Values are saved per model rather than per slot, so each can be written back to
        // whichever slot its model lands in.
        var changeValues = new Dictionary<BaseAmountViewModel, Dictionary<string, object>>();

        for (var index = fromIndex; index <= toIndex; index++)
        {
            var amount = AmountValues[index];
            var opts = new Dictionary<string, object>();

            changeValues[amount] = opts;

            foreach (var prefix in amount.GetOptionNamePrefixes())
            {
                var optionKey = $"{prefix}{index + 1}";
                opts[prefix] = Options[optionKey];
                Options.RemoveOption(optionKey);
            }
        }

        AmountValues.Remove(vm1);
        AmountValues.Insert(AmountValues.IndexOf(vm2) + toBottom, vm1);

        foreach (var amount in changeValues.Keys)
        {
            var opts = changeValues[amount];
            var index = AmountValues.IndexOf(amount) + 1;

            foreach (var prefix in amount.GetOptionNamePrefixes())
            {
                Options[$"{prefix}{index}"] = opts[prefix];
            }
        }
    }

    public override void MergeFromDictionary(IDictionary<string, object> dict)
    {
        base.MergeFromDictionary(dict);

        AmountValues.Clear();

        _ = Context.CurrentFiscalYear;

        // Columns are read from slot 1 upward and reading stops at the first slot with no
        // columnType key, so a gap ends the list; at most 99 columns are read.
        for (var i = 1; i < 100; i++)
        {
            if (!Options.ContainsOption($"columnType{i}"))
            {
                break;
            }

            // First throws if no ColumnType has the stored Id.
            var columnType = ColumnType.AllTypes
                .Where(x => x.Id == (int)Options[$"columnType{i}"])
                .First();

            var vm = CreateAmountByType(columnType, i);
            vm.AssignOptions();
            // Each loaded column is disposed together with this view model, through its
            // Disposables.
            vm.AutoDisposed = false;
            vm.DisposeWith(Disposables);

            AmountValues.Add(vm);
        }
    }

    /// <summary>
    /// Shows a new column modally and appends it to AmountValues only when its OK command fires.
    /// The factory is expected to use the next free slot, AmountValues.Count + 1. A cancelled
    /// column is never added but still stays in Disposables.
    /// </summary>
    protected async Task AddNewViewModel(Func<BaseAmountViewModel> vmFactory)
    {
        var viewModel = this.CreateViewModel(vmFactory);
        viewModel.AutoDisposed = false;
        viewModel.DisposeWith(Disposables);

        IDisposable? sub = null;
        sub = viewModel.OkCommand.Subscribe(_ =>
        {
            AmountValues.Add(viewModel);
            sub?.Dispose();
        });


        await this.ShowModalSettings(viewModel);
    }

    /// <summary>
    /// Removes the column's keys, removes it from the list and shifts each later column's keys down
    /// by one slot. Example with [A,B,C,D], deleting B: the slot 2 keys are removed, then C moves
    /// from slot 3 to 2 and D from slot 4 to 3. Working in ascending order means each target slot
    /// is already empty.
    /// </summary>
    private void DeleteOptions(BaseAmountViewModel baseAmount, bool dispose)
    {
        var index = AmountValues.IndexOf(baseAmount);

        RemoveOptions(baseAmount, index + 1);
        AmountValues.RemoveAt(index);

        if (dispose)
        {
            baseAmount.Dispose();
        }

        for (var i = index; i < AmountValues.Count; i++)
        {
            ChangeOptions(AmountValues[i], i + 2);
        }
    }

    private void RemoveOptions(BaseAmountViewModel baseAmount, int index)
    {
        foreach (var prefix in baseAmount.GetOptionNamePrefixes())
        {
            Options.RemoveOption($"{prefix}{index}");
        }
    }

    /// <summary>
    /// Moves a column's keys from slot index to slot index - 1 and removes the old keys.
    /// </summary>
    private void ChangeOptions(BaseAmountViewModel baseAmount, int index)
    {
        foreach (var prefix in baseAmount.GetOptionNamePrefixes())
        {
            Options[$"{prefix}{index - 1}"] = Options[$"{prefix}{index}"];
            Options.RemoveOption($"{prefix}{index}");
        }
    }

    /// <summary>
    /// Both are true only when a neighbour exists in that direction, which matches the index - 1
    /// and index + 1 lookups in the move commands.
    /// </summary>
    public bool CanMoveUp(int index) => index > 0 && index < AmountValues.Count;
    public bool CanMoveDown(int index) => index >= 0 && index < AmountValues.Count - 1;

    private void AmountValuesOnListChanged(object? s, ListChangedEventArgs e)
    {
        CanAddedAmounts = AmountValues.Count < 12;
    }
}
