/*
 * Runs the kytbpp Loop chain from a fixed seed and turns any exception into a licensing failure.
 */
using System;
using System.Reflection;

namespace DrabeRelCode.Extensions
{
	internal static class kytbpo<T> where T : kytbpn, new()
	{
		public static bool muqdke(string key, string product, Assembly assembly, out string message)
		{
			message = "";
			try
			{
				return kytbpp<T>.Loop((ulong)kytdkl.bpqynq(3131), key, product, assembly, out message);
			}
			catch (Exception ex)
			{
				// Joins any partial message with the exception text and trims it; the throw below
				// runs only if this call returns.
				IronSoftware.Licenses.Exceptions.LicensingException.Throw((message + kytdko.bpqyoa("", 59477) + ex.Message).Trim());
				throw new Exception(kytdko.bpqyoa("", 62919));
			}
		}
	}
}
