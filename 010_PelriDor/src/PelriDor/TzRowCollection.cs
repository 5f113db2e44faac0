using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing.Design;
using System.Threading;
using System.Windows.Forms;

namespace PelriDor;

/// <summary>
/// Rows are kept in insertion order; hashIndex maps a display position to a storage index so that
/// sorting never moves the stored rows.
/// </summary>
public class TzRowCollection : CollectionBase
{
	private TzGrid grid;

	private bool isSingleAdd = true;

	private Dictionary<int, int> hashIndex = new Dictionary<int, int>();

	private bool toSelect;

	internal TzGrid Grid => grid;

	/// <summary>
	/// The index is a display position, so after a sort this returns rows in sorted order.
	/// </summary>
	public TzRow this[int index] => (TzRow)base.List[hashIndex[index]];

	internal TzRowCollection(TzGrid grid)
	{
		this.grid = grid;
	}

	internal int RealIndex(TzRow value)
	{
		return List.IndexOf(value);
	}

	/// <summary>
	/// Builds hashIndex from a sorted copy of the column's values. SortType None leaves the current
	/// mapping as it is and only notifies the grid.
	/// </summary>
	internal void Sort(TzColumn column)
	{
		if (column.SortType == SortOrder.None)
		{
			if (Grid != null)
			{
				Grid.Rows_Sorted();
			}
			return;
		}
		ArrayList arrayList = new ArrayList();
		for (int i = 0; i < base.Count; i++)
		{
			arrayList.Add((List[i] as TzRow)[column].Value);
		}
		Comparer @default = Comparer.Default;
		bool flag = true;
		TzGridPictureButton tzGridPictureButton = column.EditControl as TzGridPictureButton;
		if (tzGridPictureButton != null)
		{
			tzGridPictureButton.Sort(arrayList);
		}
		else
		{
			TzGridPicture tzGridPicture = column.EditControl as TzGridPicture;
			if (tzGridPicture != null)
			{
				tzGridPicture.Sort(arrayList);
			}
			else
			{
				TzGridTreeNodeControl tzGridTreeNodeControl = column.EditControl as TzGridTreeNodeControl;
				if (tzGridTreeNodeControl != null)
				{
					tzGridTreeNodeControl.Sort(arrayList);
				}
				else
				{
					// A null value, or values that cannot be compared with each other, makes the
					// sort fall back to comparing the values' strings.
					if (arrayList.Contains(null))
					{
						flag = false;
					}
					if (flag)
					{
						try
						{
							arrayList.Sort(@default);
						}
						catch (ThreadAbortException)
						{
							throw;
						}
						catch (Exception)
						{
							flag = false;
						}
					}
				}
			}
		}
		if (!flag)
		{
			arrayList.Clear();
			for (int j = 0; j < base.Count; j++)
			{
				object obj = (List[j] as TzRow)[column].Value;
				if (obj == null)
				{
					obj = "";
				}
				arrayList.Add(obj.ToString());
			}
			arrayList.Sort(@default);
		}
		if (column.SortType == SortOrder.Descending)
		{
			ArrayList arrayList2 = new ArrayList();
			for (int num = arrayList.Count - 1; num > -1; num--)
			{
				arrayList2.Add(arrayList[num]);
			}
			arrayList = arrayList2;
		}
		hashIndex.Clear();
		// Groups storage indexes by value, so rows with equal values are matched to sorted slots
		// in their stored order.
		Dictionary<object, List<int>> dictionary = new Dictionary<object, List<int>>();
		for (int k = 0; k < base.Count; k++)
		{
			object obj2 = (List[k] as TzRow)[column].Value;
			// The keys must follow the same rule as the sorted values, meaning strings in fallback
			// mode, or the lookup below will miss.
			object obj3 = ((!flag || obj2 == null) ? ((obj2 != null) ? obj2.ToString() : "") : obj2);
			if (!dictionary.ContainsKey(obj3))
			{
				dictionary.Add(obj3, new List<int>());
			}
			dictionary[obj3].Add(k);
		}
		Hashtable hashtable = new Hashtable();
		for (int l = 0; l < arrayList.Count; l++)
		{
			// A null sorted value is looked up as an empty string, which lines up with how nulls
			// were keyed above.
			object obj4 = ((arrayList[l] == null) ? string.Empty : arrayList[l]);
			int num2 = 0;
			// Counts repeat occurrences, so the n-th occurrence of a value takes the n-th row that
			// holds it. For example, values [b,a,b] give display order 1,0,2.
			if (hashtable.ContainsKey(obj4))
			{
				num2 = (int)hashtable[obj4] + 1;
				hashtable[obj4] = num2;
			}
			else
			{
				hashtable.Add(obj4, 0);
			}
			int value = dictionary[obj4][num2];
			hashIndex.Add(l, value);
		}
		if (Grid != null)
		{
			Grid.Rows_Sorted();
		}
	}

