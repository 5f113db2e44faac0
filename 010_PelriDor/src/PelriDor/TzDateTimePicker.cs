/*
 * A bordered date input built from a DateTimePickerCore text part and a drop-down calendar button,
 * with the value kept inside MinValue and MaxValue. Value clamps into that range unless the core's
 * afterLeave flag or AllowSetValueBeyondMinimumMaximumValues says not to, then writes through
 * SetDate, which also repaints. MinValue and MaxValue push each other so the range never inverts,
 * and pull the current date back inside. On Tab or on leaving, checkForDateInPeriod may warn and
 * keep focus; checkedFromTabKey stops OnLeave from asking again after Tab already asked.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using IxtaVik;

namespace PelriDor
{
	public class TzDateTimePicker : System.Windows.Forms.UserControl
	{
        [System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Visible)]
		public new string Name
		{
			get
			{
				return base.Name;
			}
			set
			{
				base.Name = value;
				// Both children are renamed from the new name, so setting "dtp_Preview" gives
				// "dtp_Preview_dateTimePickerCore" and "dtp_Preview_buttonCalendar"; this setter
				// uses the children, so they must already exist.
				dateTimePickerCore.Name = value + "_dateTimePickerCore";
				buttonCalendar.Name = value + "_buttonCalendar";
			}
		}
        public DateTime CurrentDateTime
        {
            // Reads the clock on every call and has no link to Value.
            get { return System.DateTime.Now; }        
        }

        [System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Visible)]
        public DateTime Value
        {
            get { return dateTimePickerCore.Date; }
            set
            {
                DateTime d = value;
                // Example: with MinValue 1753-01-01, assigning 1700-05-01 stores 1753-01-01; with
                // afterLeave set or out-of-range values allowed, 1700-05-01 is passed on
                // unchanged.
                if ((!dateTimePickerCore.afterLeave) && (!AllowSetValueBeyondMinimumMaximumValues))
                {
                    if (d > m_maxDateTime)
                    {
                        d = m_maxDateTime;
                    }
                    else if (d < m_minDateTime)
                    {
                        d = m_minDateTime;
                    }
                }
                SetDate(d);
            }
        }

		/// <summary>
		/// Writes the core directly without clamping, which is why the range setters use it after
		/// they have already fixed the bound.
		/// </summary>
		private void SetDate(DateTime date)
		{
            dateTimePickerCore.Date = date;
            Invalidate();
		}

        bool isCheckForOtherDate = false;
        TzLocalizationString str_CheckForOtherDate;
        /// <summary>
        /// Arms the below-minimum branch of checkForDateInPeriod; nothing in this class clears the
        /// flag again.
        /// </summary>
        public void SetOtherDate(TzLocalizationString str_CheckForOtherDate)
        {
            this.isCheckForOtherDate = true;
            this.str_CheckForOtherDate = str_CheckForOtherDate;
        }

        public DateTime TempDate
        {
            get { return dateTimePickerCore.tempDate; }
        }

		public event EventHandler ValueChanged;
		public event EventHandler TempValueChanged;

        /// <summary>
        /// Border thickness used to inset the children in OnResize and to place the divider line in
        /// OnPaint.
        /// </summary>
        Size m_borderSize = new Size(1, 1);
        Pen m_borderPen = new Pen(Color.FromArgb(127, 157, 185), 1.0f);
        Pen m_borderPenReadOnly = new Pen(Color.FromArgb(201, 199, 186), 1.0f);


        DateTime m_minDateTime = System.DateTime.MinValue;
        [System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Visible)]
        public DateTime MinValue
        {
            get {return m_minDateTime; }
            set
            {
                // Raising the minimum above the maximum first raises the maximum to the same
                // value, so the pair stays ordered.
                if (m_minDateTime != value)
                {
                    if (value > this.MaxValue)
                    {
                        this.MaxValue = value;
                    }
                    // A minimum earlier than the WinForms picker limit is not stored, but the
                    // current value is still checked against the stored minimum below.
                    if (value >= DateTimePicker.MinDateTime)
                    {
                        m_minDateTime = value;
                        dateTimePickerCore.MinValue = value;
                    }

                    if (this.Value < m_minDateTime)
                    {
                        this.SetDate(m_minDateTime);
                    }
                    
                }
            }
        }

        DateTime m_maxDateTime = System.DateTime.MaxValue;
        [System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Visible)]
        public DateTime MaxValue
        {
            get { return m_maxDateTime; }
            set
            {
                if (m_maxDateTime != value)
                {
                    // Mirror of MinValue: a maximum below the minimum first lowers the minimum to
                    // match.
                    if (value < this.MinValue)
                    {
                        this.MinValue = value;
                    }
                    if (value <= DateTimePicker.MaxDateTime)
                    {
                        m_maxDateTime = value;
                        dateTimePickerCore.MaxValue = value;
                    }
                    if (this.Value > m_maxDateTime)
                    {
                        this.SetDate(m_maxDateTime);
                    }
                }
            }
        }

		bool m_bReadOnly = false;
		[System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Visible)]
		public new bool ReadOnly
		{
			get { return m_bReadOnly; }
			set
			{
				m_bReadOnly = value;
                // Read-only disables the calendar button and the core and switches OnPaint to the
                // read-only border pen.
                buttonCalendar.Enabled = ! value;
                dateTimePickerCore.ReadOnly = value;
				Invalidate();
			}
		}

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		private DateTimePickerCore dateTimePickerCore;
        private TzDropDownButton buttonCalendar;

        /// <summary>
        /// Set when Tab has already passed the period check, so the following OnLeave skips a
        /// second warning; OnLeave resets it.
        /// </summary>
        bool checkedFromTabKey = false;
        private bool allowSetValueBeyondMinimumMaximumValues;

        [System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Visible)]
        public bool AllowSetValueBeyondMinimumMaximumValues
        {
            get { return allowSetValueBeyondMinimumMaximumValues; }
            set { allowSetValueBeyondMinimumMaximumValues = value; }
        }

		public TzDateTimePicker()
		{
			// ResizeRedraw makes the whole border repaint on every size change, not just the newly
			// exposed area.
			this.SetStyle(ControlStyles.ResizeRedraw, true);
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

            buttonCalendar = new TzDropDownButton();

            dateTimePickerCore = new DateTimePickerCore();
			dateTimePickerCore.Location = new System.Drawing.Point(2, 2);
			dateTimePickerCore.Name = "dateTimePickerCore";
			dateTimePickerCore.TabIndex = 1;
			dateTimePickerCore.Text = "dateTimePickerCore";
            // The core's drop-down request opens the calendar the same way a click on the button
            // does.
            dateTimePickerCore.DropDown += new EventHandler(buttonCalendar_Click);
			dateTimePickerCore.ValueChanged += new EventHandler(dateTimePickerCore_ValueChanged);
			dateTimePickerCore.TempValueChanged += new EventHandler(dateTimePickerCore_TempValueChanged);
			dateTimePickerCore.ForeColor = this.ForeColor;

            buttonCalendar.Location = new System.Drawing.Point(245, 4);
            buttonCalendar.Name = "buttonCalendar";
			buttonCalendar.TabIndex = 3;
			buttonCalendar.TabStop = false;
			buttonCalendar.Direction = TzDropDownButton.ArrowDirection.Down;
            buttonCalendar.Click += new EventHandler(buttonCalendar_Click);

			Controls.Add(dateTimePickerCore);
			Controls.Add(buttonCalendar);
		}

		private void ShowCalendar()
		{
			// A new calendar window is built on each call, owned by the containing form and opened
			// at the control's bottom-left corner in screen coordinates.
			TzTopLevelCalendar _Calendar = new TzTopLevelCalendar(this,
				dateTimePickerCore);

            _Calendar.Owner = this.FindForm(); 
			_Calendar.ShowCalendar(PointToScreen(new Point(0, this.Height)));
		}

        /// <summary>
        /// Returns false to keep focus here. Checks run only on a visible form that is not
        /// disposing, and compare date parts only, so any time on the maximum day passes.
        /// </summary>
        private bool checkForDateInPeriod()
        {
            Form frm = this.FindForm();
            if ((frm != null) && (frm.Visible) && (!frm.Disposing))
            {
                if ((dateTimePickerCore.Date < MinValue.Date) && (isCheckForOtherDate) && ( str_CheckForOtherDate != null))
                {
                    // In this branch OK means stay and fix the date, while Cancel accepts the date
                    // without showing the fiscal-year warning.
                    DialogResult dr = System.Windows.Forms.MessageBox.Show(str_CheckForOtherDate.Text, TzLocalization.CreateText(520040,"Warning"), System.Windows.Forms.MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);
                    if (dr == DialogResult.OK)
                        return false;

                }
                else if ((dateTimePickerCore.Date > MaxValue.Date) || (dateTimePickerCore.Date < MinValue.Date))
                {
                    // Here the meaning flips: OK accepts the out-of-range date and Cancel keeps
                    // focus.
                    DialogResult dr = System.Windows.Forms.MessageBox.Show(TzLocalization.CreateText(520041, "Date is beyond Fiscal Year"), TzLocalization.CreateText(520040, "Warning"), System.Windows.Forms.MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);
                    if (dr != DialogResult.OK)
                        return false;
                }
                    
            }
            return true;
        }
        protected override void OnLeave(EventArgs e)
        {
            // When the check fails, base.OnLeave is never reached, so the Leave event is not
            // raised and the flag stays as it is.
            if ((!checkedFromTabKey) && (!checkForDateInPeriod()))
            {
                this.Focus();
                return;
            }
            checkedFromTabKey = false;
            dateTimePickerCore.SelectedPart = DateTimePickerCore.TzSelectedPart.None;
            this.OnLostFocus(null);
            base.OnLeave(e);
        }
		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
			if( keyData == Keys.Tab )
			{
                // Returning true consumes Tab, so focus does not move when the user rejects the
                // date.
                if (!checkForDateInPeriod())
                    return true;
                checkedFromTabKey = true;
			}
			else if( keyData == Keys.F5 )
			{
				ShowCalendar();
				// Returning false lets F5 continue through normal key processing after the
				// calendar opens.
				return false;
			}

			return base.ProcessCmdKey (ref msg, keyData);
		}

		protected override void OnEnter(EventArgs e)
		{
			// Entering always starts editing at the day part of the date.
			dateTimePickerCore.SelectedPart = DateTimePickerCore.TzSelectedPart.Day;
			dateTimePickerCore.Focus();
			base.OnEnter(e);
		}

		protected override void OnResize(EventArgs e)
		{
            Rectangle rect = ClientRectangle;
            rect.Inflate(new Size(-m_borderSize.Width, -m_borderSize.Height));

            // Example, assuming a scroll bar width of 17: a 129x20 client is inset to 127x18 at
            // (1,1), the core gets 127-17-1 = 109 wide, and the button goes to x = 1+109+2 = 112,
            // y = 2, size 15x16.
            int iPickerCoreWidth = rect.Width - SystemInformation.VerticalScrollBarWidth - 1;
			dateTimePickerCore.Location = rect.Location;
            dateTimePickerCore.Size = new Size(iPickerCoreWidth, rect.Height);

            Size btnSize = new Size(SystemInformation.VerticalScrollBarWidth - 2, rect.Height - 2);

            buttonCalendar.Location = new Point(rect.Location.X + iPickerCoreWidth + 2, m_borderSize.Height + 1);
            buttonCalendar.Size = btnSize ;

			base.OnResize (e);
		}
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);           
            Pen p = m_borderPen;
            
            if (m_bReadOnly)
            {
                p = m_borderPenReadOnly;
            }

            e.Graphics.DrawRectangle(p, 0, 0, this.ClientRectangle.Width - 1, this.ClientRectangle.Height - 1);
            // Draws the divider between core and button; in the resize example it lands at x =
            // 109+1 = 110.
            e.Graphics.DrawLine(p, dateTimePickerCore.Width + m_borderSize.Width, 0,
                dateTimePickerCore.Width + m_borderSize.Width, this.ClientRectangle.Height - 1);
        }

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if ( components != null )
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Passes the colour down to the core, so the joker form's red ForeColor for an unparsable
		/// joker shows in the displayed date.
		/// </summary>
		protected override void OnForeColorChanged(EventArgs e)
		{
			base.OnForeColorChanged (e);
			dateTimePickerCore.ForeColor = this.ForeColor;
		}

		private void buttonCalendar_Click(object sender, EventArgs e)
		{
			// The control takes focus before the calendar opens so it is the active control while
			// the calendar is shown.
			if (!this.Focused)
			{
				this.Focus();
			}
			ShowCalendar();
		}

		private void dateTimePickerCore_ValueChanged(object sender, EventArgs e)
		{
			// Re-raised with this control as sender, so handlers never see the inner core.
			if( ValueChanged != null ) ValueChanged( this, e );
		}

		private void dateTimePickerCore_TempValueChanged(object sender, EventArgs e)
		{
			if( TempValueChanged != null ) TempValueChanged( this, e );
		}

		#region 컴포넌트 디자이너에서 생성한 코드
		/// <summary> 
		/// 디자이너 지원에 필요한 메서드입니다.
		/// 이 메서드의 내용을 코드 편집기로 수정하지 마십시오.
		/// </summary>
		private void InitializeComponent()
		{
		}
		#endregion
	}
}
