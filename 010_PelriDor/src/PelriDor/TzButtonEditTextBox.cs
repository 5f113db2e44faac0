using System.Windows.Forms;

namespace PelriDor
{
	/// <summary>
	/// The text box of a TzButtonEdit: Up and Down step to the editor's previous or next row, so a
	/// row can be chosen without opening the list form.
	/// </summary>
	public class TzButtonEditTextBox : TzTextBox
	{
		private readonly TzButtonEdit owner;

		public TzButtonEditTextBox(TzButtonEdit owner)
		{
			this.owner = owner;
		}

		protected override bool IsInputKey(Keys keyData)
		{
			return keyData == Keys.Up || keyData == Keys.Down || base.IsInputKey(keyData);
		}

		protected override void OnKeyDown(KeyEventArgs e)
		{
			if (!owner.ReadOnly && (e.KeyData == Keys.Up || e.KeyData == Keys.Down))
			{
				if (e.KeyData == Keys.Up)
					owner.SelectPrevItem();
				else
					owner.SelectNextItem();
				e.Handled = true;
			}
			base.OnKeyDown(e);
		}
	}
}
