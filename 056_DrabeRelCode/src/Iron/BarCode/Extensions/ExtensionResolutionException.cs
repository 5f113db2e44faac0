/*
 * Exception type derived directly from Exception, not ExtensionException, so a handler catching
 * ExtensionException lets it pass.
 */
using System;

namespace Iron.BarCode.Extensions
{
	internal class ExtensionResolutionException : Exception
	{
		public ExtensionResolutionException()
		{
		}

		public ExtensionResolutionException(string message)
			: base(message)
		{
		}

		public ExtensionResolutionException(string message, Exception innerException)
			: base(message, innerException)
		{
		}
	}
}
