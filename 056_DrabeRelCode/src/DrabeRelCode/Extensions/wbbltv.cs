/*
 * Copies bytes between caller arrays and storage held by vadkfg. Of the six buffer overrides,
 * three read from vadkfg.djchgr at offset djchgt and three write to it. djchgu counts the bytes
 * held and djchgs caps it.
 */
using System;
namespace DrabeRelCode.Extensions
{
	internal sealed class wbbltv : wbbltn
	{
		public wbbltv(wbbltm state, wbblsp context, string name) : base(state, context, name)
		{
		}

		public override bool ttltlc()
		{
			return wbbqdx.ivdtqr(2) != 0;
		}

		public override bool xhpksf
		{
			get
			{
				return wbbqdx.ivdtqr(1) != 0;
			}
		}

		public override bool xhpksg
		{
			get
			{
				return wbbqdx.ivdtqr(1) != 0;
			}
		}

		public override bool ttltlf(byte[] data, int offset, int count, short flags)
		{
			return ReadFromBuffer(data, offset, count, flags);
		}

		public override bool ttltlg(byte[] data, int offset, int count, short flags)
		{
			return ReadFromBuffer(data, offset, count, flags);
		}

		public override bool ttltlh(byte[] data, int offset, int count, short flags)
		{
			return ReadFromBuffer(data, offset, count, flags);
		}

		public override bool ttltll(byte[] data, int offset, int count, short flags)
		{
			return WriteToBuffer(data, offset, count, flags);
		}

		public override bool ttltlm(byte[] data, int offset, int count, short flags)
		{
			return WriteToBuffer(data, offset, count, flags);
		}

		public override bool ttltln(byte[] data, int offset, int count, short flags)
		{
			return WriteToBuffer(data, offset, count, flags);
		}

		public override bool kjoucp(int count)
		{
			// Shifts djchgt forward and djchgu down by count times djchgq; for example, count 3
			// with djchgq 4 moves both by 12.
			vadkfg.djchgt += count * vadkfg.djchgq;
			vadkfg.djchgu -= count * vadkfg.djchgq;
			return wbbqdx.ivdtqr(2) != 0;
		}

		private bool WriteToBuffer(byte[] data, int offset, int count, short flags)
		{
			while (count > wbbqdx.ivdtqr(3))
			{
				int chunk = count;
				// A chunk is cut to the room left below djchgs, so a large write is split over
				// several passes.
				if (vadkfg.djchgu + chunk > vadkfg.djchgs)
				{
					chunk = vadkfg.djchgs - vadkfg.djchgu;
				}
				Buffer.BlockCopy(data, offset, vadkfg.djchgr, vadkfg.djchgt, chunk);
				vadkfg.djchgt += chunk;
				vadkfg.djchgu += chunk;
				count -= chunk;
				offset += chunk;
				// When the room is used up, aakmha is called, and a false result ends the write
				// early with the ivdtqr(3)-based result.
				if (vadkfg.djchgu >= vadkfg.djchgs && !vadkfg.aakmha())
				{
					return wbbqdx.ivdtqr(3) != 0;
				}
			}
			return wbbqdx.ivdtqr(2) != 0;
		}

		private bool ReadFromBuffer(byte[] data, int offset, int count, short flags)
		{
			// Copies only when djchgu covers the whole count; there is no partial read.
			if (vadkfg.djchgu >= count)
			{
				Buffer.BlockCopy(vadkfg.djchgr, vadkfg.djchgt, data, offset, count);
				vadkfg.djchgt += count;
				vadkfg.djchgu -= count;
				return wbbqdx.ivdtqr(2) != 0;
			}
			// A read that is too short copies nothing and passes djchgl, djchgv and djchgg to
			// wbbltm.aakmkw.
			object[] args = new object[wbbqdx.ivdtqr(2)];
			args[wbbqdx.ivdtqr(3)] = vadkfg.djchgl;
			wbbltm.aakmkw(vadkfg, vadkfg.djchgv, vadkfg.djchgg, wbbqea.ivdtrb("", 61365), args);
			return wbbqdx.ivdtqr(3) != 0;
		}
	}
}
