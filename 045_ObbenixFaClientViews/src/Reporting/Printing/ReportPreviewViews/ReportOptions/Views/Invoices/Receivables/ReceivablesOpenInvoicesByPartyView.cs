/*
 * Builds the options panel for an open-invoices-by-party receivables report and wires its sections
 * to the view model on activation. The constructor stacks five docked groups: value date, party
 * range, settings, header and footer, and other options with five check edits. Activation binds
 * the option and title groups, the value date and the party selection straight away. The settings
 * group is filled only after the view model reports it is initialized, because its ordering values
 * and accounts come from the view model. All bindings and subscriptions are tied to the supplied
 * disposables.
 */
using System;
using System.Reactive.Disposables;
using ReactiveUI;
using Obbenix.Fa.Client.Framework.Framework.LegacyServices;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Base.Common;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Invoices;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Invoices.Receivables;
using System.Reactive;
using System.Reactive.Linq;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.Localization;
using Obbenix.Fa.Client.Views.Common.Controls;
using Obbenix.Fa.Client.Views.Common.Controls.Invoices;
using Obbenix.Fa.Client.Views.Reporting.Printing.ReportPreviewViews.ReportOptions.Components;
using Obbenix.Fa.Client.Views.Reporting.Printing.ReportPreviewViews.ReportOptions.Components.Invoices;
using Obbenix.Fa.Client.Views.Reporting.ReportOptions.Components.CheckOptions;
using Obbenix.Fa.Client.Views.Reporting.ReportOptions.Views;
using Obbenix.Fa.Rest.Client;

namespace Obbenix.Fa.Client.Views.Reporting.Printing.ReportPreviewViews.ReportOptions.Views.Invoices.Receivables
{
    /// <summary>
    /// Groups are added in reverse order, so the value date control, added last, docks at the top.
    /// The group tops run 0, 132, 264, 464 and 664, and the options group adds 152 for a total
    /// height of 816. The check edits sit in two 268-pixel columns across three rows of 32.
    /// </summary>
    public class ReceivablesOpenInvoicesByPartyView : ReceivablesOpenInvoicesByPartyViewBase
    {
        #region Private Fields

        private System.ComponentModel.IContainer components;
        private BaseOptionsControl baseOptionsControl;
        private TitleOptionsControl titleOptionsControl;
        private ValueDateControl valueDateControl;
        private PartyButtonEditControl partyRangeControl;
        private SettingsControl settingsControl;
        private OptionCheckEdit withFrames;
        private OptionCheckEdit printCurrentDate;
        private OptionCheckEdit inclInvoiceInPaymentRun;
        private OptionCheckEdit newPagePerParty;
        private OptionCheckEdit showRecap;

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="ReceivablesOpenInvoicesByPartyView"/> class.
        /// </summary>
        public ReceivablesOpenInvoicesByPartyView()
        {
            this.InitializeComponent();
        }

        #endregion


        #region Protected Methods

        /// <summary>
        /// Called when the view is activated (by the framework or inheriting class).
        /// Responsible for binding all UI controls and wiring up reactive subscriptions for this view.
        /// </summary>
        /// <param name="disposables">
        /// The <see cref="CompositeDisposable"/> container to which all subscriptions and bindings will be attached.
        /// This ensures that resources are correctly released when the view is deactivated or disposed.
        /// </param>
        protected override void OnWhenActivated(CompositeDisposable disposables)
        {
            // Every later step dereferences ViewModel, so a null one stops activation before any
            // binding exists.
            ArgumentNullException.ThrowIfNull(this.ViewModel);
            this.baseOptionsControl.Bind(vm, disposables);
            this.titleOptionsControl.Bind(this.ViewModel, disposables);

            // Connects the value date control to the view model under the "reportDate" key.
            this.valueDateControl.AssignValueDate(
                this.ViewModel,
                "reportDate",
                disposables);

            // WhenAnyValue emits the current value on subscription, so the settings are filled at
            // once if the view model is already initialized, and otherwise on the first true
            // value. The Where drops false values, and each later true value would call
            // AssignSettings again.
            this.ViewModel
                .WhenAnyValue(x => x.Initialized)
                .Where(x => x)
                .Subscribe(_ =>
                {
                    // Ordering values and accounts are read at the moment the flag turns true, so
                    // they must be populated before Initialized is set. The localized text for all
                    // receivables accounts is passed as a function for the control to evaluate.
                    this.settingsControl.AssignSettings(
                        vm: ViewModel,
                        orderingValues: ViewModel.AllInvoiceReportOrderValues,
                        accounts: ViewModel.Accounts,
                        reportingLocalization: () => ReportingLocalization.All_receivables_accounts,
                        disposables: disposables);
                })
                .DisposeWith(disposables);

            // The party range binds to its own selection view model right away, without waiting
            // for Initialized.
            this.partyRangeControl.Assign(ViewModel.PartiesSelectionViewModel, disposables);

            base.OnWhenActivated(disposables);
        }

