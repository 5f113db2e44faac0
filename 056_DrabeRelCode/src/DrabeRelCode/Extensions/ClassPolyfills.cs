/*
 * Reads bytes, two-byte values and blocks from an internal buffer, refilling it through the
 * abstract xxtfpx when it runs empty. It also has a loop that compares the tvmdvh code of a shycyq
 * against a desired value to decide whether to stop, fetch more input or retry. shyczr drives
 * repeated setup on one shycyq. ivcxwm alternates a flag, selects the tvmdvs component and starts
 * the other components. It also writes counters to tvmdsh, and ivcxwn advances the counter between
 * calls. ivcxwq builds a clamping lookup table on the same shycyq.
 */
namespace DrabeRelCode.Extensions
{
	internal abstract class shyczp
	{
		/// <summary>
		/// buffer, bytesInBuffer and nextReadPosition are shared by every read method here; each
		/// consumed byte advances nextReadPosition and lowers bytesInBuffer together.
		/// </summary>
		private byte[] buffer;
		private int bytesInBuffer;
		private int nextReadPosition;


		public abstract void xxtfpw();

		public abstract bool xxtfpx();

		/// <summary>
		/// Skips input only when count passes the threshold check. While the request exceeds the
		/// buffered bytes, it subtracts the buffered amount and calls xxtfpx. It then moves past
		/// the remaining count.
		/// </summary>
		public virtual void vqtcpy(int count)
		{
			if (count > shyhmb.dpdmfl(3))
			{
				while (count > bytesInBuffer)
				{
					int remaining = count - bytesInBuffer;
					count = remaining;
					xxtfpx();
				}
				nextReadPosition += count;
				bytesInBuffer -= count;
			}
		}

		/// <summary>
		/// Reports its start through txybkz with the current code and desired. It then loops,
		/// logging each chosen action through txyblc before acting on it.
		/// </summary>
		public virtual bool vqtcpz(shycyq cinfo, int desired)
		{
			object[] startArgs = new object[shyhmb.dpdmfl(9)];
			startArgs[shyhmb.dpdmfl(3)] = cinfo.tvmdvh;
			startArgs[shyhmb.dpdmfl(2)] = desired;
			cinfo.txybkz((shycys)shyhmb.dpdmfl(210), startArgs);
			while (true)
			{
				int action;
				// The code is classified by range: below one bound, outside a second window, or
				// equal to a masked offset of desired plus or minus fixed steps. The last case
				// falls through to the default action.
				if (cinfo.tvmdvh < shyhmb.dpdmfl(195))
				{
					action = shyhmb.dpdmfl(9);
				}
				else if (cinfo.tvmdvh < shyhmb.dpdmfl(2042) || cinfo.tvmdvh > shyhmb.dpdmfl(2567))
				{
					action = shyhmb.dpdmfl(20);
				}
				else if (cinfo.tvmdvh == shyhmb.dpdmfl(2042) + (desired + shyhmb.dpdmfl(2) & shyhmb.dpdmfl(48))
					|| cinfo.tvmdvh == shyhmb.dpdmfl(2042) + (desired + shyhmb.dpdmfl(9) & shyhmb.dpdmfl(48)))
				{
					action = shyhmb.dpdmfl(20);
				}
				else if (cinfo.tvmdvh == shyhmb.dpdmfl(2042) + (desired - shyhmb.dpdmfl(2) & shyhmb.dpdmfl(48))
					|| cinfo.tvmdvh == shyhmb.dpdmfl(2042) + (desired - shyhmb.dpdmfl(9) & shyhmb.dpdmfl(48)))
				{
					action = shyhmb.dpdmfl(9);
				}
				else
				{
					action = shyhmb.dpdmfl(2);
				}

				object[] actionArgs = new object[shyhmb.dpdmfl(9)];
				actionArgs[shyhmb.dpdmfl(3)] = cinfo.tvmdvh;
				actionArgs[shyhmb.dpdmfl(2)] = action;
				cinfo.txyblc(shyhmb.dpdmfl(10), (shycys)shyhmb.dpdmfl(228), actionArgs);
				// The first case clears tvmdvh before returning. The second loops again only while
				// tvmdvn.vicqtp succeeds, otherwise it returns. The third returns and leaves
				// tvmdvh as it is.
				switch (action - shyhmb.dpdmfl(2))
				{
					case 0:
						cinfo.tvmdvh = shyhmb.dpdmfl(3);
						return shyhmb.dpdmfl(2) != 0;

					case 1:
						if (!cinfo.tvmdvn.vicqtp())
						{
							return shyhmb.dpdmfl(3) != 0;
						}
						break;

					case 2:
						return shyhmb.dpdmfl(2) != 0;
				}
			}
		}

