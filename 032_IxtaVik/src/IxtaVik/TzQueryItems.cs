/*
 * A lock-guarded registry of query items keyed by CmdGUID; Items returns a snapshot array, so
 * callers iterate without holding the lock. Register runs configure before adding the item, and a
 * duplicate GUID makes Dictionary.Add throw after configure has already run. Unregister matches a
 * reply to its sent query.
 */
namespace IxtaVik;

public class TzQueryItems
{
	public bool IsProcessing
	{
		get
		{
			lock (this.items)
				return this.Items.Length > 0;
		}
	}

	public bool IsAborting
	{
		get
		{
			lock (this.items)
				return this.Items.Any(i => i.IsAborting);
		}
	}

	public bool IsUnprocessedExists
	{
		get
		{
			lock (this.items)
				return this.Items.Any(i => !i.IsAborting);
		}
	}

	public TzQueryItem[] Items
	{
		get
		{
			lock (this.items)
				return this.items.Values.ToArray();
		}
	}

	public TzQueryItem this[Guid id]
	{
		get
		{
			lock (this.items)
			{
				if (this.items.ContainsKey(id))
					return this.items[id];
				else
					return null;
			}
		}
	}

	private Dictionary<Guid, TzQueryItem> items = new Dictionary<Guid, TzQueryItem>();

	public TzQueryItem Register(TzQuery query, Action<TzQueryItem> configure = null)
	{
		lock (this.items)
		{
			TzQueryItem item = new TzQueryItem(query, null, null);
			if (configure != null)
				configure(item);
			this.items.Add(query.CmdGUID, item);
			return item;
		}
	}

	public TzQueryItem Unregister(TzQuery query)
	{
		TzQueryItem item = Remove(query.CmdGUID);
		if (item != null)
		{
			query.Sender = item.SendQuery.Sender;
			// A reply time 5 s after the send time gives both queries a TimeSpan of 5 s.
			query.TimeSpan = query.Time.Subtract(item.SendQuery.Time);
			item.SendQuery.TimeSpan = query.TimeSpan;
		}
		else
		{
			// An unmatched reply still gets an item with no send query, so the caller always
			// receives its result.
			item = new TzQueryItem(null, new TzQuery(), null);
		}

		item.GetResultFrom(query);
		return item;
	}

	public TzQueryItem Remove(Guid cmdGuid)
	{
		lock (this.items)
		{
			if (this.items.ContainsKey(cmdGuid))
			{
				TzQueryItem item = this.items[cmdGuid];
				this.items.Remove(cmdGuid);
				return item;
			}
		}
		return null;
	}

	public List<TzQueryItem> RemoveAll()
	{
		List<TzQueryItem> removedItems = new List<TzQueryItem>();
		lock (this.items)
		{
			foreach (TzQueryItem item in this.items.Values)
				removedItems.Add(item);
			this.items.Clear();
		}
		return removedItems;
	}
}
