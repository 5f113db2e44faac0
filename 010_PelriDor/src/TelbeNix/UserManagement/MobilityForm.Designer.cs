namespace TelbeNix.UserManagement
{
    partial class MobilityForm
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.btn_UnregisterMobility = new PelriDor.TzButton();
            this.cb_ComputerName = new PelriDor.TzComboBox();
            this.lbl_InstallationCode = new PelriDor.TzLabel();
            this.lbl_ComputerName = new PelriDor.TzLabel();
            this.tb_InstallationCode = new PelriDor.TzTextBox();
            this.btn_RegisterMobility = new PelriDor.TzButton();
            this.SuspendLayout();
            // 
            // btn_UnregisterMobility
            // 
            this.btn_UnregisterMobility.BackColor = System.Drawing.SystemColors.Control;
            this.btn_UnregisterMobility.Location = new System.Drawing.Point(198, 69);
            this.btn_UnregisterMobility.Name = "btn_UnregisterMobility";
            this.btn_UnregisterMobility.Size = new System.Drawing.Size(124, 24);
            this.btn_UnregisterMobility.TabIndex = 11;
            this.btn_UnregisterMobility.Text = "Unregister";
            this.btn_UnregisterMobility.TextID = 0;
            this.btn_UnregisterMobility.TooltipText = "";
            this.btn_UnregisterMobility.UseVisualStyleBackColor = false;
            this.btn_UnregisterMobility.Click += new System.EventHandler(this.btn_UnregisterMobility_Click);
            // 
            // cb_ComputerName
            // 
            this.cb_ComputerName.FormattingEnabled = true;
            this.cb_ComputerName.IsLocalizableItems = true;
            this.cb_ComputerName.Location = new System.Drawing.Point(134, 12);
            this.cb_ComputerName.Name = "cb_ComputerName";
            this.cb_ComputerName.Size = new System.Drawing.Size(188, 21);
            this.cb_ComputerName.TabIndex = 7;
            // 
            // lbl_InstallationCode
            // 
            this.lbl_InstallationCode.AutoEllipsis = true;
            this.lbl_InstallationCode.Location = new System.Drawing.Point(10, 38);
            this.lbl_InstallationCode.Name = "lbl_InstallationCode";
            this.lbl_InstallationCode.Size = new System.Drawing.Size(118, 20);
            this.lbl_InstallationCode.TabIndex = 8;
            this.lbl_InstallationCode.Text = "Installation Code";
            this.lbl_InstallationCode.TextID = 0;
            this.lbl_InstallationCode.TooltipText = "";
            // 
            // lbl_ComputerName
            // 
            this.lbl_ComputerName.AutoEllipsis = true;
            this.lbl_ComputerName.Location = new System.Drawing.Point(10, 15);
            this.lbl_ComputerName.Name = "lbl_ComputerName";
            this.lbl_ComputerName.Size = new System.Drawing.Size(118, 20);
            this.lbl_ComputerName.TabIndex = 6;
            this.lbl_ComputerName.Text = "Computer Name";
            this.lbl_ComputerName.TextID = 0;
            this.lbl_ComputerName.TooltipText = "";
            // 
            // tb_InstallationCode
            // 
            this.tb_InstallationCode.AllowPaste = true;
            this.tb_InstallationCode.Location = new System.Drawing.Point(134, 38);
            this.tb_InstallationCode.Name = "tb_InstallationCode";
            this.tb_InstallationCode.Size = new System.Drawing.Size(188, 20);
            this.tb_InstallationCode.TabIndex = 9;
            // 
            // btn_RegisterMobility
            // 
            this.btn_RegisterMobility.BackColor = System.Drawing.SystemColors.Control;
            this.btn_RegisterMobility.Location = new System.Drawing.Point(14, 69);
            this.btn_RegisterMobility.Name = "btn_RegisterMobility";
            this.btn_RegisterMobility.Size = new System.Drawing.Size(124, 24);
            this.btn_RegisterMobility.TabIndex = 10;
            this.btn_RegisterMobility.Text = "Register";
            this.btn_RegisterMobility.TextID = 0;
            this.btn_RegisterMobility.TooltipText = "";
            this.btn_RegisterMobility.UseVisualStyleBackColor = false;
            this.btn_RegisterMobility.Click += new System.EventHandler(this.btn_RegisterMobility_Click);
            // 
            // MobilityForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(337, 102);
            this.Controls.Add(this.btn_UnregisterMobility);
            this.Controls.Add(this.cb_ComputerName);
            this.Controls.Add(this.lbl_InstallationCode);
            this.Controls.Add(this.lbl_ComputerName);
            this.Controls.Add(this.tb_InstallationCode);
            this.Controls.Add(this.btn_RegisterMobility);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximumSize = new System.Drawing.Size(353, 141);
            this.MinimumSize = new System.Drawing.Size(353, 141);
            this.Name = "MobilityForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "MobilityForm";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private PelriDor.TzButton btn_UnregisterMobility;
        private PelriDor.TzComboBox cb_ComputerName;
        private PelriDor.TzLabel lbl_InstallationCode;
        private PelriDor.TzLabel lbl_ComputerName;
        private PelriDor.TzTextBox tb_InstallationCode;
        private PelriDor.TzButton btn_RegisterMobility;

    }
}
