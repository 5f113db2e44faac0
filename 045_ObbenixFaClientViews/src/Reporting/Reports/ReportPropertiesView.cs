/*
 * A ReactiveUI user control for editing a report's title, subtitle, description and category, laid
 * out in a scrollable column under an "Edit report" header. The constructor builds the layout and,
 * outside the designer, registers the activation handler. On activation, localized resources are
 * applied first, then the field bindings are created and the title gets focus. Every binding is
 * tied to the activation's disposables, so it ends when the view deactivates.
 */
using System.ComponentModel;
using System.Reactive.Disposables;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using Obbenix.Fa.Client.Framework.Models.Common;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.Report;
using Obbenix.Fa.Client.Views.Common;
using Obbenix.Fa.Client.Views.Common.Controls;
using Obbenix.Fa.Client.Views.Common.Extensions;
using Obbenix.Fa.Client.Views.Common.Helpers;

namespace Obbenix.Fa.Client.Views.Reporting.Reports
{
    public class ReportPropertiesView : DevExpress.XtraEditors.XtraUserControl, IViewFor<ReportPropertiesViewModel>
    {
        private System.ComponentModel.IContainer components;
        private LocTextEdit editSubtitle;
        private LocTextEdit editDescription;
        private CategoryEdit cb_Category;
        private LocTextEdit editTitle;
        private Obbenix.Fa.Client.Views.Reporting.ReportOptions.Components.SectionControl sectionControlEditReport;
        private DevExpress.XtraEditors.XtraScrollableControl xtraScrollableControl1;

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ReportPropertiesViewModel? ViewModel { get; set; }

        object? IViewFor.ViewModel
        {
            get => this.ViewModel;
            set => this.ViewModel = value as ReportPropertiesViewModel;
        }

        public ReportPropertiesView()
        {
            InitializeComponent();
            // Locks the minimum width to the designed width; a height of 0 leaves the height
            // unconstrained.
            this.MinimumSize = new System.Drawing.Size(this.Width, 0);

            if (this.IsInDesignMode())
                return;

            this.WhenActivated(OnWhenActivated);
        }

