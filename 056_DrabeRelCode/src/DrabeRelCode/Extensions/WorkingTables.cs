/*
 * Groups an owner reference with four arrays that are allocated when each instance is constructed.
 */
namespace DrabeRelCode.Extensions
{
	internal sealed class WorkingTables
	{
		public upnmua Owner;

		public int[] PrimaryTable = new int[upnrho.qvqupb(798)];

		public int[] SecondaryTable = new int[upnrho.qvqupb(1389)];

		/// <summary>
		/// Sized by the same call and argument as Lengths.
		/// </summary>
		public int[] Counts = new int[upnrho.qvqupb(17)];

		public byte[] Lengths = new byte[upnrho.qvqupb(17)];
	}
}
