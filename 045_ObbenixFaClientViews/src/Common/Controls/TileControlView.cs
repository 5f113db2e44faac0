/*
 * Shows a TileControlViewModel's items as HTML-templated tiles in a DevExpress tile view, with a
 * search box and a display-options button. Activation wires reactive subscriptions that keep the
 * view in sync with the view model. Changes to Items rebuild the data source, ShowGrouping and
 * ShowDescription rebuild sorting and grouping, ActiveItem moves the focus, and single item
 * changes refresh one row. Mouse and keyboard input flow the other way into view model commands. A
 * click is recorded on mouse down and confirmed on mouse up, and drag-and-drop is turned into
 * insert or move commands at a computed list index.
 */
using DevExpress.Utils;
using DevExpress.XtraEditors.Customization;
using DevExpress.XtraGrid.Views.Base.ViewInfo;
using DevExpress.XtraGrid.Views.Tile.ViewInfo;
using DevExpress.Utils.Behaviors;
using DevExpress.Utils.DragDrop;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Tile;
using Microsoft.Extensions.DependencyInjection;
using ReactiveUI;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Obbenix.Fa.Client.Framework.Common;
using Obbenix.Fa.Client.Framework.Presentation.BaseClasses.Navigation;
using Obbenix.Fa.Client.Framework.Presentation.BaseClasses.TileControl;
using Obbenix.Fa.Client.Framework.Presentation.Common.TileControl;
using Obbenix.Fa.Client.Framework.Props;
using Obbenix.Fa.Client.Views.Common.Helpers;

namespace Obbenix.Fa.Client.Views.Common.Controls {
    public partial class TileControlView : XtraUserControl, IViewFor<TileControlViewModel>, ISupportInitialize {
        /// <summary>
        /// Set by TileView_KeyDown for navigation keys and reset after every focus change, so only
        /// keyboard-driven focus changes make the focused tile the active item.
        /// </summary>
        private bool _focusedByKeyboard;
        /// <summary>
        /// Set when Left or Right toggled the selection in PreviewKeyDown; the grid KeyDown handler
        /// then swallows that one key press so focus does not also move.
        /// </summary>
        private bool _suppressArrowNavigation;
        /// <summary>
        /// Mouse-down state shared by TileView_HtmlElementMouseUp and GridControl_MouseUp.
        /// Whichever of them runs first clears it, so the other returns early and one press yields
        /// at most one tile click.
        /// </summary>
        private int? _mouseDownRowHandle;
        private string? _mouseDownElementId;
        private bool _mouseDownLeft;
        private Point _mouseDownScreenPosition;
        /// <summary>
        /// Ids of elements in the tile HTML template. Each visible title or subtitle has a
        /// reference twin whose width is compared with it to detect clipped text for tooltips.
        /// </summary>
        private const string NavTitleId = "navTitle";
        private const string NavSubtitleId = "navSubtitle";
        private const string NavTitleRefId = "navTitleRef";
        private const string NavSubtitleRefId = "navSubtitleRef";

        /// <summary>
        /// The untyped IViewFor setter uses 'as', so a value of any other type leaves ViewModel
        /// null.
        /// </summary>
        object? IViewFor.ViewModel { get => ViewModel; set => ViewModel = value as TileControlViewModel; }

        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public TileControlViewModel? ViewModel { get; set; }
        public GridControl GridControl => gridControl;

        public TileView TileView => tileView;

        /// <summary>
        /// Read only when Items changes and each item is wrapped in a TilePresentation, so a change
        /// takes effect on the next rebuild of the data source.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public TileDisplayMode DisplayMode { get; set; }

        /// <summary>
        /// Hides or shows the whole header panel. MovePanelSearch also honours this value when it
        /// moves the search panel back into this control.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public bool ShowSearchControl {
            get => _showSearchControl;
            set {
                _showSearchControl = value;
                panelHeader.Visible = _showSearchControl;
            }
        }
        private bool _showSearchControl = true;

        /// <summary>
        /// Passes straight through to the search control, which filters the grid on Title, SubTitle
        /// and Description as set in the constructor.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string SearchText {
            get => searchControl.Text;
            set => searchControl.Text = value;
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string SearchNullText {
            get => searchControl.Properties.NullValuePrompt;
            set => searchControl.Properties.NullValuePrompt = value;
        }
        /// <summary>
        /// Lazily created backing field; the first call to ContextButtons creates it through the
        /// virtual factory and gives it the shared options.
        /// </summary>
        DevExpress.Utils.ContextItemCollection? contextButtons;
        [
            DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
        ]
        public DevExpress.Utils.ContextItemCollection ContextButtons {
            get {
                // Created once, so the options are attached only at creation. Later changes to
                // ContextButtonOptions affect the same object, because that getter is also lazy.
                if(contextButtons == null) {
                    contextButtons = CreateContextButtons();
                    contextButtons.Options = ContextButtonOptions;
                }
                return contextButtons;
            }

        }

