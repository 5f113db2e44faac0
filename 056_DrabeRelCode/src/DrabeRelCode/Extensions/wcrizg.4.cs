/*
 * Serves buffered bytes to callers and builds output blocks from a state machine. A cursor
 * (gxpvyi) and a count of bytes left (gxpvyh) track the position in gxpvyj, and mapjwg refills the
 * buffer when the count runs out. mapjwn switches on the state gxpvyk and calls one producer per
 * state; each producer returns a table entry, fills the shared array gxpvyl, or hands out buffered
 * input, then sets the next state. Blocks built in gxpvyl are the same array every time, so a
 * caller must use each block before asking for the next one.
 */
using System;

namespace DrabeRelCode.Extensions
{
	internal sealed partial class wcrizg : wcriyu
	{
		/// <summary>
		/// Advances the cursor and lowers the remaining count by the same step, so gxpvyi plus
		/// gxpvyh still marks the end of the buffered data.
		/// </summary>
		private void mapjwj()
		{
			gxpvyi = ((gxpvyi) + (wcrmye.sqfrgc(2)));
			gxpvyh = ((ushort)((gxpvyh) - (wcrmye.sqfrgc(2))));
		}

		/// <summary>
		/// Builds a 16-bit value from two bytes read with mapjwh: the first byte is shifted left,
		/// then the second is ORed into the low bits.
		/// </summary>
		private bool mapjwk(out ushort value)
		{
			value = ((ushort)wcrmye.sqfrgc(3));
			byte part;
			// If the first read fails, value keeps its initial setting; if the second read fails,
			// value holds only the shifted first byte.
			if (!mapjwh(out part)) return wcrmye.sqfrgc(3) != 0;
			value = ((ushort)(part << wcrmye.sqfrgc(4)));
			if (!mapjwh(out part)) return wcrmye.sqfrgc(3) != 0;
			value = ((ushort)((value) | (part)));
			return wcrmye.sqfrgc(2) != 0;
		}

		/// <summary>
		/// Read
		/// </summary>
		public bool mapjwl(ushort count, byte[] buffer, int offset)
		{
			// Copies count bytes into buffer from offset, taking each chunk from gxpvyj. For
			// example, with count 10 and 4 bytes buffered, the first pass copies 4 bytes, then the
			// buffer is refilled and up to 6 more are copied. Because this is a do-while loop, the
			// buffer is checked and refilled once even when count is 0.
			ushort sizedust = count;
			int fptr = offset;
			do
			{
				// An empty buffer must be refilled before BlockCopy, since a zero chunk would make
				// no progress.
				if (gxpvyh == 0)
				{
					if (!mapjwg()) return wcrmye.sqfrgc(3) != 0;
				}
				ushort chunk = sizedust;
				if (chunk > gxpvyh) chunk = gxpvyh;
				Buffer.BlockCopy(gxpvyj, gxpvyi, buffer, fptr, chunk);
				fptr = ((fptr) + (chunk));
				sizedust = ((ushort)((sizedust) - (chunk)));
				gxpvyh = ((ushort)((gxpvyh) - (chunk)));
				gxpvyi = ((gxpvyi) + (chunk));
			}
			while (sizedust > wcrmye.sqfrgc(3));
			return wcrmye.sqfrgc(2) != 0;
		}

		/// <summary>
		/// Skips length bytes, taking them first from the buffered data.
		/// </summary>
		private void mapjwm(ushort length)
		{
			ushort remaining = length;
			ushort chunk = remaining;
			if (chunk > gxpvyh) chunk = gxpvyh;
			gxpvyi = ((gxpvyi) + (chunk));
			gxpvyh = ((ushort)((gxpvyh) - (chunk)));
			remaining = ((ushort)((remaining) - (chunk)));
			// Any rest is taken from the unbuffered count gxpvyg and moved through gxpvye; a rest
			// larger than gxpvyg is cut to gxpvyg.
			if (remaining <= wcrmye.sqfrgc(3)) return;
			chunk = remaining;
			if (chunk > gxpvyg) chunk = ((ushort)gxpvyg);
			gxpvye = ((gxpvye) + (chunk));
			gxpvyg = ((gxpvyg) - (chunk));
			gxpvyf = wcrmye.sqfrgc(3) != 0;
		}

