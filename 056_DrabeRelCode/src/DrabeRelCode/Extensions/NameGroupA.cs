/*
 * Publishes five upnotm values taken from upnpaa fields as static readonly members.
 */
namespace DrabeRelCode.Extensions
{
	internal abstract class NameGroupA
	{
		/// <summary>
		/// Protected, so only derived classes can create an instance.
		/// </summary>
		protected NameGroupA()
		{
		}

		public static readonly upnotm Name1 = upnpaa.nofefx;

		public static readonly upnotm Name2 = upnpaa.nofefy;

		public static readonly upnotm Name3 = upnpaa.nofefz;

		public static readonly upnotm Name4 = upnpaa.nofega;

		public static readonly upnotm Name5 = upnpaa.nofehr;
	}
}
