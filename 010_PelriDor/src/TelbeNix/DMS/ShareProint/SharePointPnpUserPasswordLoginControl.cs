/*
 * A username and password login panel for SharePoint. It edits the server URL, client ID, tenant
 * ID, login name and password. It follows the same pattern as the other login controls:
 * OnSetSettings fills the boxes from SharePointLoginSettings, OnGetSettings writes all five values
 * back, and OnBeforeLogin and OnAfterLogin disable and then re-enable the boxes around a login
 * attempt. AuthType returns a fixed username-and-password type.
 */
using RenvaVex;
using TelbeNix.DMS.ShareProint.Customs;
using PelriDor;
using IxtaVik;

namespace TelbeNix.DMS.ShareProint;

/// <summary>
/// Implementation of <see cref="ISharePointLoginDataControl"/> for UsernamePassword
/// </summary>
public class SharePointPnpUserPasswordLoginControl : SharePointLoginDataControlBase
{
	#region Fields

	private System.ComponentModel.IContainer components;
	private TzLabel lbl_Url;
	private TzTextBox tb_Url;
	private TzTextBox tb_User;
	private TzLabel lbl_Password;
	private TzLabel lbl_User;
	private TzTextBox tb_Password;
	private TzTextBox tb_ClientId;
	private TzLabel lbl_TenantId;
	private TzLabel lbl_ClientId;
	private TzTextBox tb_TenantId;

	#endregion

	#region Constructors

	/// <summary>
	/// Initializes a new instance of the <see cref="SharePointPnpUserPasswordLoginControl"/> class.
	/// </summary>
	public SharePointPnpUserPasswordLoginControl()
	{
		InitializeComponent();

		// These assignments must come after InitializeComponent, which resets each TextID to 0.
		// Three labels get numeric text IDs, and the client and tenant labels use string keys.
		lbl_User.TextID = 312071;
		lbl_Password.TextID = 312069;
		lbl_Url.TextID = 312070;

		TzWindowsLocalizationHelper.Localize(lbl_ClientId, "ID_SHAREPOINT_CLIENT_ID");
		TzWindowsLocalizationHelper.Localize(lbl_TenantId, "ID_SHAREPOINT_TENANT_ID");
	}
	#endregion

	#region Properties

	/// <summary>
	/// Gets the authentication type, this control supports.
	/// </summary>
	/// <value>
	/// The authentication type.
	/// </value>
	public override SharePointConnectionAuthType AuthType => SharePointConnectionAuthType.OAuthAppOnlyAuthenticationUsernamedPassword;

	#endregion

	#region Overrides

	/// <summary>
	/// Called before setting data onto controls.
	/// </summary>
	/// <param name="settings">The settings.</param>
	public override void OnSetSettings(SharePointLoginSettings settings)
	{
		tb_Url.Text = settings.Server;
		tb_ClientId.Text = settings.ClientId;
		tb_TenantId.Text = settings.TenantId;
		tb_User.Text = settings.Login;
		// The password is placed into a box that masks it with '*' (set in InitializeComponent).
		// OnGetSettings reads it back unchanged.
		tb_Password.Text = settings.Password;
		base.OnSetSettings(settings);
	}

	/// <summary>
	/// Called before getting data from controls.
	/// </summary>
	/// <param name="settings">The settings.</param>
	public override void OnGetSettings(SharePointLoginSettings settings)
	{
		settings.Server = tb_Url.Text;
		settings.ClientId = tb_ClientId.Text;
		settings.TenantId = tb_TenantId.Text;
		settings.Login = tb_User.Text;
		settings.Password = tb_Password.Text;
		base.OnGetSettings(settings);
	}

