/*
 * Builds JPEG Huffman table segments (marker 0xFF 0xC4) from table bodies stored at stream
 * offsets, and provides a buffered byte reader over a sequence of file regions. vxluya runs first
 * for the DC tables and fills the high nibble of each vokjdb entry; vxluyb then builds the AC
 * tables and ORs the table index into the low nibble. The read helpers share the buffer vokjeg,
 * read position vokjef and fill count vokjee. When the buffer is empty they call vxluyc, which
 * refills it from the current region described by vokjeb (offset), vokjed (bytes left) and vokjec
 * (stream already positioned).
 */
using System;
using System.IO;

namespace DrabeRelCode.Extensions;

internal sealed partial class shydcb : shydbp
{
	private bool vxluya()
	{
		byte[] counts = new byte[16];
		// A zero first offset means there is no table at all, which is reported as an error.
		if (vokjca[0] == 0)
		{
			shydbo.iuduum(vokiym, vokiym.jqmkrd, shyhme.dpdmfv("", 59000), shyhme.dpdmfv("", 59714), new object[0]);
			return false;
		}
		// Seeking here moves the shared stream, so the next buffer refill must seek back to
		// vokjeb.
		vokjec = false;
		for (byte table = 0; table < vokjck; table++)
		{
			// A zero offset, or one equal to the previous table's, reuses the previous table's
			// selector in the else branch.
			if (vokjca[table] != 0 && (table == 0 || vokjca[table] != vokjca[table - 1]))
			{
				// The immediately preceding table was already ruled out by the condition above, so
				// only earlier tables are compared here.
				for (byte previous = 0; previous < table - 1; previous++)
				{
					if (vokjca[table] == vokjca[previous])
					{
						shydbo.iuduum(vokiym, vokiym.jqmkrd, shyhme.dpdmfv("", 59000), shyhme.dpdmfv("", 60321), new object[0]);
						return false;
					}
				}
				shydbw stream = vokiym.iudusy();
				stream.kjwsum(vokiym.jqmkrd, vokjca[table], SeekOrigin.Begin);
				if (stream.kjwsuk(vokiym.jqmkrd, counts, 0, 16) != 16)
				{
					return false;
				}
				uint total = 0u;
				for (byte i = 0; i < 16; i++)
				{
					total += counts[i];
				}
				// The length field counts itself (2), the class/id byte (1) and the 16 counts,
				// giving 19 + total; for example, counts summing to 12 give 31, stored as 0x00
				// 0x1F.
				byte[] segment = new byte[21 + (int)total];
				segment[0] = 0xFF;
				segment[1] = 0xC4;
				segment[2] = (byte)((19 + (int)total) >> 8);
				segment[3] = (byte)((19 + (int)total) & 0xFF);
				segment[4] = table;
				for (byte i = 0; i < 16; i++)
				{
					segment[5 + i] = counts[i];
				}
				if (stream.kjwsuk(vokiym.jqmkrd, segment, 21, (int)total) != (int)total)
				{
					return false;
				}
				vokjcq[table] = segment;
				vokjdb[table] = (byte)(table << 4);
			}
			else
			{
				vokjdb[table] = vokjdb[table - 1];
			}
		}
		return true;
	}

	private bool vxluyb()
	{
		byte[] counts = new byte[16];
		if (vokjcb[0] == 0)
		{
			shydbo.iuduum(vokiym, vokiym.jqmkrd, shyhme.dpdmfv("", 60319), shyhme.dpdmfv("", 57399), new object[0]);
			return false;
		}
		vokjec = false;
		for (byte table = 0; table < vokjck; table++)
		{
			if (vokjcb[table] != 0 && (table == 0 || vokjcb[table] != vokjcb[table - 1]))
			{
				for (byte previous = 0; previous < table - 1; previous++)
				{
					if (vokjcb[table] == vokjcb[previous])
					{
						shydbo.iuduum(vokiym, vokiym.jqmkrd, shyhme.dpdmfv("", 60319), shyhme.dpdmfv("", 58842), new object[0]);
						return false;
					}
				}
				shydbw stream = vokiym.iudusy();
				stream.kjwsum(vokiym.jqmkrd, vokjcb[table], SeekOrigin.Begin);
				if (stream.kjwsuk(vokiym.jqmkrd, counts, 0, 16) != 16)
				{
					return false;
				}
				uint total = 0u;
				for (byte i = 0; i < 16; i++)
				{
					total += counts[i];
				}
				byte[] segment = new byte[21 + (int)total];
				segment[0] = 0xFF;
				segment[1] = 0xC4;
				segment[2] = (byte)((19 + (int)total) >> 8);
				segment[3] = (byte)((19 + (int)total) & 0xFF);
				// 0x10 marks this as an AC-class table.
				segment[4] = (byte)(0x10 | table);
				for (byte i = 0; i < 16; i++)
				{
					segment[5 + i] = counts[i];
				}
				if (stream.kjwsuk(vokiym.jqmkrd, segment, 21, (int)total) != (int)total)
				{
					return false;
				}
				vokjcr[table] = segment;
				vokjdb[table] = (byte)(vokjdb[table] | table);
			}
			else
			{
				// Keeps this entry's DC nibble and copies the AC index of the previous table.
				vokjdb[table] = (byte)(vokjdb[table] | (vokjdb[table - 1] & 0x0F));
			}
		}
		return true;
	}

