/*
 * Shows one description field for an item within a report job, under an explanatory label and a
 * section heading. Colors come from the application palette. They are applied at construction and
 * reapplied on every global style change until Dispose unsubscribes. On activation the view
 * applies localized resources, binds the description and focuses the edit.
 */
using System.ComponentModel;
using DevExpress.LookAndFeel;
using DevExpress.XtraEditors;
using DevExpress.XtraLayout;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportJob;
using Obbenix.Fa.Client.Views.Common.Controls;
using Obbenix.Fa.Client.Views.Common.Extensions;
using Obbenix.Fa.Client.Views.Common.Helpers;
using Obbenix.Fa.Client.Views.Common.Style;
using Obbenix.Fa.Client.Views.Reporting.ReportOptions.Components;
using Resources = Obbenix.Fa.Client.Views.Properties.Resources;

namespace Obbenix.Fa.Client.Views.Reporting.ReportJobs
{
    public class ReportJobItemSettingsView : XtraUserControl, IViewFor<ReportJobItemSettingsViewModel>
    {
        private IContainer components;
        private XtraScrollableControl xtraScrollableControl;
        private LocTextEdit editDescription;
        private SectionControl sectionControlEditReport;
        private LabelControl labelControlDescription;

        #region IViewFor

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ReportJobItemSettingsViewModel ViewModel { get; set; }

        object IViewFor.ViewModel
        {
            get => ViewModel;
            // A value of another type is stored as null, which then makes activation throw.
            set => ViewModel = value as ReportJobItemSettingsViewModel;
        }

        #endregion

        #region Init

        public ReportJobItemSettingsView()
        {
            InitializeComponent();

            if (this.IsInDesignMode()) return;

            this.WhenActivated(OnWhenActivated);

            // UserLookAndFeel.Default is static, so this handler keeps the view reachable until
            // Dispose removes it.
            UserLookAndFeel.Default.StyleChanged += OnPaletteChanged;
            // Applied at once so the first paint replaces the designer's white with palette
            // colors.
            SetSkinColors();
        }

        #endregion

        private void OnPaletteChanged(object sender, EventArgs e)
        {
            SetSkinColors();
        }

        private void SetSkinColors()
        {
            var contentColor = AppColors.NeutralBackground1.Color;
            BackColor = contentColor;
            xtraScrollableControl.BackColor = contentColor;
            sectionControlEditReport.Appearance.BackColor = contentColor;
            sectionControlEditReport.Appearance.ForeColor = AppColors.NeutralForeground1.Color;
            // Without these flags, DevExpress ignores the appearance colors set above.
            sectionControlEditReport.Appearance.Options.UseBackColor = true;
            sectionControlEditReport.Appearance.Options.UseForeColor = true;

            labelControlDescription.Appearance.BackColor = contentColor;
            labelControlDescription.Appearance.ForeColor = AppColors.NeutralForeground3.Color;
            labelControlDescription.Appearance.Options.UseBackColor = true;
            labelControlDescription.Appearance.Options.UseForeColor = true;
        }

