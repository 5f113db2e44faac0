using System.Windows.Forms;

namespace PelriDor
{
	/// <summary>
	/// Filter of a drop-down column: one item, a bound or a range of the column's items. With
	/// enumValue the values are the items' indexes, as the column stores them.
	/// </summary>
	public class TzComboFilter : TzRangeFilter
	{
		private readonly bool enumValue;

		public TzComboFilter(ComboBox.ObjectCollection items, bool enumValue)
			: base(new TzComboBox { DropDownStyle = ComboBoxStyle.DropDownList }, new TzComboBox { DropDownStyle = ComboBoxStyle.DropDownList })
		{
			this.enumValue = enumValue;
			SyncItems(items);
			((ComboBox)ctl_From).SelectedIndexChanged += control_From_ValueChanged;
			((ComboBox)ctl_To).SelectedIndexChanged += control_To_ValueChanged;
		}

		/// <summary>Takes over the column's items; the chosen ones stay chosen where they still exist.</summary>
		public void SyncItems(ComboBox.ObjectCollection items)
		{
			locker = true;
			foreach (ComboBox editor in new[] { (ComboBox)ctl_From, (ComboBox)ctl_To })
			{
				object selected = editor.SelectedItem;
				editor.Items.Clear();
				foreach (object item in items)
					editor.Items.Add(item);
				editor.SelectedIndex = selected == null ? -1 : editor.Items.IndexOf(selected);
			}
			locker = false;
		}

		protected override object ReadValue(Control editor)
		{
			ComboBox combo = (ComboBox)editor;
			if (combo.SelectedIndex < 0)
				return null;
			return enumValue ? (object)combo.SelectedIndex : combo.SelectedItem;
		}

		protected override void WriteValue(Control editor, object value)
		{
			ComboBox combo = (ComboBox)editor;
			if (value == null)
				combo.SelectedIndex = -1;
			else if (enumValue && value is int)
				combo.SelectedIndex = (int)value < combo.Items.Count ? (int)value : -1;
			else
				combo.SelectedIndex = combo.Items.IndexOf(value);
		}
	}
}