        DevExpress.Utils.ContextItemCollectionOptions? contextButtonOptions;
        [
            DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
            TypeConverter(typeof(ExpandableObjectConverter))
        ]
        public DevExpress.Utils.ContextItemCollectionOptions ContextButtonOptions {
            get {
                if(contextButtonOptions == null) {
                    contextButtonOptions = CreateContextButtonOptions();
                }
                return contextButtonOptions;
            }

        }
        /// <summary>
        /// Shows the designer's ctxKeyword button only on tiles whose model has a non-empty
        /// Keyword. The keyword becomes the tooltip and the caption is cleared, so only the icon
        /// shows. Other context buttons pass through unchanged.
        /// </summary>
        private void TileView_ContextButtonCustomize(object sender, TileViewContextButtonCustomizeEventArgs e) {
            if(e.Item is ContextButton item && item.Name == "ctxKeyword") {
                if(tileView.GetRow(e.RowHandle) is TilePresentation presentation
                    && presentation is not null) {
                    if(!string.IsNullOrEmpty(presentation.Model.Keyword)) {
                        item.ToolTip = presentation.Model.Keyword;
                        item.Caption = string.Empty;
                        e.Item.Visibility = ContextItemVisibility.Visible;
                    }
                    else {
                        e.Item.Visibility = ContextItemVisibility.Hidden;
                    }
                }
            }
        }

        /// <summary>
        /// Virtual factories let a derived view supply its own collection and options. Both are
        /// bound to TileView.
        /// </summary>
        protected virtual ContextItemCollection CreateContextButtons() {
            return new ContextItemCollection(TileView);
        }
        protected virtual ContextItemCollectionOptions CreateContextButtonOptions() {
            return new ContextItemCollectionOptions(TileView);
        }

        /// <summary>
        /// In design mode a one-item sample view model is activated at once, because ReactiveUI
        /// activation does not run in the designer. At run time activation, click tracking,
        /// context-button customisation and the custom category sort are wired. The tooltip handler
        /// is attached in both modes and detached on Dispose.
        /// </summary>
        public TileControlView() {
            InitializeComponent();

            // Rebuilds the bar's links so it holds exactly one link, to btnDisplayOptions.
            // BtnDisplayOptions_ItemClick reads that link's bounds.
            bar.LinksPersistInfo.Clear();
            bar.LinksPersistInfo.Add(new LinkPersistInfo(btnDisplayOptions));

            tileView.AnimateArrival = false;

            // Overrides the designer's "Category" field so tiles group and sort by the category's
            // name text.
            columnCategory.FieldName = "Category.Name";
            columnCategory.SortMode = DevExpress.XtraGrid.ColumnSortMode.DisplayText;

            searchControl.SetSearchFields(nameof(TilePresentation.Title), nameof(TilePresentation.SubTitle), nameof(TilePresentation.Description));

            if(this.IsInDesignMode()) {
                ViewModel = new TileControlViewModel() {
                    Items = [
                        new TileControlItemViewModel(new CategoryItem("Group", "Group"), "Title", "SubTitle", "Description")
                        ]
                };
                OnWhenActivated(ViewModel.Disposables);
            }
            else {
                this.WhenActivated(OnWhenActivated);

                // Handle MouseDoubleClick at the GridControl level instead of the view level
                // This avoids issues with tile position changes invalidating the hit-test
                gridControl.MouseDoubleClick += GridControl_MouseDoubleClick;

                // Confirm single clicks on mouse up
                gridControl.MouseUp += GridControl_MouseUp;

                // handle html element clicks and track the focused row
                tileView.HtmlElementMouseDown += TileView_HtmlElementMouseDown;
                tileView.HtmlElementMouseUp += TileView_HtmlElementMouseUp;

                tileView.ContextButtonCustomize += TileView_ContextButtonCustomize;
                // Custom sort places tiles whose category name equals CategoryItem.Empty's name
                // after all named categories. When both or neither are empty, Handled stays false
                // and the default display-text comparison decides.
                columnCategory.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
                tileView.CustomColumnSort += (_, e) => {
                    if(e.Column.FieldName == columnCategory.FieldName) {
                        var empty = CategoryItem.Empty.Name;
                        var value1IsEmpty = object.Equals(e.Value1, empty);
                        var value2IsEmpty = object.Equals(e.Value2, empty);

                        if(value1IsEmpty && !value2IsEmpty) {
                            e.Result = 1;
                            e.Handled = true;
                            return;
                        }
                        if(!value1IsEmpty && value2IsEmpty) {
                            e.Result = -1;
                            e.Handled = true;
                            return;
                        }

                    }
                };
            }
            toolTipController.GetActiveObjectInfo += OnAccordionToolTipGetActiveObjectInfo;
            Disposed += (_, _) => {
                toolTipController.GetActiveObjectInfo -= OnAccordionToolTipGetActiveObjectInfo;
            };
        }