	private bool vxluyc()
	{
		// Loops through states and regions until a non-empty region yields data or the regions run
		// out.
		while (true)
		{
			if (vokjed != 0)
			{
				shydbw stream = vokiym.iudusy();
				if (!vokjec)
				{
					stream.kjwsum(vokiym.jqmkrd, vokjeb, SeekOrigin.Begin);
					vokjec = true;
				}
				// Reads at most one buffer's worth, and never more than the current region holds.
				ushort count = (ushort)shyhmb.dpdmfl(60);
				if (count > vokjed)
				{
					count = (ushort)vokjed;
				}
				int read = stream.kjwsuk(vokiym.jqmkrd, vokjeg, 0, count);
				if (read == 0)
				{
					return false;
				}
				count = (ushort)read;
				vokjee = count;
				vokjef = 0;
				vokjed -= count;
				vokjeb += count;
				return true;
			}
			vokjec = false;
			switch (vokjdy)
			{
			case qsgvij.ypuxcx:
				if (vokjbp != 0)
				{
					vokjeb = vokjbp;
					vokjed = vokjbq;
				}
				vokjdy = qsgvij.ypuxcy;
				continue;
			case qsgvij.ypuxcy:
				vokjdy = qsgvij.ypuxcz;
				break;
			case qsgvij.ypuxcz:
				break;
			default:
				return false;
			}
			if (vokjdz == vokjea)
			{
				vokjdy = qsgvij.ypuxdb;
				continue;
			}
			if (vokiym.jqmkqs.ybpxdg == null)
			{
				shydbo.iuduum(vokiym, vokiym.jqmkrd, vokiym.jqmkqo, shyhme.dpdmfv("", 59997), new object[0]);
				return false;
			}
			// vokjce caps regions: an offset at or beyond it is skipped. A length crossing it is
			// clipped, so offset 900 and length 300 with a cap of 1000 reads 100 bytes.
			vokjeb = (uint)vokiym.jqmkqs.ybpxdg[(int)vokjdz];
			if (vokjeb != 0)
			{
				if (vokjeb >= vokjce)
				{
					vokjeb = 0u;
				}
				else
				{
					vokjed = (uint)vokiym.jqmkqs.ybpxdh[(int)vokjdz];
					if (vokjed == 0)
					{
						vokjeb = 0u;
					}
					else if (vokjeb + vokjed > vokjce)
					{
						vokjed = vokjce - vokjeb;
					}
				}
			}
			// After the last region the state becomes ypuxdb, which the default case ends with
			// false.
			vokjdz++;
		}
	}

	private bool vxluyd(out byte value)
	{
		if (vokjee == 0 && !vxluyc())
		{
			value = 0;
			return false;
		}
		value = vokjeg[vokjef];
		vokjef++;
		vokjee--;
		return true;
	}

	public bool vxluye(out byte value)
	{
		if (vokjee == 0 && !vxluyc())
		{
			value = 0;
			return false;
		}
		// Peeks without consuming; vxluyf consumes the byte afterwards.
		value = vokjeg[vokjef];
		return true;
	}

	private void vxluyf()
	{
		vokjef++;
		vokjee--;
	}

	private bool vxluyg(out ushort value)
	{
		value = 0;
		byte part;
		if (!vxluyd(out part))
		{
			return false;
		}
		// Big-endian: the first byte is the high byte.
		value = (ushort)(part << 8);
		if (!vxluyd(out part))
		{
			return false;
		}
		value |= part;
		return true;
	}

	public bool vxluyh(ushort count, byte[] buffer, int offset)
	{
		ushort remaining = count;
		int position = offset;
		// A count of zero still runs once and may trigger a refill.
		do
		{
			if (vokjee == 0 && !vxluyc())
			{
				return false;
			}
			ushort chunk = remaining;
			if (chunk > vokjee)
			{
				chunk = vokjee;
			}
			Buffer.BlockCopy(vokjeg, vokjef, buffer, position, chunk);
			vokjef += chunk;
			vokjee -= chunk;
			remaining -= chunk;
			position += chunk;
		}
		while (remaining > 0);
		return true;
	}

	private void vxluyi(ushort count)
	{
		ushort remaining = count;
		ushort chunk = remaining;
		if (chunk > vokjee)
		{
			chunk = vokjee;
		}
		vokjef += chunk;
		vokjee -= chunk;
		remaining -= chunk;
		if (remaining <= 0)
		{
			return;
		}
		// Any remainder beyond the buffer is skipped inside the current region only, clamped to
		// vokjed. Clearing vokjec makes the next refill seek to the new offset.
		chunk = remaining;
		if (chunk > vokjed)
		{
			chunk = (ushort)vokjed;
		}
		vokjeb += chunk;
		vokjed -= chunk;
		vokjec = false;
	}
}
