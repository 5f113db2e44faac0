/*
 * Writes variable-length bit values most-significant-first into a caller-supplied byte array.
 * jxgqnk accumulates bits in bitBuffer and stores a byte whenever a full byte has collected.
 * jxgqnj pads a partial byte with zero bits, and jxgqni flushes this way and returns the number of
 * bytes written. jxgqnm writes a code and its length, both taken from a table of paired entries.
 */
using System;

namespace DrabeRelCode.Extensions;

internal sealed class upnqpb
{
	/// <summary>
	/// Entry n masks the low n bits, so jxgqnk keeps only the requested number of bits of a value.
	/// </summary>
	private static readonly uint[] bitMasks = new uint[33]
	{
		0u, 1u, 3u, 7u, 15u, 31u, 63u, 127u, 255u, 511u,
		1023u, 2047u, 4095u, 8191u, 16383u, 32767u, 65535u, 131071u, 262143u, 524287u,
		1048575u, 2097151u, 4194303u, 8388607u, 16777215u, 33554431u, 67108863u, 134217727u, 268435455u, 536870911u,
		1073741823u, 2147483647u, uint.MaxValue
	};

	private uint bitCount;

	private uint bitBuffer;

	private int byteCount;

	private readonly byte[] output;

	internal upnqpb(ref byte[] output)
	{
		this.output = output;
	}

	internal int jxgqni()
	{
		jxgqnj();
		return byteCount;
	}

	internal void jxgqnj()
	{
		// Padding is written only when a partial byte is pending; an already aligned stream is
		// left unchanged.
		if (bitCount > (uint)upnrho.qvqupb(3))
		{
			uint padding = (uint)upnrho.qvqupb(4) - bitCount;
			jxgqnk((uint)upnrho.qvqupb(3), padding);
		}
	}

	internal void jxgqnk(uint value, uint length)
	{
		// A value that would overflow the current byte is split: the recursive call writes its
		// high bits into the free space, and the loop continues with the remaining low bits.
		while (length + bitCount > (uint)upnrho.qvqupb(4))
		{
			uint free = (uint)upnrho.qvqupb(4) - bitCount;
			uint rest = length - free;
			jxgqnk(value >> ((int)rest & upnrho.qvqupb(99)), free);
			length = rest;
		}
		bitBuffer = (bitBuffer << ((int)length & upnrho.qvqupb(99))) + (value & bitMasks[(int)length]);
		bitCount += length;
		if ((int)bitCount == upnrho.qvqupb(4))
		{
			output[byteCount] = (byte)bitBuffer;
			bitCount = (uint)upnrho.qvqupb(3);
			byteCount += upnrho.qvqupb(2);
		}
	}

	[Obsolete]
	internal void jxgqnl()
	{
		jxgqnm(upnqoy.jmxmrl, (uint)upnrho.qvqupb(31));
	}

	internal void jxgqnm(uint[] codes, uint index)
	{
		// The code and its length sit at neighbouring positions inside a fixed-size stride per
		// index.
		uint code = codes[(int)index * upnrho.qvqupb(9)];
		uint length = codes[(int)index * upnrho.qvqupb(9) + upnrho.qvqupb(2)];
		jxgqnk(code, length);
	}
}
