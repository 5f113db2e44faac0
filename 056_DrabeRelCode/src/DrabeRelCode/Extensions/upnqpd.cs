/*
 * Holds two lookups for an owner. One maps upnqko ids to upnqpk items by the id's string form, so
 * ids with equal text share an entry. The other is a fixed array of upnqov slots, sized from
 * source.txqrpf and addressed by number minus a constant offset. bvldot exposes the source's
 * parent reference only while its imucqv flag is set.
 */
using System;
using System.Collections.Generic;

namespace DrabeRelCode.Extensions;

internal sealed class upnqpd
{
	private readonly Dictionary<string, upnqpk> items = new Dictionary<string, upnqpk>();

	private readonly upnqjw.sohftf parentReference;

	private readonly upnqjw owner;

	private readonly upnqov[] slots;

	/// <summary>
	/// Throws KeyNotFoundException for an unregistered id; use rlgnml to check first.
	/// </summary>
	public upnqpk this[upnqko externalID] => items[externalID.ToString()];

	public upnqjw bvldot
	{
		get
		{
			// Returns null rather than imucqw whenever the reference reports no value.
			if (!parentReference.imucqv)
			{
				return null;
			}
			return parentReference.imucqw;
		}
	}

	public upnqjw bvldou => owner;

	public upnqpd(upnqjw owner, upnqjw source)
	{
		if (owner == null)
		{
			throw new ArgumentNullException(upnrhr.qvqupl("", 61205));
		}
		if (source == null)
		{
			throw new ArgumentNullException(upnrhr.qvqupl("", 60787));
		}
		this.owner = owner;
		parentReference = source.txqrop;
		slots = new upnqov[source.txqrpf];
	}

	public void rlgnmk(upnqko id, upnqpk item)
	{
		// Assigning an existing id replaces the earlier item.
		items[id.ToString()] = item;
	}

	public bool rlgnml(upnqko id)
	{
		return items.ContainsKey(id.ToString());
	}

	public upnqov rlgnmm(int number)
	{
		// The number is shifted by a constant offset, so valid numbers are bounded by the array
		// size from the constructor.
		return slots[number - upnrho.qvqupb(2)];
	}

	public void rlgnmn(int number, upnqov item)
	{
		slots[number - upnrho.qvqupb(2)] = item;
	}
}