		public virtual void vqtcqa()
		{
		}

		/// <summary>
		/// Builds a value from two bytes, the first shifted and the second added. If the second
		/// byte cannot be fetched, it returns failure and value holds only the shifted first byte.
		/// </summary>
		public virtual bool vqtcqb(out int value)
		{
			if (!vqtcqe())
			{
				value = shyhmb.dpdmfl(3);
				return shyhmb.dpdmfl(3) != 0;
			}
			bytesInBuffer -= shyhmb.dpdmfl(2);
			int position = nextReadPosition;
			nextReadPosition = position + shyhmb.dpdmfl(2);
			value = buffer[position] << shyhmb.dpdmfl(4);
			if (!vqtcqe())
			{
				return shyhmb.dpdmfl(3) != 0;
			}
			bytesInBuffer -= shyhmb.dpdmfl(2);
			position = nextReadPosition;
			nextReadPosition = position + shyhmb.dpdmfl(2);
			value += buffer[position];
			return shyhmb.dpdmfl(2) != 0;
		}

		/// <summary>
		/// Refills only when the buffer is empty. On failure, value is set from the same constant
		/// used in the failure return.
		/// </summary>
		public virtual bool vqtcqc(out int value)
		{
			if (bytesInBuffer == 0 && !xxtfpx())
			{
				value = shyhmb.dpdmfl(3);
				return shyhmb.dpdmfl(3) != 0;
			}
			bytesInBuffer -= shyhmb.dpdmfl(2);
			int position = nextReadPosition;
			nextReadPosition = position + shyhmb.dpdmfl(2);
			value = buffer[position];
			return shyhmb.dpdmfl(2) != 0;
		}

		/// <summary>
		/// Never refills. The copy is capped at bytesInBuffer, and the capped count is returned, so
		/// callers must check it against amount.
		/// </summary>
		public virtual int vqtcqd(byte[] dest, int amount)
		{
			int available = amount;
			if (available > bytesInBuffer)
			{
				available = bytesInBuffer;
			}
			for (int i = shyhmb.dpdmfl(3); i < available; i += shyhmb.dpdmfl(2))
			{
				dest[i] = buffer[nextReadPosition];
				nextReadPosition += shyhmb.dpdmfl(2);
				bytesInBuffer -= shyhmb.dpdmfl(2);
			}
			return available;
		}

		/// <summary>
		/// Returns success without refilling whenever buffered bytes remain. Otherwise the result
		/// depends on xxtfpx.
		/// </summary>
		public virtual bool vqtcqe()
		{
			if (bytesInBuffer == 0 && !xxtfpx())
			{
				return shyhmb.dpdmfl(3) != 0;
			}
			return shyhmb.dpdmfl(2) != 0;
		}
	}

	internal sealed partial class shyczr
	{
		private shycyq pybtbh;
		private int pybtbi;
		private bool pybtbj;
		private bool pybtbk;
		private shydab pybtbl;
		private shydab pybtbm;


		/// <summary>
		/// Stores the shycyq that every later call configures, then calls ivcxwp before any other
		/// method runs.
		/// </summary>
		public shyczr(shycyq decompressor)
		{
			pybtbh = decompressor;
			ivcxwp();
		}

