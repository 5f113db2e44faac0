using System;
using System.Drawing;
using System.Windows.Forms;

namespace PelriDor
{
	/// <summary>
	/// A filter with a "from" and a "to" editor: one value, a lower or upper bound, or a range,
	/// as the selection combo says. The derived filters choose the editors and read their values.
	/// </summary>
	public abstract class TzRangeFilter : TzFilterControl
	{
		protected readonly Control ctl_From;
		protected readonly Control ctl_To;

		protected TzRangeFilter(Control from, Control to)
		{
			ctl_From = from;
			ctl_To = to;
			SuspendLayout();
			from.Location = new Point(6, 10);
			from.Size = new Size(134, 20);
			from.Name = "ctl_From";
			from.TabIndex = 11;
			to.Location = new Point(158, 10);
			to.Size = new Size(134, 20);
			to.Name = "ctl_To";
			to.TabIndex = 58;
			Controls.Add(to);
			Controls.Add(from);
			ResumeLayout(false);
		}

		/// <summary>The editor's value, or null when it holds none.</summary>
		protected abstract object ReadValue(Control editor);

		/// <summary>Shows the value in the editor; null empties it.</summary>
		protected abstract void WriteValue(Control editor, object value);

		public override object SingleValue
		{
			get { return IsSingle && Filtered ? ReadValue(ctl_From) : null; }
		}

		public override object FirstValue
		{
			get
			{
				switch (Filtered ? SelectionMode : TzSelectionMode.None)
				{
					case TzSelectionMode.From: case TzSelectionMode.FromTo: case TzSelectionMode.Greater:
						return ReadValue(ctl_From);
				}
				return null;
			}
		}

		public override object LastValue
		{
			get
			{
				switch (Filtered ? SelectionMode : TzSelectionMode.None)
				{
					case TzSelectionMode.To: case TzSelectionMode.FromTo: case TzSelectionMode.Less:
						return ReadValue(ctl_To);
				}
				return null;
			}
		}

		/// <summary>Each one-sided mode empties the editor it does not use; None empties both.</summary>
		protected override void FromToChanged(TzSelectionMode selectionMode)
		{
			locker = true;
			switch (selectionMode)
			{
				case TzSelectionMode.None:
					WriteValue(ctl_From, null);
					WriteValue(ctl_To, null);
					break;
				case TzSelectionMode.Single: case TzSelectionMode.From: case TzSelectionMode.Greater:
					WriteValue(ctl_To, null);
					break;
				case TzSelectionMode.To: case TzSelectionMode.Less:
					WriteValue(ctl_From, null);
					break;
			}
			locker = false;
		}

		public override void SetValues(object singleValue, object firstValue, object lastValue, bool isEqual, bool isInvert, bool isEmpty)
		{
			base.SetValues(singleValue, firstValue, lastValue, isEqual, isInvert, isEmpty);
			locker = true;
			WriteValue(ctl_From, singleValue ?? firstValue);
			WriteValue(ctl_To, singleValue == null ? lastValue : null);
			locker = false;
		}
	}
}
