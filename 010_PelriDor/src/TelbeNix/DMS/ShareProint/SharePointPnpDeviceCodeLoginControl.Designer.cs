using PelriDor;

namespace TelbeNix.DMS.ShareProint
{
    partial class SharePointPnpDeviceCodeLoginControl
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
            tb_ClientId = new TzTextBox();
            lbl_TenantId = new TzLabel();
            lbl_ClientId = new TzLabel();
            tb_TenantId = new TzTextBox();
            lbl_Url = new TzLabel();
            tb_Url = new TzTextBox();
            SuspendLayout();
            // 
            // tb_ClientId
            // 
            tb_ClientId.AllowPaste = true;
            tb_ClientId.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            tb_ClientId.Location = new System.Drawing.Point(125, 30);
            tb_ClientId.MaxLength = 4000;
            tb_ClientId.Name = "tb_ClientId";
            tb_ClientId.Size = new System.Drawing.Size(268, 20);
            tb_ClientId.TabIndex = 3;
            tb_ClientId.WithTooltip = true;
            // 
            // lbl_TenantId
            // 
            lbl_TenantId.AutoEllipsis = true;
            lbl_TenantId.AutoSize = true;
            lbl_TenantId.Location = new System.Drawing.Point(5, 59);
            lbl_TenantId.Name = "lbl_TenantId";
            lbl_TenantId.Size = new System.Drawing.Size(50, 13);
            lbl_TenantId.TabIndex = 4;
            lbl_TenantId.Text = "TenantId";
            lbl_TenantId.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            lbl_TenantId.TextID = 0;
            lbl_TenantId.TooltipText = "";
            // 
            // lbl_ClientId
            // 
            lbl_ClientId.AutoEllipsis = true;
            lbl_ClientId.AutoSize = true;
            lbl_ClientId.Location = new System.Drawing.Point(5, 33);
            lbl_ClientId.Name = "lbl_ClientId";
            lbl_ClientId.Size = new System.Drawing.Size(42, 13);
            lbl_ClientId.TabIndex = 2;
            lbl_ClientId.Text = "ClientId";
            lbl_ClientId.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            lbl_ClientId.TextID = 0;
            lbl_ClientId.TooltipText = "";
            // 
            // tb_TenantId
            // 
            tb_TenantId.AllowPaste = true;
            tb_TenantId.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            tb_TenantId.Location = new System.Drawing.Point(125, 56);
            tb_TenantId.MaxLength = 4000;
            tb_TenantId.Name = "tb_TenantId";
            tb_TenantId.Size = new System.Drawing.Size(268, 20);
            tb_TenantId.TabIndex = 5;
            tb_TenantId.WithTooltip = true;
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
            // SharePointPnpDeviceCodeLoginControl
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(tb_ClientId);
            Controls.Add(lbl_TenantId);
            Controls.Add(lbl_ClientId);
            Controls.Add(tb_TenantId);
            Controls.Add(lbl_Url);
            Controls.Add(tb_Url);
            MinimumSize = new System.Drawing.Size(0, 80);
            Name = "SharePointPnpDeviceCodeLoginControl";
            Size = new System.Drawing.Size(400, 80);
            ResumeLayout(false);
            PerformLayout();
        }
        #endregion

        private TzTextBox tb_ClientId;
        private TzLabel lbl_TenantId;
        private TzLabel lbl_ClientId;
        private TzTextBox tb_TenantId;
        private TzLabel lbl_Url;
        private TzTextBox tb_Url;
    }
}
