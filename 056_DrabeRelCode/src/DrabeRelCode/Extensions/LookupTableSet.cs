/*
 * Groups an owner reference with three int arrays and one byte array, each allocated at
 * construction with a length returned by kytdkl.bpqynq.
 */
using DrabeRelCode.Expenter64.Romalra;
using DrabeRelCode.Expenter64.Tyharli;
using DrabeRelCode.Extensions;
using DrabeRelCode.Geved11;
using DrabeRelCode.Mcgxkob;
using DrabeRelCode.Noyeet16;
using DrabeRelCode.Qyucygo;
using DrabeRelCode.Wajekco.Putyaj1;
using DrabeRelCode.Went87;
using DrabeRelCode.Went87.Scamnir;
using DrabeRelCode.Yuzoffc;
using DrabeRelCode;

namespace DrabeRelCode.Extensions
{
	internal sealed class LookupTableSet
	{
		/// <summary>
		/// Stays null until set from outside, since the class never assigns it.
		/// </summary>
		public kysyld Owner;

		public int[] FirstTable = new int[kytdkl.bpqynq(805)];

		public int[] SecondTable = new int[kytdkl.bpqynq(1396)];

		public int[] ThirdTable = new int[kytdkl.bpqynq(17)];

		public byte[] ByteTable = new byte[kytdkl.bpqynq(17)];
	}
}
