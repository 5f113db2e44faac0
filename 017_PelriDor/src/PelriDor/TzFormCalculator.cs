using System;
using System.Data;
using System.Globalization;
using System.Windows.Forms;

namespace PelriDor
{
	/// <summary>
	/// The calculator an amount field opens: the amount can be replaced by an
	/// arithmetic expression (+, -, *, /, brackets), which Enter works out; Enter on a worked-out
	/// value, or OK, takes it. Escape leaves the amount as it was.
	/// </summary>
	public class TzFormCalculator : TzForm
	{
		private readonly TextBox tb_Expression = new TextBox { Dock = DockStyle.Fill };
		private decimal value;

		public TzFormCalculator() : base(false, true)
		{
			FormBorderStyle = FormBorderStyle.FixedToolWindow;
			StartPosition = FormStartPosition.Manual;
			ShowInTaskbar = false;
			KeyPreview = true;
			ClientSize = new System.Drawing.Size(180, tb_Expression.PreferredHeight);
			Controls.Add(tb_Expression);
			InitForm();
			Text = "Calculator";
			tb_Expression.KeyDown += Expression_KeyDown;
		}

		public decimal Value
		{
			get { return value; }
			set
			{
				this.value = value;
				tb_Expression.Text = value.ToString(CultureInfo.CurrentCulture);
				tb_Expression.SelectAll();
			}
		}

		/// <summary>Works the expression out; false (and the value kept) when it is no valid arithmetic.</summary>
		public bool Calculate()
		{
			try
			{
				string expression = tb_Expression.Text.Replace(CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator, ".");
				using (var table = new DataTable())
				{
					Value = Convert.ToDecimal(table.Compute(expression, null), CultureInfo.InvariantCulture);
				}
				return true;
			}
			catch (Exception ex) when (ex is EvaluateException || ex is SyntaxErrorException || ex is FormatException || ex is InvalidCastException || ex is OverflowException || ex is DivideByZeroException)
			{
				return false;
			}
		}

		private void Expression_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Enter)
			{
				e.SuppressKeyPress = true;
				string before = tb_Expression.Text;
				if (Calculate() && tb_Expression.Text == before)
				{
					DialogResult = DialogResult.OK;
				}
			}
		}
	}
}
