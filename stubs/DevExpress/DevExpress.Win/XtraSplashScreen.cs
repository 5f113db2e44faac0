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

namespace DevExpress.XtraSplashScreen
{
    /// <summary>Shows a wait form (a WaitForm of the given type) over a parent while work runs.</summary>
    public class SplashScreenManager : System.ComponentModel.Component
    {
        private readonly Control _parent;
        private readonly System.Type _waitFormType;
        private XtraWaitForm.WaitForm _form;

        public SplashScreenManager() { }

        public SplashScreenManager(Control parent, System.Type waitFormType, bool useFadeIn, bool useFadeOut)
        {
            _parent = parent;
            _waitFormType = waitFormType;
        }

        public SplashScreenManager(Control parent, System.Type waitFormType, bool useFadeIn, bool useFadeOut, bool throwExceptionIfAlreadyOpened)
            : this(parent, waitFormType, useFadeIn, useFadeOut) { }

        /// <summary>The palette the splash forms are drawn with.</summary>
        public static string PaletteName { get; set; }

        /// <summary>Skins are not drawn by the stand-in; the assembly is accepted.</summary>
        public static void RegisterUserSkins(System.Reflection.Assembly assembly) { }

        public bool IsSplashFormVisible => _form != null && _form.Visible;

        public void ShowWaitForm()
        {
            if (_form != null) return;
            _form = _waitFormType != null ? (XtraWaitForm.WaitForm)System.Activator.CreateInstance(_waitFormType) : new XtraWaitForm.WaitForm();
            if (_parent?.FindForm() is Form owner && owner.Visible) _form.Show(owner); else _form.Show();
        }

        public void CloseWaitForm()
        {
            _form?.Close();
            _form?.Dispose();
            _form = null;
        }

        public void SetWaitFormCaption(string caption) => _form?.SetCaption(caption);

        public void SetWaitFormDescription(string description) => _form?.SetDescription(description);

        protected override void Dispose(bool disposing)
        {
            if (disposing) CloseWaitForm();
            base.Dispose(disposing);
        }
    }
}
