/*
 * Holds arbitrary objects in a CollectionBase list and reports each change through events, so a
 * subscriber such as ComboEditBox can mirror the list by index. Clear, insert and remove raise
 * their events only after CollectionBase has finished the change. Replacing an item through the
 * indexer raises OnUpdateItem, not OnAddItem.
 */
#region Using

using System;
using System.Collections;


#endregion

namespace PelriDor
{
	/// <summary>
	/// collection items of combo edit box control.
	/// </summary>
	public class ComboEditBoxItems : CollectionBase
	{
		/// <summary>
		/// Assigning through List goes through CollectionBase's set path, so no insert or remove
		/// events fire; the update event is raised here once the value is stored.
		/// </summary>
		public new object this[int index]
		{
			get { return List[index]; }
			set 
			{ 
				List[index] = value; 
				if(OnUpdateItem!=null)
				{
					OnUpdateItem(index, value);
				}
			}
		}

		public event ComboEditBoxClearItemsHandler OnClearItems;
		public event ComboEditBoxAddItemHandler OnAddItem;
		public event ComboEditBoxAddItemHandler OnUpdateItem;
		public event ComboEditBoxRemoveItemHandler OnRemoveItem;

	
		public ComboEditBoxItems()
		{
		}

		/// <summary>
		/// List.Add passes through OnInsertComplete, so each added item raises OnAddItem with its
		/// new index.
		/// </summary>
		public int Add(object value)		
		{ 
			return List.Add(value); 
		}

		
		public int IndexOf(object value)	
		{ 
			return List.IndexOf(value); 
		}

		protected override void OnClearComplete()
		{
			base.OnClearComplete();

			if(OnClearItems!=null)
			{
				OnClearItems();
			}
		}

		protected override void OnInsertComplete(int index, object value)
		{
			base.OnInsertComplete(index, value);

			if(OnAddItem!=null)
			{
				OnAddItem(index, value);
			}
		}

		protected override void OnRemoveComplete(int index, object value)
		{
			base.OnRemoveComplete (index, value);

			if(OnRemoveItem!=null)
			{
				OnRemoveItem(index, value);
			}
		}
	}

}

namespace PelriDor
{
	public delegate void ComboEditBoxClearItemsHandler();
	public delegate void ComboEditBoxAddItemHandler(int index, object value);
	public delegate void ComboEditBoxRemoveItemHandler(int index, object value);
}
