namespace PelriDor
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;
	using System.ComponentModel;

	using IxtaVik;


	// Token: 0x0200006F RID: 111
	public class TzToolStripSplitButton : ToolStripSplitButton, ILocItem
	{
		// Token: 0x0400029E RID: 670
		private TzLocalizationString locText;

		// Token: 0x0400029F RID: 671
		public bool replaceText;

		// Token: 0x040002A0 RID: 672
		private int textID = -1;

		// Token: 0x0600018E RID: 398 RVA: 0x0000C975 File Offset: 0x0000AB75
		public TzToolStripSplitButton()
		{
			Init();
		}

		// Token: 0x0600018F RID: 399 RVA: 0x0000C983 File Offset: 0x0000AB83
		public TzToolStripSplitButton(string text) : base(text)
		{
			Init();
		}

		// Token: 0x06000190 RID: 400 RVA: 0x0000B09E File Offset: 0x0000929E
		private void Init()
		{
		}

		// Token: 0x06000191 RID: 401 RVA: 0x0000B09E File Offset: 0x0000929E
		private void Done()
		{
			base.Events.Dispose();
		}

		// Token: 0x06000192 RID: 402 RVA: 0x0000C578 File Offset: 0x0000A778
		protected override void OnTextChanged(EventArgs e)
		{
			// With replaceText set, ampersands are stripped from the caption; the recursive Text
			// set finds none the second time.
			if (this.replaceText && this.Text.Contains("&"))
			{
				this.Text = this.Text.Replace("&", "");
			}
			base.OnTextChanged(e);
		}

		// Token: 0x06000193 RID: 403 RVA: 0x0000C992 File Offset: 0x0000AB92
		protected override void OnParentChanged(ToolStrip oldParent, ToolStrip newParent)
		{
			// The localized caption is bound while the button sits on a strip and released when it
			// leaves.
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

		// Token: 0x06000194 RID: 404 RVA: 0x0000C678 File Offset: 0x0000A878
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				this.Done();
			}
			base.Dispose(disposing);
		}

		// Token: 0x06000195 RID: 405 RVA: 0x0000C9D0 File Offset: 0x0000ABD0
		private void locText_LocalizeString(object sender, TzLocalizeEventArgs args)
		{
			// The image is taken off while text and tooltip change and then put back; the order of
			// these four steps is deliberate.
			Image image = this.Image;
			this.Image = null;
			this.Text = args.Text;
			this.ToolTipText = args.ToolTipText;
			this.Image = image;
		}

		// Token: 170000DD RID: 221
		// (get) Token: 0x06000196 RID: 406 RVA: 0x0000CA02 File Offset: 0x0000AC02
		// (set) Token: 0x06000197 RID: 407 RVA: 0x0000CA0C File Offset: 0x0000AC0C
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
				// TextID resolves directly when there is no localized string, and otherwise
				// forwards to it.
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
