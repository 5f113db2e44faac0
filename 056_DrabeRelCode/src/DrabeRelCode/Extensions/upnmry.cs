/*
 * Produces its upnmpi form by wrapping first and then second in a new upnmrv.
 */
namespace DrabeRelCode.Extensions
{
	internal sealed class upnmry : upnmpd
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

		private readonly upnmqj first;

		private readonly upnmqs second;
	}
}