        /// <summary>
        /// Gives the title or subtitle a tooltip with its full text only when the text is clipped.
        /// Clipping is detected by comparing the hidden reference element's width with the visible
        /// element's width.
        /// </summary>
        private void OnAccordionToolTipGetActiveObjectInfo(object? sender, ToolTipControllerGetActiveObjectInfoEventArgs e) {
            if(e.SelectedControl != gridControl) return;

            var viewInfo = this.tileView.CalcHitInfo(e.ControlMousePosition);
            // Skips group rows, which have negative handles, and positions outside any tile.
            if(viewInfo is null || viewInfo.RowHandle < 0 || viewInfo.ItemInfo is not TileViewItemInfo itemViewInfo)
                return;

            var rootElement = itemViewInfo.HtmlElement;
            if(rootElement == null) return;
            var titleElement = rootElement.FindElementById(NavTitleId);
            var titleRefElement = rootElement.FindElementById(NavTitleRefId);
            var subtitleElement = rootElement.FindElementById(NavSubtitleId);
            var subtitleRefElement = rootElement.FindElementById(NavSubtitleRefId);
            var p = e.ControlMousePosition;
            // Combines the hit-test kind and item name with the element id, so the tooltip
            // controller treats each tile's title and subtitle as separate objects and re-shows
            // when the cursor crosses between them.
            var idPrefix = viewInfo.HitTest.ToString() + itemViewInfo.Item.Name;
            if(titleElement is not null && titleRefElement is not null) {
                if(titleElement.AbsoluteBounds.Contains(p)) {
                    if(titleRefElement.ViewInfo.ClientRectangle.Width > titleElement.ViewInfo.ClientRectangle.Width) {
                        e.Info = new ToolTipControlInfo(idPrefix + NavTitleId, (string?)tileView.GetRowCellValue(viewInfo.RowHandle, "Title"));
                        return;
                    }

                }
            }

            // The subtitle is checked only when it is displayed, since a hidden subtitle can still
            // have a reference element.
            if(subtitleElement is not null && subtitleRefElement is not null && subtitleElement.ViewInfo.IsDisplayed) {
                if(subtitleElement.AbsoluteBounds.Contains(p)) {
                    if(subtitleRefElement.ViewInfo.ClientRectangle.Width > subtitleElement.ViewInfo.ClientRectangle.Width) {
                        e.Info = new ToolTipControlInfo(idPrefix + NavSubtitleId, (string?)tileView.GetRowCellValue(viewInfo.RowHandle, "SubTitle"));
                        return;
                    }

                }
            }
        }

        /// <summary>
        /// Only left-button presses are recorded. The tile is focused at once so the press gives
        /// visual feedback before the click is confirmed on release.
        /// </summary>
        private void TileView_HtmlElementMouseDown(object sender, TileViewHtmlElementMouseEventArgs e) {
            if(!(e.Button.HasLeft())) return;
            _mouseDownRowHandle = e.RowHandle;
            _mouseDownElementId = e.ElementId;
            _mouseDownLeft = true;
            _mouseDownScreenPosition = Cursor.Position;
            if(e.RowHandle >= 0 && tileView.FocusedRowHandle != e.RowHandle) {
                tileView.FocusedRowHandle = e.RowHandle;
                tileView.Focus();
            }
        }

        /// <summary>
        /// Confirms the click when released on the same row, or within 20 px of the press point.
        /// 400 is 20 squared, and a move of dx 12, dy 16 gives 144 + 256 = 400, which still counts.
        /// The element id from the press wins unless it was empty.
        /// </summary>
        private void TileView_HtmlElementMouseUp(object sender, TileViewHtmlElementMouseEventArgs e) {
            if(!_mouseDownLeft) return;
            var rowHandle = _mouseDownRowHandle;
            var elementId = _mouseDownElementId;
            _mouseDownRowHandle = null;
            _mouseDownElementId = null;
            _mouseDownLeft = false;

            int dx = (Cursor.Position.X - _mouseDownScreenPosition.X);
            int dy = (Cursor.Position.Y - _mouseDownScreenPosition.Y);
            var cursorMovedWithinThreshold = dx * dx + dy * dy <= 400;
            if((e.RowHandle == rowHandle) || (cursorMovedWithinThreshold && rowHandle is not null)) {
                PerformTileClick(rowHandle ?? e.RowHandle, string.IsNullOrEmpty(elementId) ? e.ElementId : elementId);
            }
        }

        /// <summary>
        /// Opens the tile on double click only in OpenOnlyOnDoubleClick mode; otherwise
        /// PerformTileClick opens on single click. The '!= true' test also guarantees ViewModel is
        /// not null below.
        /// </summary>
        protected virtual void OnGridControl_MouseDoubleClick(object sender, MouseEventArgs e) {
            if(ViewModel?.OpenOnlyOnDoubleClick != true) return;
            // Use tileView.CalcHitInfo with explicit coordinates instead of tileView.FocusedRowHandle
            // CalcHitInfo performs a fresh hit-test, returning the correct row even if tiles have moved
            var hitInfo = tileView.CalcHitInfo(new Point(e.X, e.Y));
            // A missing hit info maps to int.MinValue, so only data rows (handle 0 or more) open.
            // Group rows, which have negative handles, are ignored.
            if((hitInfo?.RowHandle ?? int.MinValue) >= 0) {
                ViewModel.OpenCommand.Execute().Subscribe().DisposeWith(ViewModel.Disposables);
            }
        }
        private void GridControl_MouseDoubleClick(object sender, MouseEventArgs e) {
            OnGridControl_MouseDoubleClick(sender, e);
        }

