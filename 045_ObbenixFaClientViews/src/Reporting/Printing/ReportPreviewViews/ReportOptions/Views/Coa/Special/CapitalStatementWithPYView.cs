/*
 * Builds a report options panel whose period picker selects a fiscal year together with a prior
 * year. Below it, at a fixed width of 537 pixels, sit a partner section, header and footer
 * options, and three check options. On activation each section is bound to the view model, with
 * every subscription tied to the activation's disposables.
 */
#nullable disable
using System;
using System.ComponentModel;
using System.Drawing;
using System.Reactive.Disposables;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using ReactiveUI;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.CoaBased.Special;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Reports;
using Obbenix.Fa.Client.Views.Common.Controls;
using Obbenix.Fa.Client.Views.Reporting.Printing.ReportPreviewViews.ReportOptions.Components;
using Obbenix.Fa.Client.Views.Reporting.ReportOptions.Components.CheckOptions;
using Obbenix.Fa.Client.Views.Reporting.ReportOptions.Views;

namespace Obbenix.Fa.Client.Views.Reporting.Printing.ReportPreviewViews.ReportOptions.Views.Coa.Special
{
    // <summary>
    // ReportPreviewViewCOA_02_03_CapitalStatementWithPYView: Eigenkaptialausweis mit VJ
    // </summary>
    public class CapitalStatementWithPYView : CapitalStatementWithPYViewBase
    {
        /// <summary>
        /// Only creates and lays out the child controls. The view model is first read on
        /// activation.
        /// </summary>
        public CapitalStatementWithPYView()
        {
            InitializeComponent();
        }

        protected override void OnWhenActivated(CompositeDisposable disposables)
        {
            // Throws ArgumentNullException when no view model is set, so nothing is bound against
            // a missing one.
            ArgumentNullException.ThrowIfNull(ViewModel);

            dateRangeControl.AssignDateRange(ViewModel.DateRange, disposables);
            baseOptionsControl.Bind(ViewModel, disposables);
            titleOptionsControl.Bind(ViewModel, disposables);
            // WhenAnyValue emits the current Partners value at once and again after each change.
            // Each emission calls AssignPartners with the shared disposables, so these bindings
            // end with the activation.
            ViewModel.WhenAnyValue(x => x.Partners).Subscribe(x => partnerControl.AssignPartners(x, ViewModel, disposables))
                .DisposeWith(disposables);

            // The base activation runs after the sections here are bound.
            base.OnWhenActivated(disposables);
        }

