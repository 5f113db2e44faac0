/*
 * Caches one upnqoy per upnquy, keyed case-insensitively by the item's tnasee string. kxkjcm
 * builds that key, assigning a generated Guid-based name first if the item has none. ruviiz reuses
 * a key already stored on the item, so later lookups skip rebuilding it. It creates and caches the
 * upnqoy only on a miss.
 */
using System;
using System.Collections.Generic;

namespace DrabeRelCode.Extensions;

internal sealed class upnqpc : upnqpn
{
	public class kxkjcm
	{
		private string key;

		public string kxqldm
		{
			get
			{
				return key;
			}
			set
			{
				key = value;
			}
		}

		public kxkjcm(upnquy source)
		{
			if (source.tnasee == null)
			{
				source.tnasee = string.Format(upnrhr.qvqupl("", 60017), Guid.NewGuid());
			}
			// The key is lowercased, so names that differ only in case share one cache entry.
			key = source.tnasee.ToLowerInvariant();
		}

		public override bool Equals(object obj)
		{
			kxkjcm other = obj as kxkjcm;
			if (other == null)
			{
				return upnrho.qvqupb(3) != 0;
			}
			return key == other.key;
		}

		public override int GetHashCode()
		{
			return key.GetHashCode();
		}
	}

	private readonly Dictionary<kxkjcm, upnqoy> cache = new Dictionary<kxkjcm, upnqoy>();

	public upnqpc(upnqjw owner)
		: base(owner)
	{
	}

	public upnqoy ruviiz(upnquy item)
	{
		kxkjcm key = item.tnasef;
		if (key == null)
		{
			key = new kxkjcm(item);
			item.tnasef = key;
		}
		// Equal keys return the same upnqoy instance, constructed only on first request.
		if (!cache.TryGetValue(key, out var value))
		{
			value = new upnqoy(rgjrgy, item);
			cache[key] = value;
		}
		return value;
	}
}
