/*
 * A user control lets the user pick parties from a grid with check boxes, while a side list shows
 * the parties already chosen. The constructor wires the list and search events and saves or
 * restores the grid layout. It then defers all view-model bindings to activation: subtitle,
 * selected items, grid items, refresh signal and the OK and Close commands. Clicking an entry in
 * the side list, or clearing the search text, moves the grid's focused row to that party. Keyboard
 * focus then goes back to the search box.
 */
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using ReactiveUI;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Windows.Forms;
using Obbenix.Fa.Client.Framework;
using Obbenix.Fa.Client.Framework.Common.ItemsSelection;
using Obbenix.Fa.Client.Framework.Framework.StateManagement;
using Obbenix.Fa.Client.Framework.Initialization.BaseClasses;
using Obbenix.Fa.Client.Framework.Overall;
using Obbenix.Fa.Client.Framework.Presentation.Common.Localization;
using Obbenix.Fa.Client.Views.Common.Controls;
using Obbenix.Fa.Client.Views.Common.Helpers;
using Obbenix.Fa.Client.Views.Common.StateManagement.Extensions;
using Obbenix.Fa.Client.Views.Common.Style;

namespace Obbenix.Fa.Client.Views.Common.Parties;

public class PartiesSelectionView : XtraUserControl, IViewFor<PartiesSelectionViewModel>
{
    /// <summary>
    /// The grid layout is restored under this key at construction and saved under it on every
    /// Layout event.
    /// </summary>
    private const string gridId = "party-selection-grid-reports";

    private IContainer components;
    private GridControl gridParties;
    private GridView gridView;
    private GridColumn colPartyNum;
    private SearchControl searchPartiesConrol;
    private LabelControl lblSelectParties;
    private LabelControl lblSubTitle;
    private ObbenixSimpleButton btn_OK;
    private SidePanel sidePanel;
    private LabelControl lblSelectedParties;
    private GridColumn colFreePartyNum;
    private GridColumn colPartyName;
    private RepositoryItemTextEdit repositoryItemTextEdit1;
    private ListBoxControl lbSelectedParties;
    private LabelControl horizontalLine;
    private PanelControl panelControlButtons;
    private PanelControl panelControlMain;
    private PanelControl panelTop;
    private ObbenixCloseButton btn_Close;
    private LabelControl labelTitle;
    private GridColumn colShortName;
    private GridColumn colActive;

    #region ViewModel

