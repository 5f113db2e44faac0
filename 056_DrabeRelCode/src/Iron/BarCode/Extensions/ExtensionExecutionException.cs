/*
 * Exception type derived from ExtensionException. It takes a message, or a message with an inner
 * exception.
 */
using System;

namespace Iron.BarCode.Extensions
{
	internal class ExtensionExecutionException : ExtensionException
	{
		public ExtensionExecutionException(string message)
			: base(message)
		{
		}

		public ExtensionExecutionException(string message, Exception innerException)
			: base(message, innerException)
		{
		}
	}
}
