/*
 * Shows localization strings in a grid with a read-only Id column beside editable De, En, Fr and
 * It columns, and save and cancel buttons in a standalone toolbar. The constructor builds the
 * controls. Outside the designer it hands one shared text editor to the four language columns. On
 * each activation it binds the grid's data source to LocalizationStrings and the buttons to the
 * view model's commands, and releases those bindings on deactivation.
 */
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.Functions.EditLocalization;
using Obbenix.Fa.Client.Views.Common.Controls;
using Obbenix.Fa.Client.Views.Common.Helpers;
using ReactiveUI;
using System.ComponentModel;
using System.Reactive.Disposables;

namespace Obbenix.Fa.Client.Views.Reporting.Tree;

/// <summary>
/// Admin‑Formular: Reporting Localization.
/// Pflege lokalisierter Strings in De/En/Fr/It.
/// </summary>
public class EditReportLocalizationView : DevExpress.XtraEditors.XtraUserControl, IViewFor<EditReportLocalizationViewModel>
{
	[Browsable(false)]
	[EditorBrowsable(EditorBrowsableState.Never)]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	public EditReportLocalizationViewModel ViewModel { get; set; } = null!;

	object? IViewFor.ViewModel
	{
		get => ViewModel;
		// The as cast turns a view model of any other type into null instead of throwing, so
		// activation then fails at the null check.
		set => ViewModel = value as EditReportLocalizationViewModel;
	}

	public EditReportLocalizationView()
	{
		InitializeComponent();

		// The designer has no view model, so the editor setup and bindings are skipped there.
		if (this.IsInDesignMode())
			return;

		// One editor instance is shared by all four language columns.
		RepositoryItemTextEdit multilineCell = new();
		gridControl.UpdateViewImmediately(gridColumnDe, multilineCell);
		gridControl.UpdateViewImmediately(gridColumnEn, multilineCell);
		gridControl.UpdateViewImmediately(gridColumnFr, multilineCell);
		gridControl.UpdateViewImmediately(gridColumnIt, multilineCell);

		this.WhenActivated(disposables =>
		{
			// ViewModel must be set before the control is activated, because every binding below
			// reads from it.
			ArgumentNullException.ThrowIfNull(ViewModel, nameof(ViewModel));

			// Bind is two-way, so the grid's data source follows LocalizationStrings.
			this.Bind(ViewModel, vm => vm.LocalizationStrings, x => x.gridControl.DataSource)
				.DisposeWith(disposables);

			// Each binding is added to disposables so deactivation detaches it, and the next
			// activation binds afresh.
			bt_save.BindCommand(ViewModel.SaveCommand).DisposeWith(disposables);
			bt_cancel.BindCommand(ViewModel.CancelCommand).DisposeWith(disposables);
		});
	}

	#region Dispose / Initialize

