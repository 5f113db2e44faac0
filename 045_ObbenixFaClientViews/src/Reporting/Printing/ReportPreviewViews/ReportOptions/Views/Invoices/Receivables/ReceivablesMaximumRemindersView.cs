/*
 * Builds the fixed-width options panel for a receivables reminders report and connects it to its
 * view model. The constructor places a header-and-footer group above an "Other report options"
 * group that holds two check options. On activation both groups are bound to the view model, and
 * every binding is tied to the supplied disposables so it ends with the activation. Disposal
 * releases the component container before handing off to the base class.
 */
using System;
using System.Reactive.Disposables;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Base.Common;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Invoices.Receivables;
using Obbenix.Fa.Client.Views.Common.Controls;
using Obbenix.Fa.Client.Views.Reporting.Printing.ReportPreviewViews.ReportOptions.Components;
using Obbenix.Fa.Client.Views.Reporting.ReportOptions.Components.CheckOptions;
using Obbenix.Fa.Client.Views.Reporting.ReportOptions.Views;
using Obbenix.Fa.Rest.Client;

namespace Obbenix.Fa.Client.Views.Reporting.Printing.ReportPreviewViews.ReportOptions.Views.Invoices.Receivables
{
    /// <summary>
    /// Both groups dock to the top, and the control added last docks highest, so the
    /// header-and-footer group sits at 0 and the options group at 200. The height of 288 is 200
    /// plus 88, and the width stays at 537 because the minimum and maximum widths match.
    /// </summary>
    public class ReceivablesMaximumRemindersView : ReceivablesMaximumRemindersViewBase
    {
        #region Private Fields

        private System.ComponentModel.IContainer components;
        private TitleOptionsControl titleOptionsControl;
        private BaseOptionsControl baseOptionsControl;
        /// <summary>
        /// Each check edit carries a CommonOption value and lives in the options group's panel, so
        /// it is bound through that group rather than on its own.
        /// </summary>
        private OptionCheckEdit withFrames;
        private OptionCheckEdit printCurrentDate;

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="ReceivablesMaximumRemindersView"/> class.
        /// </summary>
        public ReceivablesMaximumRemindersView()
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
            // Fails before any binding is made, so a view without a view model never ends up with
            // only some of its controls bound.
            ArgumentNullException.ThrowIfNull(this.ViewModel);
            this.baseOptionsControl.Bind(vm, disposables);
            this.titleOptionsControl.Bind(this.ViewModel, disposables);
            // Base activation runs after this view's own bindings and shares the same disposables.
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
        /// Initializes all UI components for the <see cref="ReceivablesMaximumRemindersView"/>.
        /// This method is typically auto-generated and should not be edited by hand.
        /// </summary>
        private void InitializeComponent()
        {
            this.titleOptionsControl = new TitleOptionsControl();
            this.baseOptionsControl = new BaseOptionsControl();
            this.withFrames = new OptionCheckEdit();
            this.printCurrentDate = new OptionCheckEdit();
            ((System.ComponentModel.ISupportInitialize)this.titleOptionsControl).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.baseOptionsControl).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.withFrames).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.printCurrentDate).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // titleOptionsControl
            // 
            this.titleOptionsControl.Appearance.BackColor = System.Drawing.Color.White;
            this.titleOptionsControl.Appearance.Options.UseBackColor = true;
            this.titleOptionsControl.AutoSize = true;
            this.titleOptionsControl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.titleOptionsControl.Dock = System.Windows.Forms.DockStyle.Top;
            this.titleOptionsControl.Location = new System.Drawing.Point(0, 0);
            this.titleOptionsControl.Name = "titleOptionsControl";
            this.titleOptionsControl.PaddingBottom = 20;
            this.titleOptionsControl.PaddingSpace = 12;
            this.titleOptionsControl.PaddingTop = 16;
            this.titleOptionsControl.SelectionStyle = TitleOptionsControl.TitleOptionsStyle.WithTitleAndFooter;
            this.titleOptionsControl.Size = new System.Drawing.Size(537, 200);
            this.titleOptionsControl.SubTitle = "Subtitle";
            this.titleOptionsControl.TabIndex = 0;
            this.titleOptionsControl.Title = "Header and footer";
            this.titleOptionsControl.ViewStyle = TitleControl.Style.WithoutSubTitle;
            // 
            // baseOptionsControl
            // 
            this.baseOptionsControl.Appearance.BackColor = System.Drawing.Color.White;
            this.baseOptionsControl.Appearance.Options.UseBackColor = true;
            this.baseOptionsControl.AutoSize = true;
            this.baseOptionsControl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.baseOptionsControl.Dock = System.Windows.Forms.DockStyle.Top;
            this.baseOptionsControl.Location = new System.Drawing.Point(0, 200);
            this.baseOptionsControl.Name = "baseOptionsControl";
            this.baseOptionsControl.PaddingBottom = 0;
            this.baseOptionsControl.PaddingSpace = 12;
            this.baseOptionsControl.PaddingTop = 16;
            this.baseOptionsControl.PanelControls.Add(this.withFrames);
            this.baseOptionsControl.PanelControls.Add(this.printCurrentDate);
            this.baseOptionsControl.Size = new System.Drawing.Size(537, 88);
            this.baseOptionsControl.SubTitle = "Subtitle";
            this.baseOptionsControl.TabIndex = 1;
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
            // ReceivablesMaximumRemindersView
            // 
            this.Appearance.BackColor = System.Drawing.Color.White;
            this.Appearance.Options.UseBackColor = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.baseOptionsControl);
            this.Controls.Add(this.titleOptionsControl);
            this.Name = "ReceivablesMaximumRemindersView";
            this.Size = new System.Drawing.Size(537, 288);
            this.MaximumSize = new System.Drawing.Size(537, 0);
            this.MinimumSize = new System.Drawing.Size(537, 0);
            ((System.ComponentModel.ISupportInitialize)this.titleOptionsControl).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.baseOptionsControl).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.withFrames).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.printCurrentDate).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

    }
}
