/*
 * Writes an object through this writer: null goes to vgbbwp, a shyctr writes itself, a shyctm is
 * first turned by yrsuqs, and anything else throws IOException.
 */
using System;
using System.IO;

namespace DrabeRelCode.Extensions
{
	internal sealed class Asn1ObjectWriter : shycvh
	{
		[Obsolete("Use version taking an Asn1Encodable arg instead")]
		public override void vhjlqs(object obj)
		{
			if (obj == null)
			{
				vgbbwp();
				return;
			}
			if (obj is shyctr writable)
			{
				writable.wncpjt(this);
				return;
			}
			if (obj is shyctm source)
			{
				source.yrsuqs().wncpjt(this);
				return;
			}
			throw new IOException(shycxr.jhdhry(shyhme.dpdmfv("༯༢༪༥༣༴འ༮༯༴འ༂༥༲༅༮༣༯༤༡༢༬༥", 58607), shyhmb.dpdmfl(1921)));
		}
	}
}
