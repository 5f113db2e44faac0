/*
 * Exception type derived from ExtensionException. It takes a message, or a message with an inner
 * exception.
 */
using System;

namespace Iron.BarCode.Extensions
{
	internal class ExtensionLoadException : ExtensionException
	{
		public ExtensionLoadException(string message)
			: base(message)
		{
		}

		public ExtensionLoadException(string message, Exception innerException)
			: base(message, innerException)
		{
		}
	}
}
