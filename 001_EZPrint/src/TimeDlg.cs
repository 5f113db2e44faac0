using System;
using System.Windows.Forms;

namespace EZPrint
{
    public partial class TimeDlg : Form
    {
        public string _timeStr;
        public short _hour, _minute;

        /// <summary>
        /// constructor - the parameters are the time to show and the title to bring up.
        /// </summary>
        public TimeDlg(string TimeStr, string Title)
        {
            // The mask "00:00" fixes the colon at index 2, which the Ok check relies on.
            InitializeComponent();
            this.Text = Title;
            this.TimeMTB.Text = TimeStr;
        }

        /// <summary>
        /// Click event of Ok Button.
        /// </summary>
        private void OkBN_Click(object sender, EventArgs e)
        {
            _timeStr = TimeMTB.Text;
            // Leave without closing when the text is not two digits, a colon, then two digits; the
            // dialog stays open so the user can correct it.
            if (_timeStr.Length < 5 || _timeStr[2] != ':' || !Char.IsNumber(_timeStr[0]) || !Char.IsNumber(_timeStr[1]) || !Char.IsNumber(_timeStr[3]) || !Char.IsNumber(_timeStr[4]))
                return;
            
            _hour = Int16.Parse(_timeStr.Substring(0, 2));
            _minute = Int16.Parse(_timeStr.Substring(3, 2));
            // Hours run 0 to 23 and minutes 0 to 59, so "24:00" or "12:60" keeps the dialog open.
            if (_hour < 0 || _hour > 23 || _minute < 0 || _minute > 59)
                return;
            
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// Click event of Cancel Button.
        /// </summary>
        private void CancelBN_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }
    }
}
