/*
 * Validates a license key for a product and assembly by delegating to another routine, turning any
 * exception it raises into a licensing error.
 */
using System;

namespace DrabeRelCode.Extensions
{
	internal static class LicenseCheck
	{
		public static bool Validate(string key, string product, System.Reflection.Assembly assembly, out string message)
		{
			message = "";
			try
			{
				return wcrliq.vvmmcl((ulong)wcrmye.sqfrgc(2823), key, product, assembly, out message);
			}
			catch (Exception ex)
			{
				// Joins any partial message with the exception text, trims it, and reports it
				// through LicensingException.Throw.
				IronSoftware.Licenses.Exceptions.LicensingException.Throw((message + wcrmyh.sqfrgm("", 62454) + ex.Message).Trim());
				// Reached only if Throw returns, so the catch block never ends without throwing.
				throw new Exception(wcrmyh.sqfrgm("", 61107));
			}
		}
	}
}
