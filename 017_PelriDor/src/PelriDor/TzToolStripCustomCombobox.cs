namespace PelriDor
{
	using System;
	using System.Windows.Forms;
	using System.Drawing;
	using System.ComponentModel;


	// Token: 0x020000C0 RID: 192
	public class TzToolStripCustomCombobox : TzToolStripComboBox
	{
		// Token: 0x040003CF RID: 975
		private Font m_defItemFont;

		// Token: 0x06000238 RID: 568 RVA: 0x0000DF0C File Offset: 0x0000C10C
		public TzToolStripCustomCombobox()
		{
			// Owner draw is switched on so that each item can be drawn in its own font.
			base.ComboBox.DrawItem += this.ComboBox_DrawItem;
			base.ComboBox.DrawMode = DrawMode.OwnerDrawFixed;
			// The default item font is taken from the control's font at construction and does not
			// follow later changes to Font.
			this.m_defItemFont = this.Font;
		}

		// Token: 170000FA RID: 250
		// (get) Token: 0x06000239 RID: 569 RVA: 0x0000DF62 File Offset: 0x0000C162
		// (set) Token: 0x0600023A RID: 570 RVA: 0x0000DF6A File Offset: 0x0000C16A
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public Font DefaultItemFont
		{
			get
			{
				return this.m_defItemFont;
			}
			set
			{
				this.m_defItemFont = value;
			}
		}

		// Token: 0x0600023B RID: 571 RVA: 0x0000DF74 File Offset: 0x0000C174
		private void ComboBox_DrawItem(object sender, DrawItemEventArgs e)
		{
			ComboBox comboBox = sender as ComboBox;
			// The selected row is filled with the system highlight colour, and every other row
			// with white.
			if ((e.State & DrawItemState.Selected) != DrawItemState.None)
			{
				e.Graphics.FillRectangle(SystemBrushes.Highlight, e.Bounds);
			}
			else
			{
				e.Graphics.FillRectangle(Brushes.White, e.Bounds);
			}
			TzToolStripCustomComboItem tzToolStripCustomComboItem = null;
			// Index −1 is drawn for the edit area when nothing is selected; it shows as empty
			// text.
			if (e.Index >= 0)
			{
				tzToolStripCustomComboItem = (comboBox.Items[e.Index] as TzToolStripCustomComboItem);
			}
			string text = string.Empty;
			if (e.Index >= 0)
			{
				if (tzToolStripCustomComboItem == null)
				{
					text = comboBox.Items[e.Index].ToString();
				}
				else
				{
					// Custom items show their Tag's ToString, or empty text if Tag is null.
					text = (tzToolStripCustomComboItem.Tag == null) ? string.Empty : tzToolStripCustomComboItem.Tag.ToString();
				}
			}
			Font font = this.m_defItemFont;
			if (tzToolStripCustomComboItem != null)
			{
				font = tzToolStripCustomComboItem.Font;
			}
			e.Graphics.DrawString(text, font, new SolidBrush(e.ForeColor), e.Bounds);
		}

		// Token: 0x0600023C RID: 572 RVA: 0x0000E060 File Offset: 0x0000C260
		public int AddItem(object tag, FontStyle fontStyle)
		{
			// A new Font is created per item from the default family and size with the given
			// style.
			return base.Items.Add(new TzToolStripCustomComboItem(tag, new Font(this.DefaultItemFont.FontFamily, this.DefaultItemFont.Size, fontStyle)));
		}

		// Token: 0x0600023D RID: 573 RVA: 0x0000E091 File Offset: 0x0000C291
		public int AddItem(object tag)
		{
			return base.Items.Add(new TzToolStripCustomComboItem(tag, this.DefaultItemFont));
		}

		// Token: 0x0600023E RID: 574 RVA: 0x0000E0A8 File Offset: 0x0000C2A8
		protected override void OnSelectedIndexChanged(EventArgs e)
		{
			// The control font follows the selected item, so the closed combo shows the selection
			// in that item's font.
			base.OnSelectedIndexChanged(e);
			if (base.SelectedItem != null && base.SelectedItem is TzToolStripCustomComboItem)
			{
				this.Font = (base.SelectedItem as TzToolStripCustomComboItem).Font;
				return;
			}
			this.Font = this.m_defItemFont;
		}

		// Token: 0x0600023F RID: 575 RVA: 0x0000E0FE File Offset: 0x0000C2FE
		protected override void Dispose(bool disposing)
		{
			// The draw handler is detached on every Dispose call, whether disposing is true or
			// false.
			base.ComboBox.DrawItem -= this.ComboBox_DrawItem;
			base.Dispose(disposing);
		}
	}
}
