/*
 * Holds one wcrmkk reference, Target, which is null until assigned; its constructor is internal.
 */
using DrabeRelCode;

namespace DrabeRelCode.Extensions
{
	internal sealed class InternalCallbackState
	{
		internal wcrmkk Target;

		internal InternalCallbackState()
		{
		}
	}
}
