/*
 * Lays out the options panel for the general ledger QR code report, which holds a single offset
 * section, and binds it to a GlQrcodeViewModel on activation. Here the base activation runs first
 * and the offset binding follows, both using the same CompositeDisposable.
 */
using System.Reactive.Disposables;
using DevExpress.XtraEditors;
using ReactiveUI;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.CoaBased.Special;
using Obbenix.Fa.Client.Views.Reporting.Printing.ReportPreviewViews.ReportOptions.Components.SectionControls;
using Obbenix.Fa.Client.Views.Reporting.ReportOptions.Views;

namespace Obbenix.Fa.Client.Views.Reporting.Printing.ReportPreviewViews.ReportOptions.Views.Coa.Special;

    /// <summary>
    /// Implements the general ledger QR code report options view.
    /// </summary>
    public class GlQrcodeView
        : GlQrcodeViewBase, IViewFor<GlQrcodeViewModel>
    {

        #region public constructors

        /// <summary>
        /// Initializes a new instance.
        /// </summary>
        public GlQrcodeView()
        {
            // Builds the lone 537 by 204 offset section; equal minimum and maximum widths pin the
            // width at 537, while their height of 0 leaves the height free for AutoSize.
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
            // Throws before any binding if the view model is missing, so AssignOffset below never
            // gets null.
            ArgumentNullException.ThrowIfNull(ViewModel, nameof(ViewModel));

            // In this view the base activation runs before the offset section is bound.
            base.OnWhenActivated(disposables);

            // The whole view model goes to the offset section; its registrations end with this
            // activation's disposables.
            offsetControl.AssignOffset(ViewModel, disposables);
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
            // Releases components only on the Dispose() path; the base Dispose call runs in both
            // cases.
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
            offsetControl = new OffsetControl();
            ((System.ComponentModel.
                ISupportInitialize)offsetControl).BeginInit();
            ((System.ComponentModel.
                ISupportInitialize)this).BeginInit();
            SuspendLayout();

            // 
            // offsetControl
            // 
            offsetControl.Appearance.BackColor = System.Drawing.Color.White;
            offsetControl.Appearance.Options.UseBackColor = true;

            offsetControl.AutoSize = true;
            offsetControl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            offsetControl.Dock = System.Windows.Forms.DockStyle.Top;
            offsetControl.Location = new System.Drawing.Point(0, 0);
            offsetControl.MaximumSize = new System.Drawing.Size(537, 0);
            offsetControl.MinimumSize = new System.Drawing.Size(537, 0);
            offsetControl.Name = "offsetControl";
            offsetControl.PaddingBottom = 20;
            offsetControl.PaddingSpace = 12;
            offsetControl.PaddingTop = 16;
            offsetControl.Size = new System.Drawing.Size(537, 204);
            offsetControl.SubTitle = "Subtitle";
            offsetControl.TabIndex = 0;
            offsetControl.Title = "Offset";
            offsetControl.ViewStyle = Obbenix.Fa.Client.Views.Common.Controls.TitleControl.Style.WithoutSubTitle;

            // 
            // GlQrcodeView
            // 
            Appearance.BackColor = System.Drawing.Color.White;
            Appearance.Options.UseBackColor = true;

            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            Controls.Add(offsetControl);
            MaximumSize = new System.Drawing.Size(537, 0);
            MinimumSize = new System.Drawing.Size(537, 0);
            Name = "GlQrcodeView";
            Size = new System.Drawing.Size(537, 204);
            ((System.ComponentModel
                .ISupportInitialize)offsetControl).EndInit();
            ((System.ComponentModel
                .ISupportInitialize)this).EndInit();
            ResumeLayout(false);
            PerformLayout();

        }

        #endregion


        #region private fields

        private System.ComponentModel.IContainer? components = null;
        /// <summary>
        /// Set by InitializeComponent before the constructor returns.
        /// </summary>
        private OffsetControl offsetControl = null!;

        #endregion
    }
