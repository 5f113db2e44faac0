namespace TelbeNix
{
    partial class TzFormPartyDVMessage
    {
        private System.Windows.Forms.PictureBox pictureBox1;
        private PelriDor.TzLabel lbl_Message;
        private PelriDor.TzButton btn_Replace;
        private PelriDor.TzButton btn_New;
        private PelriDor.TzButton btn_Cancel;

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TzFormPartyDVMessage));
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.lbl_Message = new PelriDor.TzLabel();
            this.btn_Replace = new PelriDor.TzButton();
            this.btn_New = new PelriDor.TzButton();
            this.btn_Cancel = new PelriDor.TzButton();
            this.SuspendLayout();
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(12, 12);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(36, 36);
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            // 
            // lbl_Message
            // 
            this.lbl_Message.AutoEllipsis = true;
            this.lbl_Message.Location = new System.Drawing.Point(64, 9);
            this.lbl_Message.Name = "lbl_Message";
            this.lbl_Message.Size = new System.Drawing.Size(389, 55);
            this.lbl_Message.TabIndex = 1;
            this.lbl_Message.Text = "Party with the same number allready exist. Do you want to replace the existing party or do you want to add a new party?";
            this.lbl_Message.TextID = 0;
            this.lbl_Message.TooltipText = "";
            // 
            // btn_Replace
            // 
            this.btn_Replace.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_Replace.BackColor = System.Drawing.SystemColors.Control;
            this.btn_Replace.DialogResult = System.Windows.Forms.DialogResult.Yes;
            this.btn_Replace.Location = new System.Drawing.Point(198, 64);
            this.btn_Replace.Name = "btn_Replace";
            this.btn_Replace.Size = new System.Drawing.Size(75, 23);
            this.btn_Replace.TabIndex = 2;
            this.btn_Replace.Text = "Replace";
            this.btn_Replace.TextID = 0;
            this.btn_Replace.TooltipText = "";
            this.btn_Replace.UseVisualStyleBackColor = true;
            // 
            // btn_New
            // 
            this.btn_New.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_New.BackColor = System.Drawing.SystemColors.Control;
            this.btn_New.DialogResult = System.Windows.Forms.DialogResult.No;
            this.btn_New.Location = new System.Drawing.Point(279, 64);
            this.btn_New.Name = "btn_New";
            this.btn_New.Size = new System.Drawing.Size(75, 23);
            this.btn_New.TabIndex = 3;
            this.btn_New.Text = "New";
            this.btn_New.TextID = 0;
            this.btn_New.TooltipText = "";
            this.btn_New.UseVisualStyleBackColor = true;
            // 
            // btn_Cancel
            // 
            this.btn_Cancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_Cancel.BackColor = System.Drawing.SystemColors.Control;
            this.btn_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btn_Cancel.Location = new System.Drawing.Point(360, 64);
            this.btn_Cancel.Name = "btn_Cancel";
            this.btn_Cancel.Size = new System.Drawing.Size(75, 23);
            this.btn_Cancel.TabIndex = 4;
            this.btn_Cancel.Text = "Cancel";
            this.btn_Cancel.TextID = 0;
            this.btn_Cancel.TooltipText = "";
            this.btn_Cancel.UseVisualStyleBackColor = true;
            // 
            // TzFormPartyDVMessage
            // 
            this.AcceptButton = this.btn_Replace;
            this.CancelButton = this.btn_Cancel;
            this.ClientSize = new System.Drawing.Size(447, 99);
            this.Controls.Add(this.btn_Cancel);
            this.Controls.Add(this.btn_New);
            this.Controls.Add(this.btn_Replace);
            this.Controls.Add(this.lbl_Message);
            this.Controls.Add(this.pictureBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TzFormPartyDVMessage";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Export Party";
            this.ResumeLayout(false);
        }
    }
}
