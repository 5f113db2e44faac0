using System;
using System.Windows.Forms;
using IxtaVik;

namespace PelriDor
{
	/// <summary>
	/// Filter of a date column in joker mode: the editors take date templates ("01.&lt;.&gt;"), read
	/// against the fiscal year that SetFYDates names; the filter's values are the templates.
	/// </summary>
	public class TzFilterControlDateTimeTemplate : TzRangeFilter
	{
		private TzDateTimeJockerManager jokerManager = new TzDateTimeJockerManager(DateTime.MinValue, DateTime.MaxValue);
		private readonly ToolTip toolTip = new ToolTip();

		public TzFilterControlDateTimeTemplate() : base(new TzTextBox(), new TzTextBox())
		{
			ctl_From.TextChanged += control_From_ValueChanged;
			ctl_To.TextChanged += control_To_ValueChanged;
			ctl_From.TextChanged += ShowDate;
			ctl_To.TextChanged += ShowDate;
		}

		public void SetFYDates(DateTime begin, DateTime end)
		{
			jokerManager = new TzDateTimeJockerManager(begin, end);
		}

		/// <summary>The editor's template, when it stands for a date in the fiscal year; else null.</summary>
		protected override object ReadValue(Control editor)
		{
			DateTime date;
			string text = editor.Text.Trim();
			return text.Length > 0 && jokerManager.GetDate(text, out date) ? text : null;
		}

		protected override void WriteValue(Control editor, object value)
		{
			editor.Text = value == null ? string.Empty : Convert.ToString(value);
		}

		/// <summary>The editor's tooltip tells the date its template stands for.</summary>
		private void ShowDate(object sender, EventArgs e)
		{
			Control editor = (Control)sender;
			DateTime date;
			toolTip.SetToolTip(editor, ReadValue(editor) != null && jokerManager.GetDate(editor.Text.Trim(), out date) ? date.ToShortDateString() : string.Empty);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
				toolTip.Dispose();
			base.Dispose(disposing);
		}
	}
}
