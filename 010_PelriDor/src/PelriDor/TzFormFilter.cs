/*
 * A fixed-size dialog that hosts a given TzFilterControl above a button bar and applies the result
 * to one grid column. The control is loaded from the column's current filter. OK writes either a
 * single value or a first/last range to the grid, or disables the filter if the control is not
 * filtered. Clear empties the control and disables the filter. Cancel only closes the dialog.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using IxtaVik;
using ObbenixClasses;
using ObbenixShare;

namespace PelriDor
{
	public class TzFormFilter: TzForm
	{
		private System.ComponentModel.Container components = null;
		private TzButton		btn_Disable;
		private TzButton		btn_OK;
		private TzButton		btn_Cancel;
		private Panel           pbl_Bottom;

		private TzGrid grid;
		private TzColumn column;
		private TzFilterControl control;

		public TzFormFilter(TzGrid grid, TzColumn column, TzFilterControl control)
		{
			InitializeComponent();
			this.grid = grid;
			this.column = column;
			this.control = control;

			// Loads the column's current filter into the control before it is shown.
			control.SetValues(column.Filter, column.MinValue, column.MaxValue, column.IsEqual, column.IsInvert, column.IsEmpty);
			control.Dock = DockStyle.Fill;
			control.ColumnText = column.Caption;
			Controls.Add(control);
			// Bringing the control to the front makes it dock last, so Fill takes the area above
			// the bottom panel.
			control.BringToFront();
		}

		#region Dispose
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		#endregion

		#region Localization
		protected override void Localization()
		{
			base.Localization ();

			// Caption
			TextID = (int)TzTranslation.FilterTitle;

			// Buttons
			btn_Cancel.TextID = (int)TzTranslation.Cancel;
			btn_OK.TextID = (int)TzTranslation.OK;
			btn_Disable.TextID = (int)TzTranslation.Clear;
		}
		#endregion

		#region Component Designer generated code
		private void InitializeComponent()
		{
			this.btn_Disable = new TzButton();
			this.btn_OK = new TzButton();
			this.btn_Cancel = new TzButton();
			this.pbl_Bottom = new Panel();
			this.pbl_Bottom.SuspendLayout();
			this.SuspendLayout();
			// 
			// btn_Disable
			// 
			this.btn_Disable.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			this.btn_Disable.BackColor = Color.FromArgb(((System.Byte)(246)), ((System.Byte)(245)), ((System.Byte)(244)));
			this.btn_Disable.Location = new Point(8, 6);
			this.btn_Disable.Name = "btn_Disable";
			this.btn_Disable.Size = new Size(72, 23);
			this.btn_Disable.TabIndex = 2;
			this.btn_Disable.Text = "Clear";
			this.btn_Disable.TextID = 0;
			this.btn_Disable.TooltipText = "";
			this.btn_Disable.UseVisualStyleBackColor = false;
			this.btn_Disable.Click += new System.EventHandler(this.btn_Disable_Click);
			// 
			// btn_OK
			// 
			this.btn_OK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.btn_OK.BackColor = Color.FromArgb(((System.Byte)(246)), ((System.Byte)(245)), ((System.Byte)(244)));
			this.btn_OK.DialogResult = DialogResult.OK;
			this.btn_OK.Location = new Point(135, 6);
			this.btn_OK.Name = "btn_OK";
			this.btn_OK.Size = new Size(72, 23);
			this.btn_OK.TabIndex = 1;
			this.btn_OK.Text = "OK";
			this.btn_OK.TextID = 0;
			this.btn_OK.TooltipText = "";
			this.btn_OK.UseVisualStyleBackColor = false;
			this.btn_OK.Click += new System.EventHandler(this.btn_OK_Click);
			// 
			// btn_Cancel
			// 
			this.btn_Cancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.btn_Cancel.BackColor = Color.FromArgb(((System.Byte)(246)), ((System.Byte)(245)), ((System.Byte)(244)));
			this.btn_Cancel.DialogResult = DialogResult.Cancel;
			this.btn_Cancel.Location = new Point(215, 6);
			this.btn_Cancel.Name = "btn_Cancel";
			this.btn_Cancel.Size = new Size(72, 23);
			this.btn_Cancel.TabIndex = 0;
			this.btn_Cancel.Text = "Cancel";
			this.btn_Cancel.TextID = 0;
			this.btn_Cancel.TooltipText = "";
			this.btn_Cancel.UseVisualStyleBackColor = false;
			// 
			// pbl_Bottom
			// 
			this.pbl_Bottom.BackColor = SystemColors.Control;
			this.pbl_Bottom.Controls.Add(this.btn_Disable);
			this.pbl_Bottom.Controls.Add(this.btn_OK);
			this.pbl_Bottom.Controls.Add(this.btn_Cancel);
			this.pbl_Bottom.Dock = DockStyle.Bottom;
			this.pbl_Bottom.Location = new Point(0, 100);
			this.pbl_Bottom.Name = "pbl_Bottom";
			this.pbl_Bottom.Size = new Size(297, 36);
			this.pbl_Bottom.TabIndex = 4;
			// 
			// TzFormFilter
			// 
			this.AcceptButton = this.btn_OK;
			this.BackColor = SystemColors.Control;
			this.CancelButton = this.btn_Cancel;
			this.ClientSize = new Size(297, 136);
			this.Controls.Add(this.pbl_Bottom);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MaximumSize = new Size(313, 175);
			this.MinimizeBox = false;
			this.MinimumSize = new Size(313, 175);
			this.Name = "TzFormFilter";
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Set View Filter";
			this.pbl_Bottom.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		#region Disable button click
		private void btn_Disable_Click(object sender, EventArgs e)
		{
			control.Clear();
			grid.FilterDisable(column);
			// Clear still returns OK, so the caller sees the filter as changed.
			DialogResult = DialogResult.OK;
		}
		#endregion

		#region OK button click
		private void btn_OK_Click( object sender, EventArgs e )
		{
			if (control.Filtered)
			{
				if (control.IsSingle)
				{
					// The single-value form is used when the control reports IsSingle. Otherwise
					// the FirstValue/LastValue range is sent.
					grid.Filter(column, control.SingleValue, control.IsEqual, control.IsInverted, control.IsEmpty);
				}
				else
				{
					grid.Filter(column, control.FirstValue, control.LastValue, control.IsEqual, control.IsInverted, control.IsEmpty);
				}
			}
			else
			{
				// Save empty filter
				grid.FilterDisable(column);
			}
			DialogResult = DialogResult.OK;
		}

		#endregion
	}
}
