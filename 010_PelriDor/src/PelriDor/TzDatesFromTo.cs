/*
 * Shows a from/to date range with a checkbox that stands for the whole period. Ticking the box
 * moves both dates to the fiscal-year bounds or to MinValue/MaxValue. Every date change reruns
 * CheckWholePeriod, which ticks or clears the box to match. Each picker's change also tightens the
 * other picker's limit, so From cannot pass To. After SetWithoutCheckBox, the box stops moving
 * dates and instead enables or disables both pickers.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

namespace PelriDor
{
	public class TzDatesFromTo : UserControl
	{
		private TzLabel lbl_DateFrom;
		public TzCheckBox checkBox;
		private TzDateTimePicker dtp_DateFrom;
		private TzDateTimePicker dtp_DateTo;
		private TzLabel lbl_DateTo;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components;

		/// <summary>
		/// Chooses which bounds the checkbox means: DateFYFrom/DateFYTo when true,
		/// MinValue/MaxValue otherwise.
		/// </summary>
		private bool isFiscalYear = false;
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public bool IsFiscalYear
		{
			get { return isFiscalYear; }
			set { isFiscalYear = value; }
		}

		/// <summary>
		/// Stay at the DateTime extremes until a caller sets the fiscal bounds.
		/// </summary>
		private DateTime date_FY_From = DateTime.MinValue;
		private DateTime date_FY_To = DateTime.MaxValue;
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public DateTime DateFYFrom
		{
			get { return date_FY_From; }
			set { date_FY_From = value; }
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public DateTime DateFYTo
		{
			get { return date_FY_To; }
			set { date_FY_To = value; }
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public DateTime MaxValue
		{
			// Read from dtp_DateTo because the change handlers keep moving dtp_DateFrom.MaxValue
			// to the current DateTo. Only this setter and InitializeComponent write
			// dtp_DateTo.MaxValue.
			get { return dtp_DateTo.MaxValue; }
			set { dtp_DateTo.MaxValue = value; dtp_DateFrom.MaxValue = value; }
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public DateTime MinValue
		{
			// Read from dtp_DateFrom because dtp_DateTo.MinValue follows DateFrom after every From
			// change.
			get { return dtp_DateFrom.MinValue; }
			set { dtp_DateFrom.MinValue = value; dtp_DateTo.MinValue = value; }
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public DateTime DateFrom
		{
			get { return dtp_DateFrom.Value; }
			set { dtp_DateFrom.Value = value; }
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public DateTime DateTo
		{
			get { return dtp_DateTo.Value; }
			set { dtp_DateTo.Value = value; }
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public string Label
		{
			get { return checkBox.Text; }
			set { checkBox.Text = value; }
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int DateFromLabelID
		{
			set
			{
                lbl_DateFrom.TextID = value;
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int DateToLabelID
		{
			set
			{
                lbl_DateTo.TextID = value;
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int CheckBoxLabelID
		{
			set
			{
                checkBox.TextID = value;
			}
		}

		public TzDatesFromTo()
		{
			// This call is required by the Windows.Forms Form Designer.
			InitializeComponent();
		}

		public void SetWithoutCheckBox()
		{
			// From here on, CheckWholePeriod returns at once and checkBox_CheckedChanged only
			// toggles the pickers' Enabled state. The label is switched by setting TextID.
			isWithoutCheckbox = true;
			checkBox.TextID = 93207;
		}

		public void SetCheckBoxLeft(int left)
		{
			checkBox.Left = left;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.lbl_DateFrom = new PelriDor.TzLabel();
            this.checkBox = new PelriDor.TzCheckBox();
            this.dtp_DateFrom = new PelriDor.TzDateTimePicker();
            this.dtp_DateTo = new PelriDor.TzDateTimePicker();
            this.lbl_DateTo = new PelriDor.TzLabel();
            this.SuspendLayout();
            // 
            // lbl_DateFrom
            // 
            this.lbl_DateFrom.Location = new System.Drawing.Point(8, 33);
            this.lbl_DateFrom.Name = "lbl_DateFrom";
            this.lbl_DateFrom.Size = new System.Drawing.Size(104, 23);
            this.lbl_DateFrom.TabIndex = 27;
            this.lbl_DateFrom.Text = "Date From";
            this.lbl_DateFrom.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lbl_DateFrom.TooltipText = "";
            // 
            // checkBox
            // 
            this.checkBox.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.checkBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.checkBox.ForeColor = System.Drawing.SystemColors.ControlText;
            this.checkBox.Location = new System.Drawing.Point(11, 0);
            this.checkBox.Name = "checkBox";
            this.checkBox.Size = new System.Drawing.Size(434, 24);
            this.checkBox.TabIndex = 24;
            this.checkBox.TabStop = false;
            this.checkBox.Text = "Whole Fiscal Year";
            this.checkBox.CheckedChanged += new System.EventHandler(this.checkBox_CheckedChanged);
            // 
            // dtp_DateFrom
            // 
            this.dtp_DateFrom.Location = new System.Drawing.Point(112, 33);
            this.dtp_DateFrom.MaxValue = new System.DateTime(9999, 12, 31, 23, 59, 59, 999);
            this.dtp_DateFrom.MinValue = new System.DateTime(1753, 1, 1, 0, 0, 0, 0);
            this.dtp_DateFrom.Name = "dtp_DateFrom";
            this.dtp_DateFrom.ReadOnly = false;
            this.dtp_DateFrom.Size = new System.Drawing.Size(96, 20);
            this.dtp_DateFrom.TabIndex = 25;
            this.dtp_DateFrom.Value = new System.DateTime(2005, 3, 2, 11, 25, 47, 125);
            this.dtp_DateFrom.ValueChanged += new System.EventHandler(this.dtp_DateFrom_ValueChanged);
            // 
            // dtp_DateTo
            // 
            this.dtp_DateTo.Location = new System.Drawing.Point(352, 33);
            this.dtp_DateTo.MaxValue = new System.DateTime(9999, 12, 31, 23, 59, 59, 999);
            this.dtp_DateTo.MinValue = new System.DateTime(1753, 1, 1, 0, 0, 0, 0);
            this.dtp_DateTo.Name = "dtp_DateTo";
            this.dtp_DateTo.ReadOnly = false;
            this.dtp_DateTo.Size = new System.Drawing.Size(96, 20);
            this.dtp_DateTo.TabIndex = 26;
            this.dtp_DateTo.Value = new System.DateTime(2005, 3, 2, 11, 26, 9, 437);
            this.dtp_DateTo.ValueChanged += new System.EventHandler(this.dtp_DateTo_ValueChanged);
            // 
            // lbl_DateTo
            // 
            this.lbl_DateTo.Location = new System.Drawing.Point(242, 33);
            this.lbl_DateTo.Name = "lbl_DateTo";
            this.lbl_DateTo.Size = new System.Drawing.Size(104, 23);
            this.lbl_DateTo.TabIndex = 28;
            this.lbl_DateTo.Text = "Date To";
            this.lbl_DateTo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lbl_DateTo.TooltipText = "";
            // 
            // TzDatesFromTo
            // 
            this.Controls.Add(this.lbl_DateFrom);
            this.Controls.Add(this.checkBox);
            this.Controls.Add(this.dtp_DateFrom);
            this.Controls.Add(this.dtp_DateTo);
            this.Controls.Add(this.lbl_DateTo);
            this.Name = "TzDatesFromTo";
            this.Size = new System.Drawing.Size(456, 64);
            this.ResumeLayout(false);

		}
		#endregion

		private void CheckWholePeriod()
		{
			// this function must not throw an exception
			// it's called for every UI update
			if (isWithoutCheckbox)
				return;
			// With MinValue equal to MaxValue the box keeps its current state. Example outside
			// fiscal mode: MinValue 1753-01-01 and MaxValue 9999-12-31 tick the box only while
			// DateFrom and DateTo sit exactly on them; moving either end clears it.
			if (MinValue != MaxValue)
			{
				if (IsFiscalYear)
					checkBox.Checked = DateFYFrom == DateFrom && DateFYTo == DateTo;
				else
					checkBox.Checked = MinValue == DateFrom && MaxValue == DateTo;
			}
		}

		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
			return base.ProcessCmdKey(ref msg, keyData);
		}
		/// <summary>
		/// To override BackColor with Parent in the Containers
		/// to avoid border around tzDates*.
		/// </summary>
		/// <param name="e"></param>
		protected override void OnParentBackColorChanged(EventArgs e)
		{
			base.OnParentBackColorChanged(e);
			// avoid NullReferenceException when there is no parent
			if (Parent != null)
				this.BackColor = Parent.BackColor;
		}

		/// <summary>
		/// Also copies the color when the control is first placed in a container, not only when the
		/// parent's color later changes.
		/// </summary>
		protected override void OnParentChanged(EventArgs e)
		{
			base.OnParentChanged(e);
			OnParentBackColorChanged(e);
		}

		private void dtp_DateFrom_ValueChanged(object sender, System.EventArgs e)
		{
			// Example: picking 1 March as From makes any To before 1 March fall outside
			// dtp_DateTo's range.
			dtp_DateTo.MinValue = dtp_DateFrom.Value;

			CheckWholePeriod();
		}

		private void dtp_DateTo_ValueChanged(object sender, System.EventArgs e)
		{
			dtp_DateFrom.MaxValue = dtp_DateTo.Value;

			CheckWholePeriod();
		}

		private void checkBox_CheckedChanged(object sender, System.EventArgs e)
		{
			if (isWithoutCheckbox)
			{
				// In this mode ticking the box disables both pickers and clearing it enables them;
				// the dates are left unchanged.
				dtp_DateTo.Enabled = dtp_DateFrom.Enabled = !checkBox.Checked;
				return;
			}
			if (checkBox.Checked)
			{
				// Setting DateFrom first runs its handler, which raises dtp_DateTo.MinValue to the
				// fiscal start before DateTo is assigned. Clearing the box moves no dates.
				if (isFiscalYear)
				{
					DateFrom = date_FY_From;
					DateTo = date_FY_To;
				}
				else
				{
					// DateFrom moves to MinValue unless it is already there, then DateTo moves.
					// The DateTo change then reruns CheckWholePeriod, which keeps the box ticked
					// because both ends now match MinValue and MaxValue.
					if (MinValue != DateFrom)
					    DateFrom = MinValue;
					DateTo = MaxValue;
				}
			}
		}

	    /// <summary>
	    /// Set only by SetWithoutCheckBox; both CheckWholePeriod and checkBox_CheckedChanged branch
	    /// on it.
	    /// </summary>
	    private bool isWithoutCheckbox = false;
	}
}