        protected override void Dispose(bool disposing)
        {
            // The container is disposed only on an explicit dispose when it is non-null. Base
            // disposal always follows.
            if (disposing && (components != null)) components.Dispose();
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            dateRangeControl = new SectionDateRangeControl();
            titleOptionsControl = new TitleOptionsControl();
            baseOptionsControl = new BaseOptionsControl();
            withFrames = new OptionCheckEdit();
            printCurrentDate = new OptionCheckEdit();
            showAccountCodeWithPartner = new OptionCheckEdit();
            partnerControl = new PartnerControl();
            ((ISupportInitialize)dateRangeControl).BeginInit();
            ((ISupportInitialize)titleOptionsControl).BeginInit();
            ((ISupportInitialize)baseOptionsControl).BeginInit();
            ((ISupportInitialize)withFrames).BeginInit();
            ((ISupportInitialize)printCurrentDate).BeginInit();
            ((ISupportInitialize)showAccountCodeWithPartner).BeginInit();
            ((ISupportInitialize)partnerControl).BeginInit();
            ((ISupportInitialize)this).BeginInit();
            SuspendLayout();
            // 
            // dateRangeControl
            // 
            dateRangeControl.Appearance.BackColor = Color.White;
            dateRangeControl.Appearance.Options.UseBackColor = true;
            dateRangeControl.AutoSize = true;
            dateRangeControl.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            dateRangeControl.Dock = DockStyle.Top;
            dateRangeControl.Location = new Point(0, 0);
            dateRangeControl.Name = "dateRangeControl";
            dateRangeControl.PaddingBottom = 20;
            dateRangeControl.PaddingSpace = 12;
            dateRangeControl.PaddingTop = 16;
            dateRangeControl.SelectionStyle = DateRangeControl.DateRangeSelectionStyle.WithFYAndPY;
            dateRangeControl.Size = new Size(537, 312);
            dateRangeControl.SubTitle = "Subtitle";
            dateRangeControl.TabIndex = 0;
            dateRangeControl.Title = "Period";
            dateRangeControl.ViewStyle = TitleControl.Style.WithoutSubTitle;
            // 
            // titleOptionsControl
            // 
            titleOptionsControl.Appearance.BackColor = Color.White;
            titleOptionsControl.Appearance.Options.UseBackColor = true;
            titleOptionsControl.AutoSize = true;
            titleOptionsControl.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            titleOptionsControl.Dock = DockStyle.Top;
            titleOptionsControl.Location = new Point(0, 420);
            titleOptionsControl.Name = "titleOptionsControl";
            titleOptionsControl.PaddingBottom = 20;
            titleOptionsControl.PaddingSpace = 12;
            titleOptionsControl.PaddingTop = 16;
            titleOptionsControl.SelectionStyle = TitleOptionsControl.TitleOptionsStyle.WithTitleAndFooter;
            titleOptionsControl.Size = new Size(537, 200);
            titleOptionsControl.SubTitle = "Subtitle";
            titleOptionsControl.TabIndex = 2;
            titleOptionsControl.Title = "Header and footer";
            titleOptionsControl.ViewStyle = TitleControl.Style.WithoutSubTitle;
            // 
            // baseOptionsControl
            // 
            baseOptionsControl.Appearance.BackColor = Color.White;
            baseOptionsControl.Appearance.Options.UseBackColor = true;
            baseOptionsControl.AutoSize = true;
            baseOptionsControl.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            baseOptionsControl.Dock = DockStyle.Top;
            baseOptionsControl.Location = new Point(0, 620);
            baseOptionsControl.Name = "baseOptionsControl";
            baseOptionsControl.PaddingBottom = 0;
            baseOptionsControl.PaddingSpace = 12;
            baseOptionsControl.PaddingTop = 16;
            baseOptionsControl.PanelControls.Add(withFrames);
            baseOptionsControl.PanelControls.Add(printCurrentDate);
            baseOptionsControl.PanelControls.Add(showAccountCodeWithPartner);
            baseOptionsControl.Size = new Size(537, 120);
            baseOptionsControl.SubTitle = "Subtitle";
            baseOptionsControl.TabIndex = 3;
            baseOptionsControl.Title = "Other report options";
            baseOptionsControl.ViewStyle = TitleControl.Style.WithoutSubTitle;
            // 
            // withFrames
            // 
            withFrames.BorderStyle = BorderStyles.NoBorder;
            withFrames.Checked = false;
            withFrames.Dock = DockStyle.Top;
            withFrames.Location = new Point(0, 0);
            withFrames.Name = "withFrames";
            withFrames.Option = Framework.Presentation.Reporting.ReportOptions.Base.Common.CommonOption.withFrames;
            withFrames.Size = new Size(268, 32);
            withFrames.TabIndex = 0;
            // 
            // printCurrentDate
            // 
            printCurrentDate.BorderStyle = BorderStyles.NoBorder;
            printCurrentDate.Checked = false;
            printCurrentDate.Dock = DockStyle.Top;
            printCurrentDate.Location = new Point(268, 0);
            printCurrentDate.Name = "printCurrentDate";
            printCurrentDate.Option = Framework.Presentation.Reporting.ReportOptions.Base.Common.CommonOption.printCurrentDate;
            printCurrentDate.Size = new Size(268, 32);
            printCurrentDate.TabIndex = 1;
            // 
            // showAccountCodeWithPartner
            // 
            showAccountCodeWithPartner.BorderStyle = BorderStyles.NoBorder;
            showAccountCodeWithPartner.Checked = false;
            showAccountCodeWithPartner.Dock = DockStyle.Top;
            showAccountCodeWithPartner.Location = new Point(0, 32);
            showAccountCodeWithPartner.Name = "showAccountCodeWithPartner";
            showAccountCodeWithPartner.Option = Framework.Presentation.Reporting.ReportOptions.Base.Common.CommonOption.showAccountCodeWithPartner;
            showAccountCodeWithPartner.Size = new Size(268, 32);
            showAccountCodeWithPartner.TabIndex = 2;
            // 
            // partnerControl
            // 
            partnerControl.Appearance.BackColor = Color.White;
            partnerControl.Appearance.Options.UseBackColor = true;
            partnerControl.AutoSize = true;
            partnerControl.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            partnerControl.Dock = DockStyle.Top;
            partnerControl.Location = new Point(0, 312);
            partnerControl.Name = "partnerControl";
            partnerControl.PaddingBottom = 20;
            partnerControl.PaddingSpace = 12;
            partnerControl.PaddingTop = 16;
            partnerControl.Size = new Size(537, 108);
            partnerControl.SubTitle = "Partner";
            partnerControl.TabIndex = 1;
            partnerControl.Title = "Partner";
            partnerControl.ViewStyle = TitleControl.Style.WithoutSubTitle;
            // 
            // CapitalStatementWithPYView
            // 
            Appearance.BackColor = Color.White;
            Appearance.Options.UseBackColor = true;
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            Controls.Add(baseOptionsControl);
            Controls.Add(titleOptionsControl);
            Controls.Add(partnerControl);
            Controls.Add(dateRangeControl);
            MaximumSize = new Size(537, 0);
            MinimumSize = new Size(537, 0);
            Name = "CapitalStatementWithPYView";
            Size = new Size(537, 740);
            ((ISupportInitialize)dateRangeControl).EndInit();
            ((ISupportInitialize)titleOptionsControl).EndInit();
            ((ISupportInitialize)baseOptionsControl).EndInit();
            ((ISupportInitialize)withFrames).EndInit();
            ((ISupportInitialize)printCurrentDate).EndInit();
            ((ISupportInitialize)showAccountCodeWithPartner).EndInit();
            ((ISupportInitialize)partnerControl).EndInit();
            ((ISupportInitialize)this).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        #region Components

        private IContainer components;
        /// <summary>
        /// Top-docked sections stack in reverse order of being added to Controls, so
        /// dateRangeControl comes first. The prior-year picker makes it 312 high, and with heights
        /// 108, 200 and 120 the offsets are 0, 312, 420 and 620, summing to 740.
        /// </summary>
        private SectionDateRangeControl dateRangeControl;
        private TitleOptionsControl titleOptionsControl;
        private BaseOptionsControl baseOptionsControl;
        private OptionCheckEdit withFrames;
        private OptionCheckEdit printCurrentDate;
        private OptionCheckEdit showAccountCodeWithPartner;
        private PartnerControl partnerControl;

        #endregion
    }
}
