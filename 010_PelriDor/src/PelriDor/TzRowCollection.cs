/*
 * Stores rows in insertion order and keeps hashIndex, a map from sorted position (slot) to storage
 * position, so sorting never moves the rows. The int indexer, IndexOf and ToArray go through the
 * map, while Contains and RealIndex use storage order. Each public add, insert or remove notifies
 * the grid once per call. isSingleAdd limits per-row count notifications to the last row of a
 * batch. The CollectionBase hooks check types, keep hashIndex in step and move the selection off a
 * removed row.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing.Design;
using System.Threading;
using System.Windows.Forms;

namespace PelriDor;

public class TzRowCollection : CollectionBase
{
	private TzGrid grid;

	private bool isSingleAdd = true;

	private Dictionary<int, int> hashIndex = new Dictionary<int, int>();

	private bool toSelect;

	internal TzGrid Grid => grid;

	/// <summary>
	/// index is a slot; the map turns it into a storage position.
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

	internal void Sort(TzColumn column)
	{
		// SortOrder.None leaves hashIndex untouched, so the previous order stays.
		if (column.SortType == SortOrder.None)
		{
			if (Grid != null)
			{
				Grid.Rows_Sorted();
			}
			return;
		}
		// Gathers the column's values in storage order. Picture, picture-button and tree-node
		// columns sort them with their edit control's own Sort.
		ArrayList sortedValues = new ArrayList();
		for (int i = 0; i < base.Count; i++)
		{
			sortedValues.Add((List[i] as TzRow)[column].Value);
		}
		Comparer comparer = Comparer.Default;
		bool comparesValues = true;
		TzGridPictureButton tzGridPictureButton = column.EditControl as TzGridPictureButton;
		if (tzGridPictureButton != null)
		{
			tzGridPictureButton.Sort(sortedValues);
		}
		else
		{
			TzGridPicture tzGridPicture = column.EditControl as TzGridPicture;
			if (tzGridPicture != null)
			{
				tzGridPicture.Sort(sortedValues);
			}
			else
			{
				TzGridTreeNodeControl tzGridTreeNodeControl = column.EditControl as TzGridTreeNodeControl;
				if (tzGridTreeNodeControl != null)
				{
					tzGridTreeNodeControl.Sort(sortedValues);
				}
				else
				{
					// Nulls, or values Comparer.Default cannot compare, switch to sorting the
					// ToString texts, with null as empty text.
					if (sortedValues.Contains(null))
					{
						comparesValues = false;
					}
					if (comparesValues)
					{
						try
						{
							sortedValues.Sort(comparer);
						}
						catch (ThreadAbortException)
						{
							throw;
						}
						catch (Exception)
						{
							comparesValues = false;
						}
					}
				}
			}
		}
		if (!comparesValues)
		{
			sortedValues.Clear();
			for (int j = 0; j < base.Count; j++)
			{
				object cellValue = (List[j] as TzRow)[column].Value;
				if (cellValue == null)
				{
					cellValue = "";
				}
				sortedValues.Add(cellValue.ToString());
			}
			sortedValues.Sort(comparer);
		}
		if (column.SortType == SortOrder.Descending)
		{
			// Descending is the ascending list reversed.
			ArrayList reversed = new ArrayList();
			for (int index = sortedValues.Count - 1; index > -1; index--)
			{
				reversed.Add(sortedValues[index]);
			}
			sortedValues = reversed;
		}
		hashIndex.Clear();
		// Rows are grouped by value, or by text in fallback mode, in storage order. The nth
		// occurrence of a value in the sorted list takes the nth row holding it, so equal values
		// keep storage order. Values [b, a, b] sort ascending to [a, b, b], giving slot 0 → row 1,
		// slot 1 → row 0 and slot 2 → row 2.
		Dictionary<object, List<int>> rowIndexesByKey = new Dictionary<object, List<int>>();
		for (int k = 0; k < base.Count; k++)
		{
			object cellValue = (List[k] as TzRow)[column].Value;
			object key = ((!comparesValues || cellValue == null) ? ((cellValue != null) ? cellValue.ToString() : "") : cellValue);
			if (!rowIndexesByKey.ContainsKey(key))
			{
				rowIndexesByKey.Add(key, new List<int>());
			}
			rowIndexesByKey[key].Add(k);
		}
		Hashtable occurrences = new Hashtable();
		for (int l = 0; l < sortedValues.Count; l++)
		{
			// Null maps to the empty string, the same key used for null cells above.
			object key = ((sortedValues[l] == null) ? string.Empty : sortedValues[l]);
			int occurrence = 0;
			if (occurrences.ContainsKey(key))
			{
				occurrence = (int)occurrences[key] + 1;
				occurrences[key] = occurrence;
			}
			else
			{
				occurrences.Add(key, 0);
			}
			// Every sorted value must be a key here and occur no more often than the rows hold it,
			// or this lookup throws; this applies to the edit controls' Sort as well.
			int rowIndex = rowIndexesByKey[key][occurrence];
			hashIndex.Add(l, rowIndex);
		}
		if (Grid != null)
		{
			Grid.Rows_Sorted();
		}
	}

	public void Add(TzRow row)
	{
		// List.Contains compares with Equals, which TzRow does not override, so this checks for
		// the same row object.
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
		isSingleAdd = false;
		foreach (TzRow value in rows)
		{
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
		// An empty list returns before any flag change or grid notification.
		if (listRows.Count == 0)
		{
			return;
		}
		isSingleAdd = false;
		TzRow[] addedRows = new TzRow[listRows.Count];
		int count = 0;
		foreach (TzRow row in listRows)
		{
			if (row == listRows[listRows.Count - 1])
			{
				isSingleAdd = true;
			}
			List.Add(row);
			addedRows[count++] = row;
		}
		if (grid != null)
		{
			grid.OnAddRows(addedRows);
		}
	}

	public void InsertAt(int index, IList listRows)
	{
		isSingleAdd = false;
		TzRow[] addedRows = new TzRow[listRows.Count];
		int count = 0;
		// An index past the end is clamped, so the rows are appended; each row goes after the
		// previous one.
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
				addedRows[count++] = row;
			}
		}
		if (grid != null)
		{
			grid.OnAddRows(addedRows);
		}
	}

	public int IndexOf(TzRow value)
	{
		// Returns the slot whose storage position matches, or -1 when the row is absent; the scan
		// is linear in Count.
		int storageIndex = List.IndexOf(value);
		for (int i = 0; i < base.Count; i++)
		{
			if (hashIndex[i] == storageIndex)
			{
				return i;
			}
		}
		return -1;
	}

	public void Remove(IList listRows)
	{
		isSingleAdd = false;
		TzRow[] removedRows = new TzRow[listRows.Count];
		int count = 0;
		TzRow lastRow = null;
		// The first pass finds the last listed row that is present, so the count notification
		// fires once, for that row.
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
			if (List.Contains(row))
			{
				List.Remove(row);
			}
			// Rows that were not present are still passed to OnRemoveRows.
			removedRows[count++] = row;
		}
		// Reset in case no listed row was present.
		isSingleAdd = true;
		if (grid != null)
		{
			grid.OnRemoveRows(removedRows);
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
		// This runs before the list is emptied; the map is cleared afterwards in OnClearComplete.
		base.OnClear();
		if (grid != null)
		{
			grid.OnClearRows();
		}
	}

	protected override void OnInsert(int index, object value)
	{
		// Requires an exact type match, so classes derived from TzRow are rejected.
		if (value.GetType() != typeof(TzRow))
		{
			throw new ArgumentException("1value must be of type TzGridRow.", "value");
		}
		base.OnInsert(index, value);
	}

	protected override void OnRemove(int index, object value)
	{
		if (value.GetType() != typeof(TzRow))
		{
			throw new ArgumentException("2value must be of type TRow.", "value");
		}
	}

	protected override void OnClearComplete()
	{
		// The map empties with the list, so the next insert starts at slot 0.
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
		// An insert at a slot already mapped, anywhere but the end, rebuilds the map as identity
		// and drops any sort. Appending to n rows adds n → n.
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

	protected override void OnRemoveComplete(int index, object value)
	{
		TzRow removedRow = value as TzRow;
		int removedSlot = -1;
		// Finds the slot that pointed at the removed storage index, then drops it.
		foreach (int key in hashIndex.Keys)
		{
			if (hashIndex[key] == index)
			{
				removedSlot = key;
				break;
			}
		}
		if (removedSlot == -1)
		{
			throw new Exception("Internal Exception, removing row from grid");
		}
		hashIndex.Remove(removedSlot);
		// Shifts both sides down by one: storage positions above the removed one, and slots above
		// the removed slot. Map {0→2, 1→0, 2→1} with storage 0 removed (slot 1) becomes {0→1,
		// 1→0}.
		Dictionary<int, int> shiftedIndex = new Dictionary<int, int>();
		foreach (int slot in hashIndex.Keys)
		{
			int storageIndex = hashIndex[slot];
			if (storageIndex >= index)
			{
				storageIndex--;
			}
			if (slot >= removedSlot)
			{
				shiftedIndex.Add(slot - 1, storageIndex);
			}
			else
			{
				shiftedIndex.Add(slot, storageIndex);
			}
		}
		hashIndex = shiftedIndex;
		base.OnRemoveComplete(index, value);
		if (removedRow == Grid.SelectedRow)
		{
			Grid.SelectedRow = null;
			toSelect = true;
		}
		CountChanged(added: false);
		// Reselection waits for a removal made with isSingleAdd set, so a batch reselects once, at
		// its last present row. It picks the row now at the removed slot, otherwise the last row;
		// an empty list selects nothing.
		if (toSelect && isSingleAdd)
		{
			if (base.Count > removedSlot)
			{
				grid.SelectedRow = this[removedSlot];
			}
			else if (base.Count > 0)
			{
				grid.SelectedRow = this[base.Count - 1];
			}
			toSelect = false;
		}
	}
}
