/*
 * Shows a fixed-size dialog for a command the client manager reports as locked, with the command
 * name, the lock details, a running duration and a marquee progress bar. LockInfo can be set from
 * any thread; the setter marshals the label update onto the UI thread. While the form is visible,
 * a one-second timer refreshes the duration and the manager is told through AllowHandle, and
 * hiding reverses both with DeniedHandle. Cancel first asks the manager to abort any processing
 * and only then hides and closes the form.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using PelvaTor;
using PelriDor;
using IxtaVik;

namespace DradaVel
 {
    /// <summary>
    /// 
    /// </summary>
    public class TzFormLockedCommand : TzForm
    {
        /// <summary>
        /// Supplied only by the public constructor; OnVisibleChanged and the Cancel handler
        /// dereference it, so it must be non-null before the form is shown.
        /// </summary>
        private TzBaseClientManager manager;

        /// <summary>
        /// Source of the title, the info text and the start time that the duration is measured
        /// from; null until LockInfo is set.
        /// </summary>
        private CmdLockInfo         info;

        private IContainer          components;

        private TzButton            btn_Cancel;

        private TzLabel             lbl_Info;

        private LabelProgressBar    progressBar;

        private System.Windows.Forms.Timer  timer;

        private System.Windows.Forms.Panel  panel1;

        private System.Windows.Forms.Label  lbl_Duration;

        private System.Windows.Forms.Panel  panel2;
        /// <summary>
        /// 
        /// </summary>
        [DesignerSerializationVisibility (DesignerSerializationVisibility.Hidden)]
        public CmdLockInfo  LockInfo
            {
            get { return this.info; }
            set
                {
                this.info       = value;

                // InvokeRequired is true only on a thread other than the one that owns the handle;
                // BeginInvoke queues UpdateInfo asynchronously on the UI thread, so the setter
                // returns before the label changes.
                if (InvokeRequired)
                    {
                    BeginInvoke (new NullEventHandler (this.UpdateInfo));
                    }
                else
                    {
                    this.UpdateInfo ();
                    }
                }
            }
        /// <summary>
        /// 
        /// </summary>
        protected TzFormLockedCommand()
            : base ()
            {
            }
        /// <summary>
        /// 
        /// </summary>
        /// <param name="manager"></param>
        public TzFormLockedCommand (TzBaseClientManager manager)
            : this ()
            {
            this.manager    = manager;
            }
        protected override void InitForm ()
            {
            base.InitForm ();

            InitializeComponent ();
            // Runs after InitializeComponent so these values replace the designer's None and 39.
            this.progressBar.DisplayStyle   = ProgressBarDisplayText.TextAndPercentage;
            this.progressBar.Value          = 50;
            }
        protected override void Localization ()
            {
            base.Localization();
            this.btn_Cancel.TextID      = TzLocStrings.BTN_CANCEL;

            // The text is set here rather than in the designer so it follows the current
            // localization.
            this.progressBar.CustomText = TzLocalization.CreateText (510172, "Waiting to complete...");
            }

        protected override void OnVisibleChanged (EventArgs e)
            {
            base.OnVisibleChanged (e);

            // Start and stop are kept in pairs with the visibility change, so the timer runs and
            // the manager registration holds only while the dialog is on screen.
            if (base.Visible)
                {
                this.progressBar.StartTimer();
                this.timer.Start ();

                manager.AllowHandle (this);
                }
            else
                {
                this.progressBar.StopTimer();
                this.timer.Stop ();
                manager.DeniedHandle (this);
                }
            }
        private void    UpdateInfo ()
            {
            // Both guards are needed because LockInfo may be set before the controls exist, or
            // with null.
            if (lbl_Info is not null && info is not null)
                {
                this.Text       = TzLocalization.GetEnumText (info.lockedCMD);
                // The localized command name from the title is formatted into the message, and the
                // text of info is appended after it.
                this.lbl_Info.Text  = TzLocalization.CreateText (510173, "The command '{0}' is locked{x}", this.Text) + info.ToString();
                }
            }
        private void btn_Cancel_Click (object sender, EventArgs e)
            {
            // When the manager is processing, a failed Abort returns early and leaves the dialog
            // open and visible.
            if (manager.IsProcessing == true)
                {
                if (!manager.Abort (this))
                    {
                    return;
                    }
                }

            // Hiding first raises OnVisibleChanged, which stops the timers and calls DeniedHandle
            // before CloseForm runs.
            base.Hide ();

            this.CloseForm (true);
            }
        private void timer_Tick (object sender, EventArgs e)
            {
            if (lbl_Duration is not null && info is not null)
                {
                // Adding the elapsed TimeSpan to default(DateTime) gives a time of day on day one,
                // so formatting shows only hours, minutes and seconds; for example, 1 h 2 min 5 s
                // gives "01:02:05", and 25 h 0 min gives "01:00:00" because whole days are not
                // shown.
                string  duration = (default(DateTime) + (DateTime.Now - info.Time)).ToString ("HH:mm:ss");

                this.lbl_Duration.Text  = TzLocalization.CreateText (510174, "Duration: {0}", duration);
                }
            }
        /// <summary>
        /// 
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose (bool disposing)
            {
            if (disposing && (this.components is not null))
                {
                this.components.Dispose ();
                }

            base.Dispose (disposing);
            }
        /// <summary>
        /// 
        /// </summary>
        private void InitializeComponent ()
            {
            this.components     = new System.ComponentModel.Container();
            this.btn_Cancel     = new TzButton();
            this.lbl_Info       = new TzLabel();
            this.progressBar    = new LabelProgressBar();
            this.timer          = new System.Windows.Forms.Timer(this.components);
            this.panel1 = new System.Windows.Forms.Panel();
            this.lbl_Duration = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // btn_Cancel
            // 
            this.btn_Cancel.BackColor = System.Drawing.SystemColors.Control;
            this.btn_Cancel.Dock = System.Windows.Forms.DockStyle.Right;
            this.btn_Cancel.Location = new System.Drawing.Point(290, 4);
            this.btn_Cancel.Name = "btn_Cancel";
            this.btn_Cancel.Size = new System.Drawing.Size(90, 24);
            this.btn_Cancel.TabIndex = 0;
            this.btn_Cancel.Text = "Cancel";
            this.btn_Cancel.TextID = 0;
            this.btn_Cancel.TooltipText = "";
            this.btn_Cancel.UseVisualStyleBackColor = false;
            this.btn_Cancel.Click += new System.EventHandler(this.btn_Cancel_Click);
            // 
            // lbl_Info
            // 
            this.lbl_Info.AutoEllipsis = true;
            this.lbl_Info.AutoSize = true;
            this.lbl_Info.Dock = System.Windows.Forms.DockStyle.Top;
            this.lbl_Info.Location = new System.Drawing.Point(4, 4);
            this.lbl_Info.Name = "lbl_Info";
            this.lbl_Info.Size = new System.Drawing.Size(0, 13);
            this.lbl_Info.TabIndex = 2;
            this.lbl_Info.TextID = 0;
            this.lbl_Info.TooltipText = "";
            // 
            // progressBar
            // 
            this.progressBar.CustomText = null;
            this.progressBar.DisplayStyle = IxtaVik.ProgressBarDisplayText.None;
            this.progressBar.Dock = System.Windows.Forms.DockStyle.Fill;
            this.progressBar.Location = new System.Drawing.Point(4, 4);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(286, 24);
            this.progressBar.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            this.progressBar.TabIndex = 3;
            this.progressBar.Value = 39;
            // 
            // timer
            // 
            this.timer.Interval = 1000;
            // Ticks every 1000 ms while the form is visible, so the duration label moves in
            // one-second steps.
            this.timer.Tick += new System.EventHandler(this.timer_Tick);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.lbl_Duration);
            this.panel1.Controls.Add(this.lbl_Info);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Padding = new System.Windows.Forms.Padding(4);
            this.panel1.Size = new System.Drawing.Size(384, 121);
            this.panel1.TabIndex = 4;
            // 
            // lbl_Duration
            // 
            this.lbl_Duration.AutoSize = true;
            this.lbl_Duration.Dock = System.Windows.Forms.DockStyle.Top;
            this.lbl_Duration.Location = new System.Drawing.Point(4, 17);
            this.lbl_Duration.Name = "lbl_Duration";
            this.lbl_Duration.Size = new System.Drawing.Size(0, 13);
            this.lbl_Duration.TabIndex = 3;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.progressBar);
            this.panel2.Controls.Add(this.btn_Cancel);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel2.Location = new System.Drawing.Point(0, 89);
            this.panel2.Name = "panel2";
            this.panel2.Padding = new System.Windows.Forms.Padding(4);
            this.panel2.Size = new System.Drawing.Size(384, 32);
            this.panel2.TabIndex = 5;
            // 
            // TzFormLockedCommand
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(384, 121);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            // Equal maximum and minimum sizes fix the window at 400 × 160, together with the
            // FixedDialog border.
            this.MaximumSize = new System.Drawing.Size(400, 160);
            this.MinimumSize = new System.Drawing.Size(400, 160);
            this.Name = "TzFormLockedCommand";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Locked command information";
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);
            }
        }
    }
