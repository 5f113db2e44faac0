/*
 * Ignores the sets and returns root alone, as a one-element array, via one shared instance.
 */
using System.Collections.Generic;
namespace DrabeRelCode.Extensions;
internal sealed class upnqfk : upnqfd
{
	public static readonly upnqfk iqdkpe = new upnqfk();
	private upnqfk()
	{
	}
	public override IEnumerable<upnqep> xpreqn(upnqep root, IEnumerable<upnqep> sets, bool option)
	{
		return new upnqep[1] { root };
	}
}
