/*
 * Exposes one shared EncodedValue, built from a decoded string.
 */
namespace DrabeRelCode.Extensions
{
	internal sealed class SharedValueHolder
	{
		/// <summary>
		/// Assigned once at type initialization; every caller reads this instance.
		/// </summary>
		public static readonly EncodedValue Value = new EncodedValue(StringDecoder.Decode("⠧ๆⱈ幌㹊㍌ퟎ", 57766));
	}
}
