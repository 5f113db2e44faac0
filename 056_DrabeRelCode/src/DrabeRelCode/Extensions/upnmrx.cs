/*
 * Returns the stored upnmqs value directly as its upnmpi form.
 */
namespace DrabeRelCode.Extensions
{
	internal sealed class upnmrx : upnmpd
	{
		public override upnmpi xhurrs()
		{
			return this.value;
		}

		private readonly upnmqs value;
	}
}
