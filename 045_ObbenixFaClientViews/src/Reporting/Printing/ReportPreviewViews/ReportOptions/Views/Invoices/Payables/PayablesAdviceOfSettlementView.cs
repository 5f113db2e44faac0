/*
 * Binds the payables advice of settlement report options to its view model on activation.
 * InitializeComponent stacks three top-docked sections, each 537 pixels wide: address place,
 * payment run and texts. When the view is activated, the base activation runs first. Then each
 * section is bound to its part of the view model, sharing the activation's disposables.
 */
using System;
using System.Reactive.Disposables;
using System.Windows.Forms;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Invoices.Payables;
using Obbenix.Fa.Client.Views.Reporting.ReportOptions.Views;
using Obbenix.Fa.Client.Views.Reporting.Printing.ReportPreviewViews.ReportOptions.Components.Invoices;
using Obbenix.Fa.Client.Views.Reporting.ReportOptions.Components;

namespace Obbenix.Fa.Client.Views.Reporting.Printing.ReportPreviewViews.ReportOptions.Views.Invoices.Payables
{
    public partial class PayablesAdviceOfSettlementView : PayablesAdviceOfSettlementViewBase
    {
        /// <summary>
        /// Container for designer components. Dispose releases it only when it is not null.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private AddressPlaceControl addressPlaceControl;
        private PaymentRunButtonEditControl paymentRunControl;
        private AdviceTextsControl adviceTextsControl;
        public PayablesAdviceOfSettlementView()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Called when the view model should be bound to the view after the control becomes visible.
        /// </summary>
        /// <param name="disposables">An <see cref="T:System.Reactive.Disposables.CompositeDisposable" /> that can be used to store the returned <see cref="T:System.IDisposable" />s to define a disposable relationship with this view.</param>
        protected override void OnWhenActivated(CompositeDisposable disposables)
        {
            // Throws ArgumentNullException before any binding if no view model is assigned.
            ArgumentNullException.ThrowIfNull(ViewModel);

            base.OnWhenActivated(disposables);
            // The selector names the view model property, IsRightPosition, that the address place
            // control works with.
            addressPlaceControl.AssignAddressPlace(ViewModel, vm => vm.IsRightPosition, disposables);
            // The payment run control is bound to the nested payment run window view model, not to
            // the whole view model.
            paymentRunControl.AssignPaymentRun(ViewModel.PaymentRunWindowViewModel, disposables);
            adviceTextsControl.AssignTexts(ViewModel, disposables);
        }
        /// <summary>
        /// Releases the components container only on an explicit dispose, when disposing is true.
        /// The base class cleanup runs in both cases.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            adviceTextsControl = new AdviceTextsControl();
            addressPlaceControl = new AddressPlaceControl();
            paymentRunControl = new PaymentRunButtonEditControl();
            ((System.ComponentModel.ISupportInitialize)adviceTextsControl).BeginInit();
            ((System.ComponentModel.ISupportInitialize)addressPlaceControl).BeginInit();
            ((System.ComponentModel.ISupportInitialize)paymentRunControl).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this).BeginInit();
            SuspendLayout();
            // 
            // adviceTextsControl
            // 
            adviceTextsControl.Appearance.BackColor = System.Drawing.Color.White;
            adviceTextsControl.Appearance.Options.UseBackColor = true;
            adviceTextsControl.AutoSize = true;
            adviceTextsControl.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            adviceTextsControl.Dock = DockStyle.Top;
            adviceTextsControl.Location = new System.Drawing.Point(0, 234);
            adviceTextsControl.MaximumSize = new System.Drawing.Size(537, 0);
            adviceTextsControl.MinimumSize = new System.Drawing.Size(537, 0);
            adviceTextsControl.Name = "adviceTextsControl";
            adviceTextsControl.PaddingBottom = 20;
            adviceTextsControl.PaddingSpace = 12;
            adviceTextsControl.PaddingTop = 16;
            adviceTextsControl.Size = new System.Drawing.Size(537, 388);
            adviceTextsControl.SubTitle = "Subtitle";
            adviceTextsControl.TabIndex = 2;
            adviceTextsControl.Title = "Texts";
            adviceTextsControl.ViewStyle = Common.Controls.TitleControl.Style.WithoutSubTitle;
            // 
            // addressPlaceControl
            // 
            addressPlaceControl.Appearance.BackColor = System.Drawing.Color.White;
            addressPlaceControl.Appearance.Options.UseBackColor = true;
            addressPlaceControl.AutoSize = true;
            addressPlaceControl.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            addressPlaceControl.Dock = DockStyle.Top;
            addressPlaceControl.Location = new System.Drawing.Point(0, 0);
            addressPlaceControl.MaximumSize = new System.Drawing.Size(537, 0);
            addressPlaceControl.MinimumSize = new System.Drawing.Size(537, 0);
            addressPlaceControl.Name = "addressPlaceControl";
            addressPlaceControl.PaddingBottom = 14;
            addressPlaceControl.PaddingSpace = 12;
            addressPlaceControl.PaddingTop = 16;
            addressPlaceControl.Size = new System.Drawing.Size(537, 102);
            addressPlaceControl.SubTitle = " ";
            addressPlaceControl.TabIndex = 0;
            addressPlaceControl.Title = "Address place";
            addressPlaceControl.ViewStyle = Common.Controls.TitleControl.Style.WithoutSubTitle;
            // 
            // paymentRunControl
            // 
            paymentRunControl.Appearance.BackColor = System.Drawing.Color.White;
            paymentRunControl.Appearance.Options.UseBackColor = true;
            paymentRunControl.AutoSize = true;
            paymentRunControl.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            paymentRunControl.Dock = DockStyle.Top;
            paymentRunControl.Location = new System.Drawing.Point(0, 102);
            paymentRunControl.MaximumSize = new System.Drawing.Size(537, 0);
            paymentRunControl.MinimumSize = new System.Drawing.Size(537, 0);
            paymentRunControl.Name = "paymentRunControl";
            paymentRunControl.PaddingBottom = 20;
            paymentRunControl.PaddingSpace = 12;
            paymentRunControl.PaddingTop = 16;
            paymentRunControl.Size = new System.Drawing.Size(537, 132);
            paymentRunControl.SubTitle = "Payment run";
            paymentRunControl.TabIndex = 1;
            paymentRunControl.Title = "Payment run";
            paymentRunControl.ViewStyle = Common.Controls.TitleControl.Style.WithoutSubTitle;
            // 
            // PayablesAdviceOfSettlementView
            // 
            Appearance.BackColor = System.Drawing.Color.White;
            Appearance.Options.UseBackColor = true;
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            Controls.Add(adviceTextsControl);
            Controls.Add(paymentRunControl);
            Controls.Add(addressPlaceControl);
            MaximumSize = new System.Drawing.Size(537, 0);
            MinimumSize = new System.Drawing.Size(537, 0);
            Name = "PayablesAdviceOfSettlementView";
            Size = new System.Drawing.Size(537, 622);
            ((System.ComponentModel.ISupportInitialize)adviceTextsControl).EndInit();
            ((System.ComponentModel.ISupportInitialize)addressPlaceControl).EndInit();
            ((System.ComponentModel.ISupportInitialize)paymentRunControl).EndInit();
            ((System.ComponentModel.ISupportInitialize)this).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
    }
}
