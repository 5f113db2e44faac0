namespace PelriDor
{
	using System;
	using System.Windows.Forms;
	using System.ComponentModel;

	using IxtaVik;


	// Token: 0x0200007B RID: 123
	public class TzToolStripStatusLabel : ToolStripStatusLabel
	{
		// Token: 0x040002A5 RID: 677
		protected TzLocalizationString locText;

		// Token: 0x040002A6 RID: 678
		protected int textID = -1;

		// Token: 0x060001B0 RID: 432 RVA: 0x0000CB5D File Offset: 0x0000AD5D
		public TzToolStripStatusLabel()
		{
			Init();
		}

		// Token: 0x060001B1 RID: 433 RVA: 0x0000CB6B File Offset: 0x0000AD6B
		public TzToolStripStatusLabel(string text) : base(text)
		{
			Init();
		}

		// Token: 0x060001B2 RID: 434 RVA: 0x0000B09E File Offset: 0x0000929E
		private void Init()
		{
		}

		// Token: 0x060001B3 RID: 435 RVA: 0x0000B09E File Offset: 0x0000929E
		private void Done()
		{
			base.Events.Dispose();
		}

		// Token: 0x060001B4 RID: 436 RVA: 0x0000CB7A File Offset: 0x0000AD7A
		protected override void OnParentChanged(ToolStrip oldParent, ToolStrip newParent)
		{
			if (oldParent == null)
			{
				// Unlike its siblings, this label passes the new parent strip to the localized
				// string.
				this.locText = new TzLocalizationString(this.textID, this.Text, newParent);
				this.locText.LocalizeString += this.locText_LocalizeString;
				this.Text = this.locText.Text;
			}
			// Detaching disposes the localized string. Text then falls back to the plain base
			// value, which TzToolStripStatusItem relies on.
			if (newParent == null && this.locText != null)
			{
				this.locText.LocalizeString -= this.locText_LocalizeString;
				this.locText.Dispose();
				this.locText = null;
			}
			base.OnParentChanged(oldParent, newParent);
		}

		// Token: 0x060001B5 RID: 437 RVA: 0x0000C678 File Offset: 0x0000A878
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				this.Done();
			}
			base.Dispose(disposing);
		}

		// Token: 0x060001B6 RID: 438 RVA: 0x0000CC0F File Offset: 0x0000AE0F
		private void locText_LocalizeString(object sender, TzLocalizeEventArgs args)
		{
			// Localized updates must arrive on the UI thread; no Invoke is done here.
			this.Text = args.Text;
			this.ToolTipText = args.ToolTipText;
		}

		// Token: 170000DE RID: 222
		// (get) Token: 0x060001B7 RID: 439 RVA: 0x00004A3A File Offset: 0x00002C3A
		// (set) Token: 0x060001B8 RID: 440 RVA: 0x0000CC27 File Offset: 0x0000AE27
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
				// Without a live localized string, the ID is resolved to text immediately.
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
