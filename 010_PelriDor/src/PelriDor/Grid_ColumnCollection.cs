/*
 * Keeps the column definitions of a read-only grid and keeps that grid informed as they change.
 * Each TzColumnReadOnly holds its settings, a localizable caption and a lazily built edit control,
 * and it calls back into its Grid when its name, caption, width, colour, visibility, sort or
 * filtering changes. TzColumnCollectionReadOnly keeps columns in CollectionBase's list in
 * insertion order. Separately, it maps display position to list index (hashIndex) and name to
 * display position (hashName), and reordering rewrites only hashIndex. Its CollectionBase hooks
 * link each column to the grid on insert, dispose columns on removal or clear, rebuild both maps
 * after each change and then notify the grid.
 */
using System;
using System.Collections;
using System.ComponentModel;
using IxtaVik;

namespace PelriDor
{
	/// <summary>
	/// A single column. Its notifications reach the grid only after a real change, and only once
	/// the owning collection has assigned Grid.
	/// </summary>
	[IxtaVik.TzCustomConfigClass]
	public class TzColumnReadOnly : IDisposable
	{
		[Browsable(false)]
		public bool DefaultEditControl => defaultEditControl;

		private bool defaultEditControl = true;

		public TzColumnReadOnly()
		{
			Init();
		}

		/// <summary>
		/// Name and Caption are stored before Init so the localization string starts from the given
		/// caption. Grid is still null here, so the caption setter notifies nobody.
		/// </summary>
		public TzColumnReadOnly(string Name, string Caption)
		{
			name = Name;
			this.Caption = Caption;
			Init();
		}

		private void Init()
		{
			// Wraps the current caption, which is still the empty default under the parameterless
			// constructor. Its events later rewrite Caption and ask the grid to update bounds.
			t_Caption = new TzLocalizationString(Caption);
			t_Caption.LocalizeString += t_Caption_LocalizeString;
			t_Caption.UpdateBoundsRequired += t_Caption_UpdateBoundsRequired;
		}

		/// <summary>
		/// Detaches from the grid and disposes the edit control, whether it is the default one or
		/// one assigned from outside. It unhooks the localization events before disposing that
		/// string.
		/// </summary>
		private void Done()
		{
			grid = null;
			if (editControl != null)
			{
				editControl.Dispose();
				editControl = null;
			}

			if (t_Caption != null)
			{
				t_Caption.LocalizeString -= t_Caption_LocalizeString;
				t_Caption.UpdateBoundsRequired -= t_Caption_UpdateBoundsRequired;
				t_Caption.Dispose();
				t_Caption = null;
			}
		}

		/// <summary>
		/// Copies only the allow-flags, caption, name, alignment, visibility and width into the new
		/// TzColumn. The grid link, edit control, sort state, filter, tag, back colour and export
		/// and search flags are not carried over.
		/// </summary>
		public TzColumn Clone()
		{
			return new TzColumn
			{
				AllowEdit = AllowEdit,
				AllowResize = AllowResize,
				AllowSort = AllowSort,
				Caption = Caption,
				Name = Name,
				TextAlign = TextAlign,
				Visible = Visible,
				Width = Width
			};
		}

		[Browsable(false)] public TzSearchInfo Filter => filter;

		private TzSearchInfo filter = new TzSearchInfo(null, null, null, false, false, false, false);

		[Browsable(false)]
		public System.Windows.Forms.Control EditControl
		{
			// On first read, builds the default TzGridEdit with the column's alignment, no tab
			// stop and the name Name plus "_edit", so a column named Qty gives "Qty_edit". Unlike
			// the setter, it doesn't add the control to Grid.Controls.
			get
			{
				if (editControl == null)
				{
				    _edit = new TzGridEdit(null);
                    _edit.TextAlign = TextAlign;
                    _edit.TabStop = false;
                    _edit.Name = Name + "_edit";
                    editControl = _edit;
				}
				return editControl;
			}
			// A null or identical value is ignored. Any other value must implement IControlsInfo,
			// or the setter throws before anything changes. Otherwise the previous control is
			// disposed, the new one is hidden and marked as non-default, and it is added once to
			// the grid's controls if a grid is attached.
			set
			{
				if (value != null)
				{
					if ((value != editControl))
					{
						if (!(value is IControlsInfo))
						{
							throw (new Exception("Edit control must implements interface IControlsInfo !"));
						}
						
                        if (editControl != null) { editControl.Dispose(); editControl = null; }

                        defaultEditControl = false;
						value.Visible = false;
						editControl = value;
						if (Grid != null)
						{
							if (!Grid.Controls.Contains(editControl))
							{
								Grid.Controls.Add(editControl);
							}
						}
					}
				}
			}
		}

