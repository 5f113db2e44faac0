/*
 * Lays out the options panel for the financial ratio report and connects its sections to a
 * FinancialRatioViewModel. The constructor builds four sections stacked in one column fixed at 537
 * pixels wide: period, financial ratios, header and footer, and other options holding two check
 * boxes. On activation each section gets the view model, or its DateRange only for the period
 * section, together with the activation's CompositeDisposable. The base activation runs last.
 */
using System.Reactive.Disposables;
using ReactiveUI;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.CoaBased.Special;
using Obbenix.Fa.Client.Views.Reporting.Printing.ReportPreviewViews.ReportOptions.Components;
using Obbenix.Fa.Client.Views.Reporting.ReportOptions.Components.CheckOptions;
using Obbenix.Fa.Client.Views.Reporting.ReportOptions.Views;

namespace Obbenix.Fa.Client.Views.Reporting.Printing.ReportPreviewViews.ReportOptions.Views.Coa.Special;

    /// <summary>
    /// Implements the financial ratio report options view.
    /// </summary>
    public class FinancialRatioView
        : FinancialRatioViewBase, IViewFor<FinancialRatioViewModel>
    {

        #region public constructors

        /// <summary>
        /// Initializes a new instance.
        /// </summary>
        public FinancialRatioView()
        {
            // Builds the sections; top-docked controls stack in reverse order of Controls.Add, so
            // dateRangeControl, added last, sits at the top: 312 + 132 + 200 + 88 = 732 pixels,
            // the designed height.
            InitializeComponent();
        }

        #endregion


        #region protected overrides

        /// <summary>
        /// Called when the view is activated.
        /// </summary>
        /// <param name="disposables"></param>
        protected override void OnWhenActivated(CompositeDisposable disposables)
        {
            // Stops activation with an exception when no view model is set, since every binding
            // below dereferences it.
            ArgumentNullException.ThrowIfNull(ViewModel, nameof(ViewModel));

            // Passing disposables ties whatever the section registers there to this activation.
            dateRangeControl.AssignDateRange(ViewModel.DateRange, disposables);

            baseOptionsControl.Bind(ViewModel, disposables);
            titleOptionsControl.Bind(ViewModel, disposables);
            financialRatiosControl.AssignFinancialRatios(ViewModel, disposables);

            // The base activation runs after all section bindings in this view.
            base.OnWhenActivated(disposables);
        }

        /// <summary>
        /// Releases the unmanaged resources and optionally releases
        /// the managed resources. Calls into the base class and
        /// disposes of any components that were created in this
        /// control during the constructor.
        /// </summary>
        /// <param name="disposing">
        /// Indicates whether to release the managed resources.
        /// </param>
        protected override void Dispose(bool disposing)
        {
            // Managed components are released only on the Dispose() path, not from a finalizer;
            // the base call runs in both cases.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region private methods

        /// <summary>
        /// Implements a Required method needed by the .NET WinForm framework.
        /// </summary>
        private void InitializeComponent()
        {
            dateRangeControl = new SectionDateRangeControl();
            titleOptionsControl = new TitleOptionsControl();
            baseOptionsControl = new BaseOptionsControl();
            withFrames = new OptionCheckEdit();
            printCurrentDate = new OptionCheckEdit();
            financialRatiosControl = new FinancialRatiosControl();
            ((System.ComponentModel.
                ISupportInitialize)dateRangeControl).BeginInit();
            ((System.ComponentModel.
                ISupportInitialize)titleOptionsControl).BeginInit();
            ((System.ComponentModel.
                ISupportInitialize)baseOptionsControl).BeginInit();
            ((System.ComponentModel.
                ISupportInitialize)withFrames).BeginInit();
            ((System.ComponentModel.
                ISupportInitialize)printCurrentDate).BeginInit();
            ((System.ComponentModel.
                ISupportInitialize)financialRatiosControl).BeginInit();
            ((System.ComponentModel.
                ISupportInitialize)this).BeginInit();
            SuspendLayout();

            // 
            // dateRangeControl
            // 
            dateRangeControl.Appearance.BackColor = System.Drawing.Color.White;
            dateRangeControl.Appearance.Options.UseBackColor = true;

            dateRangeControl.AutoSize = true;
            dateRangeControl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            dateRangeControl.Dock = System.Windows.Forms.DockStyle.Top;
            dateRangeControl.Location = new System.Drawing.Point(0, 0);
            dateRangeControl.Name = "dateRangeControl";
            dateRangeControl.PaddingBottom = 20;
            dateRangeControl.PaddingSpace = 12;
            dateRangeControl.PaddingTop = 16;
            dateRangeControl.SelectionStyle = Obbenix.Fa.Client.Views.Common.Controls.DateRangeControl.DateRangeSelectionStyle.WithFYAndPY;
            dateRangeControl.Size = new System.Drawing.Size(537, 312);
            dateRangeControl.SubTitle = "Subtitle";
            dateRangeControl.TabIndex = 0;
            dateRangeControl.Title = "Period";
            dateRangeControl.ViewStyle = Obbenix.Fa.Client.Views.Common.Controls.TitleControl.Style.WithoutSubTitle;

            // 
            // titleOptionsControl
            // 
            titleOptionsControl.Appearance.BackColor = System.Drawing.Color.White;
            titleOptionsControl.Appearance.Options.UseBackColor = true;

            titleOptionsControl.AutoSize = true;
            titleOptionsControl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            titleOptionsControl.Dock = System.Windows.Forms.DockStyle.Top;
            titleOptionsControl.Location = new System.Drawing.Point(0, 444);
            titleOptionsControl.Name = "titleOptionsControl";
            titleOptionsControl.PaddingBottom = 20;
            titleOptionsControl.PaddingSpace = 12;
            titleOptionsControl.PaddingTop = 16;
            titleOptionsControl.SelectionStyle = TitleOptionsControl.TitleOptionsStyle.WithTitleAndFooter;
            titleOptionsControl.Size = new System.Drawing.Size(537, 200);
            titleOptionsControl.SubTitle = "Subtitle";
            titleOptionsControl.TabIndex = 2;
            titleOptionsControl.Title = "Header and footer";
            titleOptionsControl.ViewStyle = Obbenix.Fa.Client.Views.Common.Controls.TitleControl.Style.WithoutSubTitle;

            // 
            // baseOptionsControl
            // 
            baseOptionsControl.Appearance.BackColor = System.Drawing.Color.White;
            baseOptionsControl.Appearance.Options.UseBackColor = true;

            baseOptionsControl.AutoSize = true;
            baseOptionsControl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            baseOptionsControl.Dock = System.Windows.Forms.DockStyle.Top;
            baseOptionsControl.Location = new System.Drawing.Point(0, 644);
            baseOptionsControl.Name = "baseOptionsControl";
            baseOptionsControl.PaddingBottom = 0;
            baseOptionsControl.PaddingSpace = 12;
            baseOptionsControl.PaddingTop = 16;
            baseOptionsControl.PanelControls.Add(withFrames);
            baseOptionsControl.PanelControls.Add(printCurrentDate);
            baseOptionsControl.Size = new System.Drawing.Size(537, 88);
            baseOptionsControl.SubTitle = "Subtitle";
            baseOptionsControl.TabIndex = 3;
            baseOptionsControl.Title = "Other report options";
            baseOptionsControl.ViewStyle = Obbenix.Fa.Client.Views.Common.Controls.TitleControl.Style.WithoutSubTitle;

            // 
            // withFrames
            // 
            withFrames.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            withFrames.Checked = false;
            withFrames.Dock = System.Windows.Forms.DockStyle.Top;
            withFrames.Location = new System.Drawing.Point(0, 0);
            withFrames.Name = "withFrames";
            withFrames.Option = Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Base.Common.CommonOption.withFrames;
            withFrames.Size = new System.Drawing.Size(268, 32);
            withFrames.TabIndex = 0;

            // 
            // printCurrentDate
            // 
            printCurrentDate.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            printCurrentDate.Checked = false;
            printCurrentDate.Dock = System.Windows.Forms.DockStyle.Top;
            printCurrentDate.Location = new System.Drawing.Point(268, 0);
            printCurrentDate.Name = "printCurrentDate";
            printCurrentDate.Option = Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Base.Common.CommonOption.printCurrentDate;
            printCurrentDate.Size = new System.Drawing.Size(268, 32);
            printCurrentDate.TabIndex = 1;

            // 
            // financialRatiosControl
            // 
            financialRatiosControl.Appearance.BackColor = System.Drawing.Color.White;
            financialRatiosControl.Appearance.Options.UseBackColor = true;

            financialRatiosControl.AutoSize = true;
            financialRatiosControl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            financialRatiosControl.Dock = System.Windows.Forms.DockStyle.Top;
            financialRatiosControl.Location = new System.Drawing.Point(0, 312);
            financialRatiosControl.Name = "financialRatiosControl";
            financialRatiosControl.PaddingBottom = 20;
            financialRatiosControl.PaddingSpace = 12;
            financialRatiosControl.PaddingTop = 16;
            financialRatiosControl.Size = new System.Drawing.Size(537, 132);
            financialRatiosControl.SubTitle = "Partner";
            financialRatiosControl.TabIndex = 1;
            financialRatiosControl.Title = "Financial ratios";
            financialRatiosControl.ViewStyle = Obbenix.Fa.Client.Views.Common.Controls.TitleControl.Style.WithoutSubTitle;

            // 
            // FinancialRatioView
            // 
            Appearance.BackColor = System.Drawing.Color.White;
            Appearance.Options.UseBackColor = true;

            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            Controls.Add(baseOptionsControl);
            Controls.Add(titleOptionsControl);
            Controls.Add(financialRatiosControl);
            Controls.Add(dateRangeControl);
            MaximumSize = new System.Drawing.Size(537, 0);
            MinimumSize = new System.Drawing.Size(537, 0);
            Name = "FinancialRatioView";
            Size = new System.Drawing.Size(537, 732);
            ((System.ComponentModel
                .ISupportInitialize)dateRangeControl).EndInit();
            ((System.ComponentModel
                .ISupportInitialize)titleOptionsControl).EndInit();
            ((System.ComponentModel
                .ISupportInitialize)baseOptionsControl).EndInit();
            ((System.ComponentModel
                .ISupportInitialize)withFrames).EndInit();
            ((System.ComponentModel
                .ISupportInitialize)printCurrentDate).EndInit();
            ((System.ComponentModel
                .ISupportInitialize)financialRatiosControl).EndInit();
            ((System.ComponentModel
                .ISupportInitialize)this).EndInit();
            ResumeLayout(false);
            PerformLayout();

        }

        #endregion


        #region private fields

        private System.ComponentModel.IContainer? components = null;
        /// <summary>
        /// Each null! placeholder is replaced by InitializeComponent during construction, so these
        /// fields are set before any other member runs.
        /// </summary>
        private SectionDateRangeControl dateRangeControl = null!;
        private TitleOptionsControl titleOptionsControl = null!;
        private BaseOptionsControl baseOptionsControl = null!;
        /// <summary>
        /// Placed in baseOptionsControl's panel next to printCurrentDate, at x 0 and 268, each 268
        /// wide.
        /// </summary>
        private OptionCheckEdit withFrames = null!;
        private OptionCheckEdit printCurrentDate = null!;
        private FinancialRatiosControl financialRatiosControl = null!;

        #endregion
    }