        /// <summary>
        /// Rebuilds sorting and grouping from scratch: favourites first (descending) when
        /// HasFavorite, then Title ascending, then SubTitle ascending, grouped by category when
        /// ShowGrouping. Tile height is 104 with the description and 62 without. Callers wrap it in
        /// BeginUpdate/EndUpdate.
        /// </summary>
        private void ApplyTileViewSettings() {
            if(ViewModel is null) return;
            // Clearing first drops the designer's Category and Favorite sort, so only the rules
            // below apply.
            tileView.SortInfo.Clear();
            tileView.ClearSorting();
            tileView.ColumnSet.GroupColumn = null;
            tileView.OptionsTiles.ItemSize = ViewModel.ShowDescription ? new Size(302, 104) : new Size(302, 62);

            if(ViewModel.UseSorting) {
                if(ViewModel.ShowGrouping) {
                    tileView.ColumnSet.GroupColumn = columnCategory;
                }
                var favoriteColumn = tileView.Columns.ColumnByFieldName(nameof(TilePresentation.Favorite));
                if(favoriteColumn is not null) {
                    var column = favoriteColumn;
                    if(ViewModel.HasFavorite) {
                        column.SortOrder = DevExpress.Data.ColumnSortOrder.Descending;
                        tileView.SortInfo.Add(new GridColumnSortInfo(column, DevExpress.Data.ColumnSortOrder.Descending));
                    }
                }

                var titleColumn = tileView.Columns.ColumnByFieldName(nameof(TilePresentation.Title));
                if(titleColumn is not null) {
                    var column = titleColumn;
                    column.SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;
                    tileView.SortInfo.Add(new GridColumnSortInfo(column, DevExpress.Data.ColumnSortOrder.Ascending));
                }

                var subTitleColumn = tileView.Columns.ColumnByFieldName(nameof(TilePresentation.SubTitle));
                if(subTitleColumn is not null) {
                    var column = subTitleColumn;
                    column.SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;
                    tileView.SortInfo.Add(new GridColumnSortInfo(column, DevExpress.Data.ColumnSortOrder.Ascending));
                }
            }
            else {
                tileView.ColumnSet.GroupColumn = null;
                var favoriteColumn = tileView.Columns.ColumnByFieldName(nameof(TilePresentation.Favorite));
                if(favoriteColumn is not null) {
                    var column = favoriteColumn;
                    column.SortOrder = DevExpress.Data.ColumnSortOrder.None;
                }
            }
        }

