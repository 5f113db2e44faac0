/*
 * A certificate login panel for SharePoint. It shows the server URL, client ID, tenant ID and
 * certificate thumbprint, and it copies these values to and from a SharePointLoginSettings object
 * through OnSetSettings and OnGetSettings. It locks the text boxes from OnBeforeLogin until
 * OnAfterLogin. A button opens a certificate picker that fills in the thumbprint. AuthType reports
 * a fixed certificate type, replacing the base getter that throws.
 */
using RenvaVex;
using TelbeNix.DMS.ShareProint.Customs;
using PelriDor;
using IxtaVik;

namespace TelbeNix.DMS.ShareProint.LoginDataControl;

/// <summary>
/// Implementation of <see cref="ISharePointLoginDataControl"/> for Certificate
/// </summary>
public class SharePointCertificateLoginControl : SharePointLoginDataControlBase
{
	#region Fields

	/// <summary>
	/// The only use of this field in this class is to build the certificate manager each time the
	/// select button is clicked.
	/// </summary>
	public IQueryManager _manager;

	private System.ComponentModel.IContainer components;
	private TzTextBox tb_ClientId;
	private TzLabel lbl_TenantId;
	private TzLabel lbl_ClientId;
	private TzTextBox tb_TenantId;
	private TzTextBox tb_CertThumbprint;
	private TzLabel lbl_Certificate;
	private TzLabel lbl_Url;
	private TzTextBox tb_Url;
	private TzButton btn_Select;

	#endregion

	#region Constructors

	/// <summary>
	/// Initializes a new instance of the <see cref="SharePointCertificateLoginControl"/> class.
	/// </summary>
	/// <param name="manager">The manager.</param>
	public SharePointCertificateLoginControl(IQueryManager manager)
	{
		_manager = manager;

		InitializeComponent();

		// This must run after InitializeComponent, because the designer code sets every TextID to
		// 0. The URL label gets a numeric TextID, while the other labels and the button are
		// localized by string keys.
		lbl_Url.TextID = 312070;

		TzWindowsLocalizationHelper.Localize(lbl_ClientId, "ID_SHAREPOINT_CLIENT_ID");
		TzWindowsLocalizationHelper.Localize(lbl_TenantId, "ID_SHAREPOINT_TENANT_ID");
		TzWindowsLocalizationHelper.Localize(lbl_Certificate, "ID_SHAREPOINT_CERTIFICATE");
		TzWindowsLocalizationHelper.Localize(btn_Select, "ID_SHAREPOINT_SELECT_CERTIFICATE");
	}

	#endregion

	#region Properties

	/// <summary>
	/// Gets the authentication type, this control supports.
	/// </summary>
	/// <value>
	/// The authentication type.
	/// </value>
	public override SharePointConnectionAuthType AuthType
	{
		// The base getter throws NotImplementedException, so every concrete login control has to
		// override this property.
		get { return SharePointConnectionAuthType.OAuthAppOnlyAuthenticationCertificate; }
	}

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
		// The thumbprint box also serves as the starting value for btn_Select_Click, which passes
		// it to the certificate picker.
		tb_CertThumbprint.Text = settings.CertificateThumbprint;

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
		settings.CertificateThumbprint = tb_CertThumbprint.Text;

