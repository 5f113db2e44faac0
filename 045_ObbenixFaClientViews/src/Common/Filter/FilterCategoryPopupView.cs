/*
 * Popup editor that lists a category view model's Data entries as radio buttons, with a title and
 * an OK button. Each non-null ViewModel assignment rebuilds the layout through
 * FilterPopupLayout.Arrange. On activation, the title binds one way, OK runs ApplyCommand, and the
 * selected radio value binds two ways to SelectedFilter. Arrange widens the view to fit the title,
 * gives the list one row per option, then stacks the separator and button below it and sets the
 * view's height.
 */
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Alerter;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using System.ComponentModel;
using System.Reactive.Disposables;
using Obbenix.Fa.Client.Framework;
using Obbenix.Fa.Client.Framework.Common.Options;
using Obbenix.Fa.Client.Views.Common.Controls;
using Obbenix.Fa.Client.Views.Common.Style;
using Obbenix.Fa.Shared.Dto.OptionView;

namespace Obbenix.Fa.Client.Views.Common.Filter;

public class FilterCategoryPopupView : XtraUserControl, IViewFor<FilterCategoryViewModel>
{
    private FilterCategoryViewModel _viewModel;
    private IContainer components;
    private ObbenixBarManager barManager;
    private BarDockControl barDockControlTop;
    private BarDockControl barDockControlBottom;
    private BarDockControl barDockControlLeft;
    private BarDockControl barDockControlRight;
    private AlertControl alertControl;
    private SvgImageCollection svgImageCollection;
    private BarHeaderItem Category;
    private ObbenixSimpleButton btn_OK;
    private RadioGroup CategoryTypeRadioGroup;
    private LabelControl category_label;
    private LabelControl horizontalLine;

    public FilterCategoryPopupView()
    {
        InitializeComponent();
        if (this.IsInDesignMode())
            return;
        this.WhenActivated(OnWhenActivated);
    }

