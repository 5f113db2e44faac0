namespace PelriDor
{
	using System;
	using System.Windows.Forms;
	using System.ComponentModel;

	using IxtaVik;


	// Token: 0x02000065 RID: 101
	public class TzToolStripLabel : ToolStripLabel
	{
		// Token: 0x04000299 RID: 665
		private TzLocalizationString locText;

		// Token: 0x0400029A RID: 666
		private int textID = -1;

		// Token: 0x06000182 RID: 386 RVA: 0x0000C89C File Offset: 0x0000AA9C
		public TzToolStripLabel()
		{
			Init();
		}

		// Token: 0x06000183 RID: 387 RVA: 0x0000C8AA File Offset: 0x0000AAAA
		public TzToolStripLabel(string text) : base(text)
		{
			Init();
		}

		// Token: 0x06000184 RID: 388 RVA: 0x0000B09E File Offset: 0x0000929E
		private void Init()
		{
		}

		// Token: 0x06000185 RID: 389 RVA: 0x0000B09E File Offset: 0x0000929E
		private void Done()
		{
			base.Events.Dispose();
		}

		// Token: 0x06000186 RID: 390 RVA: 0x0000C8B9 File Offset: 0x0000AAB9
		protected override void OnParentChanged(ToolStrip oldParent, ToolStrip newParent)
		{
			// The localized string exists only while the label has a parent; it is created on
			// first attach and disposed on detach.
			if (oldParent == null)
			{
				this.locText = new TzLocalizationString(this.textID, this.Text, null);
				this.locText.LocalizeString += this.locText_LocalizeString;
				this.Text = this.locText.Text;
			}
			if (newParent == null && this.locText != null)
			{
				this.locText.LocalizeString -= this.locText_LocalizeString;
				this.locText.Dispose();
				this.locText = null;
			}
			base.OnParentChanged(oldParent, newParent);
		}

		// Token: 0x06000187 RID: 391 RVA: 0x0000C678 File Offset: 0x0000A878
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				this.Done();
			}
			base.Dispose(disposing);
		}

		// Token: 0x06000188 RID: 392 RVA: 0x0000C8FE File Offset: 0x0000AAFE
		private void locText_LocalizeString(object sender, TzLocalizeEventArgs args)
		{
			// Localized updates are applied without a thread check, so they must be raised on the
			// UI thread.
			this.Text = args.Text;
			this.ToolTipText = args.ToolTipText;
		}

		// Token: 170000D5 RID: 213
		// (get) Token: 0x06000189 RID: 393 RVA: 0x0000C676 File Offset: 0x0000A876
		// (set) Token: 0x0600018A RID: 394 RVA: 0x0000C918 File Offset: 0x0000AB18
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
				// When the label is detached, TextID resolves the text once; when attached, the
				// live localized string is updated instead.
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
