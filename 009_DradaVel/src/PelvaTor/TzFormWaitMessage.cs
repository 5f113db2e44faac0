using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using PelriDor;

namespace PelvaTor
{
    /// <summary>The buttons or the animation a wait window shows.</summary>
    public enum TzWaitOptionsEnum
    {
        None,
        WithCancel,
        WithOK,
        ShowAnimation
    }

    /// <summary>What a wait window is waiting for; hiding it names the same wait.</summary>
    public enum TzWaitEnum
    {
        None,
        PleaseWaitPortableInstance
    }

    /// <summary>
    /// A small window that tells the user to wait while a long step runs; Hide(id) closes it only
    /// for the wait it was shown for.
    /// </summary>
    public class TzFormWaitMessage : TzForm
    {
        private readonly Label lbl_Message = new Label();
        private readonly ProgressBar progress = new ProgressBar();
        private readonly Button btn_Close = new Button();
        private TzWaitOptionsEnum waitOptions;

        public TzFormWaitMessage() : base(false, true)
        {
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            ControlBox = false;
            ShowInTaskbar = false;
            ClientSize = new Size(320, 110);
            lbl_Message.SetBounds(12, 12, 296, 40);
            progress.SetBounds(12, 58, 296, 16);
            progress.Style = ProgressBarStyle.Marquee;
            btn_Close.SetBounds(233, 80, 75, 23);
            btn_Close.Click += (sender, args) => Hide();
            Controls.AddRange(new Control[] { lbl_Message, progress, btn_Close });
            WaitOptions = TzWaitOptionsEnum.None;
            InitForm();
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string Caption { get { return Text; } set { Text = value; } }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string Message { get { return lbl_Message.Text; } set { lbl_Message.Text = value; } }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public TzWaitEnum ID { get; set; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public TzWaitOptionsEnum WaitOptions
        {
            get { return waitOptions; }
            set
            {
                waitOptions = value;
                progress.Visible = value == TzWaitOptionsEnum.ShowAnimation;
                btn_Close.Visible = value == TzWaitOptionsEnum.WithCancel || value == TzWaitOptionsEnum.WithOK;
                btn_Close.Text = value == TzWaitOptionsEnum.WithOK ? "OK" : "Cancel";
            }
        }

        /// <summary>Hides the window when it waits for id.</summary>
        public void Hide(TzWaitEnum id)
        {
            if (id == ID)
                Hide();
        }
    }
}
