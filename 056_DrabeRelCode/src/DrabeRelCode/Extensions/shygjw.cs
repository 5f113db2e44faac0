/*
 * Walks from each input node via shygjn.nkmoho, yielding xqefbe of each shygis whose Name appears
 * in names; gwcbyb maps an int to a fixed negative code.
 */
using System.Collections.Generic;

namespace DrabeRelCode.Extensions;

internal sealed class shygjw : shygjn
{
	private List<string> names;

	public shygjw(List<string> names)
	{
		this.names = names;
	}

	public override IEnumerable<shygiz> vdbeib(shygiz root, IEnumerable<shygiz> nodes, shygiy context)
	{
		foreach (shygiz node in nodes)
		{
			shygiz current = node;
			while ((current = shygjn.nkmoho(node, current as shygip, current)) != null)
			{
				shygis named = current as shygis;
				if (named == null)
				{
					continue;
				}
				// A name listed twice yields the same xqefbe twice.
				foreach (string name in names)
				{
					if (named.Name == name)
					{
						yield return named.xqefbe;
					}
				}
			}
		}
	}

	internal static int gwcbyb(int value)
	{
		int num = value;
		// For example, 142 gives case 8 and returns -27, while 135 through 139 return -1.
		switch (num - 134)
		{
		case 8:
			return -27;
		case 10:
			return -29;
		case 6:
			return -26;
		case 9:
			return -243;
		case 7:
			return -242;
		case 0:
			return -20;
		case 1:
		case 2:
		case 3:
		case 4:
		case 5:
			break;
		default:
			if (num == 153)
			{
				return -236;
			}
			break;
		}
		return -1;
	}
}
