using System;
using System.Windows.Forms;

namespace PelriDor
{
	/// <summary>Filter of a date column: one date, a bound or a range, picked in two date pickers.</summary>
	public class TzDateTimeFilter : TzRangeFilter
	{
		public TzDateTimeFilter() : base(new TzDateTimePicker(), new TzDateTimePicker())
		{
			((TzDateTimePicker)ctl_From).ValueChanged += control_From_ValueChanged;
			((TzDateTimePicker)ctl_To).ValueChanged += control_To_ValueChanged;
		}

		protected override object ReadValue(Control editor)
		{
			return ((TzDateTimePicker)editor).Value.Date;
		}

		/// <summary>A picker always shows a date: an empty value leaves it as it is.</summary>
		protected override void WriteValue(Control editor, object value)
		{
			if (value != null)
				((TzDateTimePicker)editor).Value = Convert.ToDateTime(value);
		}
	}
}
