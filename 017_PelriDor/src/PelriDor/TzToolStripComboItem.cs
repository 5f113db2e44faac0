namespace PelriDor
{
	// Token: 0x020000C1 RID: 193
	public class TzToolStripComboItem
	{
		// Token: 0x040003D0 RID: 976
		private object m_tag;

		// Token: 0x06000242 RID: 578 RVA: 0x0000E123 File Offset: 0x0000C323
		public TzToolStripComboItem(object tag)
		{
			this.m_tag = tag;
		}

		// Token: 170000FB RID: 251
		// (get) Token: 0x06000243 RID: 579 RVA: 0x0000E132 File Offset: 0x0000C332
		// (set) Token: 0x06000244 RID: 580 RVA: 0x0000E13A File Offset: 0x0000C33A
		public object Tag
		{
			get
			{
				return this.m_tag;
			}
			set
			{
				this.m_tag = value;
			}
		}

		// Token: 0x06000245 RID: 581 RVA: 0x0000E143 File Offset: 0x0000C343
		public override string ToString()
		{
			// A null tag shows as empty text, and ResizeCombobox skips empty texts when measuring.
			if (this.m_tag == null)
			{
				return string.Empty;
			}
			return this.m_tag.ToString();
		}
	}
}
