/*
 * Decodes a byte array of packed variable-width codes into bytes, using a table of byte sequences
 * indexed by code. kwvmqg resets the shared reading state and the table, then keeps pulling codes
 * from NextCode and writing the matching table entries to a stream until NextCode signals the end.
 * One code value causes InitializeTable to run again, restarting decoding from a fresh table.
 */
using System;
using System.IO;
using DrabeRelCode.Extensions;
using IronSoftware;

namespace DrabeRelCode.Extensions
{
	internal sealed partial class wcrmdq : wcrmdn
	{
		/// <summary>
		/// Sets up the single-byte entries and resets tableIndex and codeLength; it runs at the
		/// start of each decode and again whenever the reset code appears.
		/// </summary>
		private void InitializeTable()
		{
			this.table = new byte[wcrmye.sqfrgc(56)][];
			for (int i = wcrmye.sqfrgc(3); i < wcrmye.sqfrgc(17); i += wcrmye.sqfrgc(2))
			{
				this.table[i] = new byte[wcrmye.sqfrgc(2)];
				this.table[i][wcrmye.sqfrgc(3)] = (byte)i;
			}
			this.tableIndex = wcrmye.sqfrgc(19);
			this.codeLength = wcrmye.sqfrgc(71);
		}

		/// <summary>
		/// Feeds bytes into bitBuffer with the most significant bits first, reading a second byte
		/// when fewer than codeLength bits are buffered, then extracts the top codeLength bits
		/// through codeMasks. Any exception, such as reading past the end of data, returns the
		/// value the caller treats as the end of input.
		/// </summary>
		private int NextCode
		{
			get
			{
				int result;
				try
				{
					this.bitBuffer = (this.bitBuffer << wcrmye.sqfrgc(4) | (int)(this.data[this.position++] & wcrmye.sqfrgc(27)));
					this.bitCount += wcrmye.sqfrgc(4);
					if (this.bitCount < this.codeLength)
					{
						this.bitBuffer = (this.bitBuffer << wcrmye.sqfrgc(4) | (int)(this.data[this.position++] & wcrmye.sqfrgc(27)));
						this.bitCount += wcrmye.sqfrgc(4);
					}
					result = (this.bitBuffer >> (this.bitCount - this.codeLength & wcrmye.sqfrgc(108)) & this.codeMasks[this.codeLength - wcrmye.sqfrgc(71)]);
					this.bitCount -= this.codeLength;
				}
				catch
				{
					result = wcrmye.sqfrgc(18);
				}
				return result;
			}
		}

		public override byte[] kwvmqg(byte[] awza, wcrmdm awzb)
		{
			int num = default;
			byte b = awza[wcrmye.sqfrgc(3)];
			if (b == 0)
			{
				byte b2 = awza[wcrmye.sqfrgc(2)];
				if ((int)b2 == wcrmye.sqfrgc(2))
				{
					throw new Exception(wcrmyh.sqfrgm("", 63273));
				}
			}
			MemoryStream memoryStream = new MemoryStream();
			this.position = wcrmye.sqfrgc(3);
			this.bitBuffer = wcrmye.sqfrgc(3);
			this.bitCount = wcrmye.sqfrgc(3);
			this.data = awza;
			// The position, bits and table are fields kept between calls, so they must be reset
			// before every decode.
			this.InitializeTable();
			num = wcrmye.sqfrgc(3);
			for (;;)
			{
				int num2 = this.NextCode;
				if (num2 == wcrmye.sqfrgc(18))
				{
					break;
				}
				if (num2 == wcrmye.sqfrgc(17))
				{
					this.InitializeTable();
					num2 = this.NextCode;
					if (num2 == wcrmye.sqfrgc(18))
					{
						break;
					}
					byte[] array = this.table[num2];
					memoryStream.Write(array, wcrmye.sqfrgc(3), array.Length);
					num = num2;
				}
				else
				{
					byte[] array;
					// A code at or above tableIndex has no stored entry yet, so the previous entry
					// is passed to ekmons with its own first byte before it is written.
					if (num2 < this.tableIndex)
					{
						array = this.table[num2];
						memoryStream.Write(array, wcrmye.sqfrgc(3), array.Length);
						this.ekmons(this.table[num], array[wcrmye.sqfrgc(3)]);
					}
					else
					{
						array = this.table[num];
						this.ekmons(array, array[wcrmye.sqfrgc(3)]);
						memoryStream.Write(array, wcrmye.sqfrgc(3), array.Length);
					}
					num = num2;
				}
			}
			if (memoryStream.Length < wcrmye.sqfrgc(3))
			{
				return null;
			}
			// Trimming Capacity to Length makes GetBuffer return an array of exactly the written
			// length.
			memoryStream.Capacity = (int)memoryStream.Length;
			return memoryStream.GetBuffer();
		}

		public override byte[] kwvmqh(byte[] awzh)
		{
			throw new NotImplementedException(wcrmyh.sqfrgm("", 62983));
		}

		private readonly int[] codeMasks;

		private int position;

		private byte[] data;

		private int bitCount;

		private int bitBuffer;

		private byte[][] table;

		private int tableIndex;

		private int codeLength;
	}
}
