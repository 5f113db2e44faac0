/*
 * Login panel for interactive SharePoint authorization: URL, client id and tenant id text boxes
 * are copied into and out of SharePointLoginSettings, then the base class is called, and the boxes
 * are locked from OnBeforeLogin until OnAfterLogin.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Obbenix.Fa.Rest.Client;
using RenvaVex;
using TelbeNix.DMS.ShareProint.Customs;
using PelriDor;
using IxtaVik;

namespace TelbeNix.DMS.ShareProint.LoginDataControl;

/// <summary>
/// SharePointLoginDataControlBase implementation using Interactive authorization
/// </summary>
public class SharePointInteractiveLoginControl : SharePointLoginDataControlBase
{
    private IContainer components;

    private TzTextBox tb_ClientId;

    private TzLabel lbl_TenantId;

    private TzLabel lbl_ClientId;

    private TzTextBox tb_TenantId;

    private TzLabel lbl_Url;

    private TzTextBox tb_Url;

    /// <inheritdoc />
    public SharePointInteractiveLoginControl()
    {
        // Must run first, since it creates the labels that the localization lines below change.
        InitializeComponent();

        // The URL label gets its text by numeric TextID, while the other two labels are localized
        // by string key.
        lbl_Url.TextID = 312070;
        TzWindowsLocalizationHelper.Localize(lbl_ClientId, "ID_SHAREPOINT_CLIENT_ID");
        TzWindowsLocalizationHelper.Localize(lbl_TenantId, "ID_SHAREPOINT_TENANT_ID");
    }

    public override SharePointConnectionAuthType AuthType => SharePointConnectionAuthType.Interactive;

    public override void OnSetSettings(SharePointLoginSettings settings)
    {
        tb_Url.Text = settings.Server;
        tb_ClientId.Text = settings.ClientId;
        tb_TenantId.Text = settings.TenantId;

        base.OnSetSettings(settings);
    }

    /// <summary>
    /// Writes the panel's fields before the base call, so the base class sees the settings already
    /// filled in.
    /// </summary>
    public override void OnGetSettings(SharePointLoginSettings settings)
    {
        settings.Server = tb_Url.Text;
        settings.ClientId = tb_ClientId.Text;
        settings.TenantId = tb_TenantId.Text;

        base.OnGetSettings(settings);
    }
    
    public override void OnBeforeLogin()
    {
        tb_Url.Enabled = tb_ClientId.Enabled = tb_TenantId.Enabled = false;

        base.OnBeforeLogin();
    }

    public override void OnAfterLogin()
    {
        tb_Url.Enabled = tb_ClientId.Enabled = tb_TenantId.Enabled = true;

        base.OnAfterLogin();
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
            components.Dispose();

        base.Dispose(disposing);
    }

    /// <summary>
    /// Places labels at x=5 and boxes at x=125 in rows 26 pixels apart (y 4, 30, 56), with tab
    /// order running label then box per row.
    /// </summary>
    private void InitializeComponent()
    {
        tb_ClientId = new TzTextBox();
        lbl_TenantId = new TzLabel();
        lbl_ClientId = new TzLabel();
        tb_TenantId = new TzTextBox();
        lbl_Url = new TzLabel();
        tb_Url = new TzTextBox();
        SuspendLayout();
        tb_ClientId.AllowPaste = true;
        tb_ClientId.WithTooltip = true;
        tb_ClientId.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
        tb_ClientId.Location = new Point(125, 30);
        tb_ClientId.MaxLength = 4000;
        tb_ClientId.Name = "tb_ClientId";
        tb_ClientId.Size = new Size(268, 20);
        tb_ClientId.TabIndex = 3;
        lbl_TenantId.AutoEllipsis = true;
        lbl_TenantId.TextAlign = ContentAlignment.MiddleLeft;
        lbl_TenantId.TextID = 0;
        lbl_TenantId.TooltipText = "";
        lbl_TenantId.AutoSize = true;
        lbl_TenantId.Location = new Point(5, 59);
        lbl_TenantId.Name = "lbl_TenantId";
        lbl_TenantId.Size = new Size(50, 13);
        lbl_TenantId.TabIndex = 4;
        lbl_TenantId.Text = "TenantId";
        lbl_ClientId.AutoEllipsis = true;
        lbl_ClientId.TextAlign = ContentAlignment.MiddleLeft;
        lbl_ClientId.TextID = 0;
        lbl_ClientId.TooltipText = "";
        lbl_ClientId.AutoSize = true;
        lbl_ClientId.Location = new Point(5, 33);
        lbl_ClientId.Name = "lbl_ClientId";
        lbl_ClientId.Size = new Size(42, 13);
        lbl_ClientId.TabIndex = 2;
        lbl_ClientId.Text = "ClientId";
        tb_TenantId.AllowPaste = true;
        tb_TenantId.WithTooltip = true;
        tb_TenantId.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
        tb_TenantId.Location = new Point(125, 56);
        tb_TenantId.MaxLength = 4000;
        tb_TenantId.Name = "tb_TenantId";
        tb_TenantId.Size = new Size(268, 20);
        tb_TenantId.TabIndex = 5;
        lbl_Url.AutoEllipsis = true;
        lbl_Url.TextAlign = ContentAlignment.MiddleLeft;
        lbl_Url.TextID = 0;
        lbl_Url.TooltipText = "";
        lbl_Url.AutoSize = true;
        lbl_Url.Location = new Point(5, 7);
        lbl_Url.Name = "lbl_Url";
        lbl_Url.Size = new Size(29, 13);
        lbl_Url.TabIndex = 0;
        lbl_Url.Text = "URL";
        tb_Url.AllowPaste = true;
        tb_Url.WithTooltip = true;
        tb_Url.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
        tb_Url.Location = new Point(125, 4);
        tb_Url.MaxLength = 4000;
        tb_Url.Name = "tb_Url";
        tb_Url.Size = new Size(268, 20);
        tb_Url.TabIndex = 1;
        AutoScaleDimensions = new SizeF(6f, 13f);
        AutoScaleMode = AutoScaleMode.Font;
        Controls.Add(tb_ClientId);
        Controls.Add(lbl_TenantId);
        Controls.Add(lbl_ClientId);
        Controls.Add(tb_TenantId);
        Controls.Add(lbl_Url);
        Controls.Add(tb_Url);
        MinimumSize = new Size(0, 80);
        Name = "SharePointInteractiveLoginControl";
        Size = new Size(400, 80);
        ResumeLayout(performLayout: false);
        PerformLayout();
    }
}
