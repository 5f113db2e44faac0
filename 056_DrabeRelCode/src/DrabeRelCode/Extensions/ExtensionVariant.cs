/*
 * Declares a sealed subclass of wcricn that adds no members.
 */
namespace DrabeRelCode.Extensions
{
	internal sealed class ExtensionVariant : wcricn
	{
		/// <summary>
		/// Public parameterless constructor with an empty body.
		/// </summary>
		public ExtensionVariant()
		{
		}
	}
}
