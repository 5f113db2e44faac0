using System.Windows.Forms;
using PelriDor;

namespace IxtaVik;

partial class TzFormException : TzForm
{
	/// <summary>
	/// Required method for Designer support - do not modify
	/// the contents of this method with the code editor.
	/// </summary>
	private void InitializeComponent()
    {
        this.btn_Close = new TzButton();
        this.pnl_Source = new TzPanel();
        this.rtb_Source = new RichTextBox();
        this.lbl_Message = new TzLabel();
        this.tb_Message = new TzTextBox();
        this.btn_Details = new TzButton();
        this.btn_Feedback = new TzButton();
        this.btn_SaveToFile = new TzButton();
        this.statusStrip1 = new StatusStrip();
        this.lbl_Info = new ToolStripStatusLabel();
        this.pnl_Source.SuspendLayout();
        this.statusStrip1.SuspendLayout();
        this.SuspendLayout();
        // 
        // btn_Close
        // 
        this.btn_Close.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
        this.btn_Close.BackColor = System.Drawing.SystemColors.Control;
        this.btn_Close.Location = new System.Drawing.Point(334, 312);
        this.btn_Close.Name = "btn_Close";
        this.btn_Close.Size = new System.Drawing.Size(100, 23);
        this.btn_Close.TabIndex = 5;
        this.btn_Close.Text = "Close";
        this.btn_Close.TextID = 0;
        this.btn_Close.TooltipText = "";
        this.btn_Close.UseVisualStyleBackColor = true;
        this.btn_Close.Click += btn_Close_Click;
        // 
        // pnl_Source
        // 
        this.pnl_Source.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        this.pnl_Source.Controls.Add(this.rtb_Source);
        this.pnl_Source.Location = new System.Drawing.Point(12, 39);
        this.pnl_Source.Name = "pnl_Source";
        this.pnl_Source.Size = new System.Drawing.Size(420, 264);
        this.pnl_Source.TabIndex = 1;
        // 
        // rtb_Source
        // 
        this.rtb_Source.Dock = DockStyle.Fill;
        this.rtb_Source.Location = new System.Drawing.Point(0, 0);
        this.rtb_Source.Name = "rtb_Source";
        this.rtb_Source.Size = new System.Drawing.Size(420, 264);
        this.rtb_Source.ReadOnly = true;
        this.rtb_Source.TabIndex = 0;
        this.rtb_Source.Text = "";
        // 
        // lbl_Message
        // 
        this.lbl_Message.AutoEllipsis = true;
        this.lbl_Message.AutoSize = true;
        this.lbl_Message.Location = new System.Drawing.Point(12, 9);
        this.lbl_Message.Name = "lbl_Message";
        this.lbl_Message.Size = new System.Drawing.Size(53, 13);
        this.lbl_Message.TabIndex = 0;
        this.lbl_Message.Text = "Message:";
        this.lbl_Message.TextID = 0;
        this.lbl_Message.TooltipText = "";
        // 
        // tb_Message
        // 
        this.tb_Message.AllowPaste = true;
        this.tb_Message.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        this.tb_Message.BackColor = System.Drawing.SystemColors.Window;
        this.tb_Message.Location = new System.Drawing.Point(71, 9);
        this.tb_Message.MaxLength = 4000;
        this.tb_Message.Name = "tb_Message";
        this.tb_Message.ReadOnly = true;
        this.tb_Message.Size = new System.Drawing.Size(361, 20);
        this.tb_Message.TabIndex = 1;
        this.tb_Message.TabStop = false;
        this.tb_Message.WithTooltip = true;
        // 
        // btn_Details
        // 
        this.btn_Details.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        this.btn_Details.BackColor = System.Drawing.SystemColors.Control;
        this.btn_Details.Location = new System.Drawing.Point(14, 312);
        this.btn_Details.Name = "btn_Details";
        this.btn_Details.Size = new System.Drawing.Size(100, 23);
        this.btn_Details.TabIndex = 2;
        this.btn_Details.Text = "Show Details";
        this.btn_Details.TextID = 0;
        this.btn_Details.TooltipText = "";
        this.btn_Details.UseVisualStyleBackColor = true;
        this.btn_Details.Click += btn_Details_Click;
        // 
        // btn_Feedback
        // 
        this.btn_Feedback.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
        this.btn_Feedback.BackColor = System.Drawing.SystemColors.Control;
        this.btn_Feedback.Location = new System.Drawing.Point(228, 312);
        this.btn_Feedback.Name = "btn_Feedback";
        this.btn_Feedback.Size = new System.Drawing.Size(100, 23);
        this.btn_Feedback.TabIndex = 4;
        this.btn_Feedback.Text = "Feedback";
        this.btn_Feedback.TextID = 0;
        this.btn_Feedback.TooltipText = "";
        this.btn_Feedback.UseVisualStyleBackColor = true;
        this.btn_Feedback.Visible = false;
        this.btn_Feedback.Click += btn_Feedback_Click;
        // 
        // btn_SaveToFile
        // 
        this.btn_SaveToFile.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        this.btn_SaveToFile.BackColor = System.Drawing.SystemColors.Control;
        this.btn_SaveToFile.Location = new System.Drawing.Point(122, 312);
        this.btn_SaveToFile.Name = "btn_SaveToFile";
        this.btn_SaveToFile.Size = new System.Drawing.Size(100, 23);
        this.btn_SaveToFile.TabIndex = 3;
        this.btn_SaveToFile.Text = "Save to File";
        this.btn_SaveToFile.TextID = 0;
        this.btn_SaveToFile.TooltipText = "";
        this.btn_SaveToFile.UseVisualStyleBackColor = true;
        this.btn_SaveToFile.Click += btn_SaveToFile_Click;
        // 
        // statusStrip1
        // 
        this.statusStrip1.Items.AddRange(new ToolStripItem[] {
            this.lbl_Info});
        this.statusStrip1.Location = new System.Drawing.Point(0, 344);
        this.statusStrip1.Name = "statusStrip1";
        this.statusStrip1.Size = new System.Drawing.Size(444, 22);
        this.statusStrip1.TabIndex = 6;
        this.statusStrip1.Text = "statusStrip1";
        // 
        // lbl_Info
        // 
        this.lbl_Info.Name = "lbl_Info";
        this.lbl_Info.Size = new System.Drawing.Size(429, 17);
        this.lbl_Info.Spring = true;
        this.lbl_Info.Text = "...";
        this.lbl_Info.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
        // 
        // TzFormException
        // 
        this.AutoScaleMode = AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(444, 366);
        this.Controls.Add(this.statusStrip1);
        this.Controls.Add(this.btn_SaveToFile);
        this.Controls.Add(this.btn_Feedback);
        this.Controls.Add(this.btn_Details);
        this.Controls.Add(this.tb_Message);
        this.Controls.Add(this.lbl_Message);
        this.Controls.Add(this.pnl_Source);
        this.Controls.Add(this.btn_Close);
        this.FormBorderStyle = FormBorderStyle.SizableToolWindow;
        this.MinimumSize = new System.Drawing.Size(460, 144);
        this.Name = "TzFormException";
        this.StartPosition = FormStartPosition.CenterScreen;
        this.Text = "Exception";
        this.TopMost = true;
        this.pnl_Source.ResumeLayout(false);
        this.statusStrip1.ResumeLayout(false);
        this.statusStrip1.PerformLayout();
        this.ResumeLayout(false);
        this.PerformLayout();

    }
}
