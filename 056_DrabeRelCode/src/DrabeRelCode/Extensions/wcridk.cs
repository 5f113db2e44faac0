/*
 * Adds up the absolute differences between elements of two double arrays of equal length, using a
 * starting sum, start index and step from wcrmye.
 */
using System;

namespace DrabeRelCode.Extensions
{
	internal sealed class wcridk : wcricn
	{
		public double psfobv(double[] first, double[] second)
		{
			double sum = wcrmye.sqfrgf(11);
			// Arrays of different lengths throw before any element is read.
			if (first.Length != second.Length)
			{
				throw new ArgumentException(wcrmyh.sqfrgm("", 59474));
			}
			for (int i = wcrmye.sqfrgc(3); i < first.Length; i += wcrmye.sqfrgc(2))
			{
				sum += Math.Abs(first[i] - second[i]);
			}
			return sum;
		}
	}
}