	/// <summary>
	/// Clean up any resources being used.
	/// </summary>
	protected override void Dispose(bool disposing)
	{
		if (disposing && (components is not null))
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	/// <summary>
	/// Required method for Designer support - do not modify
	/// the contents of this method with the code editor.
	/// </summary>
	private void InitializeComponent()
	{
		ComponentResourceManager resources = new ComponentResourceManager(typeof(EditReportLocalizationView));
		components = new Container();
		gridControl = new DevExpress.XtraGrid.GridControl();
		gridView = new DevExpress.XtraGrid.Views.Grid.GridView();
		gridColumnId = new GridColumn();
		gridColumnDe = new GridColumn();
		gridColumnEn = new GridColumn();
		gridColumnFr = new GridColumn();
		gridColumnIt = new GridColumn();
		barManager = new ObbenixBarManager(components);
		mn_bar = new Bar();
		bt_save = new BarButtonItem();
		bt_cancel = new BarButtonItem();
		standaloneBarDockControl = new StandaloneBarDockControl();
	    barDockControlTop = new BarDockControl();
		barDockControlBottom = new BarDockControl();
        barDockControlLeft = new BarDockControl();
		barDockControlRight = new BarDockControl();
		panel1 = new System.Windows.Forms.Panel();
		((ISupportInitialize)gridControl).BeginInit();
		((ISupportInitialize)gridView).BeginInit();
		((ISupportInitialize)barManager).BeginInit();
		SuspendLayout();
		//
		// gridControl
		//
		resources.ApplyResources(gridControl, "gridControl");
		gridControl.MainView = gridView;
		gridControl.Name = "gridControl";
		gridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { gridView });
		//
		// Grid‑Spalten
		//
		gridView.Columns.AddRange(new GridColumn[]
		{
			gridColumnId, gridColumnDe, gridColumnEn, gridColumnFr, gridColumnIt
		});
		gridView.GridControl = gridControl;
		gridView.Name = "gridView";
		gridView.OptionsBehavior.AllowAddRows = DefaultBoolean.False;
		gridView.OptionsBehavior.AllowDeleteRows = DefaultBoolean.False;
		gridView.OptionsBehavior.KeepFocusedRowOnUpdate = false;
		gridView.OptionsView.ShowGroupPanel = false;
		gridView.OptionsView.ShowIndicator = false;
		//
		// gridColumnId
		//
		resources.ApplyResources(gridColumnId, "gridColumnId");
		gridColumnId.FieldName = "Id";
		gridColumnId.Name = "gridColumnId";
		gridColumnId.OptionsColumn.AllowEdit = false;
		//
		// gridColumnDe
		//
		resources.ApplyResources(gridColumnDe, "gridColumnDe");
		gridColumnDe.FieldName = "De";
		gridColumnDe.Name = "gridColumnDe";
		//
		// gridColumnEn
		//
		resources.ApplyResources(gridColumnEn, "gridColumnEn");
		gridColumnEn.FieldName = "En";
		gridColumnEn.Name = "gridColumnEn";
		//
		// gridColumnFr
		//
		resources.ApplyResources(gridColumnFr, "gridColumnFr");
		gridColumnFr.FieldName = "Fr";
		gridColumnFr.Name = "gridColumnFr";
		//
		// gridColumnIt
		//
		resources.ApplyResources(gridColumnIt, "gridColumnIt");
		gridColumnIt.FieldName = "It";
		gridColumnIt.Name = "gridColumnIt";
		//
		// barManager
		//
		barManager.AllowQuickCustomization = false;
		barManager.Bars.AddRange(new Bar[] { mn_bar });
		barManager.DockControls.Add(barDockControlTop);
		barManager.DockControls.Add(barDockControlBottom);
		barManager.DockControls.Add(barDockControlLeft);
		barManager.DockControls.Add(barDockControlRight);
		barManager.DockControls.Add(standaloneBarDockControl);
		barManager.Form = this;
		barManager.Items.AddRange(new BarItem[] { bt_save, bt_cancel });
		barManager.MaxItemId = 8;
		//
		// mn_bar
		//
		mn_bar.BarAppearance.Normal.BackColor = ((System.Drawing.Color)(resources.GetObject("mn_bar.BarAppearance.Normal.BackColor")));
		mn_bar.BarAppearance.Normal.Options.UseBackColor = true;
		mn_bar.BarAppearance.Normal.Options.UseTextOptions = true;
		mn_bar.BarAppearance.Normal.TextOptions.VAlignment = VertAlignment.Center;
		mn_bar.BarItemVertIndent = 0;
		mn_bar.BarName = "Tools";
		mn_bar.DockCol = 0;
		mn_bar.DockRow = 0;
		mn_bar.DockStyle = BarDockStyle.Standalone;
		mn_bar.FloatLocation = new System.Drawing.Point(286, 186);
		mn_bar.LinksPersistInfo.AddRange(new LinkPersistInfo[] { new LinkPersistInfo(BarLinkUserDefines.PaintStyle, bt_save, BarItemPaintStyle.CaptionGlyph), new LinkPersistInfo(BarLinkUserDefines.PaintStyle, bt_cancel, BarItemPaintStyle.CaptionGlyph) });
		mn_bar.OptionsBar.DrawDragBorder = false;
		mn_bar.OptionsBar.MinHeight = 32;
		mn_bar.StandaloneBarDockControl = standaloneBarDockControl;
		resources.ApplyResources(mn_bar, "mn_bar");
		//
		// bt_save
		//
		resources.ApplyResources(bt_save, "bt_save");
		bt_save.Id = 4;
		bt_save.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("bt_save.ImageOptions.SvgImage")));
		bt_save.Name = "bt_save";
		//
		// bt_cancel
		//
		resources.ApplyResources(bt_cancel, "bt_cancel");
		bt_cancel.Id = 6;
		bt_cancel.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("bt_cancel.ImageOptions.SvgImage")));
		bt_cancel.Name = "bt_cancel";
		//
		// standaloneBarDockControl
		//
		standaloneBarDockControl.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("standaloneBarDockControl.Appearance.BackColor")));
		standaloneBarDockControl.Appearance.BorderColor = ((System.Drawing.Color)(resources.GetObject("standaloneBarDockControl.Appearance.BorderColor")));
		standaloneBarDockControl.Appearance.Options.UseBackColor = true;
		standaloneBarDockControl.Appearance.Options.UseBorderColor = true;
		standaloneBarDockControl.Border = BarDockControlBorder.Bottom;
		standaloneBarDockControl.CausesValidation = false;
		resources.ApplyResources(standaloneBarDockControl, "standaloneBarDockControl");
		standaloneBarDockControl.Manager = barManager;
		standaloneBarDockControl.Name = "standaloneBarDockControl";
		//
		// barDockControlTop
		//
		barDockControlTop.CausesValidation = false;
		resources.ApplyResources(barDockControlTop, "barDockControlTop");
		barDockControlTop.Manager = barManager;
		//
		// barDockControlBottom
		//
		barDockControlBottom.CausesValidation = false;
		resources.ApplyResources(barDockControlBottom, "barDockControlBottom");
		barDockControlBottom.Manager = barManager;
		//
		// barDockControlLeft
		//
		barDockControlLeft.CausesValidation = false;
		resources.ApplyResources(barDockControlLeft, "barDockControlLeft");
		barDockControlLeft.Manager = barManager;
		//
		// barDockControlRight
		//
		barDockControlRight.CausesValidation = false;
		resources.ApplyResources(barDockControlRight, "barDockControlRight");
		barDockControlRight.Manager = barManager;
		//
		// panel1
		//
		panel1.BackColor = System.Drawing.Color.White;
		resources.ApplyResources(panel1, "panel1");
		panel1.Name = "panel1";
		//
		// EditReportLocalizationView
		//
		resources.ApplyResources(this, "$this");
		AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		Controls.Add(gridControl);
		Controls.Add(panel1);
		Controls.Add(standaloneBarDockControl);
		Controls.Add(barDockControlLeft);
		Controls.Add(barDockControlRight);
		Controls.Add(barDockControlBottom);
		Controls.Add(barDockControlTop);
		Name = "EditReportLocalizationView";
		((ISupportInitialize)gridControl).EndInit();
		((ISupportInitialize)gridView).EndInit();
		((ISupportInitialize)barManager).EndInit();
		ResumeLayout(false);
		PerformLayout();
	}

    #endregion

    #region Controls / Fields

    private IContainer components;
	private DevExpress.XtraGrid.GridControl gridControl;
	private DevExpress.XtraGrid.Views.Grid.GridView gridView;
	private GridColumn gridColumnId;
	private GridColumn gridColumnDe;
	private GridColumn gridColumnEn;
	private GridColumn gridColumnFr;
	private GridColumn gridColumnIt;
	private BarDockControl barDockControlLeft;
	private ObbenixBarManager barManager;
	private Bar mn_bar;
	private BarButtonItem bt_cancel;
	private BarButtonItem bt_save;
	private StandaloneBarDockControl standaloneBarDockControl;
	private BarDockControl barDockControlTop;
	private BarDockControl barDockControlBottom;
	private BarDockControl barDockControlRight;
	private System.Windows.Forms.Panel panel1;
	#endregion
}