	/// <summary>
	/// This is called when a login attempt starts.
	/// </summary>
	public override void OnBeforeLogin()
	{
		// The chained assignment sets Enabled to false on all five boxes, so the values cannot be
		// edited during a login. OnAfterLogin reverses this.
		tb_Url.Enabled =
		tb_ClientId.Enabled =
		tb_TenantId.Enabled =
		tb_User.Enabled =
		tb_Password.Enabled = false;

		base.OnBeforeLogin();
	}

	/// <summary>
	/// Called when login attempt ended.
	/// </summary>
	public override void OnAfterLogin()
	{
		tb_Url.Enabled =
		tb_ClientId.Enabled =
		tb_TenantId.Enabled =
		tb_User.Enabled =
		tb_Password.Enabled = true;

		base.OnAfterLogin();
	}

	/// <summary>
	/// Clean up any resources being used.
	/// </summary>
	/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null)
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}
	#endregion

	#region Component Designer generated code

	/// <summary>
	/// There are five rows, 26 px apart, from y = 4 to y = 108. The height of 132 fits the last
	/// 20-px box, because 108 + 20 = 128, plus a small margin. MinimumSize keeps that height.
	/// </summary>
	private void InitializeComponent()
	{
		this.lbl_Url = new TzLabel();
		this.tb_Url = new TzTextBox();
		this.tb_User = new TzTextBox();
		this.lbl_Password = new TzLabel();
		this.lbl_User = new TzLabel();
		this.tb_Password = new TzTextBox();
		this.tb_ClientId = new TzTextBox();
		this.lbl_TenantId = new TzLabel();
		this.lbl_ClientId = new TzLabel();
		this.tb_TenantId = new TzTextBox();
		this.SuspendLayout();
		// 
		// lbl_Url
		// 
		this.lbl_Url.AutoEllipsis = true;
		this.lbl_Url.AutoSize = true;
		this.lbl_Url.Location = new System.Drawing.Point(5, 7);
		this.lbl_Url.Name = "lbl_Url";
		this.lbl_Url.Size = new System.Drawing.Size(29, 13);
		this.lbl_Url.TabIndex = 0;
		this.lbl_Url.Text = "URL";
		this.lbl_Url.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		this.lbl_Url.TextID = 0;
		this.lbl_Url.TooltipText = "";
		// 
		// tb_Url
		// 
		this.tb_Url.AllowPaste = true;
		this.tb_Url.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
		this.tb_Url.Location = new System.Drawing.Point(125, 4);
		this.tb_Url.MaxLength = 4000;
		this.tb_Url.Name = "tb_Url";
		this.tb_Url.Size = new System.Drawing.Size(268, 20);
		this.tb_Url.TabIndex = 1;
		this.tb_Url.WithTooltip = true;
		// 
		// tb_User
		// 
		this.tb_User.AllowPaste = true;
		this.tb_User.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
		this.tb_User.Location = new System.Drawing.Point(125, 82);
		this.tb_User.MaxLength = 4000;
		this.tb_User.Name = "tb_User";
		this.tb_User.Size = new System.Drawing.Size(268, 20);
		this.tb_User.TabIndex = 7;
		this.tb_User.WithTooltip = true;
		// 
		// lbl_Password
		// 
		this.lbl_Password.AutoEllipsis = true;
		this.lbl_Password.AutoSize = true;
		this.lbl_Password.Location = new System.Drawing.Point(5, 111);
		this.lbl_Password.Name = "lbl_Password";
		this.lbl_Password.Size = new System.Drawing.Size(53, 13);
		this.lbl_Password.TabIndex = 8;
		this.lbl_Password.Text = "Password";
		this.lbl_Password.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		this.lbl_Password.TextID = 0;
		this.lbl_Password.TooltipText = "";
		// 
		// lbl_User
		// 
		this.lbl_User.AutoEllipsis = true;
		this.lbl_User.AutoSize = true;
		this.lbl_User.Location = new System.Drawing.Point(5, 85);
		this.lbl_User.Name = "lbl_User";
		this.lbl_User.Size = new System.Drawing.Size(29, 13);
		this.lbl_User.TabIndex = 6;
		this.lbl_User.Text = "User";
		this.lbl_User.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		this.lbl_User.TextID = 0;
		this.lbl_User.TooltipText = "";
		// 
		// tb_Password
		// 
		this.tb_Password.AllowPaste = true;
		this.tb_Password.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
		this.tb_Password.Location = new System.Drawing.Point(125, 108);
		this.tb_Password.MaxLength = 4000;
		this.tb_Password.Name = "tb_Passowrd";
		this.tb_Password.PasswordChar = '*';
		this.tb_Password.Size = new System.Drawing.Size(268, 20);
		this.tb_Password.TabIndex = 9;
		this.tb_Password.WithTooltip = true;
		// 
		// tb_ClientId
		// 
		this.tb_ClientId.AllowPaste = true;
		this.tb_ClientId.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
		this.tb_ClientId.Location = new System.Drawing.Point(125, 30);
		this.tb_ClientId.MaxLength = 4000;
		this.tb_ClientId.Name = "tb_ClientId";
		this.tb_ClientId.Size = new System.Drawing.Size(268, 20);
		this.tb_ClientId.TabIndex = 3;
		this.tb_ClientId.WithTooltip = true;
		// 
		// lbl_TenantId
		// 
		this.lbl_TenantId.AutoEllipsis = true;
		this.lbl_TenantId.AutoSize = true;
		this.lbl_TenantId.Location = new System.Drawing.Point(5, 59);
		this.lbl_TenantId.Name = "lbl_TenantId";
		this.lbl_TenantId.Size = new System.Drawing.Size(50, 13);
		this.lbl_TenantId.TabIndex = 4;
		this.lbl_TenantId.Text = "TenantId";
		this.lbl_TenantId.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		this.lbl_TenantId.TextID = 0;
		this.lbl_TenantId.TooltipText = "";
		// 
		// lbl_ClientId
		// 
		this.lbl_ClientId.AutoEllipsis = true;
		this.lbl_ClientId.AutoSize = true;
		this.lbl_ClientId.Location = new System.Drawing.Point(5, 33);
		this.lbl_ClientId.Name = "lbl_ClientId";
		this.lbl_ClientId.Size = new System.Drawing.Size(42, 13);
		this.lbl_ClientId.TabIndex = 2;
		this.lbl_ClientId.Text = "ClientId";
		this.lbl_ClientId.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		this.lbl_ClientId.TextID = 0;
		this.lbl_ClientId.TooltipText = "";
		// 
		// tb_TenantId
		// 
		this.tb_TenantId.AllowPaste = true;
		this.tb_TenantId.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
		this.tb_TenantId.Location = new System.Drawing.Point(125, 56);
		this.tb_TenantId.MaxLength = 4000;
		this.tb_TenantId.Name = "tb_TenantId";
		this.tb_TenantId.Size = new System.Drawing.Size(268, 20);
		this.tb_TenantId.TabIndex = 5;
		this.tb_TenantId.WithTooltip = true;
		// 
		// SharePointPnpUserPasswordLoginControl
		// 
		this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		this.Controls.Add(this.tb_ClientId);
		this.Controls.Add(this.lbl_TenantId);
		this.Controls.Add(this.lbl_ClientId);
		this.Controls.Add(this.tb_TenantId);
		this.Controls.Add(this.tb_User);
		this.Controls.Add(this.lbl_Password);
		this.Controls.Add(this.lbl_User);
		this.Controls.Add(this.tb_Password);
		this.Controls.Add(this.lbl_Url);
		this.Controls.Add(this.tb_Url);
		this.MinimumSize = new System.Drawing.Size(0, 132);
		this.Name = "SharePointPnpUserPasswordLoginControl";
		this.Size = new System.Drawing.Size(400, 132);
		this.ResumeLayout(false);
		this.PerformLayout();
	}

	#endregion
}
