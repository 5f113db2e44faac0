/*
 * Keeps a list of data tables that can be read by position or by the table's enum. Add rejects
 * null, and adding a table already present moves it to the end instead of duplicating it. Dispose
 * clears the list and drops it.
 */
using System;
using System.Collections;

namespace IxtaVik {
	public class TzDataTableCollection: IEnumerable, IDisposable{
		private TzDataSet dataSet;
		private ArrayList tables;
		public TzDataTable this[int index]{
			get{
				return tables[index] as TzDataTable;
			}
			set{
				tables[index] = value;
			}
		}
		/// <summary>
		/// Linear search for the first table whose Table equals the enum; null if none.
		/// </summary>
		public TzDataTable this[Enum tableEnum]{
			get{
				foreach(TzDataTable table in tables)
					if(table.Table.Equals(tableEnum))
						return table;
				return null;
			}
		}
		public int Count{
			get{ 
				return tables.Count;
			}
		}
		public TzDataTableCollection(TzDataSet dataSet)
		{
			tables = new ArrayList();
			this.dataSet = dataSet;
		}
		~TzDataTableCollection()
		{
			Dispose(false);
		}
		public void Clear(){
			tables.Clear();
		}
		/// <summary>
		/// Adding [A, B] then A again gives [B, A]; null returns false and changes nothing.
		/// </summary>
		public bool Add(TzDataTable table){
			if(ValidTable(table)){
				if(Contains(table))
					tables.Remove(table);
				tables.Add(table);
				return true;
			}
			return false;
		}
		public bool Contains(TzDataTable table){
			return tables.Contains(table);
		}
		public int IndexOf(TzDataTable table){
			if(Contains(table))
				return tables.IndexOf(table);
			return -1;
		}
		public bool Remove(TzDataTable table){
			int index = IndexOf(table);
			if(index != -1)
				return RemoveAt(index);
			return false;
		}
		public bool RemoveAt(int index){
			if(ValidIndex(index)){
				tables.RemoveAt(index);
				return true;
			}
			return false;
		}
		public bool ValidTable(TzDataTable table){
			if(table != null)
				return true;
			return false;
		}
		public bool ValidIndex(int index){
			if(index >= 0 && index < Count)
				return true;
			return false;
		}
		/// <summary>
		/// The finalizer passes false, which does nothing, since the list holds only managed
		/// objects.
		/// </summary>
		private void Dispose(bool disposing){
			lock(this){
				if(disposing && tables != null){
					Clear();
					tables = null;
				}
			}
		}
		public IEnumerator GetEnumerator(){
			return tables.GetEnumerator();
		}

		public void Dispose(){
			GC.SuppressFinalize(this);
			Dispose(true);
		}
	}
}
