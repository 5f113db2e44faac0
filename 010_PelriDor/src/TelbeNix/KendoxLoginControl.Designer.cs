namespace TelbeNix
{
  partial class KendoxLoginControl
  {
    private System.ComponentModel.IContainer components = null;

    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      this.btn_Login = new PelriDor.TzButton();
      this.lbl_Password = new PelriDor.TzLabel();
      this.tb_Password = new PelriDor.TzTextBox();
      this.lbl_Login = new PelriDor.TzLabel();
      this.tb_Login = new PelriDor.TzTextBox();
      this.tb_Port = new PelriDor.TzTextBox();
      this.lbl_Port = new PelriDor.TzLabel();
      this.lbl_Server = new PelriDor.TzLabel();
      this.tb_Server = new PelriDor.TzTextBox();
      this.lbl_Url = new PelriDor.TzLabel();
      this.tb_Url = new PelriDor.TzTextBox();
      this.cmb_Language = new PelriDor.TzComboBox();
      this.lbl_Client = new PelriDor.TzLabel();
      this.tb_Client = new PelriDor.TzTextBox();
      this.lbl_Languages = new PelriDor.TzLabel();
      this.cmb_ProtectionDomain = new PelriDor.TzComboBox();
      this.lbl_Protection = new PelriDor.TzLabel();
      this.SuspendLayout();
      // 
      // btn_Login
      // 
      this.btn_Login.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.btn_Login.BackColor = System.Drawing.SystemColors.Control;
      this.btn_Login.Location = new System.Drawing.Point(268, 121);
      this.btn_Login.Name = "btn_Login";
      this.btn_Login.Size = new System.Drawing.Size(142, 23);
      this.btn_Login.TabIndex = 8;
      this.btn_Login.Text = "Login";
      this.btn_Login.TextID = 0;
      this.btn_Login.TooltipText = "";
      this.btn_Login.UseVisualStyleBackColor = false;
      this.btn_Login.Click += new System.EventHandler(this.btn_Login_Click);
      // 
      // lbl_Password
      // 
      this.lbl_Password.AutoEllipsis = true;
      this.lbl_Password.AutoSize = true;
      this.lbl_Password.Location = new System.Drawing.Point(7, 100);
      this.lbl_Password.Name = "lbl_Password";
      this.lbl_Password.Size = new System.Drawing.Size(53, 13);
      this.lbl_Password.TabIndex = 7;
      this.lbl_Password.Text = "Password";
      this.lbl_Password.TextID = 0;
      this.lbl_Password.TooltipText = "";
      // 
      // tb_Password
      // 
      this.tb_Password.AllowPaste = true;
      this.tb_Password.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
      this.tb_Password.Location = new System.Drawing.Point(127, 97);
      this.tb_Password.MaxLength = 4000;
      this.tb_Password.Name = "tb_Password";
      this.tb_Password.PasswordChar = '*';
      this.tb_Password.Size = new System.Drawing.Size(124, 20);
      this.tb_Password.TabIndex = 6;
      this.tb_Password.WithTooltip = true;
      this.tb_Password.TextChanged += new System.EventHandler(this.tb_Password_TextChanged);
      // 
      // lbl_Login
      // 
      this.lbl_Login.AutoEllipsis = true;
      this.lbl_Login.AutoSize = true;
      this.lbl_Login.Location = new System.Drawing.Point(7, 71);
      this.lbl_Login.Name = "lbl_Login";
      this.lbl_Login.Size = new System.Drawing.Size(33, 13);
      this.lbl_Login.TabIndex = 5;
      this.lbl_Login.Text = "Login";
      this.lbl_Login.TextID = 0;
      this.lbl_Login.TooltipText = "";
      // 
      // tb_Login
      // 
      this.tb_Login.AllowPaste = true;
      this.tb_Login.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
      this.tb_Login.Location = new System.Drawing.Point(127, 71);
      this.tb_Login.MaxLength = 4000;
      this.tb_Login.Name = "tb_Login";
      this.tb_Login.Size = new System.Drawing.Size(124, 20);
      this.tb_Login.TabIndex = 4;
      this.tb_Login.WithTooltip = true;
      this.tb_Login.TextChanged += new System.EventHandler(this.tb_Login_TextChanged);
      // 
      // tb_Port
      // 
      this.tb_Port.AllowPaste = true;
      this.tb_Port.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.tb_Port.Location = new System.Drawing.Point(348, 45);
      this.tb_Port.MaxLength = 4000;
      this.tb_Port.Name = "tb_Port";
      this.tb_Port.Size = new System.Drawing.Size(62, 20);
      this.tb_Port.TabIndex = 3;
      this.tb_Port.WithTooltip = true;
      this.tb_Port.TextChanged += new System.EventHandler(this.tb_Port_TextChanged);
      // 
      // lbl_Port
      // 
      this.lbl_Port.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.lbl_Port.AutoEllipsis = true;
      this.lbl_Port.AutoSize = true;
      this.lbl_Port.Location = new System.Drawing.Point(264, 48);
      this.lbl_Port.Name = "lbl_Port";
      this.lbl_Port.Size = new System.Drawing.Size(26, 13);
      this.lbl_Port.TabIndex = 2;
      this.lbl_Port.Text = "Port";
      this.lbl_Port.TextID = 0;
      this.lbl_Port.TooltipText = "";
      // 
      // lbl_Server
      // 
      this.lbl_Server.AutoEllipsis = true;
      this.lbl_Server.AutoSize = true;
      this.lbl_Server.Location = new System.Drawing.Point(7, 48);
      this.lbl_Server.Name = "lbl_Server";
      this.lbl_Server.Size = new System.Drawing.Size(38, 13);
      this.lbl_Server.TabIndex = 1;
      this.lbl_Server.Text = "Server";
      this.lbl_Server.TextID = 0;
      this.lbl_Server.TooltipText = "";
      // 
      // tb_Server
      // 
      this.tb_Server.AllowPaste = true;
      this.tb_Server.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
      this.tb_Server.Location = new System.Drawing.Point(127, 45);
      this.tb_Server.MaxLength = 4000;
      this.tb_Server.Name = "tb_Server";
      this.tb_Server.Size = new System.Drawing.Size(124, 20);
      this.tb_Server.TabIndex = 0;
      this.tb_Server.WithTooltip = true;
      this.tb_Server.TextChanged += new System.EventHandler(this.tb_Server_TextChanged);
      // 
      // lbl_Url
      // 
      this.lbl_Url.AutoEllipsis = true;
      this.lbl_Url.AutoSize = true;
      this.lbl_Url.Location = new System.Drawing.Point(7, 9);
      this.lbl_Url.Name = "lbl_Url";
      this.lbl_Url.Size = new System.Drawing.Size(94, 13);
      this.lbl_Url.TabIndex = 10;
      this.lbl_Url.Text = "Web Service URL";
      this.lbl_Url.TextID = 0;
      this.lbl_Url.TooltipText = "";
      // 
      // tb_Url
      // 
      this.tb_Url.AllowPaste = true;
      this.tb_Url.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
      this.tb_Url.Location = new System.Drawing.Point(127, 6);
      this.tb_Url.MaxLength = 4000;
      this.tb_Url.Name = "tb_Url";
      this.tb_Url.Size = new System.Drawing.Size(283, 20);
      this.tb_Url.TabIndex = 9;
      this.tb_Url.WithTooltip = true;
      this.tb_Url.TextChanged += new System.EventHandler(this.tb_Url_TextChanged);
      // 
      // cmb_Language
      // 
      this.cmb_Language.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.cmb_Language.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cmb_Language.FormattingEnabled = true;
      this.cmb_Language.IsLocalizableItems = true;
      this.cmb_Language.Location = new System.Drawing.Point(348, 71);
      this.cmb_Language.Name = "cmb_Language";
      this.cmb_Language.Size = new System.Drawing.Size(62, 21);
      this.cmb_Language.TabIndex = 11;
      this.cmb_Language.SelectedIndexChanged += new System.EventHandler(this.cmb_Language_SelectedIndexChanged);
      // 
      // lbl_Client
      // 
      this.lbl_Client.AutoEllipsis = true;
      this.lbl_Client.AutoSize = true;
      this.lbl_Client.Location = new System.Drawing.Point(7, 126);
      this.lbl_Client.Name = "lbl_Client";
      this.lbl_Client.Size = new System.Drawing.Size(33, 13);
      this.lbl_Client.TabIndex = 13;
      this.lbl_Client.Text = "Client";
      this.lbl_Client.TextID = 0;
      this.lbl_Client.TooltipText = "";
      // 
      // tb_Client
      // 
      this.tb_Client.AllowPaste = true;
      this.tb_Client.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
      this.tb_Client.Location = new System.Drawing.Point(127, 123);
      this.tb_Client.MaxLength = 4000;
      this.tb_Client.Name = "tb_Client";
      this.tb_Client.Size = new System.Drawing.Size(124, 20);
      this.tb_Client.TabIndex = 12;
      this.tb_Client.WithTooltip = true;
      this.tb_Client.TextChanged += new System.EventHandler(this.tb_Client_TextChanged);
      // 
      // lbl_Languages
      // 
      this.lbl_Languages.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.lbl_Languages.AutoEllipsis = true;
      this.lbl_Languages.AutoSize = true;
      this.lbl_Languages.Location = new System.Drawing.Point(264, 78);
      this.lbl_Languages.Name = "lbl_Languages";
      this.lbl_Languages.Size = new System.Drawing.Size(60, 13);
      this.lbl_Languages.TabIndex = 14;
      this.lbl_Languages.Text = "Languages";
      this.lbl_Languages.TextID = 0;
      this.lbl_Languages.TooltipText = "";
      // 
      // cmb_ProtectionDomain
      // 
      this.cmb_ProtectionDomain.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
      this.cmb_ProtectionDomain.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cmb_ProtectionDomain.FormattingEnabled = true;
      this.cmb_ProtectionDomain.IsLocalizableItems = true;
      this.cmb_ProtectionDomain.Location = new System.Drawing.Point(127, 150);
      this.cmb_ProtectionDomain.Name = "cmb_ProtectionDomain";
      this.cmb_ProtectionDomain.Size = new System.Drawing.Size(282, 21);
      this.cmb_ProtectionDomain.TabIndex = 16;
      this.cmb_ProtectionDomain.SelectedIndexChanged += new System.EventHandler(this.cmb_ProtectionDomain_SelectedIndexChanged);
      this.cmb_ProtectionDomain.Enter += new System.EventHandler(this.cmb_ProtectionDomain_Enter);
      // 
      // lbl_Protection
      // 
      this.lbl_Protection.AutoEllipsis = true;
      this.lbl_Protection.AutoSize = true;
      this.lbl_Protection.Location = new System.Drawing.Point(7, 153);
      this.lbl_Protection.Name = "lbl_Protection";
      this.lbl_Protection.Size = new System.Drawing.Size(94, 13);
      this.lbl_Protection.TabIndex = 15;
      this.lbl_Protection.Text = "Protection Domain";
      this.lbl_Protection.TextID = 0;
      this.lbl_Protection.TooltipText = "";
      // 
      // KendoxLoginControl
      // 
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.cmb_ProtectionDomain);
      this.Controls.Add(this.lbl_Protection);
      this.Controls.Add(this.lbl_Languages);
      this.Controls.Add(this.lbl_Client);
      this.Controls.Add(this.tb_Client);
      this.Controls.Add(this.cmb_Language);
      this.Controls.Add(this.lbl_Url);
      this.Controls.Add(this.tb_Url);
      this.Controls.Add(this.btn_Login);
      this.Controls.Add(this.lbl_Password);
      this.Controls.Add(this.tb_Password);
      this.Controls.Add(this.lbl_Login);
      this.Controls.Add(this.tb_Login);
      this.Controls.Add(this.tb_Port);
      this.Controls.Add(this.lbl_Port);
      this.Controls.Add(this.lbl_Server);
      this.Controls.Add(this.tb_Server);
      this.MinimumSize = new System.Drawing.Size(375, 185);
      this.Name = "KendoxLoginControl";
      this.Size = new System.Drawing.Size(419, 185);
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    private PelriDor.TzTextBox tb_Server;
    private PelriDor.TzLabel lbl_Server;
    private PelriDor.TzLabel lbl_Port;
    private PelriDor.TzTextBox tb_Port;
    private PelriDor.TzLabel lbl_Login;
    private PelriDor.TzTextBox tb_Login;
    private PelriDor.TzLabel lbl_Password;
    private PelriDor.TzTextBox tb_Password;
    private PelriDor.TzButton btn_Login;
    private PelriDor.TzLabel lbl_Url;
    private PelriDor.TzTextBox tb_Url;
    private PelriDor.TzComboBox cmb_Language;
    private PelriDor.TzLabel lbl_Client;
    private PelriDor.TzTextBox tb_Client;
    private PelriDor.TzLabel lbl_Languages;
    private PelriDor.TzComboBox cmb_ProtectionDomain;
    private PelriDor.TzLabel lbl_Protection;
  }
}
