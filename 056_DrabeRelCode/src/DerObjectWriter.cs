/*
 * Writes an object according to its runtime type: null goes to erthulib, ato writes itself, atj is
 * first converted by xjtbmdab, and anything else throws IOException.
 */
using System;

internal sealed class DerObjectWriter : ave
{
	[Obsolete("Use version taking an Asn1Encodable arg instead")]
	public override void oyvrwpxv(object? obj)
	{
		if (obj == null)
		{
			erthulib();
		}
		else if (obj is ato)
		{
			((ato)obj).ywoslvsq(this);
		}
		else
		{
			if (!(obj is atj))
			{
				throw new System.IO.IOException(axo.mnyttvum("", 60576));
			}
			((atj)obj).xjtbmdab().ywoslvsq(this);
		}
	}
}
