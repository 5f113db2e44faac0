namespace PelriDor
{
	using System;
	using System.Windows.Forms;
	using System.ComponentModel;

	using IxtaVik;


	// Token: 0x02000066 RID: 102
	public class TzToolStripDropDownButton : ToolStripDropDownButton, ITzAccessItem
	{
		// Token: 0x0400029B RID: 667
		private TzAccessArea accessArea;

		// Token: 0x0400029C RID: 668
		protected TzLocalizationString locText;

		// Token: 0x0400029D RID: 669
		private bool isGenerated;

		// Token: 0x0400029E RID: 670
		private int textID = -1;

		// Token: 0x0400029F RID: 671
		private bool _canVisible = true;

		// Token: 0x0600018C RID: 396 RVA: 0x0000C93 File Offset: 0x0000AB93
		public TzToolStripDropDownButton()
		{
			Init();
		}

		// Token: 0x0600018D RID: 397 RVA: 0x0000C944 File Offset: 0x0000AB44
		public TzToolStripDropDownButton(TzAccessArea area)
		{
			// The access area is fixed at construction; there is no setter.
			this.accessArea = area;
			Init();
		}

		// Token: 0x0600018E RID: 398 RVA: 0x0000CA06 File Offset: 0x0000AC06
		public TzToolStripDropDownButton(string text) : base(text)
		{
			Init();
		}

		// Token: 0x0600018F RID: 399 RVA: 0x0000C782 File Offset: 0x0000A982
		public TzToolStripDropDownButton(string text, TzAccessArea area) : base(text)
		{
			this.accessArea = area;
			Init();
		}

		// Token: 0x06000190 RID: 400 RVA: 0x0000CA15 File Offset: 0x0000AC15
		public TzToolStripDropDownButton(string text, EventHandler onClick) : base(text, null, onClick)
		{
			Init();
		}

		// Token: 0x06000191 RID: 401 RVA: 0x0000B09E File Offset: 0x0000929E
		private void Init()
		{
		}

		// Token: 0x06000192 RID: 402 RVA: 0x0000B09E File Offset: 0x0000929E
		private void Done()
		{
			base.Events.Dispose();
		}

		// Token: 0x06000193 RID: 403 RVA: 0x0000CA28 File Offset: 0x0000AC28
		private void UpdateAccess()
		{
			// With no area, or with CanVisible off, access never forces the button visible.
			if (this.accessArea == 0 || !this.CanVisible)
			{
				return;
			}
			// isGenerated marks this Visible change as coming from the access check, so
			// SetVisibleCore lets it through.
			this.isGenerated = true;
			base.Visible = this.Accessed;
			this.isGenerated = false;
		}

		// Token: 0x06000194 RID: 404 RVA: 0x0000C93F File Offset: 0x0000AB3F
		private void AccessManager_AccessUpdated()
		{
			if (this.Parent != null && this.Parent.InvokeRequired)
			{
				this.Parent.Invoke(new NullEventHandler(this.UpdateAccess));
				return;
			}
			this.UpdateAccess();
		}

		// Token: 0x06000195 RID: 405 RVA: 0x0000CA60 File Offset: 0x0000AC60
		protected override void OnParentChanged(ToolStrip oldParent, ToolStrip newParent)
		{
			// The localized caption and the access subscription are tied to having a parent strip.
			if (oldParent == null)
			{
				this.locText = new TzLocalizationString(this.textID, this.Text, null);
				this.locText.LocalizeString += this.locText_LocalizeString;
				this.Text = this.locText.Text;
				TzAccessManager.Instance.AccessUpdated += this.AccessManager_AccessUpdated;
			}
			// On detach the access handler is always removed, even if no localized string was
			// created.
			if (newParent == null)
			{
				if (this.locText != null)
				{
					this.locText.LocalizeString -= this.locText_LocalizeString;
					this.locText.Dispose();
					this.locText = null;
				}
				TzAccessManager.Instance.AccessUpdated -= this.AccessManager_AccessUpdated;
			}
			this.UpdateAccess();
			base.OnParentChanged(oldParent, newParent);
		}

		// Token: 0x06000196 RID: 406 RVA: 0x0000C678 File Offset: 0x0000A878
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				this.Done();
			}
			base.Dispose(disposing);
		}

		// Token: 0x06000197 RID: 407 RVA: 0x0000CB40 File Offset: 0x0000AD40
		protected override void SetVisibleCore(bool visible)
		{
			// Unrestricted buttons, and buttons whose CanVisible is off, take any Visible value.
			if (this.accessArea == 0 || !this.CanVisible)
			{
				base.SetVisibleCore(visible);
				return;
			}
			if (this.isGenerated)
			{
				base.SetVisibleCore(visible);
				return;
			}
			// An external Visible change is applied only if it agrees with access: a denied button
			// cannot be shown, and an allowed button cannot be hidden by others.
			if ((this.Accessed && visible) || (!this.Accessed && !visible))
			{
				base.SetVisibleCore(visible);
			}
		}

		// Token: 0x06000198 RID: 408 RVA: 0x0000C919 File Offset: 0x0000AB19
		private void locText_LocalizeString(object sender, TzLocalizeEventArgs args)
		{
			// Localization updates are applied directly; callers must raise them on the UI thread.
			this.Text = args.Text;
			this.ToolTipText = args.ToolTipText;
		}

		// ITzAccessItem impl.
		// Token: 170000D5 RID: 213
		// (get) Token: 0x06000199 RID: 409 RVA: 0x0000CA1C File Offset: 0x0000AC1C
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

		// Token: 170000D6 RID: 214
		// (get) Token: 0x0600019A RID: 410 RVA: 0x0000CA32 File Offset: 0x0000AC32
		public bool Accessed
		{
			get
			{
				return this.accessArea == 0 || TzAccessManager.Accessed(this);
			}
		}

		// Token: 170000D7 RID: 215
		// (get) Token: 0x0600019B RID: 411 RVA: 0x0000CBD6 File Offset: 0x0000ADD6
		// (set) Token: 0x0600019C RID: 412 RVA: 0x0000C676 File Offset: 0x0000A876
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public int TextID
		{
			get
			{
				return this.textID;
			}
			set
			{
				// The ID is resolved once while detached, or forwarded to the live localized
				// string.
				this.textID = value;
				if (this.locText == null)
				{
					this.Text = TzLocalization.CreateText(this.textID, this.Text, Array.Empty<object>());
					return;
				}
				this.locText.LocalizationID = value;
			}
		}

		// Token: 170000D8 RID: 216
		// (get) Token: 0x0600019D RID: 413 RVA: 0x0000CBDE File Offset: 0x0000ADDE
		// (set) Token: 0x0600019E RID: 414 RVA: 0x0000CBE6 File Offset: 0x0000ADE6
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public bool CanVisible
		{
			get
			{
				return this._canVisible;
			}
			set
			{
				// CanVisible also sets Visible directly. With it false, later access checks leave
				// visibility alone.
				this._canVisible = value;
				base.Visible = value;
			}
		}
	}
}