    [Browsable(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public FilterCategoryViewModel ViewModel
    {
        get => _viewModel;
        set
        {
            _viewModel = value;
            // Assigning null leaves the previous layout in place.
            if (value is not null)
                FilterPopupLayout.Arrange(this, category_label, CategoryTypeRadioGroup, horizontalLine, btn_OK, value.Title, value.Data);
        }
    }

    object IViewFor.ViewModel
    {
        get => ViewModel;
        // A value of any other type becomes null, which later makes activation throw.
        set => ViewModel = value as FilterCategoryViewModel;
    }

    protected void OnWhenActivated(CompositeDisposable disposables)
    {
        // Bindings need the view model to be set before the view is activated.
        ArgumentNullException.ThrowIfNull(ViewModel);

        this.OneWayBind(ViewModel, x => x.Title, x => x.category_label.Text).DisposeWith(disposables);

        btn_OK.BindCommand(ViewModel.ApplyCommand).DisposeWith(disposables);

        // Each radio item's value is its option Id, so choosing one writes that Id into
        // SelectedFilter.
        this.Bind(ViewModel, x => x.SelectedFilter, x => x.CategoryTypeRadioGroup.EditValue).DisposeWith(disposables);
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
            components.Dispose();

        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        components = new System.ComponentModel.Container();
        var resources = new ComponentResourceManager(typeof(FilterCategoryPopupView));
        barManager = new ObbenixBarManager(components);
        barDockControlTop = new BarDockControl();
        barDockControlBottom = new BarDockControl();
        barDockControlLeft = new BarDockControl();
        barDockControlRight = new BarDockControl();
        Category = new BarHeaderItem();
        alertControl = new AlertControl(components);
        svgImageCollection = new SvgImageCollection(components);
        btn_OK = new ObbenixSimpleButton();
        CategoryTypeRadioGroup = new RadioGroup();
        category_label = new LabelControl();
        horizontalLine = new LabelControl();
        ((ISupportInitialize)barManager).BeginInit();
        ((ISupportInitialize)svgImageCollection).BeginInit();
        ((ISupportInitialize)CategoryTypeRadioGroup.Properties).BeginInit();
        SuspendLayout();

        barManager.DockControls.Add(barDockControlTop);
        barManager.DockControls.Add(barDockControlBottom);
        barManager.DockControls.Add(barDockControlLeft);
        barManager.DockControls.Add(barDockControlRight);
        barManager.Form = this;
        barManager.Items.AddRange(new BarItem[] { Category });
        barManager.MaxItemId = 4;

        barDockControlTop.CausesValidation = false;
        barDockControlTop.Dock = DockStyle.Top;
        barDockControlTop.Location = new Point(24, 14);
        barDockControlTop.Manager = barManager;
        barDockControlTop.Size = new Size(150, 0);

        barDockControlBottom.CausesValidation = false;
        barDockControlBottom.Dock = DockStyle.Bottom;
        barDockControlBottom.Location = new Point(24, 211);
        barDockControlBottom.Manager = barManager;
        barDockControlBottom.Size = new Size(150, 0);

        barDockControlLeft.CausesValidation = false;
        barDockControlLeft.Dock = DockStyle.Left;
        barDockControlLeft.Location = new Point(24, 14);
        barDockControlLeft.Manager = barManager;
        barDockControlLeft.Size = new Size(0, 197);

        barDockControlRight.CausesValidation = false;
        barDockControlRight.Dock = DockStyle.Right;
        barDockControlRight.Location = new Point(174, 14);
        barDockControlRight.Manager = barManager;
        barDockControlRight.Size = new Size(0, 197);

        Category.Appearance.BackColor = Color.Transparent;
        Category.Appearance.Font = new Font("Tahoma", 15F, FontStyle.Bold, GraphicsUnit.Point, 0);
        Category.Appearance.Options.UseBackColor = true;
        Category.Appearance.Options.UseFont = true;
        Category.Caption = "Category";
        Category.Id = 3;
        Category.Name = "Category";

        alertControl.ShowPinButton = false;

        svgImageCollection.Add("Warning", (DevExpress.Utils.Svg.SvgImage)resources.GetObject("svgImageCollection.Warning"));

        btn_OK.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        btn_OK.Appearance.BackColor = AppColors.BrandBackground.Color;
        btn_OK.Appearance.Font = new Font("Segoe UI Variable Text", 10.5F);
        btn_OK.Appearance.Options.UseBackColor = true;
        btn_OK.Appearance.Options.UseFont = true;
        btn_OK.Location = new Point(23, 192);
        btn_OK.Name = "btn_OK";
        btn_OK.Size = new Size(100, 32);
        btn_OK.TabIndex = 1;
        btn_OK.Text = "Ok";

        CategoryTypeRadioGroup.Location = new Point(23, 54);
        CategoryTypeRadioGroup.MenuManager = barManager;
        CategoryTypeRadioGroup.Name = "CategoryTypeRadioGroup";
        CategoryTypeRadioGroup.Properties.Appearance.Font = new Font("Tahoma", 10F);
        CategoryTypeRadioGroup.Properties.Appearance.Options.UseFont = true;
        CategoryTypeRadioGroup.Properties.BorderStyle = BorderStyles.NoBorder;
        CategoryTypeRadioGroup.Size = new Size(145, 113);
        CategoryTypeRadioGroup.TabIndex = 0;

        category_label.Appearance.Font = new Font("Segoe UI Semibold", 20F, FontStyle.Bold, GraphicsUnit.Pixel);
        category_label.Appearance.Options.UseFont = true;
        category_label.Location = new Point(24, 20);
        category_label.Name = "category_label";
        category_label.Size = new Size(104, 28);
        category_label.TabIndex = 50;
        category_label.Text = "Category";

        horizontalLine.AutoSizeMode = LabelAutoSizeMode.None;
        horizontalLine.LineVisible = true;
        horizontalLine.Location = new Point(18, 173);
        horizontalLine.Name = "horizontalLine";
        horizontalLine.Size = new Size(150, 13);
        horizontalLine.TabIndex = 79;

        Appearance.BackColor = Color.White;
        Appearance.Options.UseBackColor = true;
        Controls.Add(horizontalLine);
        Controls.Add(category_label);
        Controls.Add(CategoryTypeRadioGroup);
        Controls.Add(btn_OK);
        Controls.Add(barDockControlLeft);
        Controls.Add(barDockControlRight);
        Controls.Add(barDockControlBottom);
        Controls.Add(barDockControlTop);
        MinimumSize = new Size(150, 120);
        Name = "FilterCategoryPopupView";
        Padding = new Padding(24, 14, 24, 24);
        Size = new Size(198, 235);
        ((ISupportInitialize)barManager).EndInit();
        ((ISupportInitialize)svgImageCollection).EndInit();
        ((ISupportInitialize)CategoryTypeRadioGroup.Properties).EndInit();
        ResumeLayout(false);
        PerformLayout();
    }
}

internal static class FilterPopupLayout
{
    private const int RowHeight = 26;
    private const int SeparatorGap = 6;
    private const int ButtonGap = 20;
    private const int BottomGap = 15;

    public static void Arrange(Control view, LabelControl title, RadioGroup radioGroup, Control separator, Control okButton, string titleText, IReadOnlyList<(int Id, string Text)> options)
    {
        title.Text = titleText;

        // This is how far the title's right edge plus the right padding overshoots the view. For
        // example, left 24, best width 180, padding 24 and view width 198 give 30, so the view,
        // list and separator each grow by 30 pixels.
        int widen = title.Left + title.CalcBestSize().Width + view.Padding.Right - view.Width;
        if (widen > 0)
        {
            view.Width += widen;
            radioGroup.Width += widen;
            separator.Width += widen;
        }

        radioGroup.Properties.Items.Clear();
        foreach (var (id, text) in options)
            radioGroup.Properties.Items.Add(new RadioGroupItem(id, text.Replace("&", "&&")));
        radioGroup.Properties.Columns = 1;
        // Three options give 78 pixels, and an empty list still keeps one 26-pixel row.
        radioGroup.Height = Math.Max(options.Count, 1) * RowHeight;

        // For example, with a list bottom of 132, the separator sits at 138 and the button at 158.
        // With a 32-pixel button, the view height becomes 205.
        int separatorTop = radioGroup.Bottom + SeparatorGap;
        int buttonTop = separatorTop + ButtonGap;
        view.Height = buttonTop + okButton.Height + BottomGap;
        separator.Top = separatorTop;
        okButton.Top = buttonTop;
    }
}
