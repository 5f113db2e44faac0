/*
 * A typed list of field infos for one field list box. Add, Insert, RemoveAt and Remove each call
 * the owner's FieldResize, so the owner's scrollbar range follows the item count. The OnInsert,
 * OnRemove, OnSet and OnValidate overrides compare the exact runtime type, so subclasses are
 * rejected as well.
 */
using System;
using System.Windows.Forms;
using System.Collections;

namespace PelriDor
{
	internal class TzFieldInfoReadOnlyCollection : CollectionBase
	{
		private TzGridFieldListBoxReadOnly owner;
		public TzFieldInfoReadOnlyCollection(TzGridFieldListBoxReadOnly listBox)
		{
			owner = listBox;
		}

		public TzFieldInfoReadOnly this[int index]
		{
			get { return (TzFieldInfoReadOnly)List[index]; }
			set { List[index] = value; }
		}

		public void Add(TzFieldInfoReadOnly fieldInfo)
		{
			List.Add(fieldInfo);
			owner.FieldResize();
		}

		/// <summary>
		/// Each item goes through Add, so FieldResize runs once per item; a null array is ignored.
		/// </summary>
		public void AddRange(TzFieldInfoReadOnly[] values)
		{
			if(values != null)
				for(int i=0;i<values.Length;i++)
				{
					Add(values[i]);
				}
		}

		public int IndexOf(TzFieldInfoReadOnly value)
		{
			return List.IndexOf(value);
		}

		public void Insert(int index, TzFieldInfoReadOnly value)
		{
			List.Insert(index, value);
			owner.FieldResize();
		}

		public void RemoveAt(int index)
		{
			List.RemoveAt(index);
			owner.FieldResize();
		}

		public void Remove(TzFieldInfoReadOnly value)
		{
			List.Remove(value);
			owner.FieldResize();
		}

		public bool Contains(TzFieldInfoReadOnly value)
		{			
			return List.Contains(value);
		}

		/// <summary>
		/// A null value throws NullReferenceException at GetType here, not an ArgumentException.
		/// </summary>
		protected override void OnInsert(int index, Object value)
		{
			if (value.GetType() != typeof(TzFieldInfoReadOnly))
				throw new ArgumentException("1value must be of type TzFieldInfo.","value");
		}

		protected override void OnRemove(int index, Object value)
		{
			if (value.GetType() != typeof(TzFieldInfoReadOnly))
				throw new ArgumentException("2value must be of type TzFieldInfo.","value");
		}

		protected override void OnSet(int index, Object oldValue, Object newValue)
		{
			if (newValue.GetType() != typeof(TzFieldInfoReadOnly))
				throw new ArgumentException("3newValue must be of type TzFieldInfo.","newValue");
		}

		protected override void OnValidate(Object value)
		{
			if (value.GetType() != typeof(TzFieldInfoReadOnly))
				throw new ArgumentException("4value must be of type TzFieldInfo.");
		}
	}
}
