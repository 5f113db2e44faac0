/*
 * Produces its upnmpi form by wrapping first and then second in a new upnmrv.
 */
namespace DrabeRelCode.Extensions
{
	internal sealed class upnmrz : upnmpd
	{
		public override upnmpi xhurrs()
		{
			upnmpd[] elements = new upnmpd[]
			{
				this.first,
				this.second
			};
			return new upnmrv(elements);
		}

		private upnmqv first;

		private upnmpj second;
	}
}
