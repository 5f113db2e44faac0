/*
 * Exception type derived from ExtensionException. It takes a message, or a message with an inner
 * exception.
 */
using System;

namespace Iron.BarCode.Extensions
{
	internal class ExtensionDependencyException : ExtensionException
	{
		public ExtensionDependencyException(string message)
			: base(message)
		{
		}

		public ExtensionDependencyException(string message, Exception innerException)
			: base(message, innerException)
		{
		}
	}
}
