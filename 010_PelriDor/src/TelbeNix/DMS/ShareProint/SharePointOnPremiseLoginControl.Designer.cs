using PelriDor;

namespace TelbeNix.DMS.ShareProint
{
    partial class SharePointOnPremiseLoginControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            tb_Domain = new TzTextBox();
            lbl_Domain = new TzLabel();
            lbl_Url = new TzLabel();
            tb_Url = new TzTextBox();
            tb_User = new TzTextBox();
            lbl_Password = new TzLabel();
            lbl_User = new TzLabel();
            tb_Password = new TzTextBox();
            SuspendLayout();
            // 
            // tb_Domain
            // 
            tb_Domain.AllowPaste = true;
            tb_Domain.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            tb_Domain.Location = new System.Drawing.Point(125, 30);
            tb_Domain.MaxLength = 4000;
            tb_Domain.Name = "tb_Domain";
            tb_Domain.Size = new System.Drawing.Size(268, 20);
            tb_Domain.TabIndex = 3;
            tb_Domain.WithTooltip = true;
            // 
            // lbl_Domain
            // 
            lbl_Domain.AutoEllipsis = true;
            lbl_Domain.AutoSize = true;
            lbl_Domain.Location = new System.Drawing.Point(5, 33);
            lbl_Domain.Name = "lbl_Domain";
            lbl_Domain.Size = new System.Drawing.Size(43, 13);
            lbl_Domain.TabIndex = 2;
            lbl_Domain.Text = "Domain";
            lbl_Domain.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            lbl_Domain.TextID = 0;
            lbl_Domain.TooltipText = "";
            // 
            // lbl_Url
            // 
            lbl_Url.AutoEllipsis = true;
            lbl_Url.AutoSize = true;
            lbl_Url.Location = new System.Drawing.Point(5, 7);
            lbl_Url.Name = "lbl_Url";
            lbl_Url.Size = new System.Drawing.Size(29, 13);
            lbl_Url.TabIndex = 0;
            lbl_Url.Text = "URL";
            lbl_Url.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            lbl_Url.TextID = 0;
            lbl_Url.TooltipText = "";
            // 
            // tb_Url
            // 
            tb_Url.AllowPaste = true;
            tb_Url.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            tb_Url.Location = new System.Drawing.Point(125, 4);
            tb_Url.MaxLength = 4000;
            tb_Url.Name = "tb_Url";
            tb_Url.Size = new System.Drawing.Size(268, 20);
            tb_Url.TabIndex = 1;
            tb_Url.WithTooltip = true;
            // 
            // tb_User
            // 
            tb_User.AllowPaste = true;
            tb_User.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            tb_User.Location = new System.Drawing.Point(125, 56);
            tb_User.MaxLength = 4000;
            tb_User.Name = "tb_User";
            tb_User.Size = new System.Drawing.Size(268, 20);
            tb_User.TabIndex = 5;
            tb_User.WithTooltip = true;
            // 
            // lbl_Password
            // 
            lbl_Password.AutoEllipsis = true;
            lbl_Password.AutoSize = true;
            lbl_Password.Location = new System.Drawing.Point(5, 85);
            lbl_Password.Name = "lbl_Password";
            lbl_Password.Size = new System.Drawing.Size(53, 13);
            lbl_Password.TabIndex = 6;
            lbl_Password.Text = "Password";
            lbl_Password.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            lbl_Password.TextID = 0;
            lbl_Password.TooltipText = "";
            // 
            // lbl_User
            // 
            lbl_User.AutoEllipsis = true;
            lbl_User.AutoSize = true;
            lbl_User.Location = new System.Drawing.Point(5, 59);
            lbl_User.Name = "lbl_User";
            lbl_User.Size = new System.Drawing.Size(29, 13);
            lbl_User.TabIndex = 4;
            lbl_User.Text = "User";
            lbl_User.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            lbl_User.TextID = 0;
            lbl_User.TooltipText = "";
            // 
            // tb_Password
            // 
            tb_Password.AllowPaste = true;
            tb_Password.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            tb_Password.Location = new System.Drawing.Point(125, 82);
            tb_Password.MaxLength = 4000;
            tb_Password.Name = "tb_Password";
            tb_Password.PasswordChar = '*';
            tb_Password.Size = new System.Drawing.Size(268, 20);
            tb_Password.TabIndex = 7;
            tb_Password.WithTooltip = true;
            // 
            // SharePointOnPremiseLoginControl
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(tb_Domain);
            Controls.Add(lbl_Domain);
            Controls.Add(lbl_Url);
            Controls.Add(tb_Url);
            Controls.Add(tb_User);
            Controls.Add(lbl_Password);
            Controls.Add(lbl_User);
            Controls.Add(tb_Password);
            MinimumSize = new System.Drawing.Size(300, 106);
            Name = "SharePointOnPremiseLoginControl";
            Size = new System.Drawing.Size(400, 106);
            ResumeLayout(false);
            PerformLayout();
        }
        #endregion

        private TzTextBox tb_Domain;
        private TzLabel lbl_Domain;
        private TzLabel lbl_Url;
        private TzTextBox tb_Url;
        private TzTextBox tb_User;
        private TzLabel lbl_Password;
        private TzLabel lbl_User;
        private TzTextBox tb_Password;
    }
}
