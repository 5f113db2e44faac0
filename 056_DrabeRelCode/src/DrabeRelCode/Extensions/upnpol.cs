/*
 * Runs the upnpom.iohxim chain of checks with a looked-up seed and the first argument. Any
 * exception is rethrown through LicensingException.Throw with its trimmed message, and a null
 * message becomes empty.
 */
using System;
using System.Reflection;

namespace DrabeRelCode.Extensions
{
	internal static class upnpol
	{
		public static bool fbcdeg(string adrm, string adrn, Assembly adro)
		{
			try
			{
				return upnpom.iohxim((ulong)upnrho.qvqupb(3289), adrm);
			}
			catch (Exception ex)
			{
				string message = ex.Message;
				if (message == null)
				{
					message = "";
				}
				IronSoftware.Licenses.Exceptions.LicensingException.Throw(message.Trim());
				throw new Exception(upnrhr.qvqupl("", 58059));
			}
		}
	}
}
