namespace PelriDor
{
	using System;
	using System.Collections;
	using System.Windows.Forms;
	using System.Drawing;

	using IxtaVik;


	// Token: 0x0200006D RID: 109
	public class TzToolStripComboBox : ToolStripComboBox, ITzAccessItem
	{
		// Token: 0x04000299 RID: 665
		private TzAccessArea accessArea;

		// Token: 0x0400029B RID: 667
		private TzEventLocker lockItems = new TzEventLocker(true, null);

		// Token: 0x0400029C RID: 668
		private bool isGenerated;

		// Token: 0x0400029D RID: 669
		private int ddSelectedIndex;

		// Token: 0x0400029E RID: 670
		private int ddSavedIndex;

		// Token: 0x0400029F RID: 671
		private bool ddProcessed;

		// Token: 0x040002A0 RID: 672
		private bool isDisposed;

		// Token: 0x0600018A RID: 394 RVA: 0x0000C78D File Offset: 0x0000A98D
		public TzToolStripComboBox()
		{
			this.Init();
		}

		// Token: 0x0600018B RID: 395 RVA: 0x0000C79B File Offset: 0x0000A99B
		public TzToolStripComboBox(TzAccessArea area)
		{
			this.accessArea = area;
			this.Init();
		}

		// Token: 0x0600018C RID: 396 RVA: 0x0000C7B0 File Offset: 0x0000A9B0
		private void Init()
		{
			// Only DropDownList style is used, so the user cannot type free text.
			base.DropDownStyle = ComboBoxStyle.DropDownList;
			this.UpdateAccess();
			// The subscription is made at construction, not on parent change. It is removed in
			// Done only if the manager instance exists.
			if (TzAccessManager.Instance != null)
			{
				TzAccessManager.Instance.AccessUpdated += this.Instance_AccessUpdated;
			}
		}

		// Token: 0x0600018D RID: 397 RVA: 0x0000C7DB File Offset: 0x0000A9DB
		private void Done()
		{
			// The flag is set first so that visibility changes during teardown are ignored by
			// SetVisibleCore.
			this.isDisposed = true;
			base.Events.Dispose();
			if (TzAccessManager.Instance != null)
			{
				TzAccessManager.Instance.AccessUpdated -= this.Instance_AccessUpdated;
			}
		}

		// Token: 0x0600018E RID: 398 RVA: 0x0000C801 File Offset: 0x0000AA01
		private void DDInit()
		{
			// Records the selection at drop-down open or owner change; the closing comparison is
			// made against this.
			this.ddSavedIndex = (this.ddSelectedIndex = base.SelectedIndex);
		}

		// Token: 0x0600018F RID: 399 RVA: 0x0000C816 File Offset: 0x0000AA16
		public int AddItem(object tag)
		{
			return base.Items.Add(new TzToolStripComboItem(tag));
		}

		// Token: 170000CB RID: 203
		// (get) Token: 0x06000190 RID: 400 RVA: 0x0000C828 File Offset: 0x0000AA28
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

		// Token: 170000CC RID: 204
		// (get) Token: 0x06000191 RID: 401 RVA: 0x0000C82E File Offset: 0x0000AA2E
		public bool Accessed
		{
			get
			{
				return this.accessArea == 0 || TzAccessManager.Accessed(this);
			}
		}

		// Token: 0x06000192 RID: 402 RVA: 0x0000C848 File Offset: 0x0000AA48
		public void RefreshItems()
		{
			if (base.ComboBox == null)
			{
				return;
			}
			// Selection-change events are suppressed while the items are rebuilt. Clearing and
			// re-adding the same objects makes the list take up new ToString results, and the old
			// index is restored afterwards.
			this.lockItems.Lock();
			int selectedIndex = base.SelectedIndex;
			ArrayList items = new ArrayList(base.Items.Count);
			foreach (object obj in base.Items)
			{
				items.Add(obj);
			}
			base.Items.Clear();
			foreach (object item in items)
			{
				base.Items.Add(item);
			}
			base.SelectedIndex = selectedIndex;
			this.lockItems.Unlock();
			// The width is refitted after the rebuild, because the item texts may have changed.
			this.ResizeCombobox();
		}

		// Token: 0x06000193 RID: 403 RVA: 0x0000C934 File Offset: 0x0000AB34
		private void UpdateAccess()
		{
			if (this.accessArea == 0)
			{
				return;
			}
			this.isGenerated = true;
			base.Visible = this.Accessed;
			this.isGenerated = false;
		}

