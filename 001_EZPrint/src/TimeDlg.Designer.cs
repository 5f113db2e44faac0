namespace EZPrint
{
    partial class TimeDlg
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
            this.OkBN = new System.Windows.Forms.Button();
            this.CancelBN = new System.Windows.Forms.Button();
            this.TimeMTB = new System.Windows.Forms.MaskedTextBox();
            this.SuspendLayout();
            // 
            // OkBN
            // 
            this.OkBN.Location = new System.Drawing.Point(201, 75);
            this.OkBN.Name = "OkBN";
            this.OkBN.Size = new System.Drawing.Size(94, 44);
            this.OkBN.TabIndex = 0;
            this.OkBN.Text = "Ok";
            this.OkBN.UseVisualStyleBackColor = true;
            this.OkBN.Click += new System.EventHandler(this.OkBN_Click);
            // 
            // CancelBN
            // 
            this.CancelBN.Location = new System.Drawing.Point(29, 75);
            this.CancelBN.Name = "CancelBN";
            this.CancelBN.Size = new System.Drawing.Size(102, 44);
            this.CancelBN.TabIndex = 1;
            this.CancelBN.Text = "Cancel";
            this.CancelBN.UseVisualStyleBackColor = true;
            this.CancelBN.Click += new System.EventHandler(this.CancelBN_Click);
            // 
            // TimeMTB
            // 
            this.TimeMTB.Location = new System.Drawing.Point(109, 25);
            this.TimeMTB.Mask = "00:00";
            this.TimeMTB.Name = "TimeMTB";
            this.TimeMTB.Size = new System.Drawing.Size(100, 26);
            this.TimeMTB.TabIndex = 2;
            // 
            // TimeDlg
            // 
            this.AcceptButton = this.OkBN;
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(339, 138);
            this.Controls.Add(this.TimeMTB);
            this.Controls.Add(this.CancelBN);
            this.Controls.Add(this.OkBN);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TimeDlg";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "EZPrint report time";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private System.Windows.Forms.Button OkBN;
        private System.Windows.Forms.Button CancelBN;
        private System.Windows.Forms.MaskedTextBox TimeMTB;
    }
}