        /// <summary>
        /// Order matters here. Context buttons are merged before anything else, and
        /// itemChangedSubscription is created before the Items subscription that swaps it. All
        /// subscriptions go into the activation's disposables so deactivation tears them down.
        /// </summary>
        protected virtual void OnWhenActivated(CompositeDisposable disposables) {
            FillContextButtons();
            ArgumentNullException.ThrowIfNull(ViewModel);
            var itemChangedSubscription = new SerialDisposable()
                .DisposeWith(disposables);

            // On resource (language) changes, the search prompt and bar captions are reapplied
            // after the control's own resources.
            ControlHelper.ApplyResources(this, ViewModel, (rm) => {
                searchControl.RefreshNullValuePrompt();
                ControlHelper.ApplyResources(rm, barManager);
            });


            // Either flag turns on drag support. The grid's own AllowDrop is turned off so drops
            // go only through the DragDropBehavior. The behavior manager is shared with other
            // views under its type name.
            if(ViewModel.DragAndDropBehavior.HasFlag(DragAndDropBehaviorTypes.InternalOrdering) || ViewModel.DragAndDropBehavior.HasFlag(DragAndDropBehaviorTypes.CanDrag)) {
                gridControl.AllowDrop = false;
                tileView.OptionsDragDrop.AllowDrag = true;
                ViewModel.ViewsSharedObjects[behaviorManagerDnD.GetType().Name] = behaviorManagerDnD;
                DevExpress.Utils.DragDrop.DragDropBehavior? dragDropBehavior = null;
                // Reuses an already attached behavior on reactivation, so only one
                // DragDropBehavior is ever attached to tileView.
                Behavior[] behaviors = behaviorManagerDnD.GetBehaviors(tileView);
                if(behaviors is null || behaviors.Length == 0) {
                    behaviorManagerDnD.Attach<DragDropBehavior>(tileView, (behavior) => {
                        behavior.Properties.AllowDrop = true;
                        behavior.Properties.AllowDrag = true;
                        behavior.Properties.InsertIndicatorVisible = true;
                        behavior.Properties.PreviewVisible = true;
                        dragDropBehavior = behavior;
                    });
                }
                else {
                    dragDropBehavior = behaviors[0] as DevExpress.Utils.DragDrop.DragDropBehavior;
                }
                if(dragDropBehavior is not null) {
                    var behavior = dragDropBehavior;
                    Action unsubscribe = () => {
                        behavior!.DragEnter -= Behavior_DragEnter;
                        behavior!.DragOver -= Behavior_DragOver;
                        behavior!.DragDrop -= DragDropEvents_DragDrop;
                    };

                    // Removing the handlers before adding them keeps each handler attached once,
                    // however many times the view is activated. The same removal runs on
                    // deactivation.
                    unsubscribe();
                    behavior!.DragEnter += Behavior_DragEnter;
                    behavior!.DragOver += Behavior_DragOver;
                    behavior!.DragDrop += DragDropEvents_DragDrop;

                    Disposable.Create(unsubscribe)
                        .DisposeWith(disposables);

                }
            }


            // Any change to either flag re-runs ApplyTileViewSettings inside a single update and
            // forces a layout pass, because item size and grouping both change the tile layout.
            ViewModel.WhenAnyValue(
                x => x.ShowGrouping,
                x => x.ShowDescription)
                .ObserveOn(RxApp.MainThreadScheduler)
                .Subscribe(items => {
                    tileView.BeginUpdate();
                    try {

                        ApplyTileViewSettings();
                        tileView.LayoutChanged();
                    }
                    finally {
                        tileView.EndUpdate();
                    }
                })
                .DisposeWith(disposables);


            // Each new Items array replaces the data source with fresh TilePresentation wrappers.
            // Item-change notifications are paused during the rebuild, so RefreshItemRow never
            // runs against a half-built source.
            ViewModel.WhenAnyValue(x => x.Items)
                .ObserveOn(RxApp.MainThreadScheduler)
                .Subscribe(items => {
                    var activeItem = ViewModel.ActiveItem;
                    itemChangedSubscription.Disposable = Disposable.Empty;
                    gridControl.BeginUpdate();
                    tileView.BeginUpdate();
                    try {
                        // A negative handle (no focus) is treated as row 0 for the fallback below.
                        var focusedRowHandle = tileView.FocusedRowHandle < 0 ? 0 : tileView.FocusedRowHandle;
                        ApplyTileViewSettings();

                        gridControl.DataSource = items.Select(x => new TilePresentation(x, DisplayMode)).ToList();

                        if(activeItem is not null) {
                            var rowHandle = tileView.LocateByValue(nameof(CategoryItem.Id), activeItem.Id);
                            // The active item is gone from the new list. Row 0 is focused and made
                            // active so the view model's ActiveItem points at an item that exists.
                            // With an empty list, focus is set to the invalid handle.
                            if(rowHandle == GridControl.InvalidRowHandle && items.Length != 0) {
                                // active item was deleted, pick the first one and set it to active item
                                rowHandle = 0;
                                tileView.FocusedRowHandle = rowHandle;
                                tileView.Focus();
                                if(tileView.GetRow(rowHandle) is TilePresentation presentation)
                                    ViewModel?.SetActiveItemCommand.Execute(presentation.Model).Subscribe().DisposeWith(ViewModel.Disposables);
                            }
                            else {
                                tileView.FocusedRowHandle = rowHandle;
                                tileView.Focus();
                            }
                        }
                        else {
                            // With no active item, the previous focus is clamped to the last row.
                            // For example, focus 5 with 3 items gives 2. An empty list gives -1,
                            // so nothing becomes active.
                            if(focusedRowHandle > items.Length - 1) {
                                focusedRowHandle = items.Length - 1;
                            }
                            if(focusedRowHandle >= 0) {
                                if(tileView.GetRow(focusedRowHandle) is TilePresentation presentation)
                                    ViewModel.SetActiveItemCommand.Execute(presentation.Model).Subscribe().DisposeWith(ViewModel.Disposables);
                            }
                        }

                    }
                    finally {
                        tileView.EndUpdate();
                        gridControl.EndUpdate();
                        // Resubscribed in finally, so per-item refreshes resume even if the
                        // rebuild throws. The SerialDisposable disposes the previous subscription
                        // when it is replaced.
                        itemChangedSubscription.Disposable = ViewModel.ItemChangedObservable
                            .ObserveOn(RxApp.MainThreadScheduler)
                            .Subscribe(RefreshItemRow);
                    }

                })
                .DisposeWith(disposables);


            // On deactivation the grid drops its references to the presentation wrappers.
            Disposable.Create(() => {
                gridControl.DataSource = null;
            }).DisposeWith(disposables);

            // Programmatic focus changes here leave _focusedByKeyboard false, so
            // TileView_FocusedRowChanged does not send the item back through SetActiveItemCommand.
            // A null item moves focus to a handle no row has.
            ViewModel.WhenAnyValue(x => x.ActiveItem)
                .ObserveOn(RxApp.MainThreadScheduler)
                .Subscribe(activeItem => {
                    if(activeItem is not null) {
                        var rowHandle = tileView.LocateByValue(nameof(CategoryItem.Id), activeItem.Id);
                        tileView.FocusedRowHandle = rowHandle;
                        tileView.Focus();
                    }
                    else {
                        tileView.FocusedRowHandle = int.MinValue;
                    }

                })
                .DisposeWith(disposables);

            // Setting IsInputKey makes WinForms deliver Enter, Escape and the horizontal arrows to
            // the grid as input keys, not as dialog keys the parent form would consume.
            Observable.FromEventPattern<PreviewKeyDownEventHandler, PreviewKeyDownEventArgs>(
                h => gridControl.PreviewKeyDown += h,
                h => gridControl.PreviewKeyDown -= h)
                .Select(e => e.EventArgs)
                .Subscribe(x => {
                    switch(x.KeyCode) {
                        case Keys.Enter:
                            ViewModel.SelectActionCommand.Execute().Subscribe().DisposeWith(disposables);
                            x.IsInputKey = true;
                            break;
                        case Keys.Escape:
                            ViewModel.UnselectActionCommand.Execute().Subscribe().DisposeWith(disposables);
                            x.IsInputKey = true;
                            break;
                        case Keys.Left:
                        case Keys.Right:
                            x.IsInputKey = true;
                            // Left or Right on a selected active item toggles the selection
                            // instead of moving between tiles. The flag tells the KeyDown handler
                            // below to swallow this one press.
                            if(ViewModel.ActiveItem?.Selected == true) {
                                ViewModel.ToggleSelectedActionCommand.Execute().Subscribe().DisposeWith(disposables);
                                _suppressArrowNavigation = true;
                            }
                            else {
                                _suppressArrowNavigation = false;
                            }
                            break;
                        default:
                            break;
                    }
                })
                .DisposeWith(disposables);

            Observable.FromEventPattern<KeyEventHandler, KeyEventArgs>(
                h => gridControl.KeyDown += h,
                h => gridControl.KeyDown -= h)
                .Select(e => e.EventArgs)
                .Subscribe(x => {
                    // Swallows exactly one key press and then resets the flag, so later arrow
                    // presses navigate normally.
                    if(_suppressArrowNavigation) {
                        x.Handled = true;
                        x.SuppressKeyPress = true;
                        _suppressArrowNavigation = false;
                    }
                })
                .DisposeWith(disposables);

        }

