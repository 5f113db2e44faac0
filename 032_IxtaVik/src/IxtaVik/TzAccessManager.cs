/*
 * Keeps one shared map from each access enum value to the item last registered for it, and answers
 * whether all of an item's enums are allowed. Fill registers items and then raises AccessUpdated;
 * Reset clears the map without raising it.
 */
using System;
using System.Collections.Generic;

namespace IxtaVik;

public class TzAccessManager
{
	#region Instance

	private static TzAccessManager m_instance = new TzAccessManager();
	public static TzAccessManager Instance => m_instance;

	public static AccessEventHandler AccessMethod;

	#endregion
	#region IsAccessed

	static public bool Accessed(ITzAccessItem item)
	{
		return m_instance.IsAccessed(item);
	}

	public bool IsAccessed(ITzAccessItem item)
	{
		lock (syncHash)
		{
			foreach (Enum key in item.ItemEnums)
			{
				// Enums with no registered item count as allowed, so an item with no enums, or
				// none registered, is accessed. The registered item's Accessed is checked, not the
				// argument's.
				if (m_itemsHash.ContainsKey(key) && !m_itemsHash[key].Accessed)
					return false;
			}
		}
		return true;
	}

	#endregion

	#region AccessUpdated Event

	public event NullEventHandler AccessUpdated = null;
	private void OnAccessUpdated()
	{
		if (AccessUpdated != null)
			AccessUpdated();
	}
	#endregion

	#region Fill

	private object syncHash = new object();
	private Dictionary<Enum, ITzAccessItem> m_itemsHash = new Dictionary<Enum, ITzAccessItem>();

	static public void Fill(List<ITzAccessItem> items)
	{
		m_instance.RefreshItems(items);
		Refresh();
	}
	public void Reset()
	{
		lock (syncHash)
		{
			m_itemsHash.Clear();
		}
	}
	public static void Refresh()
	{
		m_instance.OnAccessUpdated();
	}
	public void RefreshItems(List<ITzAccessItem> items)
	{
		foreach (ITzAccessItem item in items)
		{
			foreach (Enum key in item.ItemEnums)
			{
				lock (syncHash)
				{
					// A later item with the same enum replaces the earlier one.
					if (m_itemsHash.ContainsKey(key))
						m_itemsHash.Remove(key);
					m_itemsHash.Add(key, item);
				}
			}
		}
	}
	#endregion
}
