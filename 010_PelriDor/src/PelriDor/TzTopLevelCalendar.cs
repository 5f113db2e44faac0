/*
 * A popup form for a date picker that holds one month calendar and sizes itself to fit it.
 * ShowCalendar copies the picker's range into the calendar, clamps the current date into that
 * range, places the form on screen and shows it owned by the picker. DeactivateCalendar closes the
 * form and, unless Escape was pressed, writes the selected date back to the picker core. It is
 * reached by Escape, Enter, a quick second click in the calendar body, or by losing activation.
 * The lockDeactivate locker keeps the deactivation that Close itself causes from starting a second
 * close.
 */
using System;
using System.Windows.Forms;
using IxtaVik;

namespace PelriDor
{
    public class TzTopLevelCalendar : Form
    {
        TzDateTimePicker m_parent;
        DateTimePickerCore m_dateTimePickerCore;
        TzMonthCalendar monthCalendar;
        /// <summary>
        /// Tick count of the previous left click in the calendar body, compared with the next click
        /// to detect a double click.
        /// </summary>
        long m_lastClickTime;
        readonly TzEventLocker lockDeactivate = new TzEventLocker(true, null);


        public TzTopLevelCalendar(TzDateTimePicker picker, DateTimePickerCore pickerCore)
        {
            m_parent = picker;
            m_dateTimePickerCore = pickerCore;
            monthCalendar = new TzMonthCalendar();
            SuspendLayout();
            monthCalendar.Location = new System.Drawing.Point(0, 0);
            monthCalendar.Name = "monthCalendar";
            monthCalendar.TabIndex = 0;
            monthCalendar.KeyDown += new KeyEventHandler(monthCalendar_KeyDown);
            monthCalendar.MouseDown += new MouseEventHandler(monthCalendar_MouseDown);
            monthCalendar.MaxSelectionCount = 1;
            monthCalendar.SizeChanged += new EventHandler(monthCalendar_SizeChanged);

            ControlBox = false;
            FormBorderStyle = FormBorderStyle.FixedSingle;
            StartPosition = FormStartPosition.Manual;
            // The two extra pixels leave room for the fixed single border. Equal minimum and
            // maximum sizes stop the user from resizing the form.
            MinimumSize = new System.Drawing.Size(monthCalendar.Width + 2, monthCalendar.Height + 2);
            MaximumSize = new System.Drawing.Size(monthCalendar.Width + 2, monthCalendar.Height + 2);
            Size = new System.Drawing.Size(monthCalendar.Width + 2, monthCalendar.Height + 2);
            Controls.Add(monthCalendar);

            MinimizeBox = false;
            Name = "TopLevelCalendar";
            ShowInTaskbar = false;
            
            ResumeLayout(false);
        }

        /// <summary>
        /// Keeps the form locked to the calendar's size whenever the calendar resizes.
        /// </summary>
        private void monthCalendar_SizeChanged(object? sender, EventArgs e)
        {
            MinimumSize = new System.Drawing.Size(monthCalendar.Width + 2, monthCalendar.Height + 2);
            MaximumSize = new System.Drawing.Size(monthCalendar.Width + 2, monthCalendar.Height + 2);
            Size = new System.Drawing.Size(monthCalendar.Width + 2, monthCalendar.Height + 2);
        }

        private void TzTopLevelCalendar_SizeChanged(object? sender, EventArgs e)
        {
            MinimumSize = new System.Drawing.Size(monthCalendar.Width, monthCalendar.Height);
            MaximumSize = new System.Drawing.Size(monthCalendar.Width, monthCalendar.Height);
            Size = new System.Drawing.Size(monthCalendar.Width, monthCalendar.Height);
        }