		base.OnGetSettings(settings);
	}

	/// <summary>
	/// This is called when a login attempt starts.
	/// </summary>
	public override void OnBeforeLogin()
	{
		// The chained assignment disables all four text boxes, so their values cannot change while
		// a login runs. OnAfterLogin re-enables them.
		tb_Url.Enabled =
		tb_ClientId.Enabled =
		tb_TenantId.Enabled =
		tb_CertThumbprint.Enabled = false;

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
		tb_CertThumbprint.Enabled = true;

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

	#region Event Handlers
	private void btn_Select_Click(object sender, EventArgs e)
	{
		// A new certificate manager is created on every click, from this control and _manager.
		var clientCertMan = new ServerClientAuthCertificateManager(this, _manager);

		string thumb = tb_CertThumbprint.Text;
		// The thumbprint is passed by ref. The text box is updated only when ChooseCertificate
		// returns true, so a cancelled choice keeps the old text. FindForm()! assumes the control
		// is already placed on a form.
		if (CertificateManagerHelper.ChooseCertificate(clientCertMan, FindForm()!, ref thumb))
		{
			tb_CertThumbprint.Text = thumb;
		}
	}
	#endregion

	#region Component Designer generated code

	/// <summary>
	/// The rows are 26 px apart, at y = 4, 30, 56 and 82. The thumbprint box is 168 wide instead of
	/// 268, which leaves room for the 100-wide select button at x = 294.
	/// </summary>
	private void InitializeComponent()
	{
		this.btn_Select = new TzButton();
		this.tb_ClientId = new TzTextBox();
		this.lbl_TenantId = new TzLabel();
		this.lbl_ClientId = new TzLabel();
		this.tb_TenantId = new TzTextBox();
		this.tb_CertThumbprint = new TzTextBox();
		this.lbl_Certificate = new TzLabel();
		this.lbl_Url = new TzLabel();
		this.tb_Url = new TzTextBox();
		this.SuspendLayout();
		// 
		// btn_Select
		// 
		this.btn_Select.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
		this.btn_Select.BackColor = System.Drawing.SystemColors.Control;
		this.btn_Select.Location = new System.Drawing.Point(294, 81);
		this.btn_Select.Name = "btn_Select";
		this.btn_Select.Size = new System.Drawing.Size(100, 23);
		this.btn_Select.TabIndex = 8;
		this.btn_Select.Text = "Certificate";
		this.btn_Select.TextID = 0;
		this.btn_Select.TooltipText = "";
		this.btn_Select.UseVisualStyleBackColor = false;
		this.btn_Select.Click += new System.EventHandler(this.btn_Select_Click);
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
		// tb_CertThumbprint
		// 
		this.tb_CertThumbprint.AllowPaste = true;
		this.tb_CertThumbprint.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
		this.tb_CertThumbprint.Location = new System.Drawing.Point(125, 82);
		this.tb_CertThumbprint.MaxLength = 4000;
		this.tb_CertThumbprint.Name = "tb_CertThumbprint";
		this.tb_CertThumbprint.Size = new System.Drawing.Size(168, 20);
		this.tb_CertThumbprint.TabIndex = 7;
		this.tb_CertThumbprint.WithTooltip = true;
		// 
		// lbl_Certificate
		// 
		this.lbl_Certificate.AutoEllipsis = true;
		this.lbl_Certificate.AutoSize = true;
		this.lbl_Certificate.Location = new System.Drawing.Point(5, 85);
		this.lbl_Certificate.Name = "lbl_Certificate";
		this.lbl_Certificate.Size = new System.Drawing.Size(54, 13);
		this.lbl_Certificate.TabIndex = 6;
		this.lbl_Certificate.Text = "Certificate";
		this.lbl_Certificate.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		this.lbl_Certificate.TextID = 0;
		this.lbl_Certificate.TooltipText = "";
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
		// SharePointCertificateLoginControl
		// 
		this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		this.Controls.Add(this.btn_Select);
		this.Controls.Add(this.tb_ClientId);
		this.Controls.Add(this.lbl_TenantId);
		this.Controls.Add(this.lbl_ClientId);
		this.Controls.Add(this.tb_TenantId);
		this.Controls.Add(this.tb_CertThumbprint);
		this.Controls.Add(this.lbl_Certificate);
		this.Controls.Add(this.lbl_Url);
		this.Controls.Add(this.tb_Url);
		this.MinimumSize = new System.Drawing.Size(0, 106);
		this.Name = "SharePointCertificateLoginControl";
		this.Size = new System.Drawing.Size(400, 106);
		this.ResumeLayout(false);
		this.PerformLayout();
	}

	#endregion
}
