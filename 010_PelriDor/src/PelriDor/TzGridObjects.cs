/*
 * Cell model for the grid. Each TzCell holds an untyped value plus display flags and reports value
 * changes to its owning row. TzCellCollection creates the cells and keeps their ParentRow pointing
 * at its owner row. The typed getters convert the stored value on every read.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using CheckState = System.Windows.Forms.CheckState;

namespace PelriDor
{
	public class TzCell
	{
		public TzRow ParentRow { get; internal set; }
		
		private object m_Value;

		public object Value
		{
			get { return m_Value;}
			set 
			{ 
				// This compares object references, so a boxed number or a new string equal to the
				// old value still counts as a change and notifies the row. A null ParentRow skips
				// the notification.
				if (value != this.m_Value)
				{
					m_Value = value;
					ParentRow?.CellValueChanged(this);
				}
			}
		}

		public bool BoolValue
		{
			get{
				// A CheckState value is true only when Checked, so Indeterminate reads as false.
				// Any other value is parsed from its trimmed text, and text that doesn't parse
				// gives false.
				if (m_Value is CheckState)
					return (CheckState)m_Value == CheckState.Checked;
				bool result = false;
				bool.TryParse(StringTrimValue, out result);
				return result;
			}
		}

		public int IntValue
		{
			get{
				// On failure TryParse sets the result to 0, so "abc" or an empty cell reads as 0.
				int result = -1;
				int.TryParse(StringTrimValue, out result);
				return result;
			}
		}

		public DateTime DateValue
		{
			// The value is cast directly, so a null or non-DateTime value throws. Date drops the
			// time part.
			get{return ((DateTime)this.Value).Date;}
		}
		public DateTime DateTimeValue
		{
			get{return (DateTime)this.Value;}
		}

		public decimal DecimalValue
		{
			get{
				// As with IntValue, text that doesn't parse yields 0.
				decimal result = -1;
				decimal.TryParse(StringTrimValue, out result);
				return result;
			}
		}
		public string StringValue
		{
			// Null becomes an empty string, so StringTrimValue and the parsing getters never see
			// null.
			get{return m_Value?.ToString() ?? String.Empty;}
		}
		public string StringTrimValue
		{
			get{return StringValue?.Trim();}
		}
		private bool visible = true;	
		/// <summary>
		/// Raised by both Visible and Editable, and only when the value actually changes.
		/// </summary>
		public event EventHandler VisibleEditableChanged;

		public bool Enabled { get; set; } = true;

		public bool Visible
		{
			get
			{
				return visible;
			}
			set
			{
				if (value != this.visible)
				{
					this.visible = value;
					if (VisibleEditableChanged != null)
						VisibleEditableChanged ( this, EventArgs.Empty);
				} 
			}
		}

		private bool editable = true;

		public bool Editable
		{
			get
			{
				return editable;
			}
			set
			{
				if (value != this.editable)
				{
					editable = value;
					if (VisibleEditableChanged != null)
						VisibleEditableChanged ( this, EventArgs.Empty);
				} 
			}
		}
		bool readOnly;
		public bool ReadOnly
		{
			get{return readOnly;}
        set
			{
				if (value != readOnly)
				readOnly = value;
			}
		}

		private Color foreColor = Color.Empty;

		public Color ForeColor
		{
			get
			{
				return foreColor;
			}
			set
			{
				if (value != foreColor)
				{
					this.foreColor = value;
				} 
			}
		}

		private Color backColor = Color.Empty;

		public Color BackColor
		{
			get
			{
				return backColor;
			}
			set
			{
				if (value != backColor)
				{
					this.backColor = value;
				} 
			}
		}
		bool hasBorder;

		public bool HasBorder
		{
			get{return hasBorder;}
			set{if (value != this.hasBorder) hasBorder = value;}
		}

		/// <summary>
		/// The constructor is internal, so outside the assembly new cells come from
		/// TzCellCollection.Add.
		/// </summary>
		internal TzCell() {}
	}
	public class TzCellCollection : System.Collections.CollectionBase
	{
		private TzRow ownerRow;

		/// <summary>The cell of the named column in the owner row.</summary>
		public TzCell this[string name] => ownerRow[name];

		public TzCell this[int index]
		{
			get
			{
				// An out-of-range index throws ArgumentException here instead of the list's own
				// range exception.
				if (index < 0 || index >= Count)
					throw new ArgumentException("There is no cell with such index");

				return((TzCell)(this.List[index]));
			}
			set {this.List[index] = value;}
		}
		public TzRow OwnerRow
		{
			get{return ownerRow;}
			// Reassigns ParentRow on every existing cell, so cells added before the row was known
			// still report to it.
			set
			{
				ownerRow = value;
                foreach (TzCell cell in this)
                    cell.ParentRow = value;
			}
		}
		public TzCellCollection() {}

		public int Add(object value)
		{
			// Wraps the value in a new cell and returns its index. The value is set before
			// ParentRow, so creating the cell sends no change notification to the row.
			TzCell cell = new TzCell();
			cell.Value = value;
			cell.ParentRow = ownerRow;
			return (List.Add(cell));
		}

		public int IndexOf(TzCell value)
		{
			return(List.IndexOf(value));
		}

		public void Remove(TzCell value)
		{
			List.Remove(value);
		}

		public bool Contains(TzCell value)
		{
			return(List.Contains(value));
		}

		protected override void OnClear()
		{
			base.OnClear ();
		}

		protected override void OnInsert(int index, object value)
		{
			// Only exact TzCell instances pass. A cell placed through the indexer setter keeps
			// whatever ParentRow it already had.
			if (value.GetType() != typeof(TzCell))
				throw new ArgumentException("1value must be of type TzGridCell.", "value"); 
		}

		protected override void OnRemove(int index, object value)
		{
			if (value.GetType() != typeof(TzCell))
				throw new ArgumentException("2value must be of type TzGridCell.", "value"); 
		}
		protected override void OnSet(int index, object oldValue, object newValue)
		{
			if (newValue.GetType() != typeof(TzCell))
				throw new ArgumentException("3newValue must be of type TzGridCell.", "newValue"); 
		}
		protected override void OnClearComplete()
		{
			base.OnClearComplete ();
		}

		protected override void OnInsertComplete(int index, object value)
		{
			base.OnInsertComplete (index, value);
		}

		protected override void OnRemoveComplete(int index, object value)
		{
			base.OnRemoveComplete (index, value);
		}

	}
}