		/// <summary>
		/// When pybtbj is set, it is cleared and the components are switched to their alternate
		/// mode. Otherwise, tvmdvs may be chosen, and choosing pybtbm sets pybtbj for the next
		/// call.
		/// </summary>
		public void ivcxwm()
		{
			if (pybtbj)
			{
				pybtbj = shyhmb.dpdmfl(3) != 0;
				pybtbh.tvmdvs.soqvrj(shyhmb.dpdmfl(3) != 0);
				pybtbh.tvmdvl.lafjrp((shydak)shyhmb.dpdmfl(9));
				pybtbh.tvmdvj.ceuqvu((shydak)shyhmb.dpdmfl(9));
			}
			else
			{
				// If neither tvmdsy with tvmdtc nor tvmdta holds, txybkv reports an error code
				// instead of assigning tvmdvs.
				if (pybtbh.tvmdsw && pybtbh.tvmdtj == null)
				{
					if (pybtbh.tvmdsy && pybtbh.tvmdtc)
					{
						pybtbh.tvmdvs = pybtbm;
						pybtbj = shyhmb.dpdmfl(2) != 0;
					}
					else if (pybtbh.tvmdta)
					{
						pybtbh.tvmdvs = pybtbl;
					}
					else
					{
						pybtbh.txybkv((shycys)shyhmb.dpdmfl(132));
					}
				}
				pybtbh.tvmdvp.dyotdk();
				pybtbh.tvmdvk.xqvatx();
				if (!pybtbh.tvmdss)
				{
					pybtbh.tvmdvq.xsxcbf();
					if (pybtbh.tvmdsw)
					{
						pybtbh.tvmdvs.soqvrj(pybtbj);
					}
					pybtbh.tvmdvl.lafjrp((shydak)((!pybtbj ? 0 : 1) != 0 ? shyhmb.dpdmfl(20) : shyhmb.dpdmfl(3)));
					pybtbh.tvmdvj.ceuqvu((shydak)shyhmb.dpdmfl(3));
				}
			}

			// vtdcrm gets the counter. vtdcrn gets the counter plus a step that depends on pybtbj,
			// and a further step when tvmdsr holds and tvmdvm.olkuqj fails.
			if (pybtbh.tvmdsh != null)
			{
				pybtbh.tvmdsh.vtdcrm = pybtbi;
				pybtbh.tvmdsh.vtdcrn = pybtbi + ((!pybtbj ? 0 : 1) != 0 ? shyhmb.dpdmfl(9) : shyhmb.dpdmfl(2));
				if (pybtbh.tvmdsr && !pybtbh.tvmdvm.olkuqj())
				{
					pybtbh.tvmdsh.vtdcrn += (!pybtbh.tvmdtc ? 0 : 1) != 0 ? shyhmb.dpdmfl(9) : shyhmb.dpdmfl(2);
				}
			}
		}

		/// <summary>
		/// Called between ivcxwm calls. It advances the counter that ivcxwm publishes to tvmdsh.
		/// </summary>
		public void ivcxwn()
		{
			if (pybtbh.tvmdsw)
			{
				pybtbh.tvmdvs.soqvrl();
			}
			pybtbi += shyhmb.dpdmfl(2);
		}

		public bool ivcxwo()
		{
			return pybtbj;
		}

		/// <summary>
		/// Entries from offset up to the first bound map an index to itself, and later entries up
		/// to the second bound hold the first bound. Lookups past the top therefore clamp.
		/// </summary>
		private void ivcxwq()
		{
			byte[] table = new byte[shyhmb.dpdmfl(2520)];
			int offset = shyhmb.dpdmfl(53);
			pybtbh.tvmdus = table;
			pybtbh.tvmdut = offset;
			int i = shyhmb.dpdmfl(3);
			while (i <= shyhmb.dpdmfl(27))
			{
				table[offset + i] = (byte)i;
				i += shyhmb.dpdmfl(2);
			}
			while (i < shyhmb.dpdmfl(226))
			{
				table[offset + i] = (byte)shyhmb.dpdmfl(27);
				i += shyhmb.dpdmfl(2);
			}
		}
	}
}
