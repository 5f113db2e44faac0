/*
 * Exception type derived straight from Exception, outside the ExtensionException hierarchy, with
 * the three usual constructors.
 */
using System;

namespace Iron.BarCode.Extensions
{
	internal class GeneralExtensionException : Exception
	{
		public GeneralExtensionException()
		{
		}

		public GeneralExtensionException(string message)
			: base(message)
		{
		}

		public GeneralExtensionException(string message, Exception innerException)
			: base(message, innerException)
		{
		}
	}
}
