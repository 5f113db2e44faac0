/*
 * Looks up a named key for an assembly through a kytbpk reader, optionally against a stored
 * location and kind.
 */
using System.Reflection;

namespace DrabeRelCode.Extensions
{
	internal sealed class kytbpj
	{
		private kytbpm keyReader;

		private string location;

		private kytbpl locationKind;

		public kytbpj()
		{
			Initialize();
		}

		public kytbpj(string configLocation, kytbpl configLocationKind)
		{
			Initialize();
			location = configLocation;
			locationKind = configLocationKind;
		}

		private void Initialize()
		{
			keyReader = new kytbpk();
		}

		public string efkqqw(string keyName, Assembly assembly)
		{
			// A null or empty location falls back to the two-argument overload, so locationKind is
			// ignored.
			if (string.IsNullOrEmpty(location))
			{
				return keyReader.visehg(keyName, assembly);
			}
			return keyReader.visehg(keyName, assembly, location, locationKind);
		}
	}
}
