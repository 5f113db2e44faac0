/*
 * A progress window with a marquee bar, a wrapping message label and a Stop button. Setting
 * Message stores the text and pushes it to the label on the form's own thread. The label's size
 * changes then drive ResizeForm, which refits the form's height around the text. Stop raises
 * Stoped and then closes the form.
 */
namespace DradaVel
{
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;
	using System.Runtime.InteropServices;

	using IxtaVik;
	using PelriDor;
	using DradaVel.Properties;

	[ComVisible(false)]
	public class InfoForm : TzForm
	{
		/// <summary>
		/// Auto-sized, so it grows in height when Message text wraps, and each size change triggers
		/// ResizeForm.
		/// </summary>
		Label label;
		StatusStrip status;
		Panel panel;

        public event NullEventHandler Stoped;
		string msg;
		/// <summary>
		/// ResizeForm locks this while it runs, so label size changes caused by its own layout do
		/// not re-enter it.
		/// </summary>
		TzEventLocker lockResize = new TzEventLocker(true, null);

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string Message
		{
			set
			{
				msg = value;
				UpdateInfo();
				// Like UpdateInfo, focus goes through the form's own thread.
				if (InvokeRequired)
				{
					Invoke(new Func<bool>(Focus));
				}
				else
				{
					Focus();
				}
			}
		}

		public InfoForm()
		{
			msg = string.Empty;

			SuspendLayout();

			base.IsGenerateCloseEvent = false;

			this.Padding = new Padding(4);

			FormBorderStyle = FormBorderStyle.FixedToolWindow;
			MaximizeBox = false;
			MinimizeBox = false;
			Size = new Size(480, 144);
			StartPosition = FormStartPosition.CenterScreen;

			panel = new Panel();
			panel.Location = Point.Empty;
			panel.Size = new Size(ClientSize.Width, 32);
			panel.Dock = DockStyle.Top;
			panel.BorderStyle = BorderStyle.Fixed3D;
			panel.Padding = new Padding(8);

			label = new Label();
			label.AutoSize = true;
			label.Location = Point.Empty;
			// Capping the width at the panel's width makes long text wrap instead of widening the
			// label; its height can grow up to 400.
			label.MaximumSize = new Size(panel.Width, 400);
			label.MinimumSize = new Size(0, 20);
			label.Size = panel.Size;
			label.TextAlign = ContentAlignment.TopCenter;
			label.SizeChanged += new EventHandler(label_SizeChanged);

			ToolStripProgressBar pbStyle = new ToolStripProgressBar { Style = ProgressBarStyle.Marquee, MarqueeAnimationSpeed = 50, Width = 200 };
			// Spring makes this empty label absorb the strip's spare width between the progress
			// bar and the Stop button.
			ToolStripStatusLabel lblStyle = new ToolStripStatusLabel { Spring = true };

			ToolStripButton btnStop = new ToolStripButton { DisplayStyle = ToolStripItemDisplayStyle.ImageAndText, Image = Properties.Resources.Stop.ToBitmap(), Text = "Stop", TextAlign = ContentAlignment.MiddleRight, Alignment = ToolStripItemAlignment.Left };
			btnStop.Click += new EventHandler(btn_Click);

			status = new StatusStrip();
			status.Location = new Point(0, label.Bottom + 1);
			status.Size = new Size(ClientSize.Width, status.Height);
			status.Dock = DockStyle.Bottom;
			status.Items.Add(pbStyle);
			status.Items.Add(lblStyle);
			status.Items.Add(btnStop);

			panel.Controls.Add(label);

			Controls.Add(status);
			Controls.Add(panel);

			base.ResumeLayout(true);
		}

		void ResizeForm()
		{
			lockResize.Lock();
			
			SuspendLayout();

			// The extra 40 pixels leave 20 around the label; for example, a label 20 high gives a
			// panel 60 high, and Top becomes 40 / 2 - 1 = 19.
			panel.Height = label.Height + 40;

			int dWidth = (panel.Width - label.Width);
			int dHeight = (panel.Height - label.Height);

			label.Left = (dWidth / 2) - 1;
			label.Top = (dHeight / 2) - 1;

			// Height minus ClientSize.Height is the frame and title bar, so the whole form fits
			// the panel, the strip and 4 extra pixels.
			int height = panel.Height + status.Height + Height - ClientSize.Height + 4;

			// Setting the same value as minimum, maximum and current size pins the form to the new
			// height and keeps the current width.
			MaximumSize = new Size(Width, height);
			MinimumSize = new Size(Width, height);
			Size = new Size(Width, height);

			ResumeLayout(true);

			lockResize.Unlock();
		}

		void UpdateInfo()
		{
			if (isDisposed) return;

			if (InvokeRequired)
			{
				// Invoke blocks the calling thread until the UI thread has set the text.
				Invoke(new NullEventHandler(UpdateInfo));
				return;
			}

			if ((label != null) && !label.IsDisposed)
			{
				label.Text = msg;
			}

			// Pumps pending messages so the new text paints even while the caller keeps the UI
			// thread busy.
			Application.DoEvents();
		}

		void btn_Click(object sender, EventArgs e)
		{
			// Listeners run before Close, while the form still exists.
			Stoped?.Invoke();
			Close();
		}

		void label_SizeChanged(object sender, EventArgs e)
		{
			if (lockResize.Unlocked)
			{
				ResizeForm();
			}
		}
	}
}
