/*
 * Lays out the options panel for the financial statement report and binds it to a
 * FinancialStatementViewModel. It has two sections: a footer-only title section on top and, below
 * it, an other-options section holding the withFrames and printCurrentDate check boxes. Activation
 * hands the view model and the activation's CompositeDisposable to both sections, then runs the
 * base activation. This view has no date range or ratio section.
 */
using System.Reactive.Disposables;
using ReactiveUI;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.CoaBased.Special;
using Obbenix.Fa.Client.Views.Reporting.Printing.ReportPreviewViews.ReportOptions.Components;
using Obbenix.Fa.Client.Views.Reporting.ReportOptions.Components.CheckOptions;
using Obbenix.Fa.Client.Views.Reporting.ReportOptions.Views;

namespace Obbenix.Fa.Client.Views.Reporting.Printing.ReportPreviewViews.ReportOptions.Views.Coa.Special;

    /// <summary>
    /// Implements the financial statement report options view.
    /// </summary>
    public class FinancialStatementView
        : FinancialStatementViewBase, IViewFor<FinancialStatementViewModel>
    {

        #region public constructors

        /// <summary>
        /// Initializes a new instance.
        /// </summary>
        public FinancialStatementView()
        {
            // Builds both sections; titleOptionsControl is added last, so it docks at the top with
            // height 132 and the options section follows at y 132, giving 132 + 88 = 220, the
            // designed height.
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
            // Throws when activation happens without a view model, because both bindings below use
            // it.
            ArgumentNullException.ThrowIfNull(ViewModel, nameof(ViewModel));

            // Both sections receive the same view model and disposables, so their bindings share
            // the activation's lifetime.
            baseOptionsControl.Bind(ViewModel, disposables);
            titleOptionsControl.Bind(ViewModel, disposables);

            // Base activation follows the section bindings.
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
            // Disposes components only when called with disposing true; the base class is disposed
            // either way.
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
            baseOptionsControl = new BaseOptionsControl();
            withFrames = new OptionCheckEdit();
            printCurrentDate = new OptionCheckEdit();
            titleOptionsControl = new TitleOptionsControl();
            ((System.ComponentModel
                .ISupportInitialize)baseOptionsControl).BeginInit();
            ((System.ComponentModel
                .ISupportInitialize)withFrames).BeginInit();
            ((System.ComponentModel
                .ISupportInitialize)printCurrentDate).BeginInit();
            ((System.ComponentModel
                .ISupportInitialize)titleOptionsControl).BeginInit();
            ((System.ComponentModel
                .ISupportInitialize)this).BeginInit();
            SuspendLayout();

            // 
            // baseOptionsControl
            // 
            baseOptionsControl.Appearance.BackColor = System.Drawing.Color.White;
            baseOptionsControl.Appearance.Options.UseBackColor = true;

            baseOptionsControl.AutoSize = true;
            baseOptionsControl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            baseOptionsControl.Dock = System.Windows.Forms.DockStyle.Top;
            baseOptionsControl.Location = new System.Drawing.Point(0, 132);
            baseOptionsControl.Name = "baseOptionsControl";
            baseOptionsControl.PaddingBottom = 0;
            baseOptionsControl.PaddingSpace = 12;
            baseOptionsControl.PaddingTop = 16;
            baseOptionsControl.PanelControls.Add(withFrames);
            baseOptionsControl.PanelControls.Add(printCurrentDate);
            baseOptionsControl.Size = new System.Drawing.Size(537, 88);
            baseOptionsControl.SubTitle = "Subtitle";
            baseOptionsControl.TabIndex = 1;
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
            // titleOptionsControl
            // 
            titleOptionsControl.Appearance.BackColor = System.Drawing.Color.White;
            titleOptionsControl.Appearance.Options.UseBackColor = true;

            titleOptionsControl.AutoSize = true;
            titleOptionsControl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            titleOptionsControl.Dock = System.Windows.Forms.DockStyle.Top;
            titleOptionsControl.Location = new System.Drawing.Point(0, 0);
            titleOptionsControl.Name = "titleOptionsControl";
            titleOptionsControl.PaddingBottom = 20;
            titleOptionsControl.PaddingSpace = 12;
            titleOptionsControl.PaddingTop = 16;
            titleOptionsControl.SelectionStyle = TitleOptionsControl.TitleOptionsStyle.WithFooter;
            titleOptionsControl.Size = new System.Drawing.Size(537, 132);
            titleOptionsControl.SubTitle = "Subtitle";
            titleOptionsControl.TabIndex = 0;
            titleOptionsControl.Title = "Footer";
            titleOptionsControl.ViewStyle = Obbenix.Fa.Client.Views.Common.Controls.TitleControl.Style.WithoutSubTitle;

            // 
            // FinancialStatementView
            // 
            Appearance.BackColor = System.Drawing.Color.White;
            Appearance.Options.UseBackColor = true;

            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            Controls.Add(baseOptionsControl);
            Controls.Add(titleOptionsControl);
            MaximumSize = new System.Drawing.Size(537, 0);
            MinimumSize = new System.Drawing.Size(537, 0);
            Name = "FinancialStatementView";
            Size = new System.Drawing.Size(537, 220);
            ((System.ComponentModel
                .ISupportInitialize)baseOptionsControl).EndInit();
            ((System.ComponentModel
                .ISupportInitialize)withFrames).EndInit();
            ((System.ComponentModel
                .ISupportInitialize)printCurrentDate).EndInit();
            ((System.ComponentModel
                .ISupportInitialize)titleOptionsControl).EndInit();
            ((System.ComponentModel
                .ISupportInitialize)this).EndInit();
            ResumeLayout(false);
            PerformLayout();

        }

        #endregion


        #region private fields

        private System.ComponentModel.IContainer? components = null;
        /// <summary>
        /// Set by InitializeComponent in the constructor, which replaces the null! placeholder.
        /// </summary>
        private BaseOptionsControl baseOptionsControl = null!;
        private TitleOptionsControl titleOptionsControl = null!;
        private OptionCheckEdit printCurrentDate = null!;
        private OptionCheckEdit withFrames = null!;

        #endregion
    }
