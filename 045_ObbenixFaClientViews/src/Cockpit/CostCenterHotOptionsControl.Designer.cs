#nullable enable
using DevExpress.XtraEditors;
using Obbenix.Fa.Client.Framework.Presentation.Cockpit.Base;

namespace Obbenix.Fa.Client.Views.Cockpit;

public partial class CostCenterHotOptionsControl : XtraUserControl {
    private System.Reactive.Disposables.CompositeDisposable? _compositeDisposable;
    private CostCenterOptionsViewModel? _options;
private System.ComponentModel.IContainer? components = null;

#region Component Designer generated code

    /// <summary>
    ///     Required method for Designer support - do not modify
    ///     the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CostCenterHotOptionsControl));
            this.htmlContentControl = new DevExpress.XtraEditors.HtmlContentControl();
            this.flyoutPanel = new DevExpress.Utils.FlyoutPanel();
            this.flyoutPanelControl = new DevExpress.Utils.FlyoutPanelControl();
            ((System.ComponentModel.ISupportInitialize)(this.htmlContentControl)).BeginInit();
            this.htmlContentControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.flyoutPanel)).BeginInit();
            this.flyoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.flyoutPanelControl)).BeginInit();
            this.SuspendLayout();
            // 
            // htmlContentControl
            // 
            this.htmlContentControl.Controls.Add(this.flyoutPanel);
            this.htmlContentControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.htmlContentControl.HtmlTemplate.Styles = resources.GetString("htmlContentControl.HtmlTemplate.Styles");
            this.htmlContentControl.HtmlTemplate.Template = resources.GetString("htmlContentControl.HtmlTemplate.Template");
            this.htmlContentControl.Location = new System.Drawing.Point(0, -10);
            this.htmlContentControl.Margin = new System.Windows.Forms.Padding(0);
            this.htmlContentControl.Name = "htmlContentControl";
            this.htmlContentControl.Size = new System.Drawing.Size(905, 28);
            this.htmlContentControl.TabIndex = 0;
            // 
            // flyoutPanel
            // 
            this.flyoutPanel.Appearance.BackColor = System.Drawing.Color.White;
            this.flyoutPanel.Appearance.BorderColor = System.Drawing.Color.DarkGray;
            this.flyoutPanel.Appearance.Options.UseBackColor = true;
            this.flyoutPanel.Appearance.Options.UseBorderColor = true;
            this.flyoutPanel.Controls.Add(this.flyoutPanelControl);
            this.flyoutPanel.Location = new System.Drawing.Point(0, 0);
            this.flyoutPanel.Margin = new System.Windows.Forms.Padding(0);
            this.flyoutPanel.Name = "flyoutPanel";
            this.flyoutPanel.Options.AnchorType = DevExpress.Utils.Win.PopupToolWindowAnchor.Bottom;
            this.flyoutPanel.Options.CloseOnOuterClick = true;
            this.flyoutPanel.OptionsBeakPanel.BackColor = System.Drawing.Color.White;
            this.flyoutPanel.Size = new System.Drawing.Size(192, 28);
            this.flyoutPanel.TabIndex = 0;
            // 
            // flyoutPanelControl
            // 
            this.flyoutPanelControl.Appearance.BackColor = System.Drawing.Color.White;
            this.flyoutPanelControl.Appearance.BorderColor = System.Drawing.Color.Red;
            this.flyoutPanelControl.Appearance.Options.UseBackColor = true;
            this.flyoutPanelControl.Appearance.Options.UseBorderColor = true;
            this.flyoutPanelControl.AutoSize = true;
            this.flyoutPanelControl.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.flyoutPanelControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flyoutPanelControl.FlyoutPanel = this.flyoutPanel;
            this.flyoutPanelControl.Location = new System.Drawing.Point(0, 0);
            this.flyoutPanelControl.Margin = new System.Windows.Forms.Padding(0);
            this.flyoutPanelControl.Name = "flyoutPanelControl";
            this.flyoutPanelControl.Size = new System.Drawing.Size(192, 28);
            this.flyoutPanelControl.TabIndex = 0;
            // 
            // HotOptionsControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.htmlContentControl);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.MinimumSize = new System.Drawing.Size(0, 28);
            this.Name = "HotOptionsControl";
            this.Size = new System.Drawing.Size(905, 28);
            ((System.ComponentModel.ISupportInitialize)(this.htmlContentControl)).EndInit();
            this.htmlContentControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.flyoutPanel)).EndInit();
            this.flyoutPanel.ResumeLayout(false);
            this.flyoutPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.flyoutPanelControl)).EndInit();
            this.ResumeLayout(false);
    }

#endregion
private HtmlContentControl htmlContentControl = null;
private DevExpress.Utils.FlyoutPanel flyoutPanel = null;
private DevExpress.Utils.FlyoutPanelControl flyoutPanelControl = null;
}
