/*
 * ExtensionException whose one-argument constructor wraps the key in square brackets as its
 * message, so abc becomes [abc].
 */
using System;

namespace Iron.BarCode.Extensions
{
	internal class ExtensionKeyException : ExtensionException
	{
		public ExtensionKeyException(string key)
			: base("[" + key + "]")
		{
		}

		public ExtensionKeyException(string message, Exception innerException)
			: base(message, innerException)
		{
		}
	}
}
