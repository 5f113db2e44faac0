/*
 * A filter popup that shows a title, a radio group of choices and an OK button, bound to a
 * FilterTypeViewModel through ReactiveUI. Assigning the view model hands the controls, title and
 * data to FilterPopupLayout.Arrange. Activation then wires the bindings, so the view model must be
 * set before the view is activated. Outside design mode, the bindings live in the activation's
 * CompositeDisposable and end on deactivation.
 */
using System.Reactive.Disposables;
using System.Reactive.Linq;
using Obbenix.Fa.Client.Framework.Common.Options;
using Obbenix.Fa.Client.Views.Common.Extensions;
using ReactiveUI;
using Obbenix.Fa.Client.Views.Common.Controls;
using Obbenix.Fa.Client.Views.Common.Style;

namespace Obbenix.Fa.Client.Views.Common.Filter
{
    public class FilterTypePopupView : XtraUserControl, IViewFor<FilterTypeViewModel>
    {
        #region Fields

        private FilterTypeViewModel _viewModel;

        private IContainer components;
        private ObbenixBarManager barManager;
        private BarDockControl barDockControlTop;
        private BarDockControl barDockControlBottom;
        private BarDockControl barDockControlLeft;
        private BarDockControl barDockControlRight;
        private BarHeaderItem Category;
        private ObbenixSimpleButton btn_OK;
        private RadioGroup CategoryTypeRadioGroup;
        private DevExpress.XtraBars.Alerter.AlertControl alertControl;
        private DevExpress.Utils.SvgImageCollection svgImageCollection;
        private LabelControl category_label;
        private LabelControl horizontalLine;

        #endregion

        #region Properties

        #region ViewModel

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        public FilterTypeViewModel ViewModel
        {
            get
            {
                return _viewModel;
            }
            set
            {
                _viewModel = value;
                // A null view model is stored, but layout is skipped.
                if (value == null)
                    return;
                FilterPopupLayout.Arrange(this,
                                          category_label, CategoryTypeRadioGroup, horizontalLine, btn_OK,
                                          value.Title, value.Data);
            }
        }

        #endregion

        #region IViewFor

        object? IViewFor.ViewModel
        {
            get => ViewModel;
            // Any object that is not a FilterTypeViewModel is stored as null here.
            set => ViewModel = value as FilterTypeViewModel;
        }

        #endregion

        #endregion

        public FilterTypePopupView()
        {
            InitializeComponent();

            // In the designer no activation bindings are set up.
            if (this.IsInDesignMode())
                return;

            this.WhenActivated(OnWhenActivated);
        }

        protected void OnWhenActivated(CompositeDisposable disposables)
        {
            // This throws when activation happens before a view model has been assigned.
            ArgumentNullException.ThrowIfNull(ViewModel, nameof(ViewModel));

            this.OneWayBind(ViewModel, x => x.Title, x => x.category_label.Text).DisposeWith(disposables);
            btn_OK.BindCommand(ViewModel.ApplyCommand).DisposeWith(disposables);

            // The binding is two-way: picking a radio item writes SelectedFilter, and changes to
            // SelectedFilter update the selection.
            this.Bind(ViewModel, x => x.SelectedFilter, x => x.CategoryTypeRadioGroup.EditValue).DisposeWith(disposables);
        }

        #region Component Designer generated code

