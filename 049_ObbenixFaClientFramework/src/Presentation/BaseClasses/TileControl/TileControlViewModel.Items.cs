/*
 * Tile list view model that keeps an Items array and one ActiveItem that must be contained in that
 * array. Insert, move and delete each build a new list, clear ActiveItem, replace Items and then
 * select an item, so listeners see a fresh property change. Display options are loaded from the
 * state manager on activation and saved on disposal. Per-item changes are pushed through
 * ItemChangedObservable.
 */
using System.Reactive.Disposables;
using System.Reactive.Subjects;
using Obbenix.Fa.Client.Framework.Framework.Helpers;
using Obbenix.Fa.Client.Framework.Framework.StateManagement;
using Obbenix.Fa.Client.Framework.Presentation.Common;

namespace Obbenix.Fa.Client.Framework.Presentation.BaseClasses.TileControl;

public class TileControlViewModel : InitializedViewModel
{
    private IStateManager StateManager => this.GetRequiredService<IStateManager>();

    private readonly ISubject<TileControlItemViewModel> _itemChangedObservable = new Subject<TileControlItemViewModel>();
    /// <summary>
    /// When OwnsItems is true, OnDisposing disposes these items and then empties the array.
    /// </summary>
    private TileControlItemViewModel[] _previousItems = [];

    #region Commands

    public ReactiveCommand<Unit, Unit> OpenCommand { get; }
    public ReactiveCommand<Unit, Unit> FavoritesCommand { get; set; }
    public ReactiveCommand<bool, bool> MoreCommand { get; }
    public ReactiveCommand<Unit, Unit> DeleteCommand { get; }
    public ReactiveCommand<Unit, Unit> RefreshCommand { get; }
    public ReactiveCommand<(int index, TileControlItemViewModel item), int> InsertItemCommand { get; }
    public ReactiveCommand<(int index, TileControlItemViewModel item), int> MoveItemCommand { get; }
    public ReactiveCommand<(int index, TileControlItemViewModel item), int> DeleteItemCommand { get; }
    public ReactiveCommand<TileControlItemViewModel, Unit> SetActiveItemCommand { get; }

    public ReactiveCommand<Unit, Unit> SelectActionCommand { get; }
    public ReactiveCommand<Unit, Unit> UnselectActionCommand { get; }
    public ReactiveCommand<Unit, Unit> ToggleSelectedActionCommand { get; }

    #endregion

    #region Properties

    [Reactive]
    public TileControlItemViewModel[] Items { get; set; }

    [Reactive]
    public TileControlItemViewModel? ActiveItem { get; set; }

    public bool UseDragAndDropBehaviorManager { get; set; } = false;
    public bool OwnsItems { get; set; } = true;
    public bool OpenOnlyOnDoubleClick { get; set; } = false;
    public bool IgnoreSavedDisplayOptions { get; set; } = false;

    [Reactive]
    public virtual bool ShowDescription { get; set; }

    [Reactive]
    public virtual bool ShowGrouping { get; set; }

    public virtual bool UseSorting { get; set; } = false;

    public DragAndDropBehaviorTypes DragAndDropBehavior { get; set; } = DragAndDropBehaviorTypes.None;

    [Reactive]
    public bool HasMore { get; set; } = false;

    [Reactive]
    public bool HasFavorite { get; set; } = false;
    public bool DragDropAccessed { get; set; }

    #endregion

    public IObservable<TileControlItemViewModel> ItemChangedObservable => _itemChangedObservable;

    protected virtual void OnOpenCommand() { }
    protected virtual void OnFavoritesCommand() { }

    protected virtual bool OnMoreCommand(bool isClick)
    {
        return isClick;
    }

    protected virtual void OnDeleteCommand() { }
    protected virtual void OnRefreshCommand() { }

    /// <summary>
    /// List.Insert throws when index is greater than the item count. The new item becomes active
    /// and index is returned.
    /// </summary>
    protected virtual int OnInsertItemCommand(int index, TileControlItemViewModel item)
    {
        var list = Items.ToList();
        list.Insert(index, item);
        SetActiveItem(null);
        Items = list.ToArray();
        SetActiveItem(item);
        return index;
    }

