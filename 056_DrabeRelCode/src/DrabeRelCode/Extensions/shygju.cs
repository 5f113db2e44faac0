/*
 * Ignores the input nodes and state and returns a new one-element array holding only the context.
 */
using System.Collections.Generic;

namespace DrabeRelCode.Extensions
{
	internal sealed class shygju : shygjn
	{
		/// <summary>
		/// This is the shared instance, since the constructor is private.
		/// </summary>
		public static readonly shygju serpqt = new shygju();

		private shygju()
		{
		}

		public override IEnumerable<shygiz> vdbeib(shygiz context, IEnumerable<shygiz> nodes, shygiy state)
		{
			shygiz[] result = new shygiz[1];
			result[0] = context;
			return result;
		}
	}
}