        protected override void Dispose(bool disposing)
        {
            // This disposes the container that owns barManager, alertControl and
            // svgImageCollection, all of which were created with it.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FilterTypePopupView));
            barManager = new ObbenixBarManager(components);
            barDockControlTop = new BarDockControl();
            barDockControlBottom = new BarDockControl();
            barDockControlLeft = new BarDockControl();
            barDockControlRight = new BarDockControl();
            Category = new BarHeaderItem();
            alertControl = new DevExpress.XtraBars.Alerter.AlertControl(components);
            svgImageCollection = new DevExpress.Utils.SvgImageCollection(components);
            btn_OK = new ObbenixSimpleButton();
            CategoryTypeRadioGroup = new RadioGroup();
            category_label = new LabelControl();
            horizontalLine = new LabelControl();
            ((System.ComponentModel.ISupportInitialize)barManager).BeginInit();
            ((System.ComponentModel.ISupportInitialize)svgImageCollection).BeginInit();
            ((System.ComponentModel.ISupportInitialize)CategoryTypeRadioGroup.Properties).BeginInit();
            SuspendLayout();
            // 
            // barManager
            // 
            barManager.DockControls.Add(barDockControlTop);
            barManager.DockControls.Add(barDockControlBottom);
            barManager.DockControls.Add(barDockControlLeft);
            barManager.DockControls.Add(barDockControlRight);
            barManager.Form = this;
            barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] { Category });
            barManager.MaxItemId = 4;
            // 
            // barDockControlTop
            // 
            barDockControlTop.CausesValidation = false;
            barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            barDockControlTop.Location = new System.Drawing.Point(24, 14);
            barDockControlTop.Manager = barManager;
            barDockControlTop.Size = new System.Drawing.Size(150, 0);
            // 
            // barDockControlBottom
            // 
            barDockControlBottom.CausesValidation = false;
            barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            barDockControlBottom.Location = new System.Drawing.Point(24, 301);
            barDockControlBottom.Manager = barManager;
            barDockControlBottom.Size = new System.Drawing.Size(150, 0);
            // 
            // barDockControlLeft
            // 
            barDockControlLeft.CausesValidation = false;
            barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            barDockControlLeft.Location = new System.Drawing.Point(24, 14);
            barDockControlLeft.Manager = barManager;
            barDockControlLeft.Size = new System.Drawing.Size(0, 287);
            // 
            // barDockControlRight
            // 
            barDockControlRight.CausesValidation = false;
            barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            barDockControlRight.Location = new System.Drawing.Point(174, 14);
            barDockControlRight.Manager = barManager;
            barDockControlRight.Size = new System.Drawing.Size(0, 287);
            // 
            // Category
            // 
            Category.Appearance.BackColor = System.Drawing.Color.Transparent;
            Category.Appearance.Font = new System.Drawing.Font("Tahoma", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            Category.Appearance.Options.UseBackColor = true;
            Category.Appearance.Options.UseFont = true;
            Category.Caption = "Category";
            Category.Id = 3;
            Category.Name = "Category";
            // 
            // alertControl
            // 
            alertControl.ShowPinButton = false;
            // 
            // svgImageCollection
            // 
            svgImageCollection.Add("Warning", ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("svgImageCollection.Warning"))));
            // 
            // btn_OK
            // 
            btn_OK.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            btn_OK.Appearance.BackColor = AppColors.BrandBackground.Color;
            btn_OK.Appearance.Font = new System.Drawing.Font("Segoe UI Variable Text", 10.5F);
            btn_OK.Appearance.Options.UseBackColor = true;
            btn_OK.Appearance.Options.UseFont = true;
            btn_OK.Location = new System.Drawing.Point(23, 282);
            btn_OK.Name = "btn_OK";
            btn_OK.Size = new System.Drawing.Size(100, 32);
            btn_OK.TabIndex = 1;
            btn_OK.Text = "Ok";
            // 
            // CategoryTypeRadioGroup
            // 
            CategoryTypeRadioGroup.Location = new System.Drawing.Point(23, 54);
            CategoryTypeRadioGroup.MenuManager = barManager;
            CategoryTypeRadioGroup.Name = "CategoryTypeRadioGroup";
            CategoryTypeRadioGroup.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 10F);
            CategoryTypeRadioGroup.Properties.Appearance.Options.UseFont = true;
            CategoryTypeRadioGroup.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            CategoryTypeRadioGroup.Size = new System.Drawing.Size(145, 202);
            CategoryTypeRadioGroup.TabIndex = 0;
            // 
            // category_label
            // 
            category_label.Appearance.Font = new System.Drawing.Font("Segoe UI Semibold", 20F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            category_label.Appearance.Options.UseFont = true;
            category_label.Location = new System.Drawing.Point(24, 20);
            category_label.Name = "category_label";
            category_label.Size = new System.Drawing.Size(55, 28);
            category_label.TabIndex = 50;
            category_label.Text = "Type";
            // 
            // horizontalLine
            // 
            horizontalLine.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            horizontalLine.LineVisible = true;
            horizontalLine.Location = new System.Drawing.Point(18, 262);
            horizontalLine.Name = "horizontalLine";
            horizontalLine.Size = new System.Drawing.Size(150, 13);
            horizontalLine.TabIndex = 79;
            // 
            // FilterTypePopupView
            // 
            Appearance.BackColor = System.Drawing.Color.White;
            Appearance.Options.UseBackColor = true;
            Controls.Add(horizontalLine);
            Controls.Add(category_label);
            Controls.Add(CategoryTypeRadioGroup);
            Controls.Add(btn_OK);
            Controls.Add(barDockControlLeft);
            Controls.Add(barDockControlRight);
            Controls.Add(barDockControlBottom);
            Controls.Add(barDockControlTop);
            MinimumSize = new System.Drawing.Size(150, 120);
            Name = "FilterTypePopupView";
            Padding = new System.Windows.Forms.Padding(24, 14, 24, 24);
            Size = new System.Drawing.Size(198, 325);
            ((System.ComponentModel.ISupportInitialize)barManager).EndInit();
            ((System.ComponentModel.ISupportInitialize)svgImageCollection).EndInit();
            ((System.ComponentModel.ISupportInitialize)CategoryTypeRadioGroup.Properties).EndInit();
            ResumeLayout(false);
            PerformLayout();

        }

        #endregion
    }
}