        protected void OnWhenActivated(CompositeDisposable disposables)
        {
            ArgumentNullException.ThrowIfNull(ViewModel, nameof(ViewModel));

            this.ApplyResources(ViewModel, _ =>
            {
                // This runs after the resources are applied, so the empty-field prompt shows the
                // localized title.
                editDescription.NullValuePrompt = editDescription.Title;
            });

            editDescription.BindStringSanitized(ViewModel.Description, disposables);

            // BeginInvoke delays focusing until the current message is handled, while the edit may
            // not yet be shown.
            BeginInvoke(new Action(() => editDescription.Focus()));
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                UserLookAndFeel.Default.StyleChanged -= OnPaletteChanged;
            }

            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Top-docked children stack in reverse order of addition. The label, added last, sits at y
        /// 0 (height 46), followed by the section at 46 and the edit at 110.
        /// </summary>
        private void InitializeComponent()
        {
            xtraScrollableControl = new XtraScrollableControl();
            editDescription = new Common.Controls.LocTextEdit();
            sectionControlEditReport = new ReportOptions.Components.SectionControl();
            labelControlDescription = new DevExpress.XtraEditors.LabelControl();
            xtraScrollableControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)editDescription).BeginInit();
            ((System.ComponentModel.ISupportInitialize)sectionControlEditReport).BeginInit();
            SuspendLayout();
            // 
            // xtraScrollableControl
            // 
            xtraScrollableControl.Appearance.BackColor = Color.White;
            xtraScrollableControl.Appearance.Options.UseBackColor = true;
            xtraScrollableControl.Controls.Add(editDescription);
            xtraScrollableControl.Controls.Add(sectionControlEditReport);
            xtraScrollableControl.Controls.Add(labelControlDescription);
            xtraScrollableControl.Dock = DockStyle.Fill;
            xtraScrollableControl.Location = new Point(0, 0);
            xtraScrollableControl.Margin = new Padding(0);
            xtraScrollableControl.Name = "xtraScrollableControl";
            xtraScrollableControl.Size = new Size(537, 320);
            xtraScrollableControl.TabIndex = 10;
            // 
            // editDescription
            // 
            editDescription.AutoSize = true;
            ((UserControl)editDescription).AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            editDescription.Dock = DockStyle.Top;
            editDescription.Location = new Point(0, 110);
            editDescription.Margin = new Padding(0);
            editDescription.MaxTextLength = 100;
            editDescription.MinimumSize = new Size(265, 0);
            editDescription.Name = "editDescription";
            editDescription.NullValuePrompt = "Description";
            editDescription.Padding = new Padding(0, 0, 0, 12);
            editDescription.Size = new Size(537, 68);
            editDescription.TabIndex = 2;
            editDescription.Title = "Description";
            // 
            // sectionControlEditReport
            // 
            sectionControlEditReport.Appearance.BackColor = Color.White;
            sectionControlEditReport.Appearance.Options.UseBackColor = true;
            sectionControlEditReport.AutoSize = true;
            ((UserControl)sectionControlEditReport).AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            sectionControlEditReport.Dock = DockStyle.Top;
            sectionControlEditReport.Location = new Point(0, 46);
            sectionControlEditReport.MaximumSize = new Size(537, 0);
            sectionControlEditReport.MinimumSize = new Size(537, 0);
            sectionControlEditReport.Name = "sectionControlEditReport";
            sectionControlEditReport.PaddingBottom = 8;
            sectionControlEditReport.PaddingSpace = 12;
            sectionControlEditReport.PaddingTop = 16;
            sectionControlEditReport.Size = new Size(537, 64);
            sectionControlEditReport.SubTitle = "Subtitle";
            sectionControlEditReport.TabIndex = 4;
            sectionControlEditReport.TabStop = false;
            sectionControlEditReport.Title = "Edit report";
            sectionControlEditReport.ViewStyle = TitleControl.Style.WithoutSubTitle;
            // 
            // labelControlDescription
            // 
            labelControlDescription.Appearance.Font = new Font("Segoe UI", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            labelControlDescription.Appearance.Options.UseFont = true;
            labelControlDescription.AutoSizeMode = LabelAutoSizeMode.Vertical;
            labelControlDescription.Dock = DockStyle.Top;
            labelControlDescription.Location = new Point(0, 0);
            labelControlDescription.Name = "labelControlDescription";
            labelControlDescription.Padding = new Padding(0, 8, 0, 0);
            labelControlDescription.Size = new Size(537, 46);
            labelControlDescription.TabIndex = 6;
            labelControlDescription.Text =
                "You can enter a description for this item within the report job. This will help you to distinguish between identical items with different settings.";
            // 
            // ReportJobItemSettingsView
            // 
            Appearance.BackColor = Color.White;
            Appearance.Font = new Font("Microsoft Sans Serif", 8.25F);
            Appearance.Options.UseBackColor = true;
            Appearance.Options.UseFont = true;
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(xtraScrollableControl);
            Margin = new Padding(0);
            Name = "ReportJobItemSettingsView";
            Size = new Size(537, 320);
            xtraScrollableControl.ResumeLayout(false);
            xtraScrollableControl.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)editDescription).EndInit();
            ((System.ComponentModel.ISupportInitialize)sectionControlEditReport).EndInit();
            ResumeLayout(false);
        }
    }
}
