/*
 * Base class for most of the extension exceptions here. Its static ResolveCode maps an integer
 * code to a negative result.
 */
using System;

namespace Iron.BarCode.Extensions
{
	internal class ExtensionException : Exception
	{
		public ExtensionException()
		{
		}

		public ExtensionException(string message)
			: base(message)
		{
		}

		public ExtensionException(string message, Exception innerException)
			: base(message, innerException)
		{
		}

		internal static int ResolveCode(int code)
		{
			int result;
			// Subtracting 66 turns codes 66 to 74 into cases 0 to 8, e.g. 66 gives -128, 67 gives
			// -13, 68 gives -127, 74 gives -12 and 69 to 73 give -1.
			switch (code - 66)
			{
			case 0:
				result = -128;
				break;
			case 1:
				result = -13;
				break;
			case 2:
				result = -127;
				break;
			case 8:
				result = -12;
				break;
			case 3:
			case 4:
			case 5:
			case 6:
			case 7:
				result = -1;
				break;
			default:
				// Of the codes outside 66 to 74, only 84 gives -2, and all others give -1.
				result = code == 84 ? -2 : -1;
				break;
			}
			return result;
		}
	}
}
