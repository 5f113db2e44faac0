/*
 * A reusable message or wait window with no buttons, an OK button or a Cancel button. Closing it
 * only hides it, so one instance can be shown again with new text. Hide(id) hides it after a
 * one-second delay, and only if ID still matches by then. Cancel raises the static Cancelled
 * event, whose handlers can keep the window open.
 */
namespace DradaVel
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.Runtime.InteropServices;

	using IxtaVik;
	using PelriDor;

	[ComVisible(false)]
	public class TzFormMessageEventArgs : EventArgs
	{
		public readonly string id;
		/// <summary>
		/// Starts true, so Cancel hides the window unless a handler clears it.
		/// </summary>
		public bool cancel = true;

		public TzFormMessageEventArgs(string id)
		{
			this.id = id;
		}
	}

	[ComVisible(false)]
	public class TzFormMessage : TzForm
	{
		/// <summary>
		/// Static, so one subscriber receives Cancel clicks from every instance, with the form as
		/// sender.
		/// </summary>
		public static event TzFormMessageEventHandler Cancelled;

        public override bool IsConfigActive
        {
            get
            {
                return false;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public TzWaitOptionsEnum WaitOptions
		{
			get
			{
				return waitOptions;
			}

			set
			{
				waitOptions = value;

				switch(waitOptions)
				{
					case TzWaitOptionsEnum.None:
						btn_OK.Visible = false;
						btn_Cancel.Visible = false;

						// Equal size, minimum and maximum lock the height; the button variants add
						// the panel's vertical padding plus one button height.
						Size = MinimumSize = MaximumSize = new Size(300, 100);
						break;

					case TzWaitOptionsEnum.WithCancel:
						btn_OK.Visible = false;
						btn_Cancel.Visible = true;

						Size = MinimumSize = MaximumSize = new Size(300, 100 + panel.Padding.Vertical + btn_Cancel.Height);
						break;

					case TzWaitOptionsEnum.WithOK:
						btn_OK.Visible = true;
						btn_Cancel.Visible = false;

						Size = MinimumSize = MaximumSize = new Size(300, 100 + panel.Padding.Vertical + btn_Cancel.Height);
						break;
				}
			}
		}

		string id;
		TzButton btn_Cancel;
		Panel panel;
		string hideId;
		private TzButton btn_OK;

		TzWaitOptionsEnum waitOptions;
		private Timer hideTimer;
		private System.ComponentModel.IContainer components;
		private TzLabel lbl_Text;

		public TzFormMessage()
		{
			IsGenerateCloseEvent = false;
		}


		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string Caption
		{
			get
			{
				return Text;
			}
			set
			{
				Text = value;
			}
		}


		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string Message
		{
			get
			{
				return lbl_Text.Text;
			}
			set
			{
				lbl_Text.Text = value;
			}
		}



		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string ID
		{
			get
			{
				return id;
			}
			set
			{
				id = value;
			}
		}

		/// <summary>
		/// Defers hiding by hideTimer's 1000 ms. If ID changes before the tick, for example
		/// Hide("A") followed by ID = "B", the window stays visible.
		/// </summary>
		public void Hide(string id)
		{
			Owner = null;
			hideId = id;
			hideTimer.Enabled = true;
		}

		protected override void InitForm()
		{
			base.InitForm();

			InitializeComponent();

			// Runs after InitializeComponent, so the localized text IDs replace the designer's 0
			// values.
			btn_OK.TextID = TzLocStrings.BTN_OK;
			btn_Cancel.TextID = TzLocStrings.BTN_CANCEL;
		}

		protected virtual void OnCancelled(TzFormMessageEventArgs args)
		{
			if(Cancelled != null)
			{
				Cancelled(this, args);
			}
		}



		protected override void OnClosing(CancelEventArgs e)
		{
			// Cancelling before base runs keeps the form alive; it is only hidden and can be
			// reused.
			e.Cancel = true;
			base.OnClosing (e);
			Hide();
		}



		protected override void Dispose(bool disposing)
		{
			if(disposing)
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}

			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			lbl_Text = new PelriDor.TzLabel();
			hideTimer = new System.Windows.Forms.Timer(components);
			btn_Cancel = new PelriDor.TzButton();
			panel = new System.Windows.Forms.Panel();
			btn_OK = new PelriDor.TzButton();
			panel.SuspendLayout();
			SuspendLayout();
			// 
			// lbl_Text
			// 
			lbl_Text.AutoEllipsis = false;
			lbl_Text.Dock = System.Windows.Forms.DockStyle.Fill;
			lbl_Text.Location = new System.Drawing.Point(0, 0);
			lbl_Text.Name = "lbl_Text";
			lbl_Text.Size = new System.Drawing.Size(285, 65);
			lbl_Text.TabIndex = 0;
			lbl_Text.Text = "Wait";
			lbl_Text.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			lbl_Text.TextID = 0;
			lbl_Text.TooltipText = "";
			// 
			// hideTimer
			// 
			hideTimer.Interval = 1000;
			hideTimer.Tick += new System.EventHandler(hideTimer_Tick);
			// 
			// btn_Cancel
			// 
			btn_Cancel.BackColor = System.Drawing.SystemColors.Control;
			btn_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			btn_Cancel.Location = new System.Drawing.Point(107, 78);
			btn_Cancel.Name = "btn_Cancel";
			btn_Cancel.Size = new System.Drawing.Size(75, 23);
			btn_Cancel.TabIndex = 1;
			btn_Cancel.Text = "Cancel";
			btn_Cancel.TextID = 0;
			btn_Cancel.TooltipText = "";
			btn_Cancel.UseVisualStyleBackColor = true;
			btn_Cancel.Visible = false;
			btn_Cancel.Click += new System.EventHandler(btn_Cancel_Click);
			// 
			// panel
			// 
			panel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			panel.Controls.Add(lbl_Text);
			panel.Location = new System.Drawing.Point(3, 3);
			panel.Name = "panel";
			panel.Size = new System.Drawing.Size(289, 69);
			panel.TabIndex = 2;
			// 
			// btn_OK
			// 
			btn_OK.BackColor = System.Drawing.SystemColors.Control;
			btn_OK.DialogResult = System.Windows.Forms.DialogResult.OK;
			btn_OK.Location = new System.Drawing.Point(107, 78);
			btn_OK.Name = "btn_OK";
			btn_OK.Size = new System.Drawing.Size(75, 23);
			btn_OK.TabIndex = 3;
			btn_OK.Text = "OK";
			btn_OK.TextID = 0;
			btn_OK.TooltipText = "";
			btn_OK.UseVisualStyleBackColor = true;
			btn_OK.Visible = false;
			btn_OK.Click += new System.EventHandler(btn_OK_Click);
			// 
			// TzFormMessage
			// 
			AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			ClientSize = new System.Drawing.Size(294, 104);
			Controls.Add(btn_OK);
			Controls.Add(panel);
			Controls.Add(btn_Cancel);
			FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			MaximizeBox = false;
			MaximumSize = new System.Drawing.Size(300, 128);
			MinimizeBox = false;
			MinimumSize = new System.Drawing.Size(300, 128);
			Name = "TzFormMessage";
			Opacity = 0.85;
			ShowIcon = false;
			ShowInTaskbar = false;
			StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			Text = "Message";
			panel.ResumeLayout(false);
			ResumeLayout(false);
		}

		private void hideTimer_Tick(object sender, System.EventArgs e)
		{
			// Disabled first, so each Hide(id) causes at most one check.
			hideTimer.Enabled = false;
			if(id == hideId)
			{
				Hide();
			}
		}

		private void btn_Cancel_Click(object sender, System.EventArgs e)
		{
			TzFormMessageEventArgs args = new TzFormMessageEventArgs(id);
			OnCancelled(args);
			if(args.cancel)
			{
				// Stops any pending delayed hide, since the window is hidden now.
				hideTimer.Enabled = false;
				Hide();
			}
		}

		private void btn_OK_Click(object sender, System.EventArgs e)
		{
			Hide();		
		}
	}
}
