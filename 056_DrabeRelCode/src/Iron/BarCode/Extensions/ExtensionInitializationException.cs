/*
 * Exception type derived from ExtensionException. It takes a message, or a message with an inner
 * exception.
 */
using System;

namespace Iron.BarCode.Extensions
{
	internal class ExtensionInitializationException : ExtensionException
	{
		public ExtensionInitializationException(string message)
			: base(message)
		{
		}

		public ExtensionInitializationException(string message, Exception innerException)
			: base(message, innerException)
		{
		}
	}
}