        protected void OnWhenActivated(CompositeDisposable disposables)
        {
            // The view model must be set before activation; otherwise this throws
            // ArgumentNullException.
            ArgumentNullException.ThrowIfNull(this.ViewModel, nameof(this.ViewModel));

            Obbenix.Fa.Client.Views.Common.Helpers.ControlHelper.ApplyResources(this, this.ViewModel, _ =>
            {
                // This runs after resources are applied, so each empty-field prompt shows the
                // localized title instead of the designer text such as "Title".
                this.editTitle.NullValuePrompt = this.editTitle.Title;
                this.editSubtitle.NullValuePrompt = this.editSubtitle.Title;
                this.editDescription.NullValuePrompt = this.editDescription.Title;
            });

            Obbenix.Fa.Client.Views.Common.Helpers.ControlHelper.SubscribeToInitialize(this.ViewModel, this, null, 0, -1, () =>
            {
                this.editTitle.Required = true;
                this.editTitle.BindStringSanitized(this.ViewModel.Title, disposables);
                this.editSubtitle.BindStringSanitized(this.ViewModel.SubTitle, disposables);
                this.editDescription.BindStringSanitized(this.ViewModel.Description, disposables);
                this.cb_Category.BindStringSanitized(this.ViewModel.Category, disposables);

                // Categories fills the combo's list, and CategoryInfo is bound two-way to the
                // selected category.
                this.Bind(this.ViewModel, vm => vm.Categories, v => v.cb_Category.DataSource)
                    .DisposeWith(disposables);

                this.Bind(this.ViewModel, vm => vm.CategoryInfo, v => v.cb_Category.Category)
                    .DisposeWith(disposables);

                // Posting the focus call to the message loop delays it until the current
                // initialization has returned.
                this.BeginInvoke(() => this.editTitle.Focus());
            });
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components is not null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Docked-top controls are added in reverse order: the last one added docks first and sits
        /// topmost. This places the header above the title, subtitle, description and category
        /// edits.
        /// </summary>
        private void InitializeComponent()
        {
            editSubtitle = new LocTextEdit();
            editDescription = new LocTextEdit();
            cb_Category = new CategoryEdit();
            editTitle = new LocTextEdit();
            sectionControlEditReport = new Obbenix.Fa.Client.Views.Reporting.ReportOptions.Components.SectionControl();
            xtraScrollableControl1 = new DevExpress.XtraEditors.XtraScrollableControl();
            ((System.ComponentModel.ISupportInitialize)editSubtitle).BeginInit();
            ((System.ComponentModel.ISupportInitialize)editDescription).BeginInit();
            ((System.ComponentModel.ISupportInitialize)cb_Category).BeginInit();
            ((System.ComponentModel.ISupportInitialize)editTitle).BeginInit();
            ((System.ComponentModel.ISupportInitialize)sectionControlEditReport).BeginInit();
            xtraScrollableControl1.SuspendLayout();
            SuspendLayout();
            // 
            // editSubtitle
            // 
            editSubtitle.AutoSize = true;
            editSubtitle.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            editSubtitle.Dock = System.Windows.Forms.DockStyle.Top;
            editSubtitle.Location = new System.Drawing.Point(0, 108);
            editSubtitle.Margin = new System.Windows.Forms.Padding(0);
            editSubtitle.MaxTextLength = 100;
            editSubtitle.MinimumSize = new System.Drawing.Size(265, 0);
            editSubtitle.Name = "editSubtitle";
            editSubtitle.NullValuePrompt = "Subtitle";
            editSubtitle.Padding = new System.Windows.Forms.Padding(0, 0, 0, 12);
            editSubtitle.Size = new System.Drawing.Size(500, 68);
            editSubtitle.TabIndex = 2;
            editSubtitle.Title = "Subtitle";
            // 
            // editDescription
            // 
            editDescription.AutoSize = true;
            editDescription.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            editDescription.Dock = System.Windows.Forms.DockStyle.Top;
            editDescription.Location = new System.Drawing.Point(0, 176);
            editDescription.Margin = new System.Windows.Forms.Padding(0);
            editDescription.MaxTextLength = 100;
            editDescription.MinimumSize = new System.Drawing.Size(265, 0);
            editDescription.Name = "editDescription";
            editDescription.NullValuePrompt = "Description";
            editDescription.Padding = new System.Windows.Forms.Padding(0, 0, 0, 12);
            editDescription.Size = new System.Drawing.Size(500, 68);
            editDescription.TabIndex = 3;
            editDescription.Title = "Description";
            // 
            // cb_Category
            // 
            cb_Category.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            cb_Category.Dock = System.Windows.Forms.DockStyle.Top;
            cb_Category.Location = new System.Drawing.Point(0, 244);
            cb_Category.Margin = new System.Windows.Forms.Padding(0);
            cb_Category.MaxTextLength = 100;
            cb_Category.MinimumSize = new System.Drawing.Size(265, 68);
            cb_Category.Name = "cb_Category";
            cb_Category.NullValuePrompt = "";
            cb_Category.Size = new System.Drawing.Size(500, 68);
            cb_Category.TabIndex = 4;
            cb_Category.Title = "";
            // 
            // editTitle
            // 
            editTitle.AccessibleDescription = "";
            editTitle.AccessibleName = "";
            editTitle.AutoSize = true;
            editTitle.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            editTitle.Dock = System.Windows.Forms.DockStyle.Top;
            editTitle.Location = new System.Drawing.Point(0, 40);
            editTitle.Margin = new System.Windows.Forms.Padding(0);
            editTitle.MaxTextLength = 100;
            editTitle.MinimumSize = new System.Drawing.Size(265, 0);
            editTitle.Name = "editTitle";
            editTitle.NullValuePrompt = "Title";
            editTitle.Padding = new System.Windows.Forms.Padding(0, 0, 0, 12);
            editTitle.Size = new System.Drawing.Size(500, 68);
            editTitle.TabIndex = 1;
            editTitle.Title = "Title";
            // 
            // sectionControlEditReport
            // 
            sectionControlEditReport.Appearance.BackColor = System.Drawing.Color.White;
            sectionControlEditReport.Appearance.Options.UseBackColor = true;
            sectionControlEditReport.AutoSize = true;
            sectionControlEditReport.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            sectionControlEditReport.Dock = System.Windows.Forms.DockStyle.Top;
            sectionControlEditReport.Location = new System.Drawing.Point(0, 0);
            sectionControlEditReport.MaximumSize = new System.Drawing.Size(537, 0);
            sectionControlEditReport.MinimumSize = new System.Drawing.Size(537, 0);
            sectionControlEditReport.Name = "sectionControlEditReport";
            sectionControlEditReport.PaddingBottom = 12;
            sectionControlEditReport.PaddingSpace = 0;
            sectionControlEditReport.PaddingTop = 0;
            sectionControlEditReport.Size = new System.Drawing.Size(537, 40);
            sectionControlEditReport.SubTitle = "Subtitle";
            sectionControlEditReport.TabIndex = 0;
            sectionControlEditReport.TabStop = false;
            sectionControlEditReport.Title = "Edit report";
            sectionControlEditReport.ViewStyle = TitleControl.Style.WithoutSubTitle;
            // 
            // xtraScrollableControl1
            // 
            xtraScrollableControl1.Controls.Add(cb_Category);
            xtraScrollableControl1.Controls.Add(editDescription);
            xtraScrollableControl1.Controls.Add(editSubtitle);
            xtraScrollableControl1.Controls.Add(editTitle);
            xtraScrollableControl1.Controls.Add(sectionControlEditReport);
            xtraScrollableControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            xtraScrollableControl1.Location = new System.Drawing.Point(0, 0);
            xtraScrollableControl1.Margin = new System.Windows.Forms.Padding(0);
            xtraScrollableControl1.Name = "xtraScrollableControl1";
            xtraScrollableControl1.Size = new System.Drawing.Size(500, 600);
            xtraScrollableControl1.TabIndex = 5;
            // 
            // ReportPropertiesView
            // 
            Appearance.BackColor = System.Drawing.Color.White;
            Appearance.Options.UseBackColor = true;
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(xtraScrollableControl1);
            Margin = new System.Windows.Forms.Padding(0);
            Name = "ReportPropertiesView";
            Size = new System.Drawing.Size(500, 600);
            ((System.ComponentModel.ISupportInitialize)editSubtitle).EndInit();
            ((System.ComponentModel.ISupportInitialize)editDescription).EndInit();
            ((System.ComponentModel.ISupportInitialize)cb_Category).EndInit();
            ((System.ComponentModel.ISupportInitialize)editTitle).EndInit();
            ((System.ComponentModel.ISupportInitialize)sectionControlEditReport).EndInit();
            xtraScrollableControl1.ResumeLayout(false);
            xtraScrollableControl1.PerformLayout();
            ResumeLayout(false);
        }
    }
}
