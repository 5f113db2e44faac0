using System;
using System.Windows.Forms;
using IxtaVik;

namespace PelriDor
{
	/// <summary>Filter of a number column: decimal values or bounds.</summary>
	public class TzDecimalFilter : TzRangeFilter
	{
		public TzDecimalFilter() : base(new TzTextBox(), new TzTextBox())
		{
			((TzTextBox)ctl_From).InputType = InputType;
			((TzTextBox)ctl_To).InputType = InputType;
			// The editors start empty; the handlers are attached only afterwards, so these writes
			// raise no change.
			WriteValue(ctl_From, null);
			WriteValue(ctl_To, null);
			ctl_From.TextChanged += control_From_ValueChanged;
			ctl_To.TextChanged += control_To_ValueChanged;
		}

		protected virtual TzInputType InputType { get { return TzInputType.Decimal; } }

		protected virtual object Parse(string text)
		{
			decimal value;
			// Text that does not parse reads as null, the same as an empty editor.
			return decimal.TryParse(text, out value) ? (object)value : null;
		}

		protected override object ReadValue(Control editor)
		{
			return Parse(editor.Text.Trim());
		}

		protected override void WriteValue(Control editor, object value)
		{
			editor.Text = value == null ? string.Empty : Convert.ToString(value);
		}
	}
}
