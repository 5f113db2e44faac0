// Stand-in for DevExpress's wait forms (DevExpress.XtraWaitForm: WaitForm, ProgressPanel), which the splash
// screen manager shows: only what the desktop parts call. A wait form is a small borderless form with a
// marquee bar, a caption and a description.
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace DevExpress.XtraWaitForm
{
    public enum ShowFormOnTopMode { Default, AboveParent, AboveAll, ObsoleteAboveParent }

    /// <summary>A caption in bold above a description, beside a running marquee bar.</summary>
    public class ProgressPanel : Panel
    {
        private readonly Label _caption = new Label { AutoSize = true, Font = new Font(Control.DefaultFont, FontStyle.Bold), Location = new Point(12, 10) };
        private readonly Label _description = new Label { AutoSize = true, Location = new Point(12, 32) };
        private readonly ProgressBar _bar = new ProgressBar { Style = ProgressBarStyle.Marquee, Location = new Point(12, 56), Size = new Size(220, 14) };

        public ProgressPanel()
        {
            Controls.Add(_caption);
            Controls.Add(_description);
            Controls.Add(_bar);
        }

        public string Caption { get => _caption.Text; set => _caption.Text = value; }
        public string Description { get => _description.Text; set => _description.Text = value; }
    }

    public class WaitForm : XtraForm
    {
        public WaitForm()
        {
            FormBorderStyle = FormBorderStyle.FixedSingle;
            ControlBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
        }

        public ShowFormOnTopMode ShowOnTopMode
        {
            get => TopMost ? ShowFormOnTopMode.AboveAll : ShowFormOnTopMode.Default;
            set => TopMost = value != ShowFormOnTopMode.Default;
        }

        public virtual void SetCaption(string caption) { }

        public virtual void SetDescription(string description) { }
    }
}
