/*
 * Lazily yields the nodes from the input sets that the matcher accepts against root.
 */
using System.Collections;
using System.Collections.Generic;
namespace DrabeRelCode.Extensions;
internal sealed class upnqfj : upnqfd
{
	internal upnqff iqdkpd;
	public upnqfj(upnqff matcher)
	{
		iqdkpd = matcher;
	}
	public override IEnumerable<upnqep> xpreqn(upnqep root, IEnumerable<upnqep> sets, bool option)
	{
		foreach (upnqep set in sets)
		{
			// Groups are expanded into their members. Any other set is tested whole and yielded as
			// a single node.
			upnqeg group = (object)set as upnqeg;
			if (group != null)
			{
				foreach (upnqep node in group.eojacf())
				{
					if (iqdkpd.lrglco(root, node))
					{
						yield return node;
					}
				}
			}
			else if (iqdkpd.lrglco(root, set))
			{
				yield return set;
			}
		}
	}
}
