/*
 * A small semi-transparent status window that shows a caption and a text and is hidden rather than
 * closed, so one instance can be reused. Hide() delays hiding by the timer's one-second interval,
 * and the ID value decides whether that delayed hide still applies.
 */
using System;
using System.ComponentModel;
using System.Threading;
using System.Windows.Forms;
using PelriDor;

namespace IxtaVik
{
    public partial class TzFormMessage : TzForm
    {
        int id = 0;
        int hideId = 0;
        System.Windows.Forms.Timer hideTimer;
        private System.ComponentModel.IContainer components;
        TzLabel lbl_Text;

        public TzFormMessage()
            : base()
        {
            InitializeComponent();
            IsGenerateCloseEvent = false;
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string Caption
        {
            get => Text;
            set => Text = value;
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string Message
        {
            get => lbl_Text.Text;
            set => lbl_Text.Text = value;
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int ID
        {
            get => id;
            set => id = value;
        }
        public void Hide()
        {
            Owner = null;
            // Records the current ID. If ID changes before the tick, e.g. Hide at 5 and then ID
            // set to 6, the tick sees 6 ≠ 5 and the window stays.
            hideId = id;
            hideTimer.Start();
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            // Close requests are cancelled and the window is only hidden, so it survives for
            // reuse.
            e.Cancel = true;
            base.OnClosing(e);
            base.Hide();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lbl_Text = new PelriDor.TzLabel();
            this.hideTimer = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // lbl_Text
            // 
            this.lbl_Text.AutoEllipsis = true;
            this.lbl_Text.Location = new System.Drawing.Point(12, 9);
            this.lbl_Text.Name = "lbl_Text";
            this.lbl_Text.Size = new System.Drawing.Size(268, 85);
            this.lbl_Text.TabIndex = 0;
            this.lbl_Text.Text = "Wait";
            this.lbl_Text.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lbl_Text.TextID = 0;
            this.lbl_Text.TooltipText = "";
            // 
            // hideTimer
            // 
            this.hideTimer.Interval = 1000;
            this.hideTimer.Tick += new System.EventHandler(this.hideTimer_Tick);
            // 
            // TzFormMessage
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(292, 103);
            this.Controls.Add(this.lbl_Text);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TzFormMessage";
            this.Opacity = 0.85D;
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Message";
            this.ResumeLayout(false);
        }

        private void hideTimer_Tick(object sender, EventArgs e)
        {
            hideTimer.Stop();
            if (id == hideId)
            {
                base.Hide();
            }
        }
    }
}
