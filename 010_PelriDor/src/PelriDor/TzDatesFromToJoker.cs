/*
 * Lays out two TzDateTimeJoker controls with labels as a from/to pair. The dates are readable
 * only, while each side's joker can be read and set, and setting it resolves the date through that
 * side's joker manager. SetFiscalYear passes the same bounds to both sides, and each side clamps
 * its own date. The change handlers have empty bodies, so unlike TzDatesFromTo the two dates do
 * not limit each other.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

namespace PelriDor
{
	public class TzDatesFromToJoker : UserControl
	{
		private TzLabel lbl_DateFrom;
		private TzDateTimeJoker dtp_DateFrom;
		private TzDateTimeJoker dtp_DateTo;
		private TzLabel lbl_DateTo;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components;

		private DateTime date_FY_From = DateTime.MinValue;
		private DateTime date_FY_To = DateTime.MaxValue;
		
		/// <summary>
		/// Read-only; the date is changed through DateFromJoker, the user, or SetFiscalYear
		/// clamping.
		/// </summary>
		public DateTime DateFrom
		{
			get { return dtp_DateFrom.Value; }
		}

		public DateTime DateTo
		{
			get { return dtp_DateTo.Value; }
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public string DateFromJoker
		{
			get { return dtp_DateFrom.Joker; }
			// Goes through SetJoker, so the date is recomputed from the joker, not only the string
			// stored.
			set { dtp_DateFrom.SetJoker(value); }
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public string DateToJoker
		{
			get { return dtp_DateTo.Joker; }
			set { dtp_DateTo.SetJoker(value); }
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

		public TzDatesFromToJoker()
		{
			// This call is required by the Windows.Forms Form Designer.
			InitializeComponent();
		}

		public void SetFiscalYear(DateTime dateFrom, DateTime dateTo)
		{
			// Each side builds its own manager from the same range and, if its date lies outside
			// it, moves the date to today or to the nearer bound. For example, with a 2023 range
			// and today in 2024, both sides land on 31 Dec 2023.
			dtp_DateFrom.SetFYDates(dateFrom, dateTo);
			dtp_DateTo.SetFYDates(dateFrom, dateTo);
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
            this.dtp_DateFrom = new PelriDor.TzDateTimeJoker();
            this.dtp_DateTo = new PelriDor.TzDateTimeJoker();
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
            // dtp_DateFrom
            // 
            this.dtp_DateFrom.Location = new System.Drawing.Point(112, 33);
            this.dtp_DateFrom.MaxValue = new System.DateTime(9999, 12, 31, 23, 59, 59, 999);
            this.dtp_DateFrom.MinValue = new System.DateTime(1753, 1, 1, 0, 0, 0, 0);
            this.dtp_DateFrom.Name = "dtp_DateFrom";
            this.dtp_DateFrom.ReadOnly = false;
            this.dtp_DateFrom.Size = new System.Drawing.Size(116, 20);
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
            this.dtp_DateTo.Size = new System.Drawing.Size(116, 20);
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
            this.Controls.Add(this.dtp_DateFrom);
            this.Controls.Add(this.dtp_DateTo);
            this.Controls.Add(this.lbl_DateTo);
            this.Name = "TzDatesFromTo";
            this.Size = new System.Drawing.Size(456, 64);
            this.ResumeLayout(false);

		}
		#endregion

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

		protected override void OnParentChanged(EventArgs e)
		{
			base.OnParentChanged(e);
			// Copies the parent's color as soon as the control is placed, as TzDatesFromTo does.
			OnParentBackColorChanged(e);
		}

		/// <summary>
		/// Subscribed in InitializeComponent; with an empty body a From change leaves the To side
		/// untouched.
		/// </summary>
		private void dtp_DateFrom_ValueChanged(object sender, System.EventArgs e)
		{
		}

		private void dtp_DateTo_ValueChanged(object sender, System.EventArgs e)
		{
		}
	}
}
