/*
 * Exposes two independent static readonly upnotm values, each built directly from a fetched
 * string.
 */
namespace DrabeRelCode.Extensions
{
	abstract class upnpbp
	{
		protected upnpbp()
		{
		}

		public static readonly upnotm ssbdnp = new upnotm(upnrhr.qvqupl("", 59006));

		public static readonly upnotm ssbdnq = new upnotm(upnrhr.qvqupl("", 60827));
	}
}
