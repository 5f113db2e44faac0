namespace PelriDor
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;
	using System.ComponentModel;

	using IxtaVik;


	// Token: 0x0200005E RID: 94
	public class TzToolStripButton : ToolStripButton, ILocItem, ITzAccessItem
	{
		// Token: 0x0400029D RID: 669
		private TzLocalizationString locText;

		// Token: 0x0400029E RID: 670
		public bool replaceText;

		// Token: 0x0400029F RID: 671
		private TzAccessArea accessArea;

		// Token: 0x040002A0 RID: 672
		private ToolTip toolTip;

		// Token: 0x040002A1 RID: 673
		private int textID = -1;

		// Token: 0x06000192 RID: 402 RVA: 0x0000C765 File Offset: 0x0000A965
		public TzToolStripButton()
		{
			Init();
		}

		// Token: 0x06000193 RID: 403 RVA: 0x0000C773 File Offset: 0x0000A973
		public TzToolStripButton(string text) : base(text)
		{
			Init();
		}

		// Token: 0x06000194 RID: 404 RVA: 0x0000C782 File Offset: 0x0000A982
		public TzToolStripButton(string text, TzAccessArea area) : base(text)
		{
			this.accessArea = area;
			Init();
		}

		// Token: 0x06000195 RID: 405 RVA: 0x0000C797 File Offset: 0x0000A997
		public TzToolStripButton(string text, EventHandler onClick) : base(text, null, onClick)
		{
			Init();
		}

		// Token: 0x06000196 RID: 406 RVA: 0x0000C7A7 File Offset: 0x0000A9A7
		private void Init()
		{
			// By default the strip's own tooltip is used; the balloon ToolTip is created only when
			// UseSelfToolTip is turned on.
			this.UseSelfToolTip = false;
			this.UpdateAccess();
		}

		// Token: 0x06000197 RID: 407 RVA: 0x0000B09E File Offset: 0x0000929E
		private void Done()
		{
			base.Events.Dispose();
		}

		// Token: 0x06000198 RID: 408 RVA: 0x0000C7B8 File Offset: 0x0000A9B8
		protected override void OnMouseHover(EventArgs e)
		{
			if (this.UseSelfToolTip)
			{
				// The balloon is placed 20 pixels above the cursor and converted into the parent
				// strip's client coordinates. This needs Parent to be set while hovering.
				Point position = new Point(Control.MousePosition.X, Control.MousePosition.Y - 20);
				position = this.Parent.PointToClient(position);
				this.toolTip.Show(this.ToolTipText, this.Parent, position);
				return;
			}
			base.OnMouseHover(e);
		}

		// Token: 0x06000199 RID: 409 RVA: 0x0000C838 File Offset: 0x0000AA38
		protected override void OnMouseLeave(EventArgs e)
		{
			if (this.UseSelfToolTip)
			{
				// Hides the balloon that OnMouseHover showed on the same parent.
				this.toolTip.Hide(this.Parent);
			}
			base.OnMouseLeave(e);
		}

		// Token: 0x0600019A RID: 410 RVA: 0x0000C578 File Offset: 0x0000A778
		protected override void OnTextChanged(EventArgs e)
		{
			// With replaceText set, ampersands are stripped; the nested Text set makes a second
			// pass that changes nothing.
			if (this.replaceText && this.Text.Contains("&"))
			{
				this.Text = this.Text.Replace("&", "");
			}
			base.OnTextChanged(e);
		}

		// Token: 0x0600019B RID: 411 RVA: 0x0000C858 File Offset: 0x0000AA58
		protected override void OnParentChanged(ToolStrip oldParent, ToolStrip newParent)
		{
			// On first attach the localized caption and the access subscription are set up
			// together.
			if (oldParent == null)
			{
				this.locText = new TzLocalizationString(this.textID, this.Text, null);
				this.locText.LocalizeString += this.locText_LocalizeString;
				this.Text = this.locText.Text;
				TzAccessManager.Instance.AccessUpdated += this.AccessManager_AccessUpdated;
			}
			// Here the access handler is removed only when a localized string exists, so both are
			// released together on detach.
			if (newParent == null && this.locText != null)
			{
				this.locText.LocalizeString -= this.locText_LocalizeString;
				this.locText.Dispose();
				this.locText = null;
				TzAccessManager.Instance.AccessUpdated -= this.AccessManager_AccessUpdated;
			}
			this.UpdateAccess();
			base.OnParentChanged(oldParent, newParent);
		}

		// Token: 0x0600019C RID: 412 RVA: 0x0000C678 File Offset: 0x0000A878
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				this.Done();
			}
			base.Dispose(disposing);
		}

		// Token: 0x0600019D RID: 413 RVA: 0x0000C91F File Offset: 0x0000AB1F
		private void locText_LocalizeString(object sender, TzLocalizeEventArgs args)
		{
			this.Text = args.Text;
			this.ToolTipText = args.ToolTipText;
		}

		// Token: 0x0600019E RID: 414 RVA: 0x0000C939 File Offset: 0x0000AB39
		private void UpdateAccess()
		{
			// An area of zero leaves visibility entirely to the caller. Otherwise the button is
			// hidden rather than disabled when access is denied.
			if (this.accessArea == 0)
			{
				return;
			}
			base.Visible = this.Accessed;
		}

		// Token: 0x0600019F RID: 415 RVA: 0x0000C958 File Offset: 0x0000AB58
		private void AccessManager_AccessUpdated()
		{
			// Access changes can come from another thread and are marshalled to the parent's
			// thread.
			if (this.Parent != null && this.Parent.InvokeRequired)
			{
				this.Parent.Invoke(new NullEventHandler(this.UpdateAccess));
				return;
			}
			this.UpdateAccess();
		}

		// Token: 0x170000CF RID: 207
		// (get) Token: 0x060001A0 RID: 416 RVA: 0x0000C988 File Offset: 0x0000AB88
		// (set) Token: 0x060001A1 RID: 417 RVA: 0x0000C998 File Offset: 0x0000AB98
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public bool UseSelfToolTip
		{
			get
			{
				// The presence of the ToolTip instance is the flag itself; there is no separate
				// boolean.
				return this.toolTip != null;
			}
			set
			{
				if (value)
				{
					if (this.toolTip == null)
					{
						// The balloon appears after 1 second, reappears after 0.5 seconds and
						// stays for 5 seconds.
						this.toolTip = new ToolTip
						{
							UseFading = true,
							UseAnimation = true,
							IsBalloon = true,
							ShowAlways = true,
							AutoPopDelay = 5000,
							InitialDelay = 1000,
							ReshowDelay = 500
						};
						return;
					}
				}
				else if (this.toolTip != null)
				{
					// Turning the option off disposes the ToolTip, so a later enable creates a
					// fresh one.
					this.toolTip.Dispose();
					this.toolTip = null;
				}
			}
		}

		// ITzAccessItem impl. ////////////////////////////////////////////////////////////////////////
		// Token: 170000D3 RID: 211
		// (get) Token: 0x060001A2 RID: 418 RVA: 0x0000CA1C File Offset: 0x0000AC1C
		// ITzAccessItem impl.
		public Enum[] ItemEnums
		{
			get
			{
				return new Enum[]
				{
					this.accessArea
				};
			}
		}

		// Token: 170000D4 RID: 212
		// (get) Token: 0x060001A3 RID: 419 RVA: 0x0000CA32 File Offset: 0x0000AC32
		public bool Accessed
		{
			get
			{
				// Area zero is always accessible; any other area is checked by the access manager.
				return this.accessArea == 0 || TzAccessManager.Accessed(this);
			}
		}

		// Token: 170000D5 RID: 213
		// (get) Token: 0x060001A4 RID: 420 RVA: 0x0000CA4A File Offset: 0x0000AC4A
		// (set) Token: 0x060001A5 RID: 421 RVA: 0x0000CA54 File Offset: 0x0000AC54
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public int TextID
		{
			get
			{
				return this.textID;
			}
			set
			{
				this.textID = value;
				if (this.locText == null)
				{
					this.Text = TzLocalization.CreateText(this.textID, this.Text, Array.Empty<object>());
					return;
				}
				this.locText.LocalizationID = value;
			}
		}
	}
}
