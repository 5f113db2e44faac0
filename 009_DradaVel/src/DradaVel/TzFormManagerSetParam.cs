/*
 * A small dialog that collects a parameter name and value. On Set it hands both strings to the
 * OnSetParam delegate.
 */
namespace DradaVel
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;
	using System.Runtime.InteropServices;
	using IxtaVik;
	using PelriDor;

	[ComVisible(false)]
	public class TzFormManagerSetParam : TzForm
	{
		public ParamEventHandler OnSetParam;

		private TzTextBox tb_Name;
		private TzTextBox tb_Value;
		private TzLabel tzLabel1;
		private TzLabel tzLabel2;
		private TzButton btn_Set;

		private System.ComponentModel.IContainer components;

		public TzFormManagerSetParam()
		{
			InitializeComponent();
		}

		protected override void Dispose(bool disposing)
		{
			if(disposing && (components != null))
			{
				components.Dispose();
			}

			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			tb_Name = new PelriDor.TzTextBox();
			tb_Value = new PelriDor.TzTextBox();
			tzLabel1 = new PelriDor.TzLabel();
			tzLabel2 = new PelriDor.TzLabel();
			btn_Set = new PelriDor.TzButton();
			SuspendLayout();
			// 
			// tb_Name
			// 
			tb_Name.AllowPaste = true;
			tb_Name.Location = new System.Drawing.Point(78, 15);
			tb_Name.Name = "tb_Name";
			tb_Name.Size = new System.Drawing.Size(154, 20);
			tb_Name.TabIndex = 1;
			// 
			// tb_Value
			// 
			tb_Value.AllowPaste = true;
			tb_Value.Location = new System.Drawing.Point(78, 41);
			tb_Value.Name = "tb_Value";
			tb_Value.Size = new System.Drawing.Size(154, 20);
			tb_Value.TabIndex = 3;
			// 
			// tzLabel1
			// 
			tzLabel1.AutoEllipsis = true;
			tzLabel1.AutoSize = true;
			tzLabel1.Location = new System.Drawing.Point(12, 18);
			tzLabel1.Name = "tzLabel1";
			tzLabel1.Size = new System.Drawing.Size(35, 13);
			tzLabel1.TabIndex = 0;
			tzLabel1.Text = "Name";
			tzLabel1.TextID = 0;
			tzLabel1.TooltipText = "";
			// 
			// tzLabel2
			// 
			tzLabel2.AutoEllipsis = true;
			tzLabel2.AutoSize = true;
			tzLabel2.Location = new System.Drawing.Point(12, 44);
			tzLabel2.Name = "tzLabel2";
			tzLabel2.Size = new System.Drawing.Size(34, 13);
			tzLabel2.TabIndex = 2;
			tzLabel2.Text = "Value";
			tzLabel2.TextID = 0;
			tzLabel2.TooltipText = "";
			// 
			// btn_Set
			// 
			btn_Set.BackColor = System.Drawing.SystemColors.Control;
			btn_Set.DialogResult = System.Windows.Forms.DialogResult.OK;
			btn_Set.Location = new System.Drawing.Point(87, 76);
			btn_Set.Name = "btn_Set";
			btn_Set.Size = new System.Drawing.Size(83, 23);
			btn_Set.TabIndex = 4;
			btn_Set.Text = "Set";
			btn_Set.TextID = 0;
			btn_Set.TooltipText = "";
			btn_Set.UseVisualStyleBackColor = true;
			btn_Set.Click += new System.EventHandler(btn_Set_Click);
			// 
			// TzFormManagerSetParam
			// 
			AcceptButton = btn_Set;
			AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			ClientSize = new System.Drawing.Size(249, 111);
			Controls.Add(btn_Set);
			Controls.Add(tzLabel2);
			Controls.Add(tzLabel1);
			Controls.Add(tb_Value);
			Controls.Add(tb_Name);
			FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			Name = "TzFormManagerSetParam";
			StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			Text = "Set Manager Parameter";
			ResumeLayout(false);
			PerformLayout();
		}

		private void btn_Set_Click(object sender, System.EventArgs e)
		{
			// Both texts go out as typed, with no checks. Because btn_Set is the AcceptButton and
			// returns DialogResult.OK, Enter also triggers this.
			OnSetParam?.Invoke(tb_Name.Text, tb_Value.Text);
		}
	}
}
