namespace EZPrint
{
    partial class EZPrintForm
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
            this.components = new System.ComponentModel.Container();
            this.MainTC = new System.Windows.Forms.TabControl();
            this.JobsTP = new System.Windows.Forms.TabPage();
            this.TankGB = new System.Windows.Forms.GroupBox();
            this.TankTimesLB = new System.Windows.Forms.ListBox();
            this.AddTankBN = new System.Windows.Forms.Button();
            this.EditTankBN = new System.Windows.Forms.Button();
            this.RemoveTankBN = new System.Windows.Forms.Button();
            this.EtotGB = new System.Windows.Forms.GroupBox();
            this.EtotTimesLB = new System.Windows.Forms.ListBox();
            this.AddEtotBN = new System.Windows.Forms.Button();
            this.EditEtotBN = new System.Windows.Forms.Button();
            this.RemoveEtotBN = new System.Windows.Forms.Button();
            this.ConfigTP = new System.Windows.Forms.TabPage();
            this.IpLB = new System.Windows.Forms.Label();
            this.IpTB = new System.Windows.Forms.TextBox();
            this.PrinterLB = new System.Windows.Forms.Label();
            this.PrinterCB = new System.Windows.Forms.ComboBox();
            this.SavePdfCB = new System.Windows.Forms.CheckBox();
            this.PdfLocationLB = new System.Windows.Forms.Label();
            this.PdfLocationTB = new System.Windows.Forms.TextBox();
            this.SaveBN = new System.Windows.Forms.Button();
            this.TrayNI = new System.Windows.Forms.NotifyIcon(this.components);
            this.TrayCMS = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.ExitMI = new System.Windows.Forms.ToolStripMenuItem();
            this.MainTC.SuspendLayout();
            this.JobsTP.SuspendLayout();
            this.TankGB.SuspendLayout();
            this.EtotGB.SuspendLayout();
            this.ConfigTP.SuspendLayout();
            this.TrayCMS.SuspendLayout();
            this.SuspendLayout();
            // 
            // MainTC
            // 
            this.MainTC.Controls.Add(this.JobsTP);
            this.MainTC.Controls.Add(this.ConfigTP);
            this.MainTC.Location = new System.Drawing.Point(12, 12);
            this.MainTC.Name = "MainTC";
            this.MainTC.SelectedIndex = 0;
            this.MainTC.Size = new System.Drawing.Size(460, 300);
            this.MainTC.TabIndex = 0;
            // 
            // JobsTP
            // 
            this.JobsTP.Controls.Add(this.TankGB);
            this.JobsTP.Controls.Add(this.EtotGB);
            this.JobsTP.Name = "JobsTP";
            this.JobsTP.TabIndex = 0;
            // 
            // TankGB
            // 
            this.TankGB.Controls.Add(this.TankTimesLB);
            this.TankGB.Controls.Add(this.AddTankBN);
            this.TankGB.Controls.Add(this.EditTankBN);
            this.TankGB.Controls.Add(this.RemoveTankBN);
            this.TankGB.Location = new System.Drawing.Point(8, 8);
            this.TankGB.Name = "TankGB";
            this.TankGB.Size = new System.Drawing.Size(212, 250);
            this.TankGB.TabIndex = 0;
            this.TankGB.TabStop = false;
            // 
            // TankTimesLB
            // 
            this.TankTimesLB.Location = new System.Drawing.Point(10, 25);
            this.TankTimesLB.Name = "TankTimesLB";
            this.TankTimesLB.Size = new System.Drawing.Size(100, 212);
            this.TankTimesLB.TabIndex = 0;
            // 
            // AddTankBN
            // 
            this.AddTankBN.Location = new System.Drawing.Point(120, 25);
            this.AddTankBN.Name = "AddTankBN";
            this.AddTankBN.Size = new System.Drawing.Size(82, 36);
            this.AddTankBN.TabIndex = 1;
            this.AddTankBN.Click += new System.EventHandler(this.AddTankBN_Click);
            // 
            // EditTankBN
            // 
            this.EditTankBN.Location = new System.Drawing.Point(120, 67);
            this.EditTankBN.Name = "EditTankBN";
            this.EditTankBN.Size = new System.Drawing.Size(82, 36);
            this.EditTankBN.TabIndex = 2;
            this.EditTankBN.Click += new System.EventHandler(this.EditTankBN_Click);
            // 
            // RemoveTankBN
            // 
            this.RemoveTankBN.Location = new System.Drawing.Point(120, 109);
            this.RemoveTankBN.Name = "RemoveTankBN";
            this.RemoveTankBN.Size = new System.Drawing.Size(82, 36);
            this.RemoveTankBN.TabIndex = 3;
            this.RemoveTankBN.Click += new System.EventHandler(this.RemoveTankBN_Click);
            // 
            // EtotGB
            // 
            this.EtotGB.Controls.Add(this.EtotTimesLB);
            this.EtotGB.Controls.Add(this.AddEtotBN);
            this.EtotGB.Controls.Add(this.EditEtotBN);
            this.EtotGB.Controls.Add(this.RemoveEtotBN);
            this.EtotGB.Location = new System.Drawing.Point(230, 8);
            this.EtotGB.Name = "EtotGB";
            this.EtotGB.Size = new System.Drawing.Size(212, 250);
            this.EtotGB.TabIndex = 1;
            this.EtotGB.TabStop = false;
            // 
            // EtotTimesLB
            // 
            this.EtotTimesLB.Location = new System.Drawing.Point(10, 25);
            this.EtotTimesLB.Name = "EtotTimesLB";
            this.EtotTimesLB.Size = new System.Drawing.Size(100, 212);
            this.EtotTimesLB.TabIndex = 0;
            // 
            // AddEtotBN
            // 
            this.AddEtotBN.Location = new System.Drawing.Point(120, 25);
            this.AddEtotBN.Name = "AddEtotBN";
            this.AddEtotBN.Size = new System.Drawing.Size(82, 36);
            this.AddEtotBN.TabIndex = 1;
            this.AddEtotBN.Click += new System.EventHandler(this.AddEtotBN_Click);
            // 
            // EditEtotBN
            // 
            this.EditEtotBN.Location = new System.Drawing.Point(120, 67);
            this.EditEtotBN.Name = "EditEtotBN";
            this.EditEtotBN.Size = new System.Drawing.Size(82, 36);
            this.EditEtotBN.TabIndex = 2;
            this.EditEtotBN.Click += new System.EventHandler(this.EditEtotBN_Click);
            // 
            // RemoveEtotBN
            // 
            this.RemoveEtotBN.Location = new System.Drawing.Point(120, 109);
            this.RemoveEtotBN.Name = "RemoveEtotBN";
            this.RemoveEtotBN.Size = new System.Drawing.Size(82, 36);
            this.RemoveEtotBN.TabIndex = 3;
            this.RemoveEtotBN.Click += new System.EventHandler(this.RemoveEtotBN_Click);
            // 
            // ConfigTP
            // 
            this.ConfigTP.Controls.Add(this.IpLB);
            this.ConfigTP.Controls.Add(this.IpTB);
            this.ConfigTP.Controls.Add(this.PrinterLB);
            this.ConfigTP.Controls.Add(this.PrinterCB);
            this.ConfigTP.Controls.Add(this.SavePdfCB);
            this.ConfigTP.Controls.Add(this.PdfLocationLB);
            this.ConfigTP.Controls.Add(this.PdfLocationTB);
            this.ConfigTP.Name = "ConfigTP";
            this.ConfigTP.TabIndex = 1;
            // 
            // IpLB
            // 
            this.IpLB.AutoSize = true;
            this.IpLB.Location = new System.Drawing.Point(10, 20);
            this.IpLB.Name = "IpLB";
            // 
            // IpTB
            // 
            this.IpTB.Location = new System.Drawing.Point(150, 17);
            this.IpTB.Name = "IpTB";
            this.IpTB.Size = new System.Drawing.Size(150, 26);
            this.IpTB.TabIndex = 0;
            // 
            // PrinterLB
            // 
            this.PrinterLB.AutoSize = true;
            this.PrinterLB.Location = new System.Drawing.Point(10, 60);
            this.PrinterLB.Name = "PrinterLB";
            // 
            // PrinterCB
            // 
            this.PrinterCB.Location = new System.Drawing.Point(150, 57);
            this.PrinterCB.Name = "PrinterCB";
            this.PrinterCB.Size = new System.Drawing.Size(280, 28);
            this.PrinterCB.TabIndex = 1;
            // 
            // SavePdfCB
            // 
            this.SavePdfCB.AutoSize = true;
            this.SavePdfCB.Location = new System.Drawing.Point(10, 100);
            this.SavePdfCB.Name = "SavePdfCB";
            this.SavePdfCB.TabIndex = 2;
            // 
            // PdfLocationLB
            // 
            this.PdfLocationLB.AutoSize = true;
            this.PdfLocationLB.Location = new System.Drawing.Point(10, 140);
            this.PdfLocationLB.Name = "PdfLocationLB";
            // 
            // PdfLocationTB
            // 
            this.PdfLocationTB.Location = new System.Drawing.Point(150, 137);
            this.PdfLocationTB.Name = "PdfLocationTB";
            this.PdfLocationTB.Size = new System.Drawing.Size(280, 26);
            this.PdfLocationTB.TabIndex = 3;
            // 
            // SaveBN
            // 
            this.SaveBN.Location = new System.Drawing.Point(378, 320);
            this.SaveBN.Name = "SaveBN";
            this.SaveBN.Size = new System.Drawing.Size(94, 36);
            this.SaveBN.TabIndex = 1;
            this.SaveBN.UseVisualStyleBackColor = true;
            this.SaveBN.Click += new System.EventHandler(this.SaveBN_Click);
            // 
            // TrayNI
            // 
            this.TrayNI.ContextMenuStrip = this.TrayCMS;
            this.TrayNI.Text = "EZPrint";
            this.TrayNI.Visible = true;
            this.TrayNI.DoubleClick += new System.EventHandler(this.TrayNI_DoubleClick);
            // 
            // TrayCMS
            // 
            this.TrayCMS.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.ExitMI });
            this.TrayCMS.Name = "TrayCMS";
            // 
            // ExitMI
            // 
            this.ExitMI.Name = "ExitMI";
            this.ExitMI.Click += new System.EventHandler(this.ExitMI_Click);
            // 
            // EZPrintForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(484, 368);
            this.Controls.Add(this.MainTC);
            this.Controls.Add(this.SaveBN);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "EZPrintForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "EZPrint";
            this.MainTC.ResumeLayout(false);
            this.JobsTP.ResumeLayout(false);
            this.TankGB.ResumeLayout(false);
            this.EtotGB.ResumeLayout(false);
            this.ConfigTP.ResumeLayout(false);
            this.ConfigTP.PerformLayout();
            this.TrayCMS.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        private System.Windows.Forms.TabControl MainTC;
        private System.Windows.Forms.TabPage JobsTP;
        private System.Windows.Forms.GroupBox TankGB;
        private System.Windows.Forms.ListBox TankTimesLB;
        private System.Windows.Forms.Button AddTankBN;
        private System.Windows.Forms.Button EditTankBN;
        private System.Windows.Forms.Button RemoveTankBN;
        private System.Windows.Forms.GroupBox EtotGB;
        private System.Windows.Forms.ListBox EtotTimesLB;
        private System.Windows.Forms.Button AddEtotBN;
        private System.Windows.Forms.Button EditEtotBN;
        private System.Windows.Forms.Button RemoveEtotBN;
        private System.Windows.Forms.TabPage ConfigTP;
        private System.Windows.Forms.Label IpLB;
        private System.Windows.Forms.TextBox IpTB;
        private System.Windows.Forms.Label PrinterLB;
        private System.Windows.Forms.ComboBox PrinterCB;
        private System.Windows.Forms.CheckBox SavePdfCB;
        private System.Windows.Forms.Label PdfLocationLB;
        private System.Windows.Forms.TextBox PdfLocationTB;
        private System.Windows.Forms.Button SaveBN;
        private System.Windows.Forms.NotifyIcon TrayNI;
        private System.Windows.Forms.ContextMenuStrip TrayCMS;
        private System.Windows.Forms.ToolStripMenuItem ExitMI;
    }
}
