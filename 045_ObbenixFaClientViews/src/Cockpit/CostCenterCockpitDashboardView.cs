/*
 * Shows a cost-center grid whose columns are rebuilt from the view model's Records each time they
 * change, and shows the hot-options panel only when there are options to show. It exports the grid
 * to CSV or Excel when the view model's Format changes. Subscriptions are made on activation and
 * released through the activation's disposables. Data cells carry a composite string that the
 * custom cell painter splits into an amount and a percentage, and the header painter shortens
 * hyphenated field names. Double-clicking a row copies its account identity into the view model
 * and runs the postings command.
 */
#region usings

using System;
using System.ComponentModel;
using System.Drawing;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using ReactiveUI;
using Obbenix.Fa.Client.Framework.Presentation.Cockpit.Base;
using Obbenix.Fa.Client.Framework.Presentation.Cockpit.Dashboard;
using Obbenix.Fa.Client.Views;

#endregion

namespace Obbenix.Fa.Client.Views.Cockpit;

public class CostCenterCockpitDashboardView: XtraUserControl, IViewFor<CostCenterCockpitDashboardViewModel>
{
    /// <summary>
    /// Separator inside each data cell's text; the cell painter splits on the whole three-character
    /// sequence, not on any single character of it.
    /// </summary>
    private const string _delimeter = "-!&";
    /// <summary>
    /// Field name that both custom painters leave to default rendering, along with Code and Name.
    /// </summary>
    private const string _totalCol = "Total";
    private const string _percentCol = "%";
    private const string _deviationCol = "Deviation";
    
    public CostCenterCockpitDashboardView()
    {
        InitializeComponent();

        // Leaves the designer without activation so no subscription runs against a missing view
        // model.
        if (this.IsInDesignMode())
        {
            return;
        }

        this.WhenActivated(OnWhenActivated);
    }

