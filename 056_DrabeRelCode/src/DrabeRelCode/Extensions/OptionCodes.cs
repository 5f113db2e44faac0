/*
 * Defines three byte constants with consecutive values 0, 1 and 2 in a sealed class.
 */
using System.Security.Permissions;

namespace DrabeRelCode.Extensions
{
	internal sealed class OptionCodes
	{
		public const byte First = 0;

		public const byte Second = 1;

		public const byte Third = 2;
	}
}
