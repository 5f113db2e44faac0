/*
 * Gives wcrmhl's stream-based construction a sealed type and adds no behavior of its own.
 */
using System.IO;

namespace DrabeRelCode.Extensions
{
	internal sealed class FontFileReader : wcrmhl
	{
		public FontFileReader(System.IO.Stream stream) : base(stream)
		{
		}
	}
}