		/// <summary>
		/// Runs the state machine until a producer returns a non-zero blockSize. A failed mapjwv is
		/// the only early exit, and it returns the failure result.
		/// </summary>
		internal bool mapjwn(out byte[] block, out uint blockSize)
		{
			block = null;
			blockSize = ((uint)wcrmye.sqfrgc(3));
			do
			{
				switch (gxpvyk)
				{
					case fesgvl.btioim:
						mapjwo(out block, out blockSize);
						break;
					case fesgvl.btioin:
						mapjwp(((byte)wcrmye.sqfrgc(3)), out block, out blockSize);
						break;
					case fesgvl.btioio:
						mapjwp(((byte)wcrmye.sqfrgc(2)), out block, out blockSize);
						break;
					case fesgvl.btioip:
						mapjwp(((byte)wcrmye.sqfrgc(9)), out block, out blockSize);
						break;
					case fesgvl.btioiq:
						mapjwp(((byte)wcrmye.sqfrgc(20)), out block, out blockSize);
						break;
					case fesgvl.btioir:
						mapjwq(((byte)wcrmye.sqfrgc(3)), out block, out blockSize);
						break;
					case fesgvl.btiois:
						mapjwq(((byte)wcrmye.sqfrgc(2)), out block, out blockSize);
						break;
					case fesgvl.btioit:
						mapjwq(((byte)wcrmye.sqfrgc(9)), out block, out blockSize);
						break;
					case fesgvl.btioiu:
						mapjwq(((byte)wcrmye.sqfrgc(20)), out block, out blockSize);
						break;
					case fesgvl.btioiv:
						mapjwr(((byte)wcrmye.sqfrgc(3)), out block, out blockSize);
						break;
					case fesgvl.btioiw:
						mapjwr(((byte)wcrmye.sqfrgc(2)), out block, out blockSize);
						break;
					case fesgvl.btioix:
						mapjwr(((byte)wcrmye.sqfrgc(9)), out block, out blockSize);
						break;
					case fesgvl.btioiy:
						mapjwr(((byte)wcrmye.sqfrgc(20)), out block, out blockSize);
						break;
					case fesgvl.btioiz:
						mapjws(out block, out blockSize);
						break;
					case fesgvl.btioja:
						mapjwt(out block, out blockSize);
						break;
					case fesgvl.btiojb:
						mapjwu(out block, out blockSize);
						break;
					case fesgvl.btiojc:
						if (mapjwv(out block, out blockSize) == false) return wcrmye.sqfrgc(3) != 0;
						break;
					case fesgvl.btiojd:
						mapjww(out block, out blockSize);
						break;
					case fesgvl.btioje:
						mapjwx(out block, out blockSize);
						break;
					default:
						break;
				}
			}
			while (blockSize == 0);
			return wcrmye.sqfrgc(2) != 0;
		}

		/// <summary>
		/// Returns the gxpvws entry at index together with its length. A null entry leaves table
		/// and size at their initial values. In both cases the state still advances.
		/// </summary>
		private void mapjwp(byte index, out byte[] table, out uint tableSize)
		{
			table = null;
			tableSize = ((uint)wcrmye.sqfrgc(3));
			if (gxpvws[index] != null)
			{
				table = gxpvws[index];
				tableSize = ((uint)(gxpvws[index].Length));
			}
			gxpvyk = ((fesgvl)((int)gxpvyk + wcrmye.sqfrgc(2)));
		}

		/// <summary>
		/// Same lookup as mapjwp, but in gxpvwt.
		/// </summary>
		private void mapjwq(byte index, out byte[] table, out uint tableSize)
		{
			table = null;
			tableSize = ((uint)wcrmye.sqfrgc(3));
			if (gxpvwt[index] != null)
			{
				table = gxpvwt[index];
				tableSize = ((uint)(gxpvwt[index].Length));
			}
			gxpvyk = ((fesgvl)((int)gxpvyk + wcrmye.sqfrgc(2)));
		}

		/// <summary>
		/// Same lookup as mapjwp, but in gxpvwu.
		/// </summary>
		private void mapjwr(byte index, out byte[] table, out uint tableSize)
		{
			table = null;
			tableSize = ((uint)wcrmye.sqfrgc(3));
			if (gxpvwu[index] != null)
			{
				table = gxpvwu[index];
				tableSize = ((uint)(gxpvwu[index].Length));
			}
			gxpvyk = ((fesgvl)((int)gxpvyk + wcrmye.sqfrgc(2)));
		}

