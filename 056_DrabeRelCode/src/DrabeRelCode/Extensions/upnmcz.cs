/*
 * Turns a whole byte array into another byte array through stream-based classes, with kvcawv using
 * upnmdp and kvcaww using upnmdf. kvcawv configures upnmdp, lets nlkpfy write to the output first,
 * then streams the data in after it. kvcaww takes the leading bytes as settings for upnmdf and
 * streams the remainder. Both collect output in a MemoryStream and return a copy of it.
 */
using System;
using System.IO;

namespace DrabeRelCode.Extensions
{
	internal static class upnmcz
	{
		public static byte[] kvcawv(byte[] data)
		{
			// The two arrays are parallel: each id is paired with the value stored at the same
			// index in properties.
			int[] propertyIds = new int[upnrho.qvqupb(4)];
			propertyIds[upnrho.qvqupb(3)] = upnrho.qvqupb(2);
			propertyIds[upnrho.qvqupb(2)] = upnrho.qvqupb(29);
			propertyIds[upnrho.qvqupb(9)] = upnrho.qvqupb(73);
			propertyIds[upnrho.qvqupb(20)] = upnrho.qvqupb(48);
			propertyIds[upnrho.qvqupb(10)] = upnrho.qvqupb(55);
			propertyIds[upnrho.qvqupb(29)] = upnrho.qvqupb(4);
			propertyIds[upnrho.qvqupb(73)] = upnrho.qvqupb(72);
			propertyIds[upnrho.qvqupb(48)] = upnrho.qvqupb(133);
			object[] properties = new object[upnrho.qvqupb(4)];
			properties[upnrho.qvqupb(3)] = upnrho.qvqupb(147);
			properties[upnrho.qvqupb(2)] = upnrho.qvqupb(9);
			properties[upnrho.qvqupb(9)] = upnrho.qvqupb(20);
			properties[upnrho.qvqupb(20)] = upnrho.qvqupb(3);
			properties[upnrho.qvqupb(10)] = upnrho.qvqupb(9);
			properties[upnrho.qvqupb(29)] = upnrho.qvqupb(51);
			properties[upnrho.qvqupb(73)] = upnmti.vjwmtr(upnrhr.qvqupl("ẻậử", 62586), upnrho.qvqupb(148));
			properties[upnrho.qvqupb(48)] = (upnrho.qvqupb(2) != 0);
			MemoryStream output = new MemoryStream();
			try
			{
				upnmdp encoder = new upnmdp();
				encoder.nlkpgc(propertyIds, properties);
				encoder.nlkpfy(output);
				MemoryStream input = new MemoryStream(data);
				// This call appends to whatever nlkpfy has already written, so the returned array
				// starts with those bytes.
				encoder.nlkpfx(input, output, -1L, -1L);
				return output.ToArray();
			}
			finally
			{
				if (output != null)
				{
					((IDisposable)output).Dispose();
				}
			}
		}

		public static byte[] kvcaww(byte[] data)
		{
			upnmdf decoder = new upnmdf();
			MemoryStream output = new MemoryStream();
			try
			{
				MemoryStream input = new MemoryStream(data);
				// The first bytes of data are read as the setting block passed to hrofas. Only the
				// bytes after it reach hrofar.
				byte[] properties = new byte[upnrho.qvqupb(29)];
				input.Read(properties, upnrho.qvqupb(3), upnrho.qvqupb(29));
				decoder.hrofas(properties);
				decoder.hrofar(input, output, -1L, -1L);
				return output.ToArray();
			}
			finally
			{
				// Disposing output is harmless here because ToArray has already copied its
				// contents into the returned array.
				if (output != null)
				{
					((IDisposable)output).Dispose();
				}
			}
		}
	}
}
