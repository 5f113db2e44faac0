/*
 * Holds one mutable wcrmkk reference, Target, which stays null until a caller assigns it.
 */
using DrabeRelCode;

namespace DrabeRelCode.Extensions
{
	internal sealed class CallbackState
	{
		internal wcrmkk Target;

		public CallbackState()
		{
		}
	}
}