        /// <summary>
        /// While the view model reports DragDropAccessed as false, dragging over and entering the
        /// view show no drop action, and drops are ignored in DragDropEvents_DragDrop.
        /// </summary>
        private void Behavior_DragOver(object sender, DevExpress.Utils.DragDrop.DragOverEventArgs e) {
            if(ViewModel is not null && !ViewModel.DragDropAccessed) {
                e.Action = DevExpress.Utils.DragDrop.DragDropActions.None;
                e.Handled = true;
                return;
            }
        }

        private void Behavior_DragEnter(object sender, DevExpress.Utils.DragDrop.DragEnterEventArgs e) {
            if(ViewModel is not null && !ViewModel.DragDropAccessed) {
                e.AllowDrop = false;
                e.Handled = true;
                return;
            }
        }

        /// <summary>
        /// Depth-first search that tests the root first and returns the first control of type T, or
        /// null when none is found.
        /// </summary>
        private static T? FindControlRecursive<T>(Control root) where T : Control {
            if(root is T typed) return typed;

            foreach(Control child in root.Controls) {
                T? result = FindControlRecursive<T>(child);
                if(result is not null) return result;
            }

            return null;
        }

        /// <summary>
        /// Takes the first dragged row from the source view. If its model is cloneable, a copy is
        /// inserted so the source item stays unchanged. Drags from another view become
        /// InsertItemCommand and drags within this view become MoveItemCommand, both at the index
        /// from CalculateInsertIndex.
        /// </summary>
        private void DragDropEvents_DragDrop(object sender, DevExpress.Utils.DragDrop.DragDropEventArgs e) {
            if(ViewModel is not null && !ViewModel.DragDropAccessed) {
                e.Handled = true;
                return;
            }
            if(!IsValidDragDropEvent(e, out var source, out var target, out var indices, out var isInternalViewDrag)) {
                e.Handled = true;
                return;
            }

            var sourceIndex = indices is null ? -1 : indices[0];
            var item = ((source?.GetRow(sourceIndex) as TilePresentation)?.Model);

            if(item is null) {
                e.Handled = true;
                return;
            }
            if(item is IClonableTileControlItemViewModel cloneable) {
                item = cloneable.Clone();
            }

            var insertIndex = CalculateInsertIndex(target, e.Location, e.InsertType, ViewModel?.Items);
            if(isInternalViewDrag == false) {
                ViewModel?.InsertItemCommand.Execute((insertIndex, item)).Subscribe().DisposeWith(ViewModel.Disposables);
            }
            else {
                ViewModel?.MoveItemCommand.Execute((insertIndex, item)).Subscribe().DisposeWith(ViewModel.Disposables);
            }

            // Always set Handled to true after a drag and drop operation
            e.Handled = true;
        }

        /// <summary>
        /// Fills every out value before checking. It returns false on a null event, a source or
        /// target that is not a TileView, or data that is not a non-empty int array.
        /// isInternalViewDrag is true when source and target are the same view.
        /// </summary>
        private static bool IsValidDragDropEvent(DevExpress.Utils.DragDrop.DragDropEventArgs? e, out TileView source, out TileView target, out int[] indices, out bool? isInternalViewDrag) {
            source = null;
            target = null;
            indices = null;
            isInternalViewDrag = null;
            if(e is null) return false;
            source = e.Source as TileView;
            target = e.Target as TileView;
            indices = e.Data as int[];
            isInternalViewDrag = source == target;
            return source is not null && target is not null && indices is not null && indices.Length > 0;
        }

