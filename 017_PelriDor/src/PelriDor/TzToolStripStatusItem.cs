namespace PelriDor
{
	using System;
	using System.ComponentModel;

	using IxtaVik;


	// Token: 0x0200007A RID: 122
	public class TzToolStripStatusItem : TzToolStripStatusLabel
	{
		// Token: 0x040002A3 RID: 675
		private string field = string.Empty;

		// Token: 0x040002A4 RID: 676
		private string value = string.Empty;

		// Token: 0x060001AB RID: 427 RVA: 0x0000CAC8 File Offset: 0x0000ACC8
		public TzToolStripStatusItem()
		{
		}

		// Token: 0x060001AC RID: 428 RVA: 0x0000CADB File Offset: 0x0000ACDB
		public TzToolStripStatusItem(string text) : base(text)
		{
		}

		// Token: 170000DA RID: 218
		// (get) Token: 0x060001AD RID: 429 RVA: 0x0000CAEF File Offset: 0x0000ACEF
		// (set) Token: 0x060001AE RID: 430 RVA: 0x0000CAF7 File Offset: 0x0000ACF7
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public string Value
		{
			get
			{
				return this.value;
			}
			set
			{
				// Only a real change raises TextChanged, so setting the same value twice does not
				// repaint.
				if (value != this.value)
				{
					this.value = value;
					this.OnTextChanged(EventArgs.Empty);
				}
			}
		}

		// Token: 170000DB RID: 219
		// (get) Token: 0x060001AF RID: 431 RVA: 0x0000CB14 File Offset: 0x0000AD14
		// (set) Token: 0x060001B0 RID: 432 RVA: 0x0000CB27 File Offset: 0x0000AD27
		public override string Text
		{
			get
			{
				// While attached, the caption is shown as "label : value", for example "User :
				// admin"; while detached, only the base text is used.
				if (this.locText == null)
				{
					return base.Text;
				}
				return this.locText.Text + " : " + this.Value;
			}
			set
			{
				if (this.locText == null)
				{
					base.Text = value;
					return;
				}
				// The caption part is stored in the localized string, not the base Text, and
				// TextChanged is raised by hand so the display refreshes.
				this.locText.Text = value;
				this.OnTextChanged(EventArgs.Empty);
			}
		}
	}
}