	/// <summary>
	/// Throws on a duplicate row. isSingleAdd set to true lets the count-change notification fire.
	/// </summary>
	public void Add(TzRow row)
	{
		if (Contains(row))
		{
			throw new Exception("You insert row which already exists !");
		}
		isSingleAdd = true;
		List.Add(row);
		if (grid != null)
		{
			grid.OnAddRow(row);
		}
	}

	public void AddRange(TzRow[] rows)
	{
		// isSingleAdd stays false until the last row, so the per-row count-change notification
		// fires only once, when the final insert happens.
		isSingleAdd = false;
		TzRow[] array = rows;
		foreach (TzRow value in array)
		{
			// Compared by reference; if the same row also appears earlier in the array, the flag
			// turns true early.
			if (value == rows.GetValue(rows.Length - 1))
			{
				isSingleAdd = true;
			}
			List.Add(value);
		}
		if (grid != null)
		{
			grid.OnAddRows(rows);
		}
	}

	public void AddRange(IList listRows)
	{
		if (listRows.Count == 0)
		{
			return;
		}
		isSingleAdd = false;
		TzRow[] array = new TzRow[listRows.Count];
		int num = 0;
		foreach (TzRow row in listRows)
		{
			if (row == listRows[listRows.Count - 1])
			{
				isSingleAdd = true;
			}
			List.Add(row);
			array[num++] = row;
		}
		if (grid != null)
		{
			grid.OnAddRows(array);
		}
	}

	public void InsertAt(int index, IList listRows)
	{
		isSingleAdd = false;
		TzRow[] array = new TzRow[listRows.Count];
		int num = 0;
		// An index past the end is clamped to append. Rows keep their list order, starting at that
		// position.
		if (index > base.Count)
		{
			index = base.Count;
		}
		if (listRows.Count > 0)
		{
			foreach (TzRow row in listRows)
			{
				if (row == listRows[listRows.Count - 1])
				{
					isSingleAdd = true;
				}
				List.Insert(index, row);
				index++;
				array[num++] = row;
			}
		}
		// The grid is notified even when the list is empty, in which case it receives an empty
		// array.
		if (grid != null)
		{
			grid.OnAddRows(array);
		}
	}

	/// <summary>
	/// Returns the display position of the row, found by a linear scan through hashIndex; -1 when
	/// the row is absent.
	/// </summary>
	public int IndexOf(TzRow value)
	{
		int num = List.IndexOf(value);
		for (int i = 0; i < base.Count; i++)
		{
			if (hashIndex[i] == num)
			{
				return i;
			}
		}
		return -1;
	}

	public void Remove(IList listRows)
	{
		isSingleAdd = false;
		TzRow[] array = new TzRow[listRows.Count];
		int num = 0;
		TzRow lastRow = null;
		foreach (TzRow row in listRows)
		{
			if (List.Contains(row))
			{
				lastRow = row;
			}
		}
		foreach (TzRow row in listRows)
		{
			if (row == lastRow)
			{
				isSingleAdd = true;
			}
			// Rows not in the collection are skipped, but they are still reported to the grid in
			// the removed array.
			if (List.Contains(row))
			{
				List.Remove(row);
			}
			array[num++] = row;
		}
		isSingleAdd = true;
		if (grid != null)
		{
			grid.OnRemoveRows(array);
		}
	}

