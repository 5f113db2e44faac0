/*
 * Lazily yields every child of each input node, in input order, that the stored filter accepts.
 */
using System.Collections.Generic;

namespace DrabeRelCode.Extensions
{
	internal sealed class shygjs : shygjn
	{
		internal shygjp serpqs;

		public shygjs(shygjp filter)
		{
			serpqs = filter;
		}

		public override IEnumerable<shygiz> vdbeib(shygiz context, IEnumerable<shygiz> nodes, shygiy state)
		{
			foreach (shygiz node in nodes)
			{
				foreach (shygiz child in node)
				{
					// The filter receives the caller's context rather than the parent node.
					if (serpqs.sdklkm(context, child, state))
					{
						yield return child;
					}
				}
			}
		}
	}
}
