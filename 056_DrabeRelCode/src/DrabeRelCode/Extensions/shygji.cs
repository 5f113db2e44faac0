/*
 * For each incoming token in order, yields shygjn.nkmohn's result for every index in serpqm, in
 * list order, and skips null results.
 */
using System.Collections.Generic;

namespace DrabeRelCode.Extensions
{
	internal sealed class shygji : shygjn
	{
		internal List<int> serpqm;

		public shygji(List<int> indexes)
		{
			serpqm = indexes;
		}

		public override IEnumerable<shygiz> vdbeib(shygiz root, IEnumerable<shygiz> current, shygiy options)
		{
			foreach (shygiz token in current)
			{
				foreach (int index in serpqm)
				{
					shygiz value = shygjn.nkmohn(token, options, index);
					if (value != null)
					{
						yield return value;
					}
				}
			}
		}
	}
}
