/*
 * Produces its upnmpi form by packing first, second and third into a upnmpe vector, then appending
 * optionalValue and optionalSequence, in that order, each only when non-null, and wrapping the
 * vector in upnmrv.
 */
namespace DrabeRelCode.Extensions
{
	internal sealed class upnmrw : upnmpd
	{
		public override upnmpi xhurrs()
		{
			upnmpd[] elements = new upnmpd[]
			{
				this.first,
				this.second,
				this.third
			};
			upnmpe vector = new upnmpe(elements);
			if (this.optionalValue != null)
			{
				vector.sftqrp(new upnmpd[]
				{
					this.optionalValue
				});
			}
			if (this.optionalSequence != null)
			{
				vector.sftqrp(new upnmpd[]
				{
					this.optionalSequence
				});
			}
			return new upnmrv(vector);
		}

		private readonly upnmqs first;

		private readonly upnmqs second;

		private readonly upnmqs third;

		private readonly upnmqs optionalValue;

		private readonly upnmry optionalSequence;
	}
}