		// Token: 0x06000194 RID: 404 RVA: 0x0000C958 File Offset: 0x0000AB58
		public void ResizeCombobox()
		{
			// Starts at 32 pixels. For each item the width grows one pixel at a time until the
			// text fits in (width − 18) by ItemHeight. The width never shrinks between items and
			// stops at half the working-area width, for example 960 on a 1920-pixel screen.
			int width = 32;
			try
			{
				foreach (object obj in base.Items)
				{
					string text = obj.ToString();
					if (!string.IsNullOrEmpty(text))
					{
						int startWidth = width;
						using (Graphics graphics = Graphics.FromHwnd(base.ComboBox.Handle))
						{
							while (width >= startWidth && width <= SystemInformation.WorkingArea.Width >> 1)
							{
								int charactersFitted;
								int linesFitted;
								graphics.MeasureString(text, this.Font, new SizeF((float)(width - 18), (float)base.ComboBox.ItemHeight), StringFormat.GenericDefault, out charactersFitted, out linesFitted);
								if (charactersFitted == text.Length)
								{
									break;
								}
								width++;
							}
						}
					}
				}
			}
			finally
			{
				// The width is applied in finally, so even if measuring throws, the widest fit
				// found so far is kept.
				base.Width = width;
				base.DropDownWidth = width;
			}
		}

		// Token: 0x06000195 RID: 405 RVA: 0x0000CA60 File Offset: 0x0000AC60
		public event EventHandler SelectedItemChanged;

		// Token: 0x06000196 RID: 406 RVA: 0x0000CA95 File Offset: 0x0000AC95
		protected override void OnOwnerChanged(EventArgs e)
		{
			base.OnOwnerChanged(e);
			this.DDInit();
		}

		// Token: 0x06000197 RID: 407 RVA: 0x0000CAA4 File Offset: 0x0000ACA4
		protected virtual void OnSelectedItemChanged(EventArgs e)
		{
			// During a drop-down the event fires once on close, and only if the final index
			// differs from the one saved at open. Outside a drop-down it fires when the index
			// differs from the last one recorded.
			if (this.ddProcessed)
			{
				if (this.ddSelectedIndex != this.ddSavedIndex && this.SelectedItemChanged != null)
				{
					this.SelectedItemChanged(this, e);
					return;
				}
			}
			else if (this.ddSelectedIndex != base.SelectedIndex && this.SelectedItemChanged != null)
			{
				this.SelectedItemChanged(this, e);
			}
		}

		// Token: 0x06000198 RID: 408 RVA: 0x0000CAFF File Offset: 0x0000ACFF
		protected override void OnSelectedIndexChanged(EventArgs e)
		{
			// Changes made while RefreshItems holds the lock reach neither the base event nor
			// SelectedItemChanged.
			if (this.lockItems.Locked)
			{
				return;
			}
			base.OnSelectedIndexChanged(e);
			if (!this.ddProcessed)
			{
				this.OnSelectedItemChanged(e);
			}
			// The last seen index is updated after notifying, so OnSelectedItemChanged compares
			// against the previous value.
			this.ddSelectedIndex = base.SelectedIndex;
		}

		// Token: 0x06000199 RID: 409 RVA: 0x0000CB2D File Offset: 0x0000AD2D
		protected override void OnDropDown(EventArgs e)
		{
			// Changes made while browsing the open list are collected here and reported once, in
			// OnDropDownClosed.
			base.OnDropDown(e);
			this.DDInit();
			this.ddProcessed = true;
		}

		// Token: 0x0600019A RID: 410 RVA: 0x0000CB42 File Offset: 0x0000AD42
		protected override void OnDropDownClosed(EventArgs e)
		{
			base.OnDropDownClosed(e);
			// The notification must come before ddProcessed is reset, so the comparison with the
			// saved index is the one used.
			this.OnSelectedItemChanged(e);
			this.ddProcessed = false;
		}

		// Token: 0x0600019B RID: 411 RVA: 0x0000CB58 File Offset: 0x0000AD58
		protected override void SetVisibleCore(bool visible)
		{
			// After Done, visibility requests are ignored.
			if (this.isDisposed)
			{
				return;
			}
			if (this.isGenerated)
			{
				base.SetVisibleCore(visible);
				return;
			}
			// Outside access updates, Visible is applied only when it matches access, so others
			// cannot show a denied combo.
			if ((this.Accessed && visible) || (!this.Accessed && !visible))
			{
				base.SetVisibleCore(visible);
			}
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

		// Token: 0x0600019D RID: 413 RVA: 0x0000CBA6 File Offset: 0x0000ADA6
		private void Instance_AccessUpdated()
		{
			if (this.Parent != null && this.Parent.InvokeRequired)
			{
				this.Parent.Invoke(new NullEventHandler(this.UpdateAccess));
				return;
			}
			this.UpdateAccess();
		}
	}
}