    [Browsable(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public CostCenterCockpitDashboardViewModel ViewModel { get; set; }

    object? IViewFor.ViewModel
    {
        get => ViewModel;
        // A value of any other type becomes null through the 'as' cast instead of throwing.
        set => ViewModel = value as CostCenterCockpitDashboardViewModel;
    }

    private void OnWhenActivated(CompositeDisposable disposables)
    {
        ViewModel.WhenAnyValue(x => x.Records)
            .WhereNotNull()
            .Subscribe(records =>
            {
                // Batches the column rebuild so the grid repaints once, at EndUpdate.
                this.gridControl.BeginUpdate();
                // Clearing first lets the grid generate one column per field of the new records
                // when DataSource is assigned, so the column set follows the data.
                this.gridView.Columns.Clear();

                this.gridControl.DataSource = records;

                // Freeze Columns
                this.gridView.Columns["AccountId"].Visible = false;
                // The records must expose AccountId, Code and Name fields; otherwise the column
                // lookup returns null and these assignments throw.
                this.gridView.Columns["Code"].Fixed = FixedStyle.Left;
                this.gridView.Columns["Name"].Fixed = FixedStyle.Left;

                this.gridView.Columns["Code"].MinWidth = 150;
                this.gridView.Columns["Name"].MinWidth = 150;
                
                // Turning auto width off keeps fixed widths instead of squeezing columns to fit,
                // so the horizontal scrollbar can appear.
                this.gridView.OptionsView.ColumnAutoWidth = false;
                this.gridView.HorzScrollVisibility = DevExpress.XtraGrid.Views.Base.ScrollVisibility.Auto;

                // Set width for all new columns
                foreach (GridColumn col in gridView.Columns)
                {
                    // Overrides the earlier minimum widths too, so every column, Code and Name
                    // included, ends up at 150.
                    col.Width = 150;
                    col.MinWidth = 150;
                }

                this.gridControl.EndUpdate();
            })
            .DisposeWith(disposables);
        
        ViewModel.WhenAnyValue(x => x.CostCenterOptionsViewModel)
            .WhereNotNull()
            .Subscribe(options =>
            {
                hotOptionsControl.SetCostCenterOptions(options);
                // If HotOptions is null the lifted comparison yields false and the panel is
                // hidden.
                panelHotOptions.Visible = options?.HotOptions.Count > 0;
            })
            .DisposeWith(disposables);

        ViewModel.WhenAnyValue(x => x.Format)
            .WhereNotNull()
            .Subscribe(selection => 
            {
                // An empty Format means no export was requested.
                if (string.IsNullOrEmpty(selection))
                    return;

                string fileName = string.Empty;

                // PrintSelectedRowsOnly
                if (this.ViewModel.Selection.Equals("Filtered"))
                {
                    // Selection values other than these two leave PrintSelectedRowsOnly as it was
                    // from the last export.
                    gridView.OptionsPrint.PrintSelectedRowsOnly = false;
                }

                if (this.ViewModel.Selection.Equals("Selected"))
                {
                    gridView.OptionsPrint.PrintSelectedRowsOnly = true;
                }

                if (ViewModel.Format.Equals("CSV"))
                {
                    using (var saveDialog = new SaveFileDialog())
                    {
                        saveDialog.Filter = "CSV Files| *.csv";
                        saveDialog.FilterIndex = 1;
                        if (saveDialog.ShowDialog() == DialogResult.OK)
                            fileName = saveDialog.FileName;

                        // A cancelled dialog leaves fileName empty, so the method returns before
                        // exporting; the using block still disposes the dialog.
                        if (fileName == string.Empty)
                            return;
                    }

                    // Export the Grid Control to CSV
                    gridView.ExportToCsv(fileName);
                }

                if (ViewModel.Format.Equals("XSLX"))
                {
                    using (var saveDialog = new SaveFileDialog())
                    {
                        saveDialog.Filter = "Excel Files| *.xlsx";
                        saveDialog.FilterIndex = 1;
                        if (saveDialog.ShowDialog() == DialogResult.OK)
                            fileName = saveDialog.FileName;

                        if (fileName == string.Empty)
                            return;
                    }

                    // Export the Grid Control to Excel
                    gridView.ExportToXlsx(fileName);
                }
            })
            .DisposeWith(disposables);

            // Attaches the custom painters; both read ViewModel, so they rely on it being set
            // while the grid paints.
            gridView.CustomDrawColumnHeader += GridView_CustomDrawColumnHeader;
            gridView.CustomDrawCell += GridView_CustomDrawCell;

            // Bind Settings command
            this.barButtonSettings.BindCommand(this.ViewModel.SettingsCommand)
                .DisposeWith(disposables);

            // Bind Export command
            this.barButtonExport.BindCommand(ViewModel.ExportCommand)
                .DisposeWith(disposables);
        }

    /// <summary>
    /// Paints each data cell except Code, Name and Total from its composite text: amount at the
    /// left, and the percentage at the right when enabled.
    /// </summary>
    private void GridView_CustomDrawCell(object? sender, RowCellCustomDrawEventArgs e)
    {
        if (e.Column != null && 
            !e.Column.FieldName.Equals("Code") && 
            !e.Column.FieldName.Equals("Name") && 
            !e.Column.FieldName.Equals(_totalCol) && 
            e.CellValue != null)
        {
            // Cells without the separator give one element and fall through to default painting.
            string[] cellValues = e.CellValue.ToString().Split(_delimeter);

            if (cellValues.Length >= 2)
            {
                // The next-to-last part is the amount, and a third part adds a minus sign:
                // "1200-!&15" gives "1200", while "-!&1200-!&15" splits into "", "1200", "15" and
                // gives "-1200".
                string currency = (cellValues.Length > 2 ? "-" : "") + cellValues[cellValues.Length - 2].Trim();
                e.Graphics.DrawString($"{currency}",
                        new Font(e.Appearance.Font, FontStyle.Regular),
                        Brushes.Black,
                        e.Bounds.X + 10,
                        e.Bounds.Y + 8);

                // The last part is the percentage, so "1200-!&15" paints "15%" at 50 pixels in
                // from the right edge.
                if(ViewModel.ShowBalancePercentagePerCostCenter)
                {
                e.Graphics.DrawString($"{cellValues[cellValues.Length - 1].Trim()}%",
                    new Font(e.Appearance.Font, FontStyle.Regular),
                    Brushes.Black,
                    e.Bounds.Right - 50,
                    e.Bounds.Y + 8);
                }

                // Indicate that custom painting is handled; default data renderer will not draw this cell
                e.Handled = true;
            }
        }
    }

    /// <summary>
    /// Paints headers of the same columns as the cell painter, placing the text at the same offsets
    /// so headers line up with the amounts and percentages below.
    /// </summary>
    private void GridView_CustomDrawColumnHeader(object sender, ColumnHeaderCustomDrawEventArgs e)
    {
        if (e.Column != null
            && !e.Column.FieldName.Equals("Code")
            && !e.Column.FieldName.Equals("Name")
            && !e.Column.FieldName.Equals(_totalCol))
        {
            Brush blackBrush = e.Cache.GetSolidBrush(Color.Black);
            e.Appearance.Font = new Font("Segoe UI", 12, FontStyle.Regular, GraphicsUnit.Pixel);

            // split header name Account-date
            if (e.Column.FieldName.Contains('-'))
            {
                // Only the text after the first hyphen is shown: a field name "X-Y-Z" is drawn as
                // "Y-Z".
                var index = e.Column.FieldName.IndexOf('-');
                e.Graphics.DrawString($"{e.Column.FieldName.Substring(index + 1)}",
                            e.Appearance.Font,
                            blackBrush,
                            e.Bounds.Left + 10,
                            e.Bounds.Y + 8);
            }
            else
            {
                e.Graphics.DrawString($"{e.Column.FieldName}",
                            e.Appearance.Font,
                            blackBrush,
                            e.Bounds.Left + 10,
                            e.Bounds.Y + 8);
            }

            // Shares the cell painter's flag, so the "%" header appears exactly when the cells
            // show percentages.
            if (ViewModel.ShowBalancePercentagePerCostCenter)
            { 
                e.Graphics.DrawString($"{_percentCol}",
                        e.Appearance.Font,
                        blackBrush,
                        e.Bounds.Right - 50,
                        e.Bounds.Y + 8);
            }

            // Indicate that custom painting is handled; default header renderer will not draw this cell
            e.Handled = true;
        }
    }

    /// <summary>
    /// Passes the focused row's account to the view model and opens its postings.
    /// </summary>
    private void gridView_DoubleClick(object sender, EventArgs e)
    {
        if (this.ViewModel is null)
        {
            return;
        }

        int focusedRow = this.gridView.FocusedRowHandle;
        // Negative handles mean no data row is focused, so nothing is opened.
        if (focusedRow < 0)
        {
            return;
        }

        object? dataRow = this.gridView.GetRowCellValue(focusedRow, "AccountId"); 
        object? accountName = this.gridView.GetRowCellValue(focusedRow, "Name"); 
        object? accountCode = this.gridView.GetRowCellValue(focusedRow, "Code"); 

        // Missing cell values become 0 or an empty string, so the command always receives defined
        // values.
        this.ViewModel.AccountId = dataRow != null ? Convert.ToInt32(dataRow) : 0;
        this.ViewModel.AccountName = accountName != null ? accountName.ToString() ?? string.Empty : string.Empty;
        this.ViewModel.AccountCode = accountCode != null ? accountCode.ToString() ?? string.Empty : string.Empty;

        // Subscribe is needed because ReactiveUI's Execute returns a cold observable that runs the
        // command only when subscribed.
        this.ViewModel.OpenPostingsCommand.Execute().Subscribe();
    }

    /// <summary>
    ///     Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        // The container holds the components created with it, such as barManager and
        // bindingSource, so disposing it releases them.
        if (disposing && (components != null))
        {
            components.Dispose();
        }

        base.Dispose(disposing);
    }

    #region Component Designer generated code

    /// <summary>
    ///     Required method for Designer support - do not modify
    ///     the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();
        ComponentResourceManager resources = new(typeof(CostCenterCockpitDashboardView));
        this.standaloneBarDockControl = new DevExpress.XtraBars.StandaloneBarDockControl();
        this.barManager = new DevExpress.XtraBars.BarManager(this.components);
        this.mainBar = new DevExpress.XtraBars.Bar();
        this.barButtonSettings = new DevExpress.XtraBars.BarButtonItem();
        this.barButtonExport = new DevExpress.XtraBars.BarButtonItem();
        this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
        this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
        this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
        this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
        this.btnZoomIn = new DevExpress.XtraBars.BarButtonItem();
        this.btnZoomOut = new DevExpress.XtraBars.BarButtonItem();
        this.dropDownButton1 = new DevExpress.XtraEditors.DropDownButton();
        this.barSubItem1 = new DevExpress.XtraBars.BarSubItem();
        this.gridControl = new DevExpress.XtraGrid.GridControl();
        this.gridView = new DevExpress.XtraGrid.Views.Grid.GridView();
        this.gridColumnAccountId = new DevExpress.XtraGrid.Columns.GridColumn();
        this.gridColumnCode = new DevExpress.XtraGrid.Columns.GridColumn();
        this.gridColumnName = new DevExpress.XtraGrid.Columns.GridColumn();
        this.gridColumnDeviation = new DevExpress.XtraGrid.Columns.GridColumn();
        this.gridColumnTotalBalance = new DevExpress.XtraGrid.Columns.GridColumn();
        this.bindingSource = new BindingSource(this.components);
        this.hotOptionsControl = new Obbenix.Fa.Client.Views.Cockpit.CostCenterHotOptionsControl();
        this.panelHotOptions = new System.Windows.Forms.Panel();
        ((System.ComponentModel.ISupportInitialize)this.barManager).BeginInit();
        ((System.ComponentModel.ISupportInitialize)this.gridControl).BeginInit();
        ((System.ComponentModel.ISupportInitialize)this.gridView).BeginInit();
        ((System.ComponentModel.ISupportInitialize)this.bindingSource).BeginInit();
        this.panelHotOptions.SuspendLayout();
        this.SuspendLayout();
        // 
        // standaloneBarDockControl
        // 
        this.standaloneBarDockControl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
        this.standaloneBarDockControl.Appearance.BackColor = System.Drawing.Color.White;
        this.standaloneBarDockControl.Appearance.BorderColor = System.Drawing.Color.White;
        this.standaloneBarDockControl.Appearance.Options.UseBackColor = true;
        this.standaloneBarDockControl.Appearance.Options.UseBorderColor = true;
        this.standaloneBarDockControl.Border = DevExpress.XtraBars.BarDockControlBorder.Right;
        this.standaloneBarDockControl.CausesValidation = false;
        this.standaloneBarDockControl.Location = new System.Drawing.Point(0, 0);
        this.standaloneBarDockControl.Manager = this.barManager;
        this.standaloneBarDockControl.Margin = new System.Windows.Forms.Padding(3, 3, 3, 10);
        this.standaloneBarDockControl.MinimumSize = new System.Drawing.Size(0, 30);
        this.standaloneBarDockControl.Name = "standaloneBarDockControl";
        this.standaloneBarDockControl.Size = new System.Drawing.Size(1235, 33);
        this.standaloneBarDockControl.Text = "standaloneBarDockControl1";
        // 
        // barManager
        // 
        this.barManager.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.mainBar});
        this.barManager.DockControls.Add(this.barDockControlTop);
        this.barManager.DockControls.Add(this.barDockControlBottom);
        this.barManager.DockControls.Add(this.barDockControlLeft);
        this.barManager.DockControls.Add(this.barDockControlRight);
        this.barManager.DockControls.Add(this.standaloneBarDockControl);
        this.barManager.Form = this;
        this.barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barButtonSettings,
            this.barButtonExport});
        this.barManager.MaxItemId = 17;
        // 
        // mainBar
        // 
        this.mainBar.BarAppearance.Normal.BackColor = System.Drawing.Color.White;
        this.mainBar.BarAppearance.Normal.BorderColor = System.Drawing.Color.White;
        this.mainBar.BarAppearance.Normal.Options.UseBackColor = true;
        this.mainBar.BarAppearance.Normal.Options.UseBorderColor = true;
        this.mainBar.BarName = "MainBar";
        this.mainBar.DockCol = 0;
        this.mainBar.DockRow = 0;
        this.mainBar.DockStyle = DevExpress.XtraBars.BarDockStyle.Standalone;
        this.mainBar.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.barButtonSettings, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.barButtonExport, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph)});
        this.mainBar.OptionsBar.DrawDragBorder = false;
        this.mainBar.OptionsBar.MinHeight = 32;
        this.mainBar.StandaloneBarDockControl = this.standaloneBarDockControl;
        this.mainBar.Text = "Main";
        // 
        // barButtonSettings
        // 
        resources.ApplyResources(this.barButtonSettings, "barButtonSettings");
        this.barButtonSettings.Id = 2;
        this.barButtonSettings.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("barButtonSettings.ImageOptions.SvgImage")));
        this.barButtonSettings.Name = "barButtonSettings";
        // 
        // barButtonExport
        // 
        resources.ApplyResources(this.barButtonExport, "barButtonExport");
        this.barButtonExport.Caption = "Export";
        this.barButtonExport.Id = 2;
        this.barButtonExport.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("barButtonExport.ImageOptions.SvgImage")));
        this.barButtonExport.Name = "barButtonExport";
        this.barButtonExport.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.Caption;
        // 
        // barDockControlTop
        // 
        this.barDockControlTop.CausesValidation = false;
        this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
        this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
        this.barDockControlTop.Manager = this.barManager;
        this.barDockControlTop.Size = new System.Drawing.Size(1259, 0);
        // 
        // barDockControlBottom
        // 
        this.barDockControlBottom.CausesValidation = false;
        this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
        this.barDockControlBottom.Location = new System.Drawing.Point(0, 589);
        this.barDockControlBottom.Manager = this.barManager;
        this.barDockControlBottom.Size = new System.Drawing.Size(1259, 0);
        // 
        // barDockControlLeft
        // 
        this.barDockControlLeft.CausesValidation = false;
        this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
        this.barDockControlLeft.Location = new System.Drawing.Point(0, 0);
        this.barDockControlLeft.Manager = this.barManager;
        this.barDockControlLeft.Size = new System.Drawing.Size(0, 589);
        // 
        // barDockControlRight
        // 
        this.barDockControlRight.CausesValidation = false;
        this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
        this.barDockControlRight.Location = new System.Drawing.Point(1259, 0);
        this.barDockControlRight.Manager = this.barManager;
        this.barDockControlRight.Size = new System.Drawing.Size(0, 589);
        // 
        // btnZoomIn
        // 
        this.btnZoomIn.Id = 15;
        this.btnZoomIn.Name = "btnZoomIn";
        // 
        // btnZoomOut
        // 
        this.btnZoomOut.Id = 16;
        this.btnZoomOut.Name = "btnZoomOut";
        // 
        // dropDownButton1
        // 
        this.dropDownButton1.ImageOptions.ImageToTextAlignment = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
        this.dropDownButton1.ImageOptions.ImageToTextIndent = 10;
        this.dropDownButton1.Location = new System.Drawing.Point(200, 400);
        this.dropDownButton1.Name = "dropDownButton1";
        this.dropDownButton1.Size = new System.Drawing.Size(152, 35);
        this.dropDownButton1.TabIndex = 0;
        // 
        // barSubItem1
        //
        this.barSubItem1.Caption = "barSubItem1";
        this.barSubItem1.Id = 7;
        this.barSubItem1.Name = "barSubItem1";
        // 
        // gridControl
        // 
        this.gridControl.AllowDrop = true;
        this.gridControl.UseEmbeddedNavigator = false;
        this.gridControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
        this.gridControl.Location = new System.Drawing.Point(0, 93);
        this.gridControl.MainView = this.gridView;
        this.gridControl.Margin = new System.Windows.Forms.Padding(30);
        this.gridControl.Name = "gridControl";
        this.gridControl.Size = new System.Drawing.Size(1235, 473);
        this.gridControl.TabIndex = 0;
        this.gridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
        this.gridView});
        // 
        // gridView
        // 
        this.gridView.GridControl = this.gridControl;
        this.gridView.Name = "gridView";
        this.gridView.OptionsView.ShowGroupPanel = false;
        this.gridView.OptionsView.ShowFooter = false;
        this.gridView.OptionsMenu.EnableFooterMenu = false;
        this.gridView.OptionsMenu.EnableGroupRowMenu = false;
        this.gridView.OptionsBehavior.Editable = false;
        this.gridView.OptionsDetail.EnableMasterViewMode = false;
        this.gridView.DoubleClick += new System.EventHandler(this.gridView_DoubleClick);
        // 
        // gridColumnAccountId
        // 
        this.gridColumnAccountId.Caption = "AccountId";
        this.gridColumnAccountId.FieldName = "AccountId";
        this.gridColumnAccountId.Name = "gridColumnAccountId";
        this.gridColumnAccountId.Visible = true;
        this.gridColumnAccountId.VisibleIndex = 1;
        this.gridColumnAccountId.Width = 80;
        // 
        // gridColumnCode
        //
        resources.ApplyResources(this.gridColumnCode, "gridColumnCode");
        this.gridColumnCode.FieldName = "Code";
        this.gridColumnCode.Name = "gridColumnCode";
        this.gridColumnCode.Visible = true;
        this.gridColumnCode.VisibleIndex = 1;
        this.gridColumnCode.Width = 80;
        // 
        // gridColumnName
        // 
        this.gridColumnName.Caption = "Name";
        this.gridColumnName.FieldName = "Name";
        this.gridColumnName.Name = "gridColumnName";
        this.gridColumnName.Visible = true;
        this.gridColumnName.VisibleIndex = 0;
        this.gridColumnName.Width = 80;
        // 
        // gridColumnDeviation
        // 
        resources.ApplyResources(this.gridColumnDeviation, "gridColumnDeviation");
        this.gridColumnDeviation.FieldName = "Deviation";
        this.gridColumnDeviation.Name = "gridColumnDeviation";
        this.gridColumnDeviation.Visible = true;
        this.gridColumnDeviation.VisibleIndex = 2;
        this.gridColumnDeviation.Width = 80;
        // 
        // gridColumnTotalBalance
        // 
        resources.ApplyResources(this.gridColumnTotalBalance, "gridColumnTotalBalance");
        this.gridColumnTotalBalance.FieldName = "TotalBalance";
        this.gridColumnTotalBalance.Name = "gridColumnTotalBalance";
        this.gridColumnTotalBalance.Visible = true;
        this.gridColumnTotalBalance.VisibleIndex = 3;
        this.gridColumnTotalBalance.Width = 80;
        // 
        // hotOptionsControl
        // 
        this.hotOptionsControl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
        this.hotOptionsControl.Location = new System.Drawing.Point(0, 0);
        this.hotOptionsControl.Margin = new System.Windows.Forms.Padding(0);
        this.hotOptionsControl.MinimumSize = new System.Drawing.Size(0, 28);
        this.hotOptionsControl.Name = "hotOptionsControl";
        this.hotOptionsControl.Size = new System.Drawing.Size(1235, 28);
        this.hotOptionsControl.TabIndex = 14;
        // 
        // panelHotOptions
        // 
        this.panelHotOptions.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
        this.panelHotOptions.Controls.Add(this.dropDownButton1);
        this.panelHotOptions.Controls.Add(this.hotOptionsControl);
        this.panelHotOptions.Location = new System.Drawing.Point(0, 49);
        this.panelHotOptions.Name = "panelHotOptions";
        this.panelHotOptions.Size = new System.Drawing.Size(1235, 28);
        this.panelHotOptions.TabIndex = 20;
        // 
        // CostCenterCockpitDashboardView
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.Controls.Add(this.gridControl);
        this.Controls.Add(this.panelHotOptions);
        this.Controls.Add(this.standaloneBarDockControl);
        this.Controls.Add(this.barDockControlLeft);
        this.Controls.Add(this.barDockControlRight);
        this.Controls.Add(this.barDockControlBottom);
        this.Controls.Add(this.barDockControlTop);
        this.Name = "CostCenterCockpitDashboardView";
        this.Size = new System.Drawing.Size(1259, 589);
        ((System.ComponentModel.ISupportInitialize)this.barManager).EndInit();
        ((System.ComponentModel.ISupportInitialize)this.gridControl).EndInit();
        ((System.ComponentModel.ISupportInitialize)this.gridView).EndInit();
        ((System.ComponentModel.ISupportInitialize)this.bindingSource).EndInit();
        this.panelHotOptions.ResumeLayout(false);
        this.ResumeLayout(false);
        this.PerformLayout();

    }

    #endregion

    /// <summary>
    /// Created in InitializeComponent and disposed in Dispose.
    /// </summary>
    private System.ComponentModel.IContainer components;
    protected DevExpress.XtraBars.StandaloneBarDockControl standaloneBarDockControl;
    private DevExpress.XtraEditors.DropDownButton dropDownButton1;
    private DevExpress.XtraBars.BarButtonItem barButtonExport;
    private DevExpress.XtraBars.BarManager barManager;
    private DevExpress.XtraBars.Bar mainBar;
    private DevExpress.XtraBars.BarButtonItem barButtonSettings;
    private DevExpress.XtraBars.BarDockControl barDockControlTop;
    private DevExpress.XtraBars.BarDockControl barDockControlBottom;
    private DevExpress.XtraBars.BarDockControl barDockControlLeft;
    private DevExpress.XtraBars.BarDockControl barDockControlRight;
    private DevExpress.XtraGrid.GridControl gridControl;
    /// <summary>
    /// The grid's main view; the painters, double-click handler and export calls all work through
    /// it.
    /// </summary>
    private DevExpress.XtraGrid.Views.Grid.GridView gridView;
    private DevExpress.XtraGrid.Columns.GridColumn gridColumnAccountId;
    private DevExpress.XtraGrid.Columns.GridColumn gridColumnCode;
    private DevExpress.XtraGrid.Columns.GridColumn gridColumnName;
    private DevExpress.XtraGrid.Columns.GridColumn gridColumnDeviation;
    private DevExpress.XtraGrid.Columns.GridColumn gridColumnTotalBalance;
    private System.Windows.Forms.BindingSource bindingSource;
    private DevExpress.XtraEditors.PanelControl panelControl1;
    private DevExpress.XtraScheduler.DateNavigator dateNavigator1;
    private CostCenterHotOptionsControl hotOptionsControl;
    private System.Windows.Forms.Panel panelHotOptions;
    private DevExpress.XtraBars.BarSubItem barSubItem1;
    private DevExpress.XtraBars.BarButtonItem btnZoomIn;
    private DevExpress.XtraBars.BarButtonItem btnZoomOut;
}