        [Browsable(false)]
		public IControlsInfo IEditInfo => EditControl as IControlsInfo;

		private int orderNumber = -1;

		[Browsable(false), TzConfigItem]
		public System.Windows.Forms.SortOrder SortType
		{
			get
			{
				return sortType;
			}
			// While AllowSort is false every change is dropped. Otherwise only a real change is
			// stored and passed to Grid_Sorted.
			set
			{
				if (sortType != value && AllowSort)
				{
					sortType = value;
					if (Grid != null)
					{
						Grid.Grid_Sorted(this);
					}
				}
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int CaptionID
		{
			get
			{
				return t_Caption.LocalizationID;
			}
			set
			{
				t_Caption.LocalizationID = value;
			}
		}

		[TzConfigItem, Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int OrderNumber
		{
			get
			{
				return orderNumber;
			}
			set
			{
				orderNumber = value;
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string Description => t_Caption.ToolTipText;

		/// <summary>
		/// Set by the owning collection when the column is inserted or replaced, and cleared by
		/// Done. Every change notification below is skipped while it is null.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		internal TzGridReadOnly Grid
		{
			get
			{
				return grid;
			}
			set
			{
				grid = value;
			}
		}

		private TzGridReadOnly grid;
		private object tag;

		public object Tag
		{
			get
			{
				return tag;
			}
			set
			{
				tag = value;
			}
		}

		private System.Windows.Forms.Control editControl;
		private TzGridEdit _edit;

		private bool allowFiltering = true;

		[Category("Behavior")]
		public bool AllowFiltering
		{
			get
			{
				return allowFiltering;
			}
			set
			{
				if (allowFiltering != value)
				{
					allowFiltering = value;
					if (Grid != null)
					{
						Grid.Grid_FilterAllowChanged(this);
					}
				}
			}
		}

		private bool canResize = true;
		[Category("Behavior")]
		public bool AllowResize
		{
			get
			{
				return canResize;
			}
			set
			{
				canResize = value;
			}
		}

		private System.Windows.Forms.SortOrder sortType;
		private bool allowSort = true;

		[Category("Behavior")]
		public bool AllowSort
		{
			get
			{
				return allowSort;
			}
			set
			{
				allowSort = value;
			}
		}
		private bool canEdit;

		[Category("Behavior")]
		public bool AllowEdit
		{
			get
			{
				return canEdit;
			}
			set
			{
				if (value != canEdit)
				{
					canEdit = value;
				}
			}
		}
		private System.Windows.Forms.HorizontalAlignment textAlign;

		[Category("Appearance")]
		public System.Windows.Forms.HorizontalAlignment TextAlign
		{
			get
			{
				return textAlign;
			}
			// The alignment is also pushed to the default TzGridEdit once that exists. A control
			// assigned through EditControl is not updated.
			set
			{
				textAlign = value;
				if (_edit != null)
				{
					_edit.TextAlign = value;
				}
			}
		}

		[System.ComponentModel.Description("Get or set name of column. Must be unique")]
		[Category("Design")]
		public string Name
		{
			get
			{
				return name;
			}
			// The collection's name map is rebuilt only by its own operations, so lookups by name
			// keep the old key after a rename here.
			set
			{
				if (value != name)
				{
					name = value;
					OnNameChanged();
				}
			}
		}

		[Category("Appearance")]
		public string Caption
		{
			get
			{
				return caption;
			}
			set
			{
				if (value != caption)
				{
					caption = value;
					OnCaptionChanged();
				}
			}
		}

		[TzConfigItem, Category("Appearance")]
		public bool Visible
		{
			get
			{
				return visible;
			}
			set
			{
				if (value != visible)
				{
					visible = value;
					OnVisibleChanged();
				}
			}
		}

		[TzConfigItem, Category("Appearance")]
		public int Width
		{
			get
			{
				return width;
			}
			// Negative widths and unchanged values are ignored, so setting -5 keeps the current
			// width (50 by default).
			set
			{
				if (value != width && value >= 0)
				{
					width = value;
					OnWidthChanged();
				}
			}
		}

		private string name = "";
		private string caption = "";
		private bool visible = true;
		private int width = 50;

		private System.Drawing.Color backColor = System.Drawing.Color.Empty;

		[Category("Appearance")]
		public System.Drawing.Color BackColor
		{
			get
			{
				return backColor;
			}
			// A colour change is reported through OnWidthChanged, so the grid hears of it as
			// Grid_ColumnWidthChanged.
			set
			{
				if (value != backColor)
				{
					backColor = value;
					OnWidthChanged();
				}
			}
		}

		private TzLocalizationString t_Caption;
		private bool m_exportAsDate;
		public bool ExportAsDate
		{
			get { return m_exportAsDate; } set { m_exportAsDate = value; }
		}

		private bool m_searchEntryEnabled = true;
		public bool SearchEntryEnabled { get { return m_searchEntryEnabled;} set { m_searchEntryEnabled = value; } } 

		protected void OnNameChanged()
		{
			if (Grid != null)
			{
				Grid.Grid_ColumnNameChanged(this);
			}
		}
		protected void OnCaptionChanged()
		{
			if (Grid != null)
			{
				Grid.Grid_ColumnNameChanged(this);
			}
		}
		protected void OnWidthChanged()
		{
			if (Grid != null)
			{
				Grid.Grid_ColumnWidthChanged(this);
			}
		}
		protected void OnVisibleChanged()
		{
			if (Grid != null)
			{
				Grid.Grid_ColumnVisibleChanged(this);
			}
		}

		/// <summary>
		/// Strips every '&amp;' from the localized text, so "&amp;Name" becomes "Name". Because it
		/// goes through the Caption setter, the grid is told only if the text actually changed.
		/// </summary>
		private void t_Caption_LocalizeString(object sender, TzLocalizeEventArgs args)
		{
			Caption = args.Text.Replace("&", "");
		}
		private void t_Caption_UpdateBoundsRequired(object sender, TzLocalizeEventArgs args)
		{
			if (Grid != null)
			{
				Grid.Grid_UpdateBounds(this);
			}
		}

		private void Dispose(bool disposable)
		{
			if (disposable)
			{
				Done();
			}
		}
		public void Dispose()
		{
			GC.SuppressFinalize(this);
			Dispose(true);
		}
	}

	/// <summary>
	/// The indexers, IndexOf and ChangePlace work in display positions. The enumerator,
	/// Contains(TzColumnReadOnly) and RealIndex(TzColumnReadOnly) use list order.
	/// </summary>
	public class TzColumnCollectionReadOnly : CollectionBase, IDisposable
	{
		/// <summary>The columns in the order they were added, typed.</summary>
		public new System.Collections.Generic.IEnumerator<TzColumnReadOnly> GetEnumerator()
		{
			foreach (TzColumnReadOnly column in List)
				yield return column;
		}

		/// <summary>
		/// Maps the display position through hashIndex to the list slot. A position without an
		/// entry makes the unboxing cast throw.
		/// </summary>
		public TzColumnReadOnly this[int index]
		{
			get
			{
				// Takes a display position, as the setter does.
				return ((TzColumnReadOnly)List[(int)hashIndex[index]]);
			}
			// Replaces the column in the list slot behind that display position, so display order
			// is kept. The new column gets the grid, the old one is disposed unless the same
			// object is put back, and names are remapped.
			set
			{
				int real = (int)hashIndex[index];
				TzColumnReadOnly old = (TzColumnReadOnly)List[real];
				List[real] = value;
				InitColumn(value);
				if (old != null && old != value)
				{
					DoneColumn(old);
				}
				ReHashName();
			}
		}

		/// <summary>
		/// Resolves name, then display position, then list slot. An unknown name throws
		/// ArgumentException.
		/// </summary>
		public TzColumnReadOnly this[string name]
		{
			get
			{

				if (!hashName.Contains(name))
					throw new System.ArgumentException("There is no column with such name");
				return this[(int)hashName[name]];
			}

		}

		private Hashtable hashName = new Hashtable();

		/// <summary>
		/// After each operation its keys run from 0 to Count-1.
		/// </summary>
		private Hashtable hashIndex = new Hashtable();

		private TzGridReadOnly grid;

		public TzColumnCollectionReadOnly() { }

		/// <summary>
		/// The grid is handed to columns only as they are inserted or set. Columns already in the
		/// list keep the grid they had when added.
		/// </summary>
		internal TzGridReadOnly Grid
		{
			get
			{
				return grid;
			}
			set
			{
				grid = value;
			}
		}

		/// <summary>
		/// Moves the column at display position StartPos to the drop point FinishPos, taken before
		/// the move, shifting the others. E.g. order A,B,C,D with ChangePlace(0,2) becomes B,A,C,D,
		/// and ChangePlace(0,Count) moves A to the end.
		/// </summary>
		public void ChangePlace(int StartPos, int FinishPos)
		{
			if (FinishPos < -1 || StartPos < -1 || FinishPos > Count || StartPos > Count)
			{
				return;
			}
			// count is the distance moved. Each branch builds the whole new display order in
			// alhashIndex and then rewrites hashIndex with keys 0 to Count-1.
			bool direction = ((FinishPos - StartPos) > 0);
			int count = System.Math.Abs(StartPos - FinishPos);
			int Min = System.Math.Min(StartPos, FinishPos);
			int Max = System.Math.Max(StartPos, FinishPos);
			System.Collections.ArrayList alhashIndex = new System.Collections.ArrayList();
			// Captured before reordering so the grid is told which column moved, even when count
			// is 0 and nothing is reordered.
			TzColumnReadOnly cc = this[StartPos];
			if (count != 0)
			{

				if (direction) // вправо
				{
					// Moving right: positions before Min stay, Min+1..Max-1 shift left one place,
					// and the moved item goes to Max-1.
					for (int i = 0; i < Min; i++)
					{
						alhashIndex.Add(hashIndex[i]);
					}
					for (int i = 0; i < (count - 1); i++)
					{
						alhashIndex.Add((int)hashIndex[Min + i + 1]);
					}
					alhashIndex.Add(hashIndex[Min]);

					for (int i = Max; i < Count; i++)
					{
						alhashIndex.Add(hashIndex[i]);
					}

					hashIndex.Clear();

					for (int i = 0; i < Count; i++)
					{
						hashIndex.Add(i, alhashIndex[i]);
					}
				}
				else // влево
				{
					// When moving left, positions before Min stay, the moved item lands at Min,
					// and Min to Max-1 shift right one place. For example, A,B,C,D with
					// ChangePlace(2,0) gives C,A,B,D.
					for (int i = 0; i < Min; i++)
					{
						alhashIndex.Add(hashIndex[i]);
					}
					alhashIndex.Add(hashIndex[Max]);
					for (int i = 0; i <= (count - 1); i++)
					{
						alhashIndex.Add((int)hashIndex[Min + i]);
					}

					// Copies the tail from Max+1 on. The last read is one past the end, which the
					// Hashtable returns as null, and the rebuild below copies only Count entries,
					// so that slot is dropped.
					for (int i = Max; i < Count; i++)
					{
						alhashIndex.Add(hashIndex[i + 1]);
					}

					hashIndex.Clear();

					for (int i = 0; i < Count; i++)
					{
						hashIndex.Add(i, alhashIndex[i]);
					}
				}
				ReHashName();
			}
			if (Grid != null)
			{
				Grid.Columns_ChangedPlaces(cc);
			}
		}

		/// <summary>
		/// Rebuilds the name map in display order. Hashtable.Add throws ArgumentException if two
		/// columns share a name.
		/// </summary>
		private void ReHashName()
		{
			hashName.Clear();

			for (int i = 0; i < hashIndex.Count; i++)
			{
				hashName.Add(this[i].Name, i);
			}

		}

		/// <summary>
		/// Reverse lookup by linear scan: returns the display position whose entry holds list index
		/// index, or -1 if none does.
		/// </summary>
		internal int RealIndex(int index)
		{
			for (int i = 0; i < Count; i++)
			{
				if ((int)hashIndex[i] == index)
					return i;
			}
			return -1;
		}
		internal int RealIndex(TzColumnReadOnly value)
		{
			return List.IndexOf(value);
		}

		/// <summary>
		/// Takes a list index and returns its display position via the column's name, so it depends
		/// on hashName being current.
		/// </summary>
		internal int NotRealIndex(int index)
		{
			return IndexOf((TzColumnReadOnly)List[index]);
		}

		/// <summary>
		/// List.Add runs OnInsert for the type check and grid link. It then runs OnInsertComplete,
		/// which appends the column at the last display position, rebuilds the maps and notifies
		/// the grid.
		/// </summary>
		public void Add(TzColumnReadOnly value)
		{
			List.Add(value);
		}
		 
		public TzColumnReadOnly Add(string name, string caption, int width)
		{
			TzColumnReadOnly column = new TzColumnReadOnly(name, caption);
			column.Width = width;
			List.Add(column);
			return column;
		}

		/// <summary>
		/// Replaces the whole set rather than appending. List.Clear first disposes every current
		/// column through OnClear and empties both maps. A null array leaves the collection empty.
		/// </summary>
		public void AddRange(TzColumnReadOnly[] values)
		{
			// clear the list
			List.Clear();
			// setup the items
			if (values != null)
				for (int i = 0; i < values.Length; i++)
					Add(values[i]);
		}

		/// <summary>
		/// Looks the column up by name. A name that isn't mapped makes the unboxing cast throw
		/// rather than return -1.
		/// </summary>
		public int IndexOf(TzColumnReadOnly value)
		{
			return (int)hashName[value.Name];
		}

		public void Remove(TzColumnReadOnly value)
		{
			List.Remove(value);
		}

		void RemoveAt(int index)
		{
			List.RemoveAt((int) hashIndex[index]);
		}

		public bool Contains(TzColumnReadOnly value)
		{
			return List.Contains(value);
		}

		public bool Contains(string columnName)
		{
			return hashName.ContainsKey(columnName);
		}

		#region CollectionBase Overrides
		private void InitColumn(TzColumnReadOnly column)
		{
			column.Grid = grid;
		}

		private void DoneColumn(TzColumnReadOnly column)
		{
			column.Dispose();
		}

		/// <summary>
		/// grid is cleared before Clear, so OnClearComplete sees no grid and Grid_ClearColumns
		/// isn't called during disposal.
		/// </summary>
		void Dispose(bool disposable)
		{
			if (disposable)
			{
				grid = null;
				Clear();
			}
		}
		#endregion
		/// <summary>
		/// Disposes each column, in list order, before the base empties the list.
		/// </summary>
		protected override void OnClear()
		{
			foreach (TzColumnReadOnly column in this)
			{
				DoneColumn(column);
			}
			base.OnClear();
		}
		protected override void OnInsert(int index, Object value)
		{
			if (value.GetType() != typeof(TzColumnReadOnly) && !value.GetType().IsSubclassOf(typeof(TzColumnReadOnly)))
				throw new ArgumentException("value must be of type TColumn.", "value");
			InitColumn(value as TzColumnReadOnly);
		}

		protected override void OnRemove(int index, Object value)
		{
			if (value.GetType() != typeof(TzColumnReadOnly) && !value.GetType().IsSubclassOf(typeof(TzColumnReadOnly)))
				throw new ArgumentException("value must be of type TColumn.", "value");
			DoneColumn(value as TzColumnReadOnly);

		}
		protected override void OnClearComplete()
		{
			hashIndex.Clear();
			ReHashName();
			if (Grid != null)
			{
				Grid.Grid_ClearColumns();
			}
			base.OnClearComplete();
		}

		/// <summary>
		/// Count already includes the new column, so the new entry maps the last display position
		/// to the last list slot. For example, a third column gets entry 2 → 2 whatever the current
		/// display order.
		/// </summary>
		protected override void OnInsertComplete(int index, Object value)
		{
			TzColumnReadOnly column = (value as TzColumnReadOnly);
			hashIndex.Add(Count - 1, Count - 1);
			ReHashName();
			if (Grid != null)
			{
				Grid.Grid_AddedColumn(column);
			}
			base.OnInsertComplete(index, value);
		}

		/// <summary>
		/// index is the list slot removed. Its display entry is dropped, the rest are read in
		/// display order, list indices above the slot drop by one, and keys are renumbered from 0.
		/// For example, the map 0→2, 1→0, 2→1 with slot 0 removed becomes 0→1, 1→0. The column was
		/// already disposed in OnRemove, so its Grid is null here.
		/// </summary>
		protected override void OnRemoveComplete(int index, Object value)
		{
			TzColumnReadOnly column = (value as TzColumnReadOnly);
			int val = index;
			for (int i = 0; i < hashIndex.Count; i++)
			{
				if ((int)hashIndex[i] == val)
				{
					hashIndex.Remove(i);
					break;
				}
			}

			System.Collections.ArrayList alhashIndex = new System.Collections.ArrayList();

			// With one key removed, the keys can reach hashIndex.Count, hence the extra iteration.
			for (int i = 0; i < (hashIndex.Count + 1); i++)
			{
				if (hashIndex.ContainsKey(i))
				{
					if ((int)hashIndex[i] > val)
					{
						alhashIndex.Add((int)hashIndex[i] - 1);
					}
					else
					{
						alhashIndex.Add(hashIndex[i]);
					}

				}
			}
			hashIndex.Clear();
			for (int i = 0; i < alhashIndex.Count; i++)
			{
				hashIndex.Add(i, alhashIndex[i]);
			}
			ReHashName();
			base.OnRemoveComplete(index, value);
			if (Grid != null)
			{
				Grid.Grid_RemovedColumn(column, index);
			}
		}

		public void Dispose()
		{
			GC.SuppressFinalize(this);
			Dispose(true);
		}
	}
}