    /// <summary>
    /// The ViewModel of this View
    /// </summary>
    [Browsable(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public PartiesSelectionViewModel? ViewModel { get; set; }

    #endregion

    #region IViewFor<PartiesSelectionViewModel>

    /// <summary>
    /// Sets or retrieves the ViewModel of this View
    /// </summary>
    object? IViewFor.ViewModel
    {
        get => ViewModel;
        // A view model of any other type is stored as null rather than throwing.
        set => ViewModel = value as PartiesSelectionViewModel;
    }

    public PartiesSelectionView()
    {
        InitializeComponent();

        // Under the designer, the constructor stops here, so no service lookup, event wiring or
        // activation runs.
        if (this.IsInDesignMode())
        {
            return;
        }

        // Register events for selection in selection list
        lbSelectedParties.MouseClick += lbSelectedParties_MouseClick;
        lbSelectedParties.Enter += lbSelectedParties_Enter;
        lbSelectedParties.Leave += lbSelectedParties_Leave;

        // Register search change event
        searchPartiesConrol.TextChanged += searchPartiesConrol_TextChanged;

        // ----- INIT GRID -----
        ClientModule.GetRequiredService<IStateManager>().RestoreGridLayout(gridView, gridId);

        // This handler is attached after the restore above, so restoring does not write the layout
        // straight back; any later layout change is saved.
        gridView.Layout += (s, e) =>
        {
            ClientModule.GetRequiredService<IStateManager>().SaveGridLayout(gridView, gridId);
        };

        this.WhenActivated(disposables =>
        {
            // Activation cannot bind anything without a view model, so a missing one fails here at
            // once.
            if (ViewModel is null) { throw new ArgumentNullException(nameof(ViewModel)); }

            this.ApplyResources(ViewModel);

            // This is the callback after initialization: it focuses the first selected grid row,
            // then moves keyboard focus to the search box.
            void FocusGrid()
            {
                FocusFirstSelectedParty();

                // then set focus to search
                searchPartiesConrol.Focus();
            }
            // make initial UI update: data-source bind, show splash, focus,...
            ControlHelper.SubscribeToInitialize(ViewModel, gridParties, callback: FocusGrid);

            // Items
            this.OneWayBind(ViewModel,
                x => x.SubTitle,
                x => x.lblSubTitle.Text)
                .DisposeWith(disposables);

            // This two-way binding shows each selected item's DisplayName in the side list; the
            // click handler below relies on list positions matching SelectedItems positions.
            this.Bind(ViewModel,
                x => x.SelectedItems,
                x => x.lbSelectedParties.DataSource)
                .DisposeWith(disposables);

            // Each new Items array replaces the grid data source and re-decides the IsActive
            // filter; the filter panel is hidden, so the user cannot see or clear that filter.
            ViewModel
                .WhenAnyValue(x => x.Items)
                .Subscribe(items =>
                {
                    // Set data-source
                    gridParties.DataSource = items;

                    gridView.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
                    // For example, if one inactive party has Selected true, the filter is cleared
                    // so that checked row stays visible; with no such party, only rows with
                    // IsActive true are shown.
                    if (!items.Any(x => !x.IsActive && x.Selected == true))
                    {
                        // If no inactive party is selected, then show only active parties
                        gridView.Columns["IsActive"].FilterInfo = new ColumnFilterInfo("[IsActive] = True");
                    }
                    else
                    {
                        gridView.Columns["IsActive"].FilterInfo = new ColumnFilterInfo();
                    }
                })
                .DisposeWith(disposables);

            // The subtitle shows the total item count, not the filtered count; an empty array
            // shows zero. It is shown only while SubTitle is empty, so the bound subtitle is not
            // replaced.
            ViewModel
                .WhenAnyValue(x => x.Items)
                .Where(_ => string.IsNullOrEmpty(ViewModel?.SubTitle))
                .Subscribe(x => { lblSubTitle.Text = string.Format(CommonLocalization.RowsCount, x.Length); })
                .DisposeWith(disposables);

            // A Refreshed signal redraws the current rows, such as changed Selected flags, without
            // replacing the data source.
            ViewModel
                .Refreshed
                .Subscribe(x =>
                {
                    gridParties.RefreshDataSource();
                })
                .DisposeWith(disposables);

            btn_OK.BindCommand(ViewModel.OkCommand).DisposeWith(disposables);
            btn_Close.BindCommand(ViewModel.CancelCommand).DisposeWith(disposables);
        });
    }

    /// <summary>
    /// Selection is allowed only while the list has focus, so no highlight remains after focus
    /// leaves it.
    /// </summary>
    private void lbSelectedParties_Leave(object? sender, EventArgs e)
    {
        // disable selection
        lbSelectedParties.SelectionMode = SelectionMode.None;
    }

    private void lbSelectedParties_Enter(object? sender, EventArgs e)
    {
        // enable selection
        lbSelectedParties.SelectionMode = SelectionMode.One;
    }

    #endregion

    #region Helper methods

    /// <summary>
    /// The work is queued on the main-thread scheduler rather than run inline; only the first entry
    /// of SelectedItems is focused, and with none selected the focused row stays as it was.
    /// </summary>
    private void FocusFirstSelectedParty()
    {
        Observable.Start(() =>
        {
            if (ViewModel is not null &&
                ViewModel.SelectedItems.Length > 0)
            {
                // focus selected party if exists
                gridView.FocusedRowHandle = gridView.FindRow(ViewModel.SelectedItems.First());
            }
        },
        RxApp.MainThreadScheduler);
    }

    #endregion

    /// <summary>
    /// Typing does nothing here; only when the text becomes empty and the grid is unfiltered again
    /// is the first selected party focused.
    /// </summary>
    private void searchPartiesConrol_TextChanged(object? sender, EventArgs e)
    {
        // only when search is cleared
        if (ViewModel is null || !String.IsNullOrEmpty(searchPartiesConrol.Text))
        {
            return;
        }

        // search is empty, focus selected row in grid
        FocusFirstSelectedParty();
    }

    private void lbSelectedParties_MouseClick(object? sender, MouseEventArgs e)
    {
        if (ViewModel is null)
        {
            return;
        }

        // IndexFromPoint returns -1 when the click misses every item; otherwise the index picks
        // the same position from SelectedItems, which the list is bound to.
        var index = lbSelectedParties.IndexFromPoint(e.Location);
        if (index != -1)
        {
            var item = ViewModel.SelectedItems[index];
            gridView.FocusedRowHandle = gridView.FindRow(item);

            // move focus back to search control
            searchPartiesConrol.Focus();
        }
    }

    /// <summary>
    /// Owned components are disposed only on explicit disposal, not from a finalizer.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    #region Component Designer generated code

    /// <summary>
    /// The grid's check-box column reads and writes each item's Selected property, and the search
    /// control's client is the grid, so typed text filters the grid rows.
    /// </summary>
    private void InitializeComponent()
    {
        ComponentResourceManager resources = new ComponentResourceManager(typeof(PartiesSelectionView));
        gridParties = new GridControl();
        gridView = new GridView();
        colPartyNum = new GridColumn();
        colFreePartyNum = new GridColumn();
        colPartyName = new GridColumn();
        colShortName = new GridColumn();
        colActive = new GridColumn();
        repositoryItemTextEdit1 = new RepositoryItemTextEdit();
        lblSubTitle = new LabelControl();
        lblSelectParties = new LabelControl();
        searchPartiesConrol = new SearchControl();
        btn_OK = new ObbenixSimpleButton();
        sidePanel = new SidePanel();
        lbSelectedParties = new ListBoxControl();
        lblSelectedParties = new LabelControl();
        horizontalLine = new LabelControl();
        panelControlButtons = new PanelControl();
        panelControlMain = new PanelControl();
        panelTop = new PanelControl();
        btn_Close = new ObbenixCloseButton();
        labelTitle = new LabelControl();
        ((ISupportInitialize)gridParties).BeginInit();
        ((ISupportInitialize)gridView).BeginInit();
        ((ISupportInitialize)repositoryItemTextEdit1).BeginInit();
        ((ISupportInitialize)searchPartiesConrol.Properties).BeginInit();
        sidePanel.SuspendLayout();
        ((ISupportInitialize)lbSelectedParties).BeginInit();
        ((ISupportInitialize)panelControlButtons).BeginInit();
        panelControlButtons.SuspendLayout();
        ((ISupportInitialize)panelControlMain).BeginInit();
        panelControlMain.SuspendLayout();
        ((ISupportInitialize)panelTop).BeginInit();
        panelTop.SuspendLayout();
        SuspendLayout();
        // 
        // gridParties
        // 
        resources.ApplyResources(gridParties, "gridParties");
        gridParties.MainView = gridView;
        gridParties.Name = "gridParties";
        gridParties.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { gridView });
        // 
        // gridView
        // 
        gridView.BorderStyle = BorderStyles.NoBorder;
        gridView.Columns.AddRange(new GridColumn[] { colPartyNum, colFreePartyNum, colPartyName, colShortName, colActive });
        gridView.GridControl = gridParties;
        gridView.Name = "gridView";
        gridView.OptionsBehavior.AllowAddRows = DefaultBoolean.False;
        gridView.OptionsBehavior.AllowDeleteRows = DefaultBoolean.False;
        gridView.OptionsBehavior.Editable = false;
        gridView.OptionsBehavior.KeepFocusedRowOnUpdate = false;
        gridView.OptionsSelection.CheckBoxSelectorField = "Selected";
        gridView.OptionsSelection.EnableAppearanceFocusedCell = false;
        gridView.OptionsSelection.EnableAppearanceHideSelection = false;
        gridView.OptionsSelection.EnableAppearanceHotTrackedRow = DefaultBoolean.True;
        gridView.OptionsSelection.MultiSelect = true;
        gridView.OptionsSelection.MultiSelectMode = GridMultiSelectMode.CheckBoxRowSelect;
        gridView.OptionsView.ShowGroupPanel = false;
        gridView.OptionsView.ShowIndicator = false;
        // 
        // colPartyNum
        // 
        resources.ApplyResources(colPartyNum, "colPartyNum");
        colPartyNum.FieldName = "PartyNum";
        colPartyNum.Name = "colPartyNum";
        colPartyNum.OptionsColumn.AllowEdit = false;
        // 
        // colFreePartyNum
        // 
        resources.ApplyResources(colFreePartyNum, "colFreePartyNum");
        colFreePartyNum.FieldName = "FreePartyNum";
        colFreePartyNum.Name = "colFreePartyNum";
        // 
        // colPartyName
        // 
        resources.ApplyResources(colPartyName, "colPartyName");
        colPartyName.FieldName = "PartyName";
        colPartyName.Name = "colPartyName";
        // 
        // colShortName
        // 
        resources.ApplyResources(colShortName, "colShortName");
        colShortName.FieldName = "ShortName";
        colShortName.Name = "colShortName";
        // 
        // colActive
        // 
        resources.ApplyResources(colActive, "colActive");
        colActive.FieldName = "IsActive";
        colActive.Name = "colActive";
        colActive.OptionsColumn.AllowEdit = false;
        // 
        // repositoryItemTextEdit1
        // 
        resources.ApplyResources(repositoryItemTextEdit1, "repositoryItemTextEdit1");
        repositoryItemTextEdit1.Name = "repositoryItemTextEdit1";
        // 
        // lblSubTitle
        // 
        lblSubTitle.Appearance.Font = (System.Drawing.Font)resources.GetObject("lblSubTitle.Appearance.Font");
        lblSubTitle.Appearance.Options.UseFont = true;
        resources.ApplyResources(lblSubTitle, "lblSubTitle");
        lblSubTitle.Name = "lblSubTitle";
        // 
        // lblSelectParties
        // 
        lblSelectParties.Appearance.Font = (System.Drawing.Font)resources.GetObject("lblSelectParties.Appearance.Font");
        lblSelectParties.Appearance.Options.UseFont = true;
        resources.ApplyResources(lblSelectParties, "lblSelectParties");
        lblSelectParties.Name = "lblSelectParties";
        // 
        // searchPartiesConrol
        // 
        resources.ApplyResources(searchPartiesConrol, "searchPartiesConrol");
        searchPartiesConrol.Client = gridParties;
        searchPartiesConrol.Name = "searchPartiesConrol";
        searchPartiesConrol.Properties.Buttons.AddRange(new EditorButton[] { new ClearButton(), new SearchButton() });
        searchPartiesConrol.Properties.Client = gridParties;
        // 
        // btn_OK
        // 
        btn_OK.Appearance.BackColor = AppColors.BrandBackground.Color;
        btn_OK.Appearance.Options.UseBackColor = true;
        resources.ApplyResources(btn_OK, "btn_OK");
        btn_OK.Name = "btn_OK";
        // 
        // sidePanel
        // 
        sidePanel.Controls.Add(lbSelectedParties);
        sidePanel.Controls.Add(lblSelectedParties);
        resources.ApplyResources(sidePanel, "sidePanel");
        sidePanel.Name = "sidePanel";
        // 
        // lbSelectedParties
        // 
        resources.ApplyResources(lbSelectedParties, "lbSelectedParties");
        lbSelectedParties.Appearance.Font = (System.Drawing.Font)resources.GetObject("lbSelectedParties.Appearance.Font");
        lbSelectedParties.Appearance.Options.UseFont = true;
        lbSelectedParties.BorderStyle = BorderStyles.NoBorder;
        lbSelectedParties.DisplayMember = "DisplayName";
        lbSelectedParties.ItemAutoHeight = true;
        lbSelectedParties.ItemHeight = 16;
        lbSelectedParties.Name = "lbSelectedParties";
        lbSelectedParties.SelectionMode = SelectionMode.None;
        lbSelectedParties.ShowFocusRect = false;
        // 
        // lblSelectedParties
        // 
        lblSelectedParties.Appearance.Font = (System.Drawing.Font)resources.GetObject("lblSelectedParties.Appearance.Font");
        lblSelectedParties.Appearance.Options.UseFont = true;
        lblSelectedParties.Appearance.Options.UseTextOptions = true;
        lblSelectedParties.Appearance.TextOptions.HAlignment = HorzAlignment.Near;
        lblSelectedParties.Appearance.TextOptions.VAlignment = VertAlignment.Center;
        lblSelectedParties.Appearance.TextOptions.WordWrap = WordWrap.Wrap;
        resources.ApplyResources(lblSelectedParties, "lblSelectedParties");
        lblSelectedParties.Name = "lblSelectedParties";
        // 
        // horizontalLine
        // 
        resources.ApplyResources(horizontalLine, "horizontalLine");
        horizontalLine.LineVisible = true;
        horizontalLine.Name = "horizontalLine";
        // 
        // panelControlButtons
        // 
        panelControlButtons.BorderStyle = BorderStyles.NoBorder;
        panelControlButtons.Controls.Add(btn_OK);
        panelControlButtons.Controls.Add(horizontalLine);
        resources.ApplyResources(panelControlButtons, "panelControlButtons");
        panelControlButtons.Name = "panelControlButtons";
        // 
        // panelControlMain
        // 
        panelControlMain.BorderStyle = BorderStyles.NoBorder;
        panelControlMain.Controls.Add(lblSelectParties);
        panelControlMain.Controls.Add(gridParties);
        panelControlMain.Controls.Add(searchPartiesConrol);
        resources.ApplyResources(panelControlMain, "panelControlMain");
        panelControlMain.Name = "panelControlMain";
        // 
        // panelTop
        // 
        panelTop.BorderStyle = BorderStyles.NoBorder;
        panelTop.Controls.Add(btn_Close);
        panelTop.Controls.Add(labelTitle);
        panelTop.Controls.Add(lblSubTitle);
        resources.ApplyResources(panelTop, "panelTop");
        panelTop.Name = "panelTop";
        // 
        // btn_Close
        // 
        resources.ApplyResources(btn_Close, "btn_Close");
        btn_Close.Name = "btn_Close";
        btn_Close.PaintStyle = PaintStyles.Light;
        // 
        // labelTitle
        // 
        labelTitle.Appearance.Font = (System.Drawing.Font)resources.GetObject("labelTitle.Appearance.Font");
        labelTitle.Appearance.Options.UseFont = true;
        resources.ApplyResources(labelTitle, "labelTitle");
        labelTitle.Name = "labelTitle";
        // 
        // PartiesSelectionView
        // 
        Appearance.BackColor = System.Drawing.Color.White;
        Appearance.Options.UseBackColor = true;
        resources.ApplyResources(this, "$this");
        AutoScaleMode = AutoScaleMode.Font;
        Controls.Add(panelControlMain);
        Controls.Add(sidePanel);
        Controls.Add(panelControlButtons);
        Controls.Add(panelTop);
        Name = "PartiesSelectionView";
        ((ISupportInitialize)gridParties).EndInit();
        ((ISupportInitialize)gridView).EndInit();
        ((ISupportInitialize)repositoryItemTextEdit1).EndInit();
        ((ISupportInitialize)searchPartiesConrol.Properties).EndInit();
        sidePanel.ResumeLayout(false);
        ((ISupportInitialize)lbSelectedParties).EndInit();
        ((ISupportInitialize)panelControlButtons).EndInit();
        panelControlButtons.ResumeLayout(false);
        ((ISupportInitialize)panelControlMain).EndInit();
        panelControlMain.ResumeLayout(false);
        panelControlMain.PerformLayout();
        ((ISupportInitialize)panelTop).EndInit();
        panelTop.ResumeLayout(false);
        panelTop.PerformLayout();
        ResumeLayout(false);
    }

    #endregion
}