		/// <summary>
		/// Emits a header only when gxpvwf is non-zero; otherwise the block stays empty and only
		/// the state advances.
		/// </summary>
		private void mapjws(out byte[] block, out uint blockSize)
		{
			block = null;
			blockSize = ((uint)wcrmye.sqfrgc(3));
			if (gxpvwf != 0)
			{
				gxpvyl[wcrmye.sqfrgc(3)] = ((byte)wcrmye.sqfrgc(27));
				gxpvyl[wcrmye.sqfrgc(2)] = ((byte)wcrmye.sqfrgc(2284));
				gxpvyl[wcrmye.sqfrgc(9)] = ((byte)wcrmye.sqfrgc(3));
				// gxpvwf is split into a high part (the shift) and a low part (the mask).
				gxpvyl[wcrmye.sqfrgc(10)] = ((byte)((gxpvwf) >> (wcrmye.sqfrgc(4))));
				gxpvyl[wcrmye.sqfrgc(29)] = ((byte)((gxpvwf) & (wcrmye.sqfrgc(27))));
				gxpvyl[wcrmye.sqfrgc(20)] = ((byte)wcrmye.sqfrgc(10));
				blockSize = ((uint)wcrmye.sqfrgc(gxpvvo));
				block = gxpvyl;
			}
			gxpvyk = ((fesgvl)((int)gxpvyk + wcrmye.sqfrgc(2)));
		}

		/// <summary>
		/// Fills gxpvyl with a header and one record per entry. gxpvwy and gxpvwz are each written
		/// as a low byte and a high byte.
		/// </summary>
		private void mapjwt(out byte[] block, out uint blockSize)
		{
			byte nerd;
			gxpvyl[wcrmye.sqfrgc(3)] = ((byte)wcrmye.sqfrgc(27));
			gxpvyl[wcrmye.sqfrgc(2)] = gxpvwx;
			gxpvyl[wcrmye.sqfrgc(9)] = ((byte)wcrmye.sqfrgc(3));
			gxpvyl[wcrmye.sqfrgc(10)] = ((byte)wcrmye.sqfrgc(4));
			gxpvyl[wcrmye.sqfrgc(4)] = ((byte)((int)gxpvwy & wcrmye.sqfrgc(27)));
			gxpvyl[wcrmye.sqfrgc(47)] = ((byte)((gxpvwy) >> (wcrmye.sqfrgc(4))));
			gxpvyl[wcrmye.sqfrgc(gxpvvo)] = ((byte)((int)gxpvwz & wcrmye.sqfrgc(27)));
			gxpvyl[wcrmye.sqfrgc(29)] = ((byte)((gxpvwz) >> (wcrmye.sqfrgc(4))));
			// The length byte grows by a fixed stride for each of the gxpvwp entries; blockSize
			// below follows the same rule.
			gxpvyl[wcrmye.sqfrgc(20)] = ((byte)(wcrmye.sqfrgc(4) + gxpvwp * wcrmye.sqfrgc(20)));
			gxpvyl[wcrmye.sqfrgc(gxpvvn)] = gxpvwp;
			for (nerd = ((byte)wcrmye.sqfrgc(3)); nerd < gxpvwp; nerd = ((byte)((nerd) + (wcrmye.sqfrgc(2)))))
			{
				// Each entry takes three bytes from gxpvxa, gxpvxb and gxpvxc, read from index
				// gxpvwo plus the entry number.
				gxpvyl[wcrmye.sqfrgc(15) + nerd * wcrmye.sqfrgc(20)] = gxpvxa[gxpvwo + nerd];
				gxpvyl[wcrmye.sqfrgc(15) + nerd * wcrmye.sqfrgc(20) + wcrmye.sqfrgc(2)] = gxpvxb[gxpvwo + nerd];
				gxpvyl[wcrmye.sqfrgc(15) + nerd * wcrmye.sqfrgc(20) + wcrmye.sqfrgc(9)] = gxpvxc[gxpvwo + nerd];
			}
			blockSize = (uint)(wcrmye.sqfrgc(15) + gxpvwp * wcrmye.sqfrgc(20));
			block = gxpvyl;
			gxpvyk = ((fesgvl)((int)gxpvyk + wcrmye.sqfrgc(2)));
		}

