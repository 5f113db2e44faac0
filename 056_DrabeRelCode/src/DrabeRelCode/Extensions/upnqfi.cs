/*
 * Lazily yields, across every input set, each member node that the matcher accepts against root.
 */
using System.Collections;
using System.Collections.Generic;
namespace DrabeRelCode.Extensions;
internal sealed class upnqfi : upnqfd
{
	internal upnqff iqdkpd;
	public upnqfi(upnqff matcher)
	{
		iqdkpd = matcher;
	}
	public override IEnumerable<upnqep> xpreqn(upnqep root, IEnumerable<upnqep> sets, bool option)
	{
		foreach (upnqep set in sets)
		{
			// Each set is itself enumerated as nodes, so only its members are tested, never the
			// set.
			foreach (upnqep node in (IEnumerable<upnqep>)set)
			{
				if (iqdkpd.lrglco(root, node))
				{
					yield return node;
				}
			}
		}
	}
}
