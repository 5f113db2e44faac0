/*
 * Exception type derived directly from Exception, not ExtensionException, so a catch for
 * ExtensionException does not catch it.
 */
using System;

namespace Iron.BarCode.Extensions
{
	internal class ExtensionInternalException : Exception
	{
		public ExtensionInternalException()
		{
		}

		public ExtensionInternalException(string message)
			: base(message)
		{
		}

		public ExtensionInternalException(string message, Exception innerException)
			: base(message, innerException)
		{
		}
	}
}
