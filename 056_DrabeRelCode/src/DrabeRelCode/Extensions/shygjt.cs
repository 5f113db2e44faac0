/*
 * Runs input nodes through the stored filter, but first replaces each shygip node with the items
 * returned by its mluwup call.
 */
using System.Collections.Generic;

namespace DrabeRelCode.Extensions
{
	internal sealed class shygjt : shygjn
	{
		internal shygjp serpqs;

		public shygjt(shygjp filter)
		{
			serpqs = filter;
		}

		public override IEnumerable<shygiz> vdbeib(shygiz context, IEnumerable<shygiz> nodes, shygiy state)
		{
			foreach (shygiz node in nodes)
			{
				// A shygip node itself is never yielded. Only its mluwup items can be.
				shygip group = node as shygip;
				if (group != null)
				{
					foreach (shygiz item in group.mluwup())
					{
						if (serpqs.sdklkm(context, item, state))
						{
							yield return item;
						}
					}
				}
				else if (serpqs.sdklkm(context, node, state))
				{
					yield return node;
				}
			}
		}
	}
}
