/*
 * Implements the shydbp operations over the buffer state held in vokiym: reads copy out of jqmkqz
 * at the cursor jqmkrb, and writes copy in at the same cursor. The cursor jqmkrb and the count
 * jqmkrc move together, and writes call iuduqq whenever jqmkrc reaches the limit jqmkra.
 */
using System;

namespace DrabeRelCode.Extensions
{
	internal sealed class shydbx : shydbp
	{
		public shydbx(shydbo owner, shydar source, string name) : base(owner, source, name)
		{
		}
		
		public override bool vxluyz()
		{
			return shyhmb.dpdmfl(2) != 0;
		}
		
		public override bool xadogl
		{
			get
			{
				return shyhmb.dpdmfl(2) != 0;
			}
		}
		
		public override bool xadogm
		{
			get
			{
				return shyhmb.dpdmfl(2) != 0;
			}
		}
		
		/// <summary>
		/// The three read entry points share ReadFromBuffer, just as the three write entry points
		/// share WriteToBuffer.
		/// </summary>
		public override bool vxluzc(byte[] buffer, int offset, int count, short kind)
		{
			return ReadFromBuffer(buffer, offset, count, kind);
		}
		
		public override bool vxluzd(byte[] buffer, int offset, int count, short kind)
		{
			return ReadFromBuffer(buffer, offset, count, kind);
		}
		
		public override bool vxluze(byte[] buffer, int offset, int count, short kind)
		{
			return ReadFromBuffer(buffer, offset, count, kind);
		}

		public override bool vxluzi(byte[] buffer, int offset, int count, short kind)
		{
			return WriteToBuffer(buffer, offset, count, kind);
		}
		
		public override bool vxluzj(byte[] buffer, int offset, int count, short kind)
		{
			return WriteToBuffer(buffer, offset, count, kind);
		}
		
		public override bool vxluzk(byte[] buffer, int offset, int count, short kind)
		{
			return WriteToBuffer(buffer, offset, count, kind);
		}
		
		/// <summary>
		/// Skips count items of jqmkqy bytes each without copying anything: with count 3 and jqmkqy
		/// 4, jqmkrb advances by 12 and jqmkrc drops by 12.
		/// </summary>
		public override bool qtogfw(int count)
		{
			var vals = vokiym;
			var nextOut = vokiym.jqmkrb;
			nextOut = nextOut + (count * vokiym.jqmkqy);
			vokiym.jqmkrc = vokiym.jqmkrc - (count * vokiym.jqmkqy);
			vals.jqmkrb = nextOut;
			return shyhmb.dpdmfl(2) != 0;
		}
		
		private bool WriteToBuffer(byte[] buffer, int offset, int count, short kind)
		{
			// Copies in chunks so that jqmkrc never passes jqmkra; for example, jqmkra 8, jqmkrc 5
			// and count 10 give a first chunk of 3, which makes jqmkrc 8, so iuduqq runs before
			// the 7 remaining bytes are handled.
			while(count > shyhmb.dpdmfl(3))
			{
				int size = count;
				if(vokiym.jqmkrc + size > vokiym.jqmkra)
				{
					size = vokiym.jqmkra - vokiym.jqmkrc;
				}
				Buffer.BlockCopy(buffer, offset, vokiym.jqmkqz, vokiym.jqmkrb, size);
				offset = offset + size;
				count = count - size;
				vokiym.jqmkrc = vokiym.jqmkrc + size;
				vokiym.jqmkrb = vokiym.jqmkrb + size;
				if(vokiym.jqmkrc >= vokiym.jqmkra)
				{
					// If iuduqq reports failure, the write stops early and the bytes not yet
					// copied stay uncopied.
					if(!vokiym.iuduqq())
					{
						return shyhmb.dpdmfl(3) != 0;
					}
				}
			}
			return shyhmb.dpdmfl(2) != 0;
		}
		
		private bool ReadFromBuffer(byte[] buffer, int offset, int count, short kind)
		{
			int available = vokiym.jqmkrc;
			int needed = count;
			// When fewer than count bytes are available, the shortfall is reported through
			// shydbo.iuduum with jqmkqt in its argument array, and nothing is copied or consumed.
			if(available < needed)
			{
				object[] args = new object[shyhmb.dpdmfl(2)];
				args[shyhmb.dpdmfl(3)] = vokiym.jqmkqt;
				shydbo.iuduum(vokiym, vokiym.jqmkrd, vokiym.jqmkqo, shyhme.dpdmfv("", 61094), args);
				return shyhmb.dpdmfl(3) != 0;
			}
			Buffer.BlockCopy(vokiym.jqmkqz, vokiym.jqmkrb, buffer, offset, count);
			vokiym.jqmkrb += count;
			vokiym.jqmkrc -= count;
			return shyhmb.dpdmfl(2) != 0;
		}
	}
}