	public void Remove(TzRow row)
	{
		isSingleAdd = true;
		List.Remove(row);
		if (grid != null)
		{
			grid.OnRemoveRows(new TzRow[1] { row });
		}
	}

	public bool Contains(TzRow value)
	{
		return List.Contains(value);
	}

	/// <summary>
	/// Reports a count change only for single operations or at the last item of a batch.
	/// </summary>
	private void CountChanged(bool added)
	{
		if (Grid != null && isSingleAdd)
		{
			Grid.Rows_CountChanged(added);
		}
	}

	public TzRow[] ToArray()
	{
		TzRow[] array = new TzRow[base.Count];
		for (int i = 0; i < base.Count; i++)
		{
			array[i] = this[i];
		}
		return array;
	}

	protected override void OnClear()
	{
		base.OnClear();
		if (grid != null)
		{
			grid.OnClearRows();
		}
	}

	protected override void OnInsert(int index, object value)
	{
		if (value.GetType() != typeof(TzRow))
		{
			throw new ArgumentException("1value must be of type TzGridRow.", "value");
		}
		base.OnInsert(index, value);
	}

	/// <summary>
	/// No base call here; the check only rejects values that are not exactly TzRow.
	/// </summary>
	protected override void OnRemove(int index, object value)
	{
		if (value.GetType() != typeof(TzRow))
		{
			throw new ArgumentException("2value must be of type TRow.", "value");
		}
	}

	protected override void OnClearComplete()
	{
		hashIndex.Clear();
		if (grid != null)
		{
			// All rows are gone at this point, so a selected row is dropped; the new row and the
			// filter row are not in the collection and stay selected.
			if (Grid.SelectedRow != null && Grid.SelectedRow != Grid.RowNew && Grid.SelectedRow != Grid.RowSearch)
			{
				Grid.SelectedRow = null;
			}
			CountChanged(added: false);
		}
		base.OnClearComplete();
	}

	protected override void OnInsertComplete(int index, object value)
	{
		// An insert into a slot that is already occupied resets the mapping to identity, which
		// drops any sort; an append just extends it.
		if (hashIndex.ContainsKey(index))
		{
			hashIndex.Clear();
			for (int i = 0; i < base.Count; i++)
			{
				hashIndex.Add(i, i);
			}
		}
		else
		{
			hashIndex.Add(index, index);
		}
		CountChanged(added: true);
		base.OnInsertComplete(index, value);
	}

	/// <summary>
	/// Drops the display slot that pointed at the removed storage index and moves later keys and
	/// indexes down by one to fill the gap.
	/// </summary>
	protected override void OnRemoveComplete(int index, object value)
	{
		TzRow tzGridRow = value as TzRow;
		int num = -1;
		foreach (int key in hashIndex.Keys)
		{
			if (hashIndex[key] == index)
			{
				num = key;
				break;
			}
		}
		if (num == -1)
		{
			throw new Exception("Internal Exception, removing row from grid");
		}
		hashIndex.Remove(num);
		Dictionary<int, int> dictionary = new Dictionary<int, int>();
		foreach (int key2 in hashIndex.Keys)
		{
			int num2 = hashIndex[key2];
			if (num2 >= index)
			{
				num2--;
			}
			if (key2 >= num)
			{
				dictionary.Add(key2 - 1, num2);
			}
			else
			{
				dictionary.Add(key2, num2);
			}
		}
		hashIndex = dictionary;
		base.OnRemoveComplete(index, value);
		if (tzGridRow == Grid.SelectedRow)
		{
			Grid.SelectedRow = null;
			toSelect = true;
		}
		CountChanged(added: false);
		// Reselects the row that now holds the removed row's display position, or the last row if
		// it was at the end; in a batch this happens only after the final removal.
		if (toSelect && isSingleAdd)
		{
			if (base.Count > num)
			{
				grid.SelectedRow = this[num];
			}
			else if (base.Count > 0)
			{
				grid.SelectedRow = this[base.Count - 1];
			}
			toSelect = false;
		}
	}
}