        public void ShowCalendar(System.Drawing.Point pt)
        {
            Width = monthCalendar.Width;
            Height = monthCalendar.Height;

            // Order matters because MonthCalendar rejects a MinDate later than its MaxDate, and
            // the reverse. When the range moves down, MinDate is set first; otherwise MaxDate is
            // set first.
            if (m_parent.MinValue < monthCalendar.MinDate)
            {
                monthCalendar.MinDate = m_parent.MinValue;
                monthCalendar.MaxDate = m_parent.MaxValue;
            }
            else
            {
                monthCalendar.MaxDate = m_parent.MaxValue;
                monthCalendar.MinDate = m_parent.MinValue;
            }


            // An out-of-range picker date is shown as the nearest bound, so a date before MinDate
            // selects MinDate.
            System.DateTime value = m_dateTimePickerCore.Date;
            if (value < monthCalendar.MinDate) 
                value = monthCalendar.MinDate;
            if (value > monthCalendar.MaxDate)
                value = monthCalendar.MaxDate;
            monthCalendar.SelectionStart = value;

            // Pulls the popup left so it fits the working area. With width 1920, pt.X 1800 and a
            // calendar 230 wide, X becomes 1690.
            if (System.Windows.Forms.SystemInformation.WorkingArea.Width < pt.X + monthCalendar.Width)
            {
                pt.X = System.Windows.Forms.SystemInformation.WorkingArea.Width - monthCalendar.Width;
            }
            // If the bottom would overflow, the popup opens above the picker instead. With pt.Y
            // 900, calendar height 160 and core height 20, Y becomes 720.
            if (System.Windows.Forms.SystemInformation.WorkingArea.Height < pt.Y + monthCalendar.Height)
            {
                pt.Y = pt.Y -= (monthCalendar.Height + m_dateTimePickerCore.Height);
            }
            if (pt.Y < 0)
            {
                pt.Y = 0;
            }
            if (pt.X < 0)
            {
                pt.X = 0;
            }

            Location = pt;
            Show(m_parent);
        }

        protected override void OnDeactivate(EventArgs e)
        {
            base.OnDeactivate(e);

            if (lockDeactivate.Unlocked)
            {
                // The close is queued on the UI synchronization context, so it runs after the
                // deactivate event has finished. IsDisposed is checked because the form may
                // already be gone by then.
                System.Threading.Tasks.Task task = System.Threading.Tasks.Task.Factory.StartNew(() =>
                {
                    if (!IsDisposed)
                    {
                        DeactivateCalendar(false);
                    }
                }, System.Threading.CancellationToken.None, System.Threading.Tasks.TaskCreationOptions.None, System.Threading.Tasks.TaskScheduler.FromCurrentSynchronizationContext()
                );
            }
        }

        public void DeactivateCalendar(bool escapeClicked)
        {
            // Locks before Close, so the deactivation that Close raises does not queue another
            // close.
            lockDeactivate.Lock();
            Close();

            if (!escapeClicked)
            {
                m_dateTimePickerCore.Date = monthCalendar.SelectionStart;
                m_dateTimePickerCore.Reset();
            }
            m_dateTimePickerCore.Focus();
        }

        void monthCalendar_KeyDown(object? sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.Escape)
            {
                DeactivateCalendar(true);
                return;
            }
            if (e.KeyData == Keys.Return)
            {
                DeactivateCalendar(false);
                return;
            }
        }

        void monthCalendar_MouseDown(object? sender, MouseEventArgs e)
        {
            // Only left clicks more than 35 pixels below the calendar's top edge count toward a
            // double click.
            if (e.Button == MouseButtons.Left)
            {
                if (e.Y > 35)
                {
                    long now = System.Environment.TickCount64;
                    long delta = now - m_lastClickTime;
                    m_lastClickTime = now;

                    // The window is the system double-click time minus 150 ms, with a floor of 100
                    // ms. A setting of 500 gives 350, and a setting of 200 gives 100.
                    int doubleClickMilliSeconds = System.Windows.Forms.SystemInformation.DoubleClickTime - 150;
                    if (doubleClickMilliSeconds < 100)
                        doubleClickMilliSeconds = 100;
                    if (delta <= doubleClickMilliSeconds)
                    {
                        DeactivateCalendar(false);
                        return;
                    }
                }
            }
        }
    }
}
