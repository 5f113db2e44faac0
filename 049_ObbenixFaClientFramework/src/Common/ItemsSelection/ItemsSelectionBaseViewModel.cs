/*
 * Runs a dialog for picking a subset of loaded items, kept in sync with two entries of a parent
 * report's options: an id array and an "all" flag. LoadCommand fetches the items and hooks each
 * item's SelectedChanged. Whenever Items or SelectedIds change, RestoreSelection writes item
 * states from SelectAllItems and SelectedIds. User clicks are throttled through SelectionChanged
 * to recompute SelectedItems, and changing SelectAllItems reapplies the selection and signals
 * Refreshed. IsSelectedLocked silences these reactions while the code itself writes item states.
 * Ok writes the result back to the options, and Cancel reloads it from them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using System.Reactive.Threading.Tasks;
using System.Threading;
using System.Threading.Tasks;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using Obbenix.Fa.Client.Framework.DI;
using Obbenix.Fa.Client.Framework.Framework.Helpers;
using Obbenix.Fa.Client.Framework.Presentation.BaseClasses;
using Obbenix.Fa.Client.Framework.Presentation.Common.Localization;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Base;

namespace Obbenix.Fa.Client.Framework.Common.ItemsSelection;

public interface ISelectableItem<TId> where TId : notnull
{
    TId ItemId { get; }
    bool? Selected { get; set; }
    event EventHandler SelectedChanged;
}

/// <summary>
/// IsSelected was a default interface member, which .NET Framework's runtime does not support.
/// </summary>
public static class SelectableItemExtensions
{
    extension<TId>(ISelectableItem<TId> item) where TId : notnull
    {
        // Treats null (indeterminate) as not selected.
        public bool IsSelected => item.Selected.GetValueOrDefault();
    }
}

public abstract class ItemsSelectionBaseViewModel<TItem, TId> : InitializedViewModel, IDialogViewModel
    where TItem : ISelectableItem<TId>
    where TId : notnull
{
    private Func<CancellationToken, Task<IEnumerable<TItem>>> _getItemsFunc;

    protected abstract string ItemsIdPropertyName { get; }
    protected abstract string AllItemsPropertyName { get; }

    /// <summary>
    /// True while the view model itself writes item states. It starts true, so item events and
    /// SelectAllItems changes before the first RestoreSelection are ignored.
    /// </summary>
    private bool IsSelectedLocked { get; set; } = true;

    /// <summary>
    /// Emits after a SelectAllItems change has been applied to every item.
    /// </summary>
    public Subject<Unit> Refreshed = new();
    /// <summary>
    /// Fed by item SelectedChanged events only while unlocked; the throttled subscription below
    /// consumes it.
    /// </summary>
    private Subject<Unit> SelectionChanged = new();

    public ReactiveCommand<Unit, Unit> LoadCommand { get; }
    public ReactiveCommand<Unit, bool> OkCommand { get; }
    public ReactiveCommand<Unit, bool> CancelCommand { get; }

    [Reactive] public string SubTitle { get; set; }

    [Reactive] public TItem[] Items { get; protected set; }
    [Reactive] public TItem[] SelectedItems { get; protected set; }

    [Reactive] public bool SelectAllItems { get; set; }

    [Reactive] public HashSet<TId> SelectedIds { get; set; }

    public bool CloseOnOuterClick => false;

    public ReactiveCommand<Unit, Unit> ShowDialogCommand { get; protected set; }

    [Reactive] public string ValuesText { get; set; }

    protected ItemsSelectionBaseViewModel(BaseReportOptionsViewModel parentModel, Func<CancellationToken, Task<IEnumerable<TItem>>> getItemsFunc)
    {
        ValuesText = string.Empty;
        SubTitle = "";
        Items = Array.Empty<TItem>();
        SelectedItems = Array.Empty<TItem>();
        SelectedIds = new HashSet<TId>();

        _getItemsFunc = getItemsFunc;

        LoadCommand = ReactiveCommand.CreateFromTask(async () =>
                                                     {
                                                         var items = await _getItemsFunc(CancellationToken);
                                                         foreach (var item in items)
                                                             item.SelectedChanged += ItemSelectedChanged;
                                                         // Setting Items fires the Items/SelectedIds
                                                         // subscription, which applies the current options to
                                                         // the new items.
                                                         Items = items.ToArray();
                                                         Initialized = true;
                                                     })
                          .HandleExceptions(this);

        // Write back the final selection into the parent report options and close this view model.
        OkCommand = ReactiveCommand.Create(() =>
                                           {
                                               // Example: 5 of 5 selected stores true and an empty
                                               // id array; 3 of 5 stores false and those three ids.
                                               SelectAllItems = SelectedItems.Length == Items.Length;
                                               SelectedIds = Items.Where(x => x.IsSelected)
                                                                  .Select(x => x.ItemId)
                                                                  .ToHashSet();

                                               parentModel.Options[AllItemsPropertyName] = SelectAllItems;

                                               if (SelectAllItems)
                                                   parentModel.Options[ItemsIdPropertyName] = Array.Empty<TId>();
                                               else
                                                   parentModel.Options[ItemsIdPropertyName] = SelectedIds.ToArray();

                                               this.CloseViewModel();
                                               return true;
                                           });

        // Cancel just backs out: restore the previously stored "all"/ids options and close without applying.
        CancelCommand = ReactiveCommand.Create(() =>
                                               {
                                                   // The cast requires the "all" option to hold a bool.
                                                   // A missing or null id option leaves an empty
                                                   // SelectedIds.
                                                   SelectAllItems = (bool)parentModel.Options[AllItemsPropertyName];
                                                   parentModel.Options.TryGetOption(ItemsIdPropertyName, out TId[] ids);
                                                   SelectedIds = ids != null ? ids.ToHashSet() : new HashSet<TId>();

                                                   this.CloseViewModel();
                                                   return true;
                                               });

        ShowDialogCommand = ReactiveCommand.CreateFromTask(async () => { await parentModel.ShowModalSettings(this); });

        // Option changes made elsewhere flow into SelectedIds and SelectAllItems; a null id array
        // becomes an empty set.
        parentModel.Options.WhenAnyValue<TId[]>(ItemsIdPropertyName, true)
                   .Subscribe(x => SelectedIds = x != null ? x.ToHashSet() : new HashSet<TId>())
                   .DisposeWith(Disposables);

        parentModel.Options.WhenAnyValue<bool>(AllItemsPropertyName, true)
                   .Subscribe(x => SelectAllItems = x)
                   .DisposeWith(Disposables);

        // The all-selected text takes precedence over the count. Otherwise zero gives the none
        // text and, for example, 3 gives the count text formatted with 3.
        this.WhenAnyValue(x => x.SelectedItems, x => x.SelectAllItems)
            .Subscribe(x =>
                       {
                           var selectAll = x.Item2;
                           var selectedItemCount = GetSelectedItemCount(x.Item1);

                           ValuesText = selectAll
                                            ? CommonLocalization.ItemsSelection_AllSelected
                                            : selectedItemCount == 0
                                                ? CommonLocalization.ItemsSelection_NoneSelected
                                                : string.Format(CommonLocalization.ItemsSelection_CountSelected, selectedItemCount);
                       })
            .DisposeWith(Disposables);


        // Throttling merges a burst of item changes, such as one click touching many items, into
        // one recompute 100 ms after the last change, run on the UI thread.
        SelectionChanged.Throttle(TimeSpan.FromMilliseconds(100))
                        .ObserveOn(RxApp.MainThreadScheduler)
                        .Subscribe(_ =>
                                   {
                                       if (!IsSelectedLocked)
                                       {
                                           // Locking here makes the SelectAllItems change below
                                           // fail the unlocked filter of the SelectAllItems
                                           // subscription, so clearing the flag does not re-check
                                           // or restore the items.
                                           IsSelectedLocked = true;

                                           SelectedItems = GetSelectedItems();

                                           // Example: with 5 items, unchecking one leaves 4, so
                                           // the all flag drops; checking all of them does not set
                                           // it.
                                           if (SelectedItems.Length != Items.Length)
                                               SelectAllItems = false;


                                           IsSelectedLocked = false;
                                       }
                                   })
                        .DisposeWith(Disposables);



        // Skip(1) drops the value WhenAnyValue emits on subscription. Changes made while locked or
        // before items exist are filtered out before the throttle.
        this.WhenAnyValue(x => x.SelectAllItems)
            .Skip(1)
            .Where(_ => !IsSelectedLocked && Items.Length > 0)
            .Throttle(TimeSpan.FromMilliseconds(100))
            .ObserveOn(RxApp.MainThreadScheduler)
            .Subscribe(_ =>
                       {
                           RestoreSelection();
                           Refreshed.OnNext(Unit.Default);
                       })
            .DisposeWith(Disposables);


        // Reapplies the selection when items load or the ids change, but only once there is at
        // least one item.
        this.WhenAnyValue(x => x.Items, x => x.SelectedIds)
            .Where(x => x.Item1.Length > 0)
            .Subscribe(_ => RestoreSelection())
            .DisposeWith(Disposables);





        // Loading starts through the init command, and the subscription ends when the view model
        // is disposed.
        this.ExecInitCommand(LoadCommand)
            .DisposeWith(Disposables);
    }

    /// <summary>
    /// Feeds the summary text; subclasses can count differently from the array length.
    /// </summary>
    protected virtual int GetSelectedItemCount(TItem[] selectedItems)
    {
        return selectedItems.Length;
    }

    /// <summary>
    /// Called after item states are written but still under the lock and before SelectedItems is
    /// recomputed, so state changed here is counted and queues no SelectionChanged.
    /// </summary>
    protected virtual void OnSelectionRestored()
    {

    }

    /// <summary>
    /// The lock keeps the item events raised by these writes from reaching SelectionChanged.
    /// </summary>
    private void RestoreSelection()
    {
        IsSelectedLocked = true;

        // Example: SelectAllItems false and SelectedIds {2,5} checks items 2 and 5 and unchecks
        // the rest; SelectAllItems true checks every item.
        foreach (var item in Items)
            item.Selected = SelectAllItems || SelectedIds.Contains(item.ItemId);

        OnSelectionRestored();

        SelectedItems = GetSelectedItems();
        IsSelectedLocked = false;
    }

    protected override void OnDisposing()
    {
        base.OnDisposing();

        // Detaches the handlers LoadCommand attached to each loaded item.
        foreach (var item in Items)
            item.SelectedChanged -= ItemSelectedChanged;
    }

    private void ItemSelectedChanged(object sender, EventArgs e)
    {
        // Events raised while the view model writes item states are dropped.
        if (!IsSelectedLocked)
            SelectionChanged.OnNext(Unit.Default);
    }


    protected override void OnWhenActivated(CompositeDisposable disposables)
    {
        base.OnWhenActivated(disposables);
    }

    private TItem[] GetSelectedItems()
    {
        // Indeterminate items count as unselected through IsSelected.
        return Items.Where(i => i.IsSelected).ToArray();
    }


}