		/// <summary>
		/// Like mapjwt, but each entry takes two bytes from gxpvxd and gxpvxe.
		/// </summary>
		private void mapjwu(out byte[] hbm, out uint hbn)
		{
			byte nerd;
			gxpvyl[wcrmye.sqfrgc(3)] = ((byte)wcrmye.sqfrgc(27));
			gxpvyl[wcrmye.sqfrgc(2)] = ((byte)wcrmye.sqfrgc(2280));
			gxpvyl[wcrmye.sqfrgc(9)] = ((byte)wcrmye.sqfrgc(3));
			gxpvyl[wcrmye.sqfrgc(10)] = gxpvwp;
			gxpvyl[wcrmye.sqfrgc(20)] = ((byte)(wcrmye.sqfrgc(gxpvvo) + gxpvwp * wcrmye.sqfrgc(9)));
			for (nerd = ((byte)wcrmye.sqfrgc(3)); nerd < gxpvwp; nerd = ((byte)((nerd) + (wcrmye.sqfrgc(2))))) {
				gxpvyl[wcrmye.sqfrgc(29) + nerd * wcrmye.sqfrgc(9)] = gxpvxd[gxpvwo + nerd];
				gxpvyl[wcrmye.sqfrgc(29) + nerd * wcrmye.sqfrgc(9) + wcrmye.sqfrgc(2)] = gxpvxe[gxpvwo + nerd];
			}
			// Three trailer bytes are written right after the last entry.
			gxpvyl[wcrmye.sqfrgc(29) + gxpvwp * wcrmye.sqfrgc(9)] = ((byte)wcrmye.sqfrgc(3));
			gxpvyl[wcrmye.sqfrgc(29) + gxpvwp * wcrmye.sqfrgc(9) + wcrmye.sqfrgc(2)] = ((byte)wcrmye.sqfrgc(196));
			gxpvyl[wcrmye.sqfrgc(29) + gxpvwp * wcrmye.sqfrgc(9) + wcrmye.sqfrgc(9)] = ((byte)wcrmye.sqfrgc(3));
			hbn = (uint)(wcrmye.sqfrgc(4) + gxpvwp * wcrmye.sqfrgc(9));
			hbm = gxpvyl;
			gxpvyk = ((fesgvl)((int)gxpvyk + wcrmye.sqfrgc(2)));
		}

		/// <summary>
		/// Hands out everything left in the input buffer as one block, refilling first if the
		/// buffer is empty.
		/// </summary>
		private bool mapjwv(out byte[] hbo, out uint hbp)
		{
			hbo = null;
			hbp = ((uint)wcrmye.sqfrgc(3));
			if (gxpvyh == 0)
			{
				if (!mapjwg()) return wcrmye.sqfrgc(3) != 0;
			}
			hbp = gxpvyh;
			// When the cursor is at the start, the buffer array itself is returned without a copy,
			// so the caller shares it with later refills. Otherwise only the unread tail is copied
			// into a new array.
			if ((gxpvyi) == 0) {
				hbo = gxpvyj;
			}
			else {
				hbo = new byte[hbp];
				Buffer.BlockCopy(gxpvyj, gxpvyi, hbo, wcrmye.sqfrgc(3), (int)hbp);
			}
			// The whole buffer is now marked as used, so the next call refills.
			gxpvyh = ((ushort)wcrmye.sqfrgc(3));
			// While gxpvyg is still non-zero the state does not change, so mapjwn comes back here
			// for more input.
			if (gxpvyg != 0) return wcrmye.sqfrgc(2) != 0;
			fesgvk chunk = gxpvyb;
			// Once input runs out, the next state depends on gxpvyb, and for one value also on
			// whether gxpvyc is still below gxpvyd.
			if ((int)(chunk) == wcrmye.sqfrgc(20))
			{
				gxpvyk = ((fesgvl)wcrmye.sqfrgc(96));
			}
			else if ((int)(chunk) == wcrmye.sqfrgc(9))
			{
				if (gxpvyc < gxpvyd) gxpvyk = ((fesgvl)wcrmye.sqfrgc(98));
				else gxpvyk = ((fesgvl)wcrmye.sqfrgc(96));
			}
			return wcrmye.sqfrgc(2) != 0;
		}

		/// <summary>
		/// Writes a two-byte block whose second byte adds the counter gxpvwv.
		/// </summary>
		private void mapjww(out byte[] hbq, out uint hbr)
		{
			gxpvyl[wcrmye.sqfrgc(3)] = ((byte)wcrmye.sqfrgc(27));
			gxpvyl[wcrmye.sqfrgc(2)] = ((byte)(wcrmye.sqfrgc(1827) + gxpvwv));
			gxpvwv = ((byte)((gxpvwv) + (wcrmye.sqfrgc(2))));
			// The counter wraps back to its start value, so successive calls cycle through a fixed
			// set of values.
			if (gxpvwv == wcrmye.sqfrgc(4)) {
				gxpvwv = ((byte)wcrmye.sqfrgc(3));
			}
			hbr = (uint)wcrmye.sqfrgc(9);
			// The state is set to a fixed value here instead of being stepped forward.
			gxpvyk = ((fesgvl)wcrmye.sqfrgc(74));
			hbq = gxpvyl;
		}
	}
}
