using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace PelriDor
{
	/// <summary>
	/// The text part of TzDateTimePicker: it shows the date as day, month and year, lets the user
	/// type into the selected part or step it with the arrow keys, and asks for the calendar
	/// (DropDown) on Alt+Down or F4. Typed digits build tempDate; it becomes Date on Enter or when
	/// the focus leaves.
	/// </summary>
	public class DateTimePickerCore : Control
	{
		public enum TzSelectedPart { None, Day, Month, Year }

		private DateTime date = DateTime.Today;
		private TzSelectedPart selectedPart = TzSelectedPart.None;
		private string typed = string.Empty;

		/// <summary>The date as typed so far; Date until the user types.</summary>
		public DateTime tempDate = DateTime.Today;

		/// <summary>Set while the typed date is taken over on leaving, so the picker keeps it even beyond its bounds.</summary>
		public bool afterLeave;

		public event EventHandler DropDown;
		public event EventHandler ValueChanged;
		public event EventHandler TempValueChanged;

		public DateTimePickerCore()
		{
			SetStyle(ControlStyles.Selectable | ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);
			BackColor = SystemColors.Window;
		}

		public DateTime MinValue { get; set; } = DateTimePicker.MinimumDateTime;
		public DateTime MaxValue { get; set; } = DateTimePicker.MaximumDateTime;
		public bool ReadOnly { get; set; }

		public DateTime Date
		{
			get { return date; }
			set
			{
				// Cleared before the equality check, so setting the same date still drops pending
				// typing.
				typed = string.Empty;
				tempDate = value;
				if (date == value)
					return;
				date = value;
				Invalidate();
				ValueChanged?.Invoke(this, EventArgs.Empty);
			}
		}

		public TzSelectedPart SelectedPart
		{
			get { return selectedPart; }
			set { selectedPart = value; typed = string.Empty; Invalidate(); }
		}

		/// <summary>Drops what was typed: the shown date is Date again.</summary>
		public void Reset()
		{
			typed = string.Empty;
			tempDate = date;
			Invalidate();
		}

		private void Commit()
		{
			// ValueChanged handlers see afterLeave set while Date changes; finally clears it even
			// if a handler throws.
			afterLeave = true;
			try { Date = tempDate; }
			finally { afterLeave = false; }
		}

		private void SetTemp(DateTime value)
		{
			tempDate = value;
			Invalidate();
			TempValueChanged?.Invoke(this, EventArgs.Empty);
		}

		private void Type(char digit)
		{
			// Day and month are complete after two digits, year after four.
			int length = selectedPart == TzSelectedPart.Year ? 4 : 2;
			typed += digit;
			int number = int.Parse(typed);
			int day = tempDate.Day, month = tempDate.Month, year = tempDate.Year;
			if (selectedPart == TzSelectedPart.Day) day = number;
			else if (selectedPart == TzSelectedPart.Month) month = number;
			else year = typed.Length <= 2 ? 2000 + number : number;
			// Invalid steps are skipped, not clamped. In February, typing "3" then "1" for the day
			// leaves day 3, because 31 is not a day of that month.
			if (year >= 1 && month >= 1 && month <= 12 && day >= 1 && day <= DateTime.DaysInMonth(year, Math.Min(month, 12)))
				SetTemp(new DateTime(year, month, day));
			if (typed.Length >= length)
			{
				typed = string.Empty;
				// Moves on to the next part, so a whole date can be typed as one run of digits.
				// The year part stays selected.
				if (selectedPart != TzSelectedPart.Year)
					selectedPart++;
			}
		}

		private void Step(int delta)
		{
			DateTime value = selectedPart == TzSelectedPart.Month ? tempDate.AddMonths(delta)
				: selectedPart == TzSelectedPart.Year ? tempDate.AddYears(delta) : tempDate.AddDays(delta);
			// A step outside MinValue..MaxValue is ignored. A step in range is committed at once,
			// unlike typed digits.
			if (value >= MinValue && value <= MaxValue)
			{
				SetTemp(value);
				Commit();
			}
		}

		protected override bool IsInputKey(Keys keyData)
		{
			switch (keyData & Keys.KeyCode)
			{
				// Claiming the arrow keys sends them to OnKeyDown instead of moving the focus.
				case Keys.Left: case Keys.Right: case Keys.Up: case Keys.Down: return true;
			}
			return base.IsInputKey(keyData);
		}

		protected override void OnKeyDown(KeyEventArgs e)
		{
			base.OnKeyDown(e);
			if ((e.Alt && e.KeyCode == Keys.Down) || e.KeyCode == Keys.F4)
			{
				DropDown?.Invoke(this, EventArgs.Empty);
				return;
			}
			if (ReadOnly)
				return;
			// The first key pressed with no part selected acts on the day.
			if (selectedPart == TzSelectedPart.None)
				selectedPart = TzSelectedPart.Day;
			switch (e.KeyCode)
			{
				// Left and Right wrap around between Day and Year.
				case Keys.Left: SelectedPart = selectedPart == TzSelectedPart.Day ? TzSelectedPart.Year : selectedPart - 1; break;
				case Keys.Right: SelectedPart = selectedPart == TzSelectedPart.Year ? TzSelectedPart.Day : selectedPart + 1; break;
				case Keys.Up: Step(1); break;
				case Keys.Down: Step(-1); break;
				case Keys.Enter: Commit(); break;
				case Keys.Escape: Reset(); break;
			}
		}

		protected override void OnKeyPress(KeyPressEventArgs e)
		{
			base.OnKeyPress(e);
			if (!ReadOnly && char.IsDigit(e.KeyChar))
			{
				if (selectedPart == TzSelectedPart.None)
					selectedPart = TzSelectedPart.Day;
				Type(e.KeyChar);
				e.Handled = true;
			}
		}

		protected override void OnLeave(EventArgs e)
		{
			// Leaving the control takes the typed date over as Date.
			Commit();
			base.OnLeave(e);
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			Focus();
			int third = Math.Max(1, Width / 3);
			// Clicks map to equal thirds of the width, not to the widths of the drawn parts.
			SelectedPart = e.X < third ? TzSelectedPart.Day : e.X < 2 * third ? TzSelectedPart.Month : TzSelectedPart.Year;
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			string separator = CultureInfo.CurrentCulture.DateTimeFormat.DateSeparator;
			string[] parts = { tempDate.ToString("dd"), tempDate.ToString("MM"), tempDate.ToString("yyyy") };
			Color fore = Enabled && !ReadOnly ? ForeColor : SystemColors.GrayText;
			Point at = new Point(1, Math.Max(0, (Height - Font.Height) / 2));
			for (int i = 0; i < parts.Length; i++)
			{
				Size size = TextRenderer.MeasureText(e.Graphics, parts[i], Font, Size.Empty, TextFormatFlags.NoPadding);
				// selectedPart values 1 to 3 match part index plus one; the highlight shows only
				// while focused.
				bool selected = Focused && (int)selectedPart == i + 1;
				if (selected)
					e.Graphics.FillRectangle(SystemBrushes.Highlight, new Rectangle(at, size));
				TextRenderer.DrawText(e.Graphics, parts[i], Font, at, selected ? SystemColors.HighlightText : fore, TextFormatFlags.NoPadding);
				at.X += size.Width;
				if (i < parts.Length - 1)
				{
					TextRenderer.DrawText(e.Graphics, separator, Font, at, fore, TextFormatFlags.NoPadding);
					at.X += TextRenderer.MeasureText(e.Graphics, separator, Font, Size.Empty, TextFormatFlags.NoPadding).Width;
				}
			}
		}

		/// <summary>
		/// The highlight depends on Focused, so a change of focus forces a repaint.
		/// </summary>
		protected override void OnGotFocus(EventArgs e) { base.OnGotFocus(e); Invalidate(); }
		protected override void OnLostFocus(EventArgs e) { base.OnLostFocus(e); Invalidate(); }
	}
}
