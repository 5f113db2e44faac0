/*
 * Starts the kytbua chain with a looked-up seed and the key. Any exception is turned into a
 * LicensingException carrying the trimmed message.
 */
using System;
using System.Reflection;
using IronSoftware.Licenses.Exceptions;
namespace DrabeRelCode.Extensions;
internal static class kytbtz<Authenticator> where Authenticator : kytbpn, new()
{
	public static bool pmgvoz(string key, string product, Assembly assembly)
	{
		try
		{
			return kytbua<Authenticator>.Loop((ulong)kytdkl.bpqynq(3561), key);
		}
		catch (Exception ex)
		{
			string text = ex.Message;
			if (text == null)
			{
				text = "";
			}
			LicensingException.Throw(text.Trim());
			// Runs only if LicensingException.Throw returns without throwing.
			throw new Exception("Unable to Authenticate");
		}
	}
}
