/*
 * Walks from each input node by calling shygjn.nkmoho repeatedly until it returns null, yielding
 * xqefbe of each shygis whose Name equals name; a null name also yields the start node and each
 * non-shygis node met.
 */
using System.Collections.Generic;

namespace DrabeRelCode.Extensions;

internal sealed class shygjv : shygjn
{
	internal string name;

	public shygjv(string name)
	{
		this.name = name;
	}

	public override IEnumerable<shygiz> vdbeib(shygiz root, IEnumerable<shygiz> nodes, shygiy context)
	{
		foreach (shygiz node in nodes)
		{
			if (name == null)
			{
				yield return node;
			}
			shygiz current = node;
			// The start node stays fixed while the previous result is passed back in.
			while ((current = shygjn.nkmoho(node, current as shygip, current)) != null)
			{
				shygis named = current as shygis;
				if (named != null)
				{
					if (named.Name == name)
					{
						yield return named.xqefbe;
					}
				}
				else if (name == null)
				{
					yield return current;
				}
			}
		}
	}
}
