/*
 * Shows a date picker with a small button and keeps a joker string alongside the picked date. When
 * the user edits the date, m_DateTime_ValueChanged asks the joker manager to adapt the current
 * joker or to derive one from the date. It then writes the date back through SetJoker, and always
 * forwards ValueChanged to listeners. The button, or F5 pressed on any part, opens a dialog that
 * sets joker and date together. SetFYDates swaps in a manager for new fiscal bounds and pulls an
 * out-of-range date back inside them.
 */
#region Using directives

using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

#endregion

namespace PelriDor
{
	/// <summary>
	/// Description of TzDateTimeJoker.
	/// </summary>
	public class TzDateTimeJoker : UserControl
	{
		/// <summary>
		/// While true, the date is being set by code that has already chosen Joker, so
		/// m_DateTime_ValueChanged skips joker recalculation and only forwards the event.
		/// </summary>
		private bool locker = false;
		TzButton m_Button;
		TzDateTimePicker m_DateTime;
		IxtaVik.TzDateTimeJockerManager _jokerManager;
		public event EventHandler ValueChanged;
		private System.ComponentModel.IContainer components;

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public bool ButtonVisible
		{
			get { return m_Button.Visible; }
			set { m_Button.Visible = value; }
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public bool ReadOnly
		{
			get { return m_DateTime.ReadOnly; }
			set { m_DateTime.ReadOnly = value; }
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public DateTime Value
		{
			get { return m_DateTime.Value; }
			set { m_DateTime.Value = value; }
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public DateTime MinValue
		{
			get { return m_DateTime.MinValue; }
			set { m_DateTime.MinValue = value; }
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public DateTime MaxValue
		{
			get { return m_DateTime.MaxValue; }
			set { m_DateTime.MaxValue = value; }
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public bool AllowSetValueBeyondMinimumMaximumValues { 
			get
			{ 
				return m_DateTime.AllowSetValueBeyondMinimumMaximumValues;
			}
			set
			{
				m_DateTime.AllowSetValueBeyondMinimumMaximumValues = value;
			}
		}
		
		public string Joker { get; private set; } = string.Empty;
		public TzDateTimeJoker()
		{
			InitializeComponent();
			// Button
			m_Button = new TzButton();
			m_Button.Click += m_Button_Click;
			m_Button.Location = new Point(96, 0);
			m_Button.Size = new Size(20, 20);
            m_Button.Name = "Button";
            m_Button.Text = ".";
            this.Controls.Add(m_Button);

			// DateTime
			m_DateTime = new TzDateTimePicker();
			m_DateTime.Location = new Point(0, 0);
			m_DateTime.Size = new Size(95, 20);
			m_DateTime.ValueChanged += m_DateTime_ValueChanged;
            m_DateTime.Name = "DateTime";
            this.Controls.Add(m_DateTime);

			this.Width = 118;

			// Transmit Key Press
			this.KeyDown += TzDateTimeJoker_KeyDown;
			m_Button.KeyDown += TzDateTimeJoker_KeyDown;
			m_DateTime.KeyDown += TzDateTimeJoker_KeyDown;

			// Starts with the fiscal dates held by TzGridDatePicker until SetFYDates supplies
			// others.
			_jokerManager = new IxtaVik.TzDateTimeJockerManager(TzGridDatePicker.DateFYBegin, TzGridDatePicker.DateFYEnd);
		}

		public void SetFYDates(DateTime fyBegin, DateTime fyEnd)
		{
			// Read before the new bounds are applied so the range test uses the date as it stood.
			DateTime dateTime = this.Value;
			_jokerManager = new IxtaVik.TzDateTimeJockerManager(fyBegin, fyEnd);
			MinValue = fyBegin;
			MaxValue = fyEnd;
			if (dateTime < MinValue || dateTime > MaxValue)
			{
				// Example: bounds 1 Jan to 31 Dec 2023 with today in 2024 give Value = MaxValue;
				// with today inside the bounds, today is used. Setting Value leaves locker false,
				// so the joker is recomputed for the new date.
				if (DateTime.Today > MaxValue)
				{
					Value = MaxValue;
				}
				else if (DateTime.Today < MinValue)
				{
					Value = MinValue;
				}
				else
				{
					Value = DateTime.Today;
				}
			}
		}


		public void SetJoker(string joker)
		{
			Joker = joker;
			// Raised before the assignment so the change handler does not replace the joker that
			// was just stored; the date from GetDate is used whatever GetDate returns.
			locker = true;
			DateTime d;
			_jokerManager.GetDate(joker, out d);
			m_DateTime.Value = d;
			locker = false;
		}

		void TzDateTimeJoker_KeyDown(object sender, KeyEventArgs e)
		{
			// One handler serves the control, the button and the picker, so F5 on any of them
			// opens the dialog.
			if (e.KeyCode == Keys.F5)
				m_Button.PerformClick();
		}

		void m_DateTime_ValueChanged(object sender, EventArgs e)
		{

			if (!locker)
			{
				// Try to set a current joker
				string strNewJoker = string.Empty;
				// On success strNewJoker holds the adapted joker; otherwise the joker is rebuilt
				// from the date with GetString. Both paths go through SetJoker, whose locker keeps
				// the nested change from recalculating again.
				Boolean bSet = _jokerManager.TryToChangeJoker(this.Value, this.Joker, ref strNewJoker);
				if (bSet)
					SetJoker(strNewJoker);
				else
					SetJoker(_jokerManager.GetString(this.Value));
			}


			if (ValueChanged != null)
				ValueChanged(this, EventArgs.Empty);
		}

		void m_Button_Click(object sender, EventArgs e)
		{
			using (TzDateTimeJokerForm form = new TzDateTimeJokerForm(this._jokerManager))
            {
                form.Joker = Joker;

                // The dialog is owned by the containing form. Only OK copies its joker and date
                // back, with locker set so the chosen joker is kept.
                if (form.ShowDialog(FindForm()) == DialogResult.OK)
                {
                    Joker = form.Joker;
                    locker = true;
                    m_DateTime.Value = form.Value;
                    locker = false;
                }
            }
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// TzDateTimeJoker
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Name = "TzDateTimeJoker";
			this.Size = new System.Drawing.Size(150, 20);
			this.ResumeLayout(false);
		}
	}
}