        /// <summary>
        /// Maps a screen drop point to a model index. If the point misses every tile, it probes one
        /// item spacing (12 px in the designer) above, below, left and right, in that order. A hit
        /// above or to the left inserts after that tile (+1), and a hit below or to the right
        /// inserts before it (-1). The last probe's offset is the one used.
        /// </summary>
        private static int CalculateInsertIndex(TileView target, System.Drawing.Point location, DevExpress.Utils.DragDrop.InsertType insertType, IReadOnlyList<TileControlItemViewModel> items) {
            var itemSpacing = target.OptionsTiles.IndentBetweenItems;
            // Convert target's screen coords to the view's client coords before hit testing
            var pt = target.GridControl.PointToClient(new System.Drawing.Point(location.X, location.Y));

            int rowHandleOffset = insertType == DevExpress.Utils.DragDrop.InsertType.After ? 1 : 0;
            var hit = target.CalcHitInfo(pt);

            // probe points, if the first fails
            if(hit.RowHandle < 0) {
                rowHandleOffset = 1;
                hit = target.CalcHitInfo(new System.Drawing.Point(pt.X, pt.Y - itemSpacing));
            }
            if(hit.RowHandle < 0) {
                hit = target.CalcHitInfo(new System.Drawing.Point(pt.X, pt.Y + itemSpacing));
                rowHandleOffset = -1;
            }
            if(hit.RowHandle < 0) {
                rowHandleOffset = 1;
                hit = target.CalcHitInfo(new System.Drawing.Point(pt.X - itemSpacing, pt.Y));
            }
            if(hit.RowHandle < 0) {
                hit = target.CalcHitInfo(new System.Drawing.Point(pt.X + itemSpacing, pt.Y));
                rowHandleOffset = -1;
            }

            if(hit is not null && hit.RowHandle >= 0 && items is not null) {
                int sourceModelIndex = -1;
                // Index of the model item at the hit row handle
                var sourceModel = (target.GetRow(hit.RowHandle) as TilePresentation)?.Model;
                sourceModelIndex = sourceModel != null
                    ? ReadonlyListHelper.IndexOf(items, sourceModel)
                    : -1;

                if(sourceModelIndex >= 0) {
                    // Clamped to 0..Count. For example, an After drop on the tile at model index 3
                    // gives 4, and a probe below that hits index 0 gives -1, which clamps to 0.
                    return Math.Max(0, Math.Min(sourceModelIndex + rowHandleOffset, items.Count));
                }
                return items.Count; // append
            }

            // Nothing found -> append
            return items?.Count ?? 0;
        }

        /// <summary>
        /// Redraws only the tile whose Id matches, so one item's changes do not rebuild the whole
        /// data source.
        /// </summary>
        private void RefreshItemRow(TileControlItemViewModel item) {
            tileView.RefreshRow(tileView.LocateByValue(nameof(CategoryItem.Id), item.Id));
        }

        private void FillContextButtons() {
            // These buttons are added in addition to the designer's ctxKeyword button. Each
            // button is added only once, even across repeated activations.
            foreach(ContextItem ctxButton in ContextButtons) {
                if(!tileView.ContextButtons.Contains(ctxButton))
                    tileView.ContextButtons.Add(ctxButton);
            }
        }

        /// <summary>
        /// Makes the clicked tile active first, so the commands below act on it. The element ids
        /// come from the tile HTML template, and both a button and its image map to the same
        /// command. Any other id, including null, opens the tile unless only double click opens.
        /// </summary>
        private void PerformTileClick(int rowHandle, string elementId) {
            if(ViewModel is null) return;
            if(tileView.GetRow(rowHandle) is TilePresentation presentation)
                ViewModel.SetActiveItemCommand.Execute(presentation.Model).Subscribe().DisposeWith(ViewModel.Disposables);

            switch(elementId) {
                case "moreId":
                case "moreImageId":
                    ViewModel.MoreCommand.Execute(true).Subscribe().DisposeWith(ViewModel.Disposables);
                    break;
                case "favoriteId":
                case "favoriteImageId":
                    ViewModel.FavoritesCommand.Execute().Subscribe().DisposeWith(ViewModel.Disposables);
                    break;
                case "deleteId":
                case "deleteImageId":
                    ViewModel.DeleteCommand.Execute().Subscribe().DisposeWith(ViewModel.Disposables);
                    break;
                case "refreshId":
                case "refreshImageId":
                    ViewModel.RefreshCommand.Execute().Subscribe().DisposeWith(ViewModel.Disposables);
                    break;
                default:
                    if(!ViewModel.OpenOnlyOnDoubleClick) ViewModel.OpenCommand.Execute().Subscribe().DisposeWith(ViewModel.Disposables);
                    break;
            }

        }

        /// <summary>
        /// Hides the control's base BeginInit and EndInit and forwards the ISupportInitialize pair
        /// to the grid and tile view, so batch initialisation by a host also batches them. Calls
        /// must be paired.
        /// </summary>
        public new void BeginInit() {
            gridControl.BeginInit();
            tileView.BeginInit();
        }

        public new void EndInit() {
            gridControl.EndInit();
            tileView.EndInit();
        }