    /// <summary>
    /// Returns -1 when the item is not in Items. Moving A from [A,B,C,D] to index 3 removes A,
    /// shifts the target to 2 and gives [B,C,A,D], returning 2.
    /// </summary>
    protected virtual int OnMoveItemCommand(int index, TileControlItemViewModel item)
    {
        var list = Items.ToList();
        var prevIndex = list.IndexOf(item);
        if (prevIndex < 0)
        {
            return -1;
        }

        list.RemoveAt(prevIndex);

        var placeholderIndex = index;
        if (prevIndex < index)
        {
            placeholderIndex--;
        }

        // The target is clamped to the list bounds after the removal.
        if (placeholderIndex < 0)
        {
            placeholderIndex = 0;
        }

        if (placeholderIndex > list.Count)
        {
            placeholderIndex = list.Count - 1;
        }

        list.Insert(placeholderIndex, item);

        // selected item might have been deleted and reinserted (e.g. dragged and dropped)
        // it is necessary to set it to null first, so the new object selected will raise a PropertyChanged event
        SetActiveItem(null);

        Items = list.ToArray();

        var activeItem = placeholderIndex < 0 ? null : list[placeholderIndex];

        if (activeItem != null)
        {
            SetActiveItem(activeItem);
        }

        return placeholderIndex;
    }

    /// <summary>
    /// If index points at this exact instance, that slot is removed and the item now in that slot
    /// becomes active, or the last item when the end was removed. For example, deleting C at 2 from
    /// [A,B,C] gives [A,B] with B active. Otherwise the item is removed by equality and the last
    /// item becomes active only when more than one remains.
    /// </summary>
    protected virtual int OnDeleteItemCommand(int index, TileControlItemViewModel item)
    {
        var list = Items.ToList();

        int newIndex;

        if (index >= 0 && index < list.Count && ReferenceEquals(list[index], item))
        {
            list.RemoveAt(index);
            newIndex = index < list.Count ? index : list.Count - 1;
        }
        else
        {
            list.Remove(item);
            newIndex = list.Count > 1 ? list.Count - 1 : -1;
        }

        SetActiveItem(null);
        Items = list.ToArray();

        var activeItem = newIndex < 0 ? null : list[newIndex];

        if (activeItem != null)
        {
            SetActiveItem(activeItem);
        }

        return newIndex;
    }

    /// <summary>
    /// Copies the current flags into a new options view model and writes its later changes back
    /// here. AllowGrouping follows UseSorting, and both subscriptions end when the options view
    /// model's disposables are disposed.
    /// </summary>
    public virtual TileControlDisplayOptionsViewModel CreateDisplayOptionsViewModel()
    {
        var vm = this.CreateViewModel(() => new TileControlDisplayOptionsViewModel());
        vm.ShowDescription = ShowDescription;
        vm.ShowGrouping = ShowGrouping;
        vm.AllowGrouping = UseSorting;
        vm.WhenAnyValue(x => x.ShowGrouping).Subscribe(x => ShowGrouping = x).DisposeWith(vm.Disposables);
        vm.WhenAnyValue(x => x.ShowDescription).Subscribe(x => ShowDescription = x).DisposeWith(vm.Disposables);

        return vm;
    }

    protected override void OnWhenActivated(CompositeDisposable disposables)
    {
        // Saved values are loaded before base activation runs, unless IgnoreSavedDisplayOptions is
        // set.
        if (!IgnoreSavedDisplayOptions)
        {
            StateManager.LoadProperties(this,
                x => x.ShowDescription,
                x => x.ShowGrouping);
        }

        base.OnWhenActivated(disposables);
    }

    protected override void OnDisposing()
    {
        // The display flags are saved whether or not IgnoreSavedDisplayOptions is set.
        StateManager.SaveProperties(this,
            x => x.ShowDescription,
            x => x.ShowGrouping);

        if (this.OwnsItems)
        {
            foreach (var item in this._previousItems)
            {
                item.Dispose();
            }
        }
        this._previousItems = [];

        base.OnDisposing();
    }

    /// <summary>
    /// Null clears the selection. Any other item is accepted only if Items contains it, otherwise
    /// the selection is cleared.
    /// </summary>
    private void SetActiveItem(TileControlItemViewModel? item)
    {
        if (ActiveItem == item)
        {
            return;
        }

        if (item == null)
        {
            ActiveItem = null;
            return;
        }

        if (ActiveItem != item)
        {
            if (Items.Contains(item))
            {
                ActiveItem = item;
            }
            else
            {
                ActiveItem = null;
            }
        }
    }

    /// <summary>
    /// Null items give an empty array. Without an explicit active item, the current one is kept
    /// only if it is still contained in the new array.
    /// </summary>
    public void FillItems(IEnumerable<TileControlItemViewModel>? items, TileControlItemViewModel? activeItem = null)
    {
        activeItem ??= ActiveItem;

        Items = items?.ToArray() ?? [];
        SetActiveItem(activeItem);
    }

    /// <summary>
    /// Pushes the item to subscribers of ItemChangedObservable.
    /// </summary>
    internal void NotifyItemChanged(TileControlItemViewModel item)
    {
        _itemChangedObservable.OnNext(item);
    }
}
