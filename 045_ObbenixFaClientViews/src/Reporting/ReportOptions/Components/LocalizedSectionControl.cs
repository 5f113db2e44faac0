/*
 * Section control whose Title and SubTitle overrides only forward to the base but carry
 * Localizable and Visible serialization attributes, so the forms designer keeps them as
 * localizable values. It also adds a borderless content panel docked at the top that grows and
 * shrinks with its content at a fixed 537-pixel width.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using Obbenix.Fa.Client.Views.Common.Controls;

namespace Obbenix.Fa.Client.Views.Reporting.ReportOptions.Components
{
    public class LocalizedSectionControl : SectionControl
    {
        private ObbenixPanelControl panelContent;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Localizable(true)]
        public override string Title
        {
            get => base.Title;
            set => base.Title = value;
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Localizable(true)]
        public override string SubTitle
        {
            get => base.SubTitle;
            set => base.SubTitle = value;
        }

        public LocalizedSectionControl()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.panelContent = new ObbenixPanelControl();
            ((System.ComponentModel.ISupportInitialize)(this.panelContent)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // panelContent
            // 
            this.panelContent.AutoSize = true;
            this.panelContent.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panelContent.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelContent.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelContent.Location = new System.Drawing.Point(0, 56);
            this.panelContent.Margin = new System.Windows.Forms.Padding(0);
            this.panelContent.MaximumSize = new System.Drawing.Size(537, 0);
            this.panelContent.MinimumSize = new System.Drawing.Size(537, 12);
            this.panelContent.Name = "panelContent";
            this.panelContent.Size = new System.Drawing.Size(537, 12);
            this.panelContent.TabIndex = 3;
            // 
            // LocalizedSectionControl
            // 
            this.Appearance.BackColor = System.Drawing.Color.White;
            this.Appearance.Options.UseBackColor = true;
            this.Controls.Add(this.panelContent);
            this.DoubleBuffered = true;
            this.MinimumSize = new System.Drawing.Size(537, 0);
            this.Name = "LocalizedSectionControl";
            this.Size = new System.Drawing.Size(537, 88);
            this.Controls.SetChildIndex(this.panelContent, 0);
            ((System.ComponentModel.ISupportInitialize)(this.panelContent)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
