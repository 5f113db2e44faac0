/*
 * A plain exception that derives directly from Exception, outside the IronException hierarchy.
 */
using System;

namespace Iron.BarCode.Extensions
{
	class LocalException : Exception
	{
		public LocalException()
		{
		}

		public LocalException(string message)
			: base(message)
		{
		}

		public LocalException(string message, Exception inner)
			: base(message, inner)
		{
		}
	}
}
