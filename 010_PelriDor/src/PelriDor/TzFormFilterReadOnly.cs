/*
 * A modal dialog that edits the filter of one grid column through a supplied filter control. The
 * constructor loads the control with the column's current filter settings and docks it above the
 * button panel. OK applies either a single-value or a range filter to the grid, or disables the
 * column's filter when the control reports no filter. Clear empties the control and disables the
 * filter. Both buttons set DialogResult to OK, which closes the dialog, and Cancel closes it
 * without touching the grid.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;

namespace PelriDor
{
	/// <summary>
	/// Window for filtering the selected column in the grid.
	/// </summary>
	public class TzFormFilterReadOnly : TzForm
	{
		private System.ComponentModel.Container components = null;

		private TzButton btn_Disable;
		private TzButton btn_OK;
		private TzButton btn_Cancel;
		private System.Windows.Forms.Panel pbl_Bottom;
		private TzGridReadOnly grid;
		private TzColumnReadOnly column;
		private TzFilterControl control;

		public TzFormFilterReadOnly(TzGridReadOnly grid, TzColumnReadOnly column, TzFilterControl control)
		{
			// InitializeComponent runs first so the bottom panel is already in Controls when the
			// filter control is added.
			InitializeComponent();
			this.grid = grid;
			this.column = column;
			this.control = control;
			// Requires column.Filter to be non-null, since every current filter value is read from
			// it.
			control.SetValues(column.Filter.Value,column.Filter.MinValue,column.Filter.MaxValue,
				column.Filter.IsEqual,column.Filter.IsInvert,column.Filter.IsEmpty);
			control.Dock = DockStyle.Fill;
			control.ColumnText = column.Caption;

			this.Controls.Add(control);
			// BringToFront moves the fill control to the front of the z-order, so it is docked
			// last and fills only the space above the bottom panel.
			control.BringToFront();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		protected override void Localization()
		{
			base.Localization ();
			this.TextID = 520025;
			this.btn_Cancel.TextID = IxtaVik.TzLocStrings.BTN_CANCEL;
			this.btn_OK.TextID = IxtaVik.TzLocStrings.BTN_OK;
			this.btn_Disable.TextID =520024;
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.btn_Disable = new TzButton();
			this.btn_OK = new TzButton();
			this.btn_Cancel = new TzButton();
			this.pbl_Bottom = new System.Windows.Forms.Panel();
			this.pbl_Bottom.SuspendLayout();
			this.SuspendLayout();
			// 
			// btn_Disable
			// 
			this.btn_Disable.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
			this.btn_Disable.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(246)), ((System.Byte)(245)), ((System.Byte)(244)));
			this.btn_Disable.Location = new System.Drawing.Point(8, 4);
			this.btn_Disable.Name = "btn_Disable";
			this.btn_Disable.Size = new System.Drawing.Size(72, 23);
			this.btn_Disable.TabIndex = 2;
			this.btn_Disable.Text = "Clear";
			this.btn_Disable.TextID = 0;
			this.btn_Disable.TooltipText = "";
			this.btn_Disable.UseVisualStyleBackColor = false;
			this.btn_Disable.Click += new System.EventHandler(this.btn_Disable_Click);
			// 
			// btn_OK
			// 
			this.btn_OK.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
			this.btn_OK.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(246)), ((System.Byte)(245)), ((System.Byte)(244)));
			this.btn_OK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btn_OK.Location = new System.Drawing.Point(135, 4);
			this.btn_OK.Name = "btn_OK";
			this.btn_OK.Size = new System.Drawing.Size(72, 23);
			this.btn_OK.TabIndex = 1;
			this.btn_OK.Text = "OK";
			this.btn_OK.TextID = 0;
			this.btn_OK.TooltipText = "";
			this.btn_OK.UseVisualStyleBackColor = false;
			this.btn_OK.Click += new System.EventHandler(this.btn_OK_Click);
			// 
			// btn_Cancel
			// 
			this.btn_Cancel.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
			this.btn_Cancel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(246)), ((System.Byte)(245)), ((System.Byte)(244)));
			this.btn_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btn_Cancel.Location = new System.Drawing.Point(215, 4);
			this.btn_Cancel.Name = "btn_Cancel";
			this.btn_Cancel.Size = new System.Drawing.Size(72, 23);
			this.btn_Cancel.TabIndex = 0;
			this.btn_Cancel.Text = "Cancel";
			this.btn_Cancel.TextID = 0;
			this.btn_Cancel.TooltipText = "";
			this.btn_Cancel.UseVisualStyleBackColor = false;
			// 
			// pbl_Bottom
			// 
			this.pbl_Bottom.BackColor = System.Drawing.SystemColors.Control;
			this.pbl_Bottom.Controls.Add(this.btn_Disable);
			this.pbl_Bottom.Controls.Add(this.btn_OK);
			this.pbl_Bottom.Controls.Add(this.btn_Cancel);
			this.pbl_Bottom.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pbl_Bottom.Location = new System.Drawing.Point(0, 97);
			this.pbl_Bottom.Name = "pbl_Bottom";
			this.pbl_Bottom.Size = new System.Drawing.Size(297, 32);
			this.pbl_Bottom.TabIndex = 4;
			// 
			// TzFormFilterReadOnly
			// 
			this.AcceptButton = this.btn_OK;
			this.BackColor = System.Drawing.SystemColors.Control;
			this.CancelButton = this.btn_Cancel;
			this.ClientSize = new System.Drawing.Size(297, 129);
			this.Controls.Add(this.pbl_Bottom);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MaximumSize = new System.Drawing.Size(313, 168);
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(313, 168);
			this.Name = "TzFormFilterReadOnly";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Set View Filter";
			this.pbl_Bottom.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		#region Event Handlers
		/// <summary>
		/// Clear resets the control and disables the column's filter, then sets DialogResult to OK
		/// so the dialog closes.
		/// </summary>
		private void btn_Disable_Click(object sender, System.EventArgs e)
		{
			control.Clear();
			grid.FilterDisable(column);
			this.DialogResult = DialogResult.OK;
		}

		/// <summary>
		/// IsSingle selects the single-value Filter overload over the range overload; an unfiltered
		/// control turns the column's filter off.
		/// </summary>
		private void btn_OK_Click(object sender, System.EventArgs e)
		{
			if(control.Filtered)
			{
				if(control.IsSingle)
					grid.Filter(column, control.SingleValue,control.IsEqual,control.IsInverted,control.IsEmpty);
				else
					grid.Filter(column,control.FirstValue,control.LastValue,control.IsEqual,control.IsInverted,control.IsEmpty);
			}
			else
				grid.FilterDisable(column);
			this.DialogResult = DialogResult.OK;
		}
		#endregion

	}
}
