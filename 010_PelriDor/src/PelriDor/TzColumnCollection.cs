/*
 * Keeps a grid's columns in a CollectionBase list and maps them two ways: hashIndex maps each
 * display position to a list slot, and hashName maps each column name to its display position.
 * Moves only permute hashIndex, so the list keeps its slots while the int indexer, the name
 * indexer and IndexOf work in display order. Insert, remove and clear hooks attach columns to the
 * grid, dispose removed ones, repair both maps and then call the grid's callbacks. Column names
 * must be unique, because rebuilding the name map adds each name once.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Windows.Forms.Layout;
using System.Drawing.Design;

using IxtaVik;

namespace PelriDor
{
    /// <summary>
    /// Strongly typed collection for TzColumn
    /// </summary>
    public class TzColumnCollection : CollectionBase, IDisposable
    {
        #region Private fields

		/// <summary>
		/// Keys are column names and values are display positions. ReHashName rebuilds the whole
		/// table after every change of order or content.
		/// </summary>
		private Hashtable hashName = new Hashtable();
		/// <summary>
		/// Keys 0..Count-1 are display positions and values are list slots. For example, after
		/// moving B behind C in A,B,C,D it holds 0→0, 1→2, 2→1, 3→3.
		/// </summary>
		private Hashtable hashIndex = new Hashtable();
		private TzGrid grid;

        #endregion

        #region Properties

        /// <summary>The columns in the order they were added, typed.</summary>
        public new System.Collections.Generic.IEnumerator<TzColumn> GetEnumerator()
        {
            // Walks the list, not hashIndex, so after a move this order differs from the indexer's
            // display order.
            foreach (TzColumn column in List)
                yield return column;
        }

        public TzColumn this[int index]
        {
			get
            { 
				// The index is a display position, translated to a list slot through hashIndex.
				return (TzColumn)this.List[(int)hashIndex[index]]; 
			}
            set
            {
                // Replacing a slot goes through CollectionBase's set path rather than its insert
                // and remove hooks; the name map is then rebuilt for the new name.
                this.List[(int)hashIndex[index]] = value;
                ReHashName();
            }
        }

        public TzColumn this[string name]
        {
            get
            {
                // A missing name raises ArgumentException instead of returning null.
                if(!hashName.Contains(name))
                    throw new ArgumentException("There is no column with such name");
                
				return this[(int)hashName[name]];
            }
        }

		internal TzGrid Grid
		{
			get {return grid;}
			set {grid = value;}
		}

        #endregion

        #region Construction

        public TzColumnCollection() { }

		#endregion

		#region Change columns order methods

		/// <summary>
		/// Moves the column at display position StartPos so it lands in front of the column now at
		/// FinishPos, and FinishPos equal to Count puts it last. Values outside -1..Count return
		/// without any change. For example, over A,B,C,D, (1,3) gives A,C,B,D and (3,1) gives
		/// A,D,B,C.
		/// </summary>
		public void ChangePlace(int StartPos, int FinishPos)
		{
			if(FinishPos < -1 || StartPos < -1 || FinishPos > Count || StartPos > Count)
				return;
			bool GoRight = (FinishPos - StartPos > 0);
			int Distance = Math.Abs(StartPos - FinishPos);
			int MinPos = Math.Min(StartPos, FinishPos);
			int MaxPos = Math.Max(StartPos, FinishPos);
			ArrayList al = new ArrayList();
			// The column is captured before reordering so the grid is told which column moved.
			TzColumn saveColumn = this[StartPos];
			if(Distance != 0)
			{
				if(GoRight)
				{
					// For a rightward move such as (1,3), the entries are gathered in this order:
					// positions before MinPos, then the block after MinPos, then the moved entry,
					// then the tail from MaxPos, giving [0,2,1,3].
					for(int i = 0; i < MinPos;i++)
						al.Add(hashIndex[i]);
					for(int i = 0; i < Distance - 1; i++)
						al.Add((int)hashIndex[MinPos + i + 1]);
					al.Add(hashIndex[MinPos]);
					for(int i = MaxPos; i < this.Count;i++)
						al.Add(hashIndex[i]);
					hashIndex.Clear();
					for(int i = 0; i < this.Count;i++)
						hashIndex.Add(i, al[i]);
				}
				else
				{
					for(int i = 0; i < MinPos;i++)
						al.Add(hashIndex[i]);
					// For a leftward move, the entry at MaxPos goes first and the block from
					// MinPos follows it. The tail loop reads i + 1 to skip the moved entry's old
					// slot, and only the first Count gathered entries are copied back.
					al.Add(hashIndex[MaxPos]);
					for(int i = 0; i <= Distance -1; i++)
						al.Add((int)hashIndex[MinPos + i]);
					for(int i = MaxPos; i < this.Count;i++)
						al.Add(hashIndex[i + 1]);
					hashIndex.Clear();
					for(int i = 0; i < this.Count;i++)
						hashIndex.Add(i, al[i]);
				}
				// Names map to display positions, so this rebuild must follow every reorder.
				ReHashName();
			}
			// The grid is notified even when the column stays in place.
			if(Grid != null)
				Grid.Columns_ChangedPlaces(saveColumn);
		}

		private void ReHashName()
		{					
			hashName.Clear();
			// Hashtable.Add throws on a duplicate key, so two columns with the same name fail
			// here.
			for(int i= 0; i < hashIndex.Count;i++)
				hashName.Add(this[i].Name, i);
		}

		/// <summary>
		/// Returns index of column with index 'index' in List
		/// </summary>
		/// <param name="index">real index</param>
		/// <returns></returns>
		internal int RealIndex(int index)
		{
			// Inverse of hashIndex: it finds the display position that holds list slot index, or
			// returns -1.
			for(int i = 0; i < Count; i++)
			{
				if((int)hashIndex[i] == index)
					return i;
			}
			return -1;
		}

		/// <summary>
		/// Returns index of column value.
		/// </summary>
		/// <param name="value"></param>
		/// <returns>index or -1</returns>
		internal int RealIndex(TzColumn value)
		{
			// Returns the list slot, not the display position.
			return List.IndexOf(value);
		}

		/// <summary>
		/// Returns index of column with index 'index' in List
		/// </summary>
		/// <param name="index">index</param>
		/// <returns></returns>
		internal int NotRealIndex(int index)
		{
			// Converts a list slot to a display position by way of the column's name.
			return IndexOf((TzColumn)List[index]);
		}
		
		#endregion

        #region Methods
        
		/// <summary>
		/// The column is appended and then moved in front of the column at display position index.
		/// </summary>
		public void Add(TzColumn value, int index = -1)
		{
			this.List.Add(value);
			if(index != -1)
				ChangePlace(Count - 1, index);
		}

		/// <summary>
		/// Adds a new column
		/// </summary>
		/// <param name="name"></param>
		/// <param name="caption"></param>
		/// <param name="width"></param>
		/// <returns>The added column</returns>
        public TzColumn Add(string name, string caption, int width)
        {
			TzColumn c = new TzColumn(name, caption);
			c.Width = width;
			this.List.Add(c);
            return c;
        } 
        
        public void AddRange(TzColumn[] values)
        {
			// This Clear runs OnClear, which disposes every current column, so passing columns
			// already in the collection hands back disposed ones.
			this.List.Clear();
			if(values != null)
			{
				for(int i = 0; i < values.Length; i++)
					this.Add(values[i], -1);
			}
        }

		/// <summary>
		/// Returns the index of column with name equal value.Name
		/// </summary>
		/// <param name="value"></param>
		/// <returns></returns>
        public int IndexOf(TzColumn value)
        {
			// Matches by name, not by reference, so any column with the same name gets the same
			// position.
			if(!this.hashName.ContainsKey(value.Name))
				return -1;
			return (int)this.hashName[value.Name]; 		
        }
	
		public void Reindex(int index, TzColumn value)
		{
			// ChangePlace takes a drop point, so a move to the right passes the place after index.
			int oldIndex = IndexOf(value);
			ChangePlace(oldIndex, index > oldIndex ? index + 1 : index);
		}

        public void Remove(TzColumn value)
        {
            // Removal runs OnRemove, which disposes the column before OnRemoveComplete repairs the
            // maps.
            this.List.Remove(value);
        }
        
		private void RemoveAt(int index)
		{
			// The display position is translated to a list slot before removal.
			this.List.RemoveAt((int)hashIndex[index]);
        }

        public bool Contains(TzColumn value)
        {
            // Unlike Contains(string), this checks for the column object itself rather than its
            // name.
            return List.Contains(value);
        }

        public bool Contains(string columnName)
        {
            return hashName.ContainsKey(columnName);
        }

		private void InitColumn(TzColumn column)
		{
			column.Grid		= this.grid;
		}
        
		private void DoneColumn(TzColumn column)
		{
			column.Dispose();
		}

		private void Dispose(bool disposable)
		{
			if(disposable)
			{
				// The grid is dropped first, so Clear disposes every column without calling
				// Grid_ClearColumns.
				this.grid = null;
				this.Clear(); //dispose every items at this point
			}
		}
		#endregion

		#region Overrides

		protected override void OnClear()
		{
			// Each column is disposed, in list order, before the list is emptied.
			foreach(TzColumn c in this)
				DoneColumn(c);
            base.OnClear();
		}

		protected override void OnInsert(int index, object value)
        {
 			// Subclasses of TzColumn pass; any other type throws before the column is attached.
 			if (value.GetType() != typeof(TzColumn) && !value.GetType().IsSubclassOf(typeof(TzColumn)))
                throw new ArgumentException("value must be of type TColumn.", "value");
            InitColumn(value as TzColumn);
		}

		protected override void OnRemove(int index, object value)
		{
			if (value.GetType() != typeof(TzColumn) && !value.GetType().IsSubclassOf(typeof(TzColumn)))
                throw new ArgumentException("value must be of type TColumn.", "value");
            DoneColumn(value as TzColumn);
		}

		protected override void OnClearComplete()
		{
			this.hashIndex.Clear();
			this.ReHashName();
			if(Grid != null)
				Grid.Grid_ClearColumns();
			base.OnClearComplete();
		}

		protected override void OnInsertComplete(int index, object value)
		{
			TzColumn c = value as TzColumn;				
			// New columns are appended, so the last list slot is placed at the last display
			// position.
			this.hashIndex.Add(Count - 1, Count - 1);
			this.ReHashName();

			if(Grid != null)
				Grid.Grid_AddedColumn(c);

			base.OnInsertComplete(index, value);
		}

		protected override void OnRemoveComplete(int index, object value)
		{
			TzColumn c = value as TzColumn;
			// The display entry that points at the removed list slot is dropped, leaving a gap in
			// the keys.
			for(int i = 0; i < this.hashIndex.Count; i++)
			{
				if((int)this.hashIndex[i] == index)
				{
					this.hashIndex.Remove(i);
					break;
				}
			}
			ArrayList newHashIndex = new ArrayList();
			// Rebuilds the map with contiguous keys and lowers every list slot above the removed
			// one. For example, list A,B,C,D shown as A,C,B,D (0→0, 1→2, 2→1, 3→3) loses C at slot
			// 2: key 1 is dropped and slot 3 becomes 2, giving 0→0, 1→1, 2→2, shown as A,B,D.
			for(int i = 0; i < this.hashIndex.Count + 1; i++)
			{
				if(this.hashIndex.ContainsKey(i))
				{
					if(((int)hashIndex[i] > 0 && (int)hashIndex[i] >= index) || (int)hashIndex[i] >= this.hashIndex.Count)
						newHashIndex.Add((int)this.hashIndex[i] - 1);
					else 
						newHashIndex.Add(hashIndex[i]);
				}
			}
			this.hashIndex.Clear();
			for(int i = 0; i < newHashIndex.Count;i++)
				this.hashIndex.Add(i, newHashIndex[i]);
			ReHashName();
			
			base.OnRemoveComplete(index, value);
			
			// The column was already disposed in OnRemove; the grid receives it together with its
			// old list slot.
			if(Grid != null)
				Grid.Grid_RemovedColumn(c, index);
		}

		#endregion

        #region Dispose

		public void Dispose()
		{
			GC.SuppressFinalize(this);
			Dispose(true);
		}

        #endregion
	}
}