        /// <summary>
        /// Moves the search and options panel into another container, or back into this control
        /// when newParent is null. With hideOptions the options bar is hidden and the search box
        /// fills the panel at a fixed 32 px height. The header is hidden while the panel lives
        /// elsewhere.
        /// </summary>
        public void MovePanelSearch(Control newParent, bool hideOptions = false) {
            if(hideOptions) {
                standaloneBarDockControl.Visible = false;
                panelSearchBox.Dock = DockStyle.Fill;
                searchControl.Dock = DockStyle.Fill;
                searchControl.MinimumSize = new Size(0, 32);
                searchControl.MaximumSize = new Size(0, 32);
                searchControl.BringToFront();
            }
            else {
                standaloneBarDockControl.Visible = true;
                panelSearchBox.Dock = DockStyle.Right;
            }

            // The Contains checks make repeated calls idempotent: the panel is added and docked
            // only on its first move into a container.
            if(newParent is null){
                if(!this.Controls.Contains(panelFilterAndOptions)) {
                    this.Controls.Add(panelFilterAndOptions);
                    panelFilterAndOptions.Dock = DockStyle.Top;
                }
                panelFilterAndOptions.BringToFront();
                panelFilterAndOptions.Visible = true;
                panelHeader.Visible = _showSearchControl;
            }
            else {
                if(!newParent.Controls.Contains(panelFilterAndOptions)) {
                    newParent.Controls.Add(panelFilterAndOptions);
                    panelFilterAndOptions.Dock = DockStyle.Fill;
                }
                panelFilterAndOptions.BringToFront();
                panelFilterAndOptions.Visible = true;
                panelHeader.Visible = false;

            }
        }

        public void FocusSearchControl() {
            // Guards against focusing a disposed or unfocusable control. SelectAll lets new typing
            // replace the existing search text.
            if(!IsDisposed && !searchControl.Focused && searchControl.CanFocus) {
                searchControl.Focus();
                searchControl.SelectAll();
            }

        }

        /// <summary>
        /// Opens the display-options flyout anchored at the bottom centre of the button. For
        /// example, link bounds Left 10, Width 24 and Bottom 30 give (22, 30) in dock-control
        /// coordinates, which are converted to screen and then to this control's client
        /// coordinates. The view model is disposed in the callback passed to the flyout.
        /// </summary>
        private void BtnDisplayOptions_ItemClick(object? sender, ItemClickEventArgs e) {
            if(ViewModel is null) return;
            var vm = ViewModel.CreateDisplayOptionsViewModel();
            var b = btnDisplayOptions.Links[0].Bounds;
            var pt = standaloneBarDockControl.PointToScreen(new Point(b.Left + b.Width / 2, b.Bottom));
            var pt2 = this.PointToClient(pt);
            FlyoutPanelHelper.QueryShowPopup(this, vm, pt2.X, pt2.Y, null, () => vm.Dispose(), true);
        }

        /// <summary>
        /// Only focus changes flagged by TileView_KeyDown update the active item. Mouse clicks go
        /// through PerformTileClick, and programmatic focus comes from the ActiveItem subscription.
        /// The flag is reset after every change.
        /// </summary>
        private void TileView_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e) {
            if(ViewModel is null) return;
            if(tileView.GetRow(e.FocusedRowHandle) is TilePresentation presentation && _focusedByKeyboard)
                ViewModel.SetActiveItemCommand.Execute(presentation.Model).Subscribe().DisposeWith(ViewModel.Disposables);

            _focusedByKeyboard = false;
        }
        private void TileView_KeyDown(object? sender, KeyEventArgs? e) {
            // Only navigation keys mark the next focus change as keyboard driven.
            if(e?.KeyCode == Keys.Left || e?.KeyCode == Keys.Right || e?.KeyCode == Keys.Up || e?.KeyCode == Keys.Down || e?.KeyCode == Keys.Home || e?.KeyCode == Keys.End || e?.KeyCode == Keys.PageUp || e?.KeyCode == Keys.PageDown) {
                _focusedByKeyboard = true;
            }
        }
        /// <summary>
        /// Handle single-click detection on the GridControl.
        /// MouseDown stores the row/element under cursor; MouseUp confirms the click
        /// if the cursor hasn't moved beyond a small threshold (6px).
        /// This handles cases where the tile's HTML content or scrollbar visibility
        /// may prevent DevExpress from firing the single-click event.
        /// </summary>
        private void GridControl_MouseUp(object? sender, MouseEventArgs e) {
            // Right or middle releases, and releases already handled by
            // TileView_HtmlElementMouseUp, stop here. Both handlers clear the same press state.
            if(!_mouseDownLeft || e.Button != MouseButtons.Left) return;
            var rowHandle = _mouseDownRowHandle;
            var elementId = _mouseDownElementId;
            _mouseDownRowHandle = null;
            _mouseDownElementId = null;
            _mouseDownLeft = false;

            var hitInfo = tileView.CalcHitInfo(new Point(e.X, e.Y));
            var upRowHandle = hitInfo?.RowHandle ?? int.MinValue;
            int dx = (Cursor.Position.X - _mouseDownScreenPosition.X);
            int dy = (Cursor.Position.Y - _mouseDownScreenPosition.Y);
            // 36 is 6 squared, so dx 3 and dy 5 (9 + 25 = 34) still count as a click, while dx 4
            // and dy 5 (16 + 25 = 41) do not. This is stricter than the 20 px used for HTML
            // element releases.
            var cursorMovedWithinThreshold = dx * dx + dy * dy <= 36;

            if(rowHandle is not null && (upRowHandle == rowHandle || cursorMovedWithinThreshold)) {
                PerformTileClick(rowHandle.Value, elementId);
            }
        }
    }
}