        /// <summary>
        /// Performs the actual disposal of managed resources, including all UI components created in this view.
        /// </summary>
        /// <param name="disposing">
        /// <c>True</c> if called from <see cref="Dispose()"/>; <c>false</c> if called from the finalizer (where only unmanaged resources should be cleaned up).
        /// </param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Initializes all UI components for the <see cref="ReceivablesOpenInvoicesByPartyView"/>.
        /// This method is typically auto-generated and should not be edited by hand.
        /// </summary>
        private void InitializeComponent()
        {
            this.baseOptionsControl = new BaseOptionsControl();
            this.withFrames = new OptionCheckEdit();
            this.printCurrentDate = new OptionCheckEdit();
            this.inclInvoiceInPaymentRun = new OptionCheckEdit();
            this.newPagePerParty = new OptionCheckEdit();
            this.showRecap = new OptionCheckEdit();
            this.titleOptionsControl = new TitleOptionsControl();
            this.valueDateControl = new ValueDateControl();
            this.partyRangeControl = new PartyButtonEditControl();
            this.settingsControl = new SettingsControl();
            ((System.ComponentModel.ISupportInitialize)this.baseOptionsControl).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.withFrames).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.printCurrentDate).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.inclInvoiceInPaymentRun).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.newPagePerParty).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.showRecap).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.titleOptionsControl).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.valueDateControl).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.partyRangeControl).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.settingsControl).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this).BeginInit();
            this.SuspendLayout();
            // 
            // baseOptionsControl
            // 
            this.baseOptionsControl.Appearance.BackColor = System.Drawing.Color.White;
            this.baseOptionsControl.Appearance.Options.UseBackColor = true;
            this.baseOptionsControl.AutoSize = true;
            this.baseOptionsControl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.baseOptionsControl.Dock = System.Windows.Forms.DockStyle.Top;
            this.baseOptionsControl.Location = new System.Drawing.Point(0, 664);
            this.baseOptionsControl.Name = "baseOptionsControl";
            this.baseOptionsControl.PaddingBottom = 0;
            this.baseOptionsControl.PaddingSpace = 12;
            this.baseOptionsControl.PaddingTop = 16;
            this.baseOptionsControl.PanelControls.Add(this.withFrames);
            this.baseOptionsControl.PanelControls.Add(this.printCurrentDate);
            this.baseOptionsControl.PanelControls.Add(this.inclInvoiceInPaymentRun);
            this.baseOptionsControl.PanelControls.Add(this.newPagePerParty);
            this.baseOptionsControl.PanelControls.Add(this.showRecap);
            this.baseOptionsControl.Size = new System.Drawing.Size(537, 152);
            this.baseOptionsControl.SubTitle = "Subtitle";
            this.baseOptionsControl.TabIndex = 4;
            this.baseOptionsControl.Title = "Other report options";
            this.baseOptionsControl.ViewStyle = TitleControl.Style.WithoutSubTitle;
            // 
            // withFrames
            // 
            this.withFrames.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.withFrames.Checked = false;
            this.withFrames.Dock = System.Windows.Forms.DockStyle.Left;
            this.withFrames.Location = new System.Drawing.Point(0, 0);
            this.withFrames.Name = "withFrames";
            this.withFrames.Option = CommonOption.withFrames;
            this.withFrames.Size = new System.Drawing.Size(268, 32);
            this.withFrames.TabIndex = 0;
            // 
            // printCurrentDate
            // 
            this.printCurrentDate.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.printCurrentDate.Checked = false;
            this.printCurrentDate.Dock = System.Windows.Forms.DockStyle.Left;
            this.printCurrentDate.Location = new System.Drawing.Point(268, 0);
            this.printCurrentDate.Name = "printCurrentDate";
            this.printCurrentDate.Option = CommonOption.printCurrentDate;
            this.printCurrentDate.Size = new System.Drawing.Size(268, 32);
            this.printCurrentDate.TabIndex = 1;
            // 
            // inclInvoiceInPaymentRun
            // 
            this.inclInvoiceInPaymentRun.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.inclInvoiceInPaymentRun.Checked = false;
            this.inclInvoiceInPaymentRun.Dock = System.Windows.Forms.DockStyle.Left;
            this.inclInvoiceInPaymentRun.Location = new System.Drawing.Point(0, 32);
            this.inclInvoiceInPaymentRun.Name = "inclInvoiceInPaymentRun";
            this.inclInvoiceInPaymentRun.Option = CommonOption.inclInvoiceInPaymentRun;
            this.inclInvoiceInPaymentRun.Size = new System.Drawing.Size(268, 32);
            this.inclInvoiceInPaymentRun.TabIndex = 2;
            // 
            // newPagePerParty
            // 
            this.newPagePerParty.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.newPagePerParty.Checked = false;
            this.newPagePerParty.Dock = System.Windows.Forms.DockStyle.Left;
            this.newPagePerParty.Location = new System.Drawing.Point(268, 32);
            this.newPagePerParty.Name = "newPagePerParty";
            this.newPagePerParty.Option = CommonOption.newPagePerParty;
            this.newPagePerParty.Size = new System.Drawing.Size(268, 32);
            this.newPagePerParty.TabIndex = 3;
            // 
            // showRecap
            // 
            this.showRecap.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.showRecap.Checked = false;
            this.showRecap.Dock = System.Windows.Forms.DockStyle.Left;
            this.showRecap.Location = new System.Drawing.Point(0, 64);
            this.showRecap.Name = "showRecap";
            this.showRecap.Option = CommonOption.showRecap;
            this.showRecap.Size = new System.Drawing.Size(268, 32);
            this.showRecap.TabIndex = 4;
            // 
            // titleOptionsControl
            // 
            this.titleOptionsControl.Appearance.BackColor = System.Drawing.Color.White;
            this.titleOptionsControl.Appearance.Options.UseBackColor = true;
            this.titleOptionsControl.AutoSize = true;
            this.titleOptionsControl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.titleOptionsControl.Dock = System.Windows.Forms.DockStyle.Top;
            this.titleOptionsControl.Location = new System.Drawing.Point(0, 464);
            this.titleOptionsControl.Name = "titleOptionsControl";
            this.titleOptionsControl.PaddingBottom = 20;
            this.titleOptionsControl.PaddingSpace = 12;
            this.titleOptionsControl.PaddingTop = 16;
            this.titleOptionsControl.SelectionStyle = TitleOptionsControl.TitleOptionsStyle.WithTitleAndFooter;
            this.titleOptionsControl.Size = new System.Drawing.Size(537, 200);
            this.titleOptionsControl.SubTitle = "Subtitle";
            this.titleOptionsControl.TabIndex = 3;
            this.titleOptionsControl.Title = "Header and footer";
            this.titleOptionsControl.ViewStyle = TitleControl.Style.WithoutSubTitle;
            // 
            // valueDateControl
            // 
            this.valueDateControl.Appearance.BackColor = System.Drawing.Color.White;
            this.valueDateControl.Appearance.Options.UseBackColor = true;
            this.valueDateControl.AutoSize = true;
            this.valueDateControl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.valueDateControl.Dock = System.Windows.Forms.DockStyle.Top;
            this.valueDateControl.Location = new System.Drawing.Point(0, 0);
            this.valueDateControl.Name = "valueDateControl";
            this.valueDateControl.PaddingBottom = 20;
            this.valueDateControl.PaddingSpace = 12;
            this.valueDateControl.PaddingTop = 16;
            this.valueDateControl.Size = new System.Drawing.Size(537, 132);
            this.valueDateControl.SubTitle = "Value date";
            this.valueDateControl.TabIndex = 0;
            this.valueDateControl.Title = "Value date";
            this.valueDateControl.ViewStyle = TitleControl.Style.WithoutSubTitle;
            // 
            // partyRangeControl
            // 
            this.partyRangeControl.Appearance.BackColor = System.Drawing.Color.White;
            this.partyRangeControl.Appearance.Options.UseBackColor = true;
            this.partyRangeControl.AutoSize = true;
            this.partyRangeControl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.partyRangeControl.Dock = System.Windows.Forms.DockStyle.Top;
            this.partyRangeControl.Location = new System.Drawing.Point(0, 132);
            this.partyRangeControl.Name = "partyRangeControl";
            this.partyRangeControl.PaddingBottom = 20;
            this.partyRangeControl.PaddingSpace = 12;
            this.partyRangeControl.PaddingTop = 16;
            this.partyRangeControl.Size = new System.Drawing.Size(537, 132);
            this.partyRangeControl.SubTitle = "Subtitle";
            this.partyRangeControl.TabIndex = 1;
            this.partyRangeControl.Title = "Party";
            this.partyRangeControl.ViewStyle = TitleControl.Style.WithoutSubTitle;
            // 
            // settingsControl
            // 
            this.settingsControl.Appearance.BackColor = System.Drawing.Color.White;
            this.settingsControl.Appearance.Options.UseBackColor = true;
            this.settingsControl.AutoSize = true;
            this.settingsControl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.settingsControl.Dock = System.Windows.Forms.DockStyle.Top;
            this.settingsControl.Location = new System.Drawing.Point(0, 264);
            this.settingsControl.Name = "settingsControl";
            this.settingsControl.PaddingBottom = 20;
            this.settingsControl.PaddingSpace = 12;
            this.settingsControl.PaddingTop = 16;
            this.settingsControl.SelectionStyle = SettingsControl.SettingsSelectionStyle.WithOrderingAndAccounts;
            this.settingsControl.Size = new System.Drawing.Size(537, 200);
            this.settingsControl.SubTitle = "Subtitle";
            this.settingsControl.TabIndex = 2;
            this.settingsControl.Title = "Settings";
            this.settingsControl.ViewStyle = TitleControl.Style.WithoutSubTitle;
            // 
            // ReceivablesOpenInvoicesByPartyView
            // 
            this.Appearance.BackColor = System.Drawing.Color.White;
            this.Appearance.Options.UseBackColor = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.baseOptionsControl);
            this.Controls.Add(this.titleOptionsControl);
            this.Controls.Add(this.settingsControl);
            this.Controls.Add(this.partyRangeControl);
            this.Controls.Add(this.valueDateControl);
            this.Name = "ReceivablesOpenInvoicesView";
            this.Size = new System.Drawing.Size(537, 816);
            this.MaximumSize = new System.Drawing.Size(537, 0);
            this.MinimumSize = new System.Drawing.Size(537, 0);
            ((System.ComponentModel.ISupportInitialize)this.baseOptionsControl).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.withFrames).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.printCurrentDate).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.inclInvoiceInPaymentRun).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.newPagePerParty).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.showRecap).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.titleOptionsControl).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.valueDateControl).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.partyRangeControl).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.settingsControl).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
