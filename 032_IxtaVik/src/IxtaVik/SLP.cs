/*
 * Plain holder of one server login's settings; GenerateSalt returns a new GUID as 32 hex digits
 * without hyphens.
 */
using System;

namespace IxtaVik
{
	public class SLP
	{
		public string server;
		public string login;
		public string passKey;
		public string certThumbprint;
		public string salt;
		public bool useSSL;
		public bool isSysLogin;

		public static string GenerateSalt()
		{
			return $"{Guid.NewGuid():N}";
		}
	}
}
