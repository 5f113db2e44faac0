namespace PelriDor
{
	using System;
	using System.Windows.Forms;
	using System.ComponentModel;

	using IxtaVik;


	// Token: 0x0200005C RID: 92
	public class TzMenuItem : ToolStripMenuItem, ITzAccessItem
	{
		// Token: 0x04000296 RID: 662
		private TzLocalizationString locText;

		// Token: 0x04000297 RID: 663
		private TzGroupAccessArea accessGroupArea;

		// Token: 0x04000298 RID: 664
		private TzAccessArea accessArea;

		// Token: 0x04000299 RID: 665
		private TzAccessKind accessKind;

		// Token: 0x0400029A RID: 666
		private TzAccessMethod accessMethod;

		// Token: 0x0400029B RID: 667
		public bool replaceText;

		// Token: 0x0400029C RID: 668
		private int textID = -1;

		// Token: 0x0600016D RID: 365 RVA: 0x0000C424 File Offset: 0x0000A624
		public TzMenuItem()
		{
			// Init is empty here; it is kept so every constructor takes the same setup path.
			Init();
		}

		// Token: 0x0600016E RID: 366 RVA: 0x0000C432 File Offset: 0x0000A632
		public TzMenuItem(string text) : base(text)
		{
			Init();
		}

		// Token: 0x0600016F RID: 367 RVA: 0x0000C441 File Offset: 0x0000A641
		public TzMenuItem(string text, TzAccessArea area) : base(text)
		{
			// An area-bound item is enabled or disabled by the access manager once it is placed on
			// a strip.
			this.accessKind = TzAccessKind.ITEM;
			this.accessArea = area;
			Init();
		}

		// Token: 0x06000170 RID: 368 RVA: 0x0000C45F File Offset: 0x0000A65F
		public TzMenuItem(string text, TzAccessArea area, TzAccessMethod method) : base(text)
		{
			this.accessKind = TzAccessKind.ITEM;
			this.accessArea = area;
			this.accessMethod = method;
			Init();
		}

		// Token: 0x06000171 RID: 369 RVA: 0x0000C486 File Offset: 0x0000A686
		public TzMenuItem(string text, TzGroupAccessArea groupArea) : base(text)
		{
			// A group-bound item is checked through the access manager as one group rather than a
			// single area.
			this.accessKind = TzAccessKind.GROUP;
			this.accessGroupArea = groupArea;
			Init();
		}

		// Token: 0x06000172 RID: 370 RVA: 0x0000C4A4 File Offset: 0x0000A6A4
		public TzMenuItem(string text, EventHandler handler) : base(text, null, handler)
		{
			Init();
		}

		// Token: 0x06000173 RID: 371 RVA: 0x0000C4B6 File Offset: 0x0000A6B6
		public TzMenuItem(string text, TzAccessArea area, EventHandler handler) : base(text, null, handler)
		{
			this.accessKind = TzAccessKind.ITEM;
			this.accessArea = area;
			Init();
		}

		// Token: 0x06000174 RID: 372 RVA: 0x0000C4D4 File Offset: 0x0000A6D4
		public TzMenuItem(string text, TzGroupAccessArea groupArea, EventHandler handler) : base(text, null, handler)
		{
			this.accessKind = TzAccessKind.GROUP;
			this.accessGroupArea = groupArea;
			Init();
		}

		// Token: 0x06000175 RID: 373 RVA: 0x0000B09E File Offset: 0x0000929E
		private void Init()
		{
		}

		// Token: 0x06000176 RID: 374 RVA: 0x0000B09E File Offset: 0x0000929E
		private void Done()
		{
			// Dispose is called on the base event list, so handlers attached through it are
			// dropped with the item.
			base.Events.Dispose();
		}

		// Token: 0x06000177 RID: 375 RVA: 0x0000C4F4 File Offset: 0x0000A6F4
		private void UpdateAccess()
		{
			// Items with no area or group, or whose area or group is zero, keep whatever Enabled
			// state callers gave them.
			bool checksAccess = false;
			switch (this.accessKind)
			{
				case TzAccessKind.GROUP:
					checksAccess = (this.accessGroupArea != 0);
					break;
				case TzAccessKind.ITEM:
					checksAccess = (this.accessArea != 0);
					break;
			}
			if (checksAccess)
			{
				// Menu items are disabled rather than hidden when access is denied, unlike the
				// toolbar buttons.
				this.Enabled = this.Accessed;
			}
		}

		// Token: 0x06000178 RID: 376 RVA: 0x0000C548 File Offset: 0x0000A748
		private void AccessManager_AccessUpdated()
		{
			// AccessUpdated may be raised off the UI thread; the update is marshalled through the
			// parent strip's Invoke.
			if (this.Parent != null && this.Parent.InvokeRequired)
			{
				this.Parent.Invoke(new NullEventHandler(this.UpdateAccess));
				return;
			}
			this.UpdateAccess();
		}

		// Token: 0x06000179 RID: 377 RVA: 0x0000C578 File Offset: 0x0000A778
		protected override void OnTextChanged(EventArgs e)
		{
			// With replaceText set, every ampersand is removed, so no mnemonic underline appears.
			// Setting Text again re-enters this method once, and that second pass finds no
			// ampersand.
			if (this.replaceText && this.Text.Contains("&"))
			{
				this.Text = this.Text.Replace("&", "");
			}
			base.OnTextChanged(e);
		}

		// Token: 0x0600017A RID: 378 RVA: 0x0000C5AC File Offset: 0x0000A7AC
		protected override void OnParentChanged(ToolStrip oldParent, ToolStrip newParent)
		{
			// An old parent of null means the item is being attached for the first time. The
			// localized string is built from the current Text and TextID, and the access
			// subscription starts here.
			if (oldParent == null)
			{
				this.locText = new TzLocalizationString(this.textID, this.Text, null);
				this.locText.LocalizeString += this.locText_LocalizeString;
				this.Text = this.locText.Text;
				TzAccessManager.Instance.AccessUpdated += this.AccessManager_AccessUpdated;
			}
			// On detach the localized string is released and the access handler removed, so the
			// singleton manager no longer holds a reference to this item.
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
			// Access is re-evaluated on every parent change, including the first attach.
			this.UpdateAccess();
			base.OnParentChanged(oldParent, newParent);
		}

		// Token: 0x0600017B RID: 379 RVA: 0x0000C67E File Offset: 0x0000A87E
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				this.Done();
			}
			base.Dispose(disposing);
		}

		// Token: 0x0600017C RID: 380 RVA: 0x0000C694 File Offset: 0x0000A894
		private void locText_LocalizeString(object sender, TzLocalizeEventArgs args)
		{
			// Localization events can arrive on another thread; they are re-posted to the UI
			// thread with the same arguments.
			if (this.Parent != null && this.Parent.InvokeRequired)
			{
				this.Parent.Invoke(new TzLocalizeStringEventHandler(this.locText_LocalizeString), new object[]
				{
					sender,
					args
				});
				return;
			}
			this.Text = args.Text;
			this.ToolTipText = args.ToolTipText;
		}

		// ITzAccessItem impl. ////////////////////////////////////////////////////////////////////////
		// Token: 170000CD RID: 205
		// (get) Token: 0x0600017D RID: 381 RVA: 0x0000C700 File Offset: 0x0000A900
		// ITzAccessItem impl.
		public Enum[] ItemEnums
		{
			get
			{
				// Returns the one enum this item is bound to, or an empty array when it has no
				// access binding.
				if (this.accessKind != TzAccessKind.GROUP)
				{
					if (this.accessKind == TzAccessKind.ITEM)
					{
						return new Enum[]
						{
							this.accessArea
						};
					}
				}
				else
				{
					return new Enum[]
					{
						this.accessGroupArea
					};
				}
				return new Enum[0];
			}
		}

		// Token: 170000CE RID: 206
		// (get) Token: 0x0600017E RID: 382 RVA: 0x0000C764 File Offset: 0x0000A964
		public bool Accessed
		{
			get
			{
				if (this.accessKind != TzAccessKind.GROUP)
				{
					if (this.accessKind == TzAccessKind.ITEM)
					{
						// A zero area means unrestricted.
						if (this.accessArea == 0)
						{
							return true;
						}
						// If a method is set and a custom AccessMethod delegate is installed, that
						// delegate decides alone. Otherwise the manager checks this item by its
						// ItemEnums.
						if (this.accessMethod != 0 && TzAccessManager.AccessMethod != null)
						{
							return TzAccessManager.AccessMethod(this.accessArea, this.accessMethod);
						}
					}
				}
				else if (this.accessGroupArea == 0)
				{
					return true;
				}
				return TzAccessManager.Accessed(this);
			}
		}

		// Token: 170000CF RID: 207
		// (get) Token: 0x0600017F RID: 383 RVA: 0x0000C7D2 File Offset: 0x0000A9D2
		// (set) Token: 0x06000180 RID: 384 RVA: 0x0000C7DC File Offset: 0x0000A9DC
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public int TextID
		{
			get
			{
				return this.textID;
			}
			set
			{
				// Before the item is attached there is no localized string, so the text is
				// resolved once directly. Afterwards, changing the ID lets the localized string
				// supply the new text.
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
