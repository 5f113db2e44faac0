/*
 * Two routines walk a width-by-height block of a byte source and write int values into a
 * destination array, row by row. Both take their per-entry source step and lookup table from the
 * converter, map each source byte through that table, and add the skip values after every row. The
 * second routine also passes a masked neighbouring source byte to ujsyji together with the table
 * entry.
 */
using System.Drawing.Imaging;
using System.Security.Permissions;
using System.ComponentModel.Design.Serialization;
namespace DrabeRelCode.Extensions
{
	internal sealed partial class shydci
	{
		private static void ujsykj(shydci converter, int[] destination, int destinationIndex, int destinationSkip, int remaining, int unused, int width, int height, byte[] source, int sourceIndex, int sourceSkip)
		{
			int step = converter.rgucys;
			int[][] table = converter.rguczd;
			while (true)
			{
				// The row count is tested before its decrement, so the loop stops once the old
				// count reaches the limit given by shyhmb.dpdmfl.
				int rows = height;
				height = rows - shyhmb.dpdmfl(2);
				if (rows <= shyhmb.dpdmfl(3))
				{
					break;
				}
				remaining = width;
				while (true)
				{
					int count = remaining;
					remaining = count - shyhmb.dpdmfl(2);
					if (count <= shyhmb.dpdmfl(3))
					{
						break;
					}
					destination[destinationIndex] = table[(int)source[sourceIndex]][shyhmb.dpdmfl(3)];
					destinationIndex += shyhmb.dpdmfl(2);
					sourceIndex += step;
				}
				// The skips are added only after a full row, which lets both buffers have padding
				// at the end of each row.
				destinationIndex += destinationSkip;
				sourceIndex += sourceSkip;
			}
		}
		private static void ujsykk(shydci converter, int[] destination, int destinationIndex, int destinationSkip, int remaining, int unused, int width, int height, byte[] source, int sourceIndex, int sourceSkip)
		{
			int step = converter.rgucys;
			int[][] table = converter.rguczd;
			while (true)
			{
				int rows = height;
				height = rows - shyhmb.dpdmfl(2);
				if (rows <= shyhmb.dpdmfl(3))
				{
					break;
				}
				remaining = width;
				while (true)
				{
					int count = remaining;
					remaining = count - shyhmb.dpdmfl(2);
					if (count <= shyhmb.dpdmfl(3))
					{
						break;
					}
					// The byte after the current one is masked before it is paired with the table
					// value.
					destination[destinationIndex] = ujsyji(table[(int)source[sourceIndex]][shyhmb.dpdmfl(3)], source[sourceIndex + shyhmb.dpdmfl(2)] & shyhmb.dpdmfl(27));
					destinationIndex += shyhmb.dpdmfl(2);
					sourceIndex += step;
				}
				destinationIndex += destinationSkip;
				sourceIndex += sourceSkip;
			}
		}
	}
}
