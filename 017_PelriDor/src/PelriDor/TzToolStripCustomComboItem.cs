namespace PelriDor
{
	using System.Drawing;


	// Token: 0x020000C4 RID: 196
	public class TzToolStripCustomComboItem : TzToolStripComboItem
	{
		// Token: 0x040003D1 RID: 977
		private Font m_font;

		// Token: 0x06000249 RID: 585 RVA: 0x0000E15E File Offset: 0x0000C35E
		public TzToolStripCustomComboItem(object tag, Font font) : base(tag)
		{
			// The font is stored as given; the combo's default-font overload shares one instance
			// among all its items.
			this.m_font = font;
		}

		// Token: 170000FC RID: 252
		// (get) Token: 0x0600024A RID: 586 RVA: 0x0000E16E File Offset: 0x0000C36E
		// (set) Token: 0x0600024B RID: 587 RVA: 0x0000E176 File Offset: 0x0000C376
		public Font Font
		{
			get
			{
				return this.m_font;
			}
			set
			{
				this.m_font = value;
			}
		}
	}
}
