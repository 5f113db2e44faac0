/*
 * Stream writer that adds output of four-character table tags.
 */
using System.IO;

namespace DrabeRelCode.Extensions
{
	internal sealed class FontWriter : shygvf
	{
		public FontWriter(Stream stream)
			: base(stream)
		{
		}

		public void WriteTag(string tag)
		{
			// Each character is cast to one byte, and a tag shorter than four characters throws.
			xllagd((byte)tag[0]);
			xllagd((byte)tag[1]);
			xllagd((byte)tag[2]);
			xllagd((byte)tag[3]);
		}
	}
}
