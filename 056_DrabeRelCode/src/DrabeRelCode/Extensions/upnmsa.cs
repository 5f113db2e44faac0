/*
 * Builds its upnmpi form as a upnmrv whose vector starts with content, followed by upnmrf entries
 * for the fields.
 */
namespace DrabeRelCode.Extensions
{
	internal sealed class upnmsa : upnmpd
	{
		public override upnmpi xhurrs()
		{
			upnmpd[] elements = new upnmpd[]
			{
				this.content
			};
			upnmpe vector = new upnmpe(elements);
			// optionalField is left out when null, while trailingField is always appended, each
			// wrapped in upnmrf with its own upnrho.qvqupb value.
			if (this.optionalField != null)
			{
				vector.sftqrp(new upnmpd[]
				{
					new upnmrf(upnrho.qvqupb(3), (upnmpd)this.optionalField)
				});
			}
			vector.sftqrp(new upnmpd[]
			{
				new upnmrf(upnrho.qvqupb(9), (upnmpd)this.trailingField)
			});
			return new upnmrv(vector);
		}

		private upnmrz content;

		private upnmpj optionalField;

		private upnmpj trailingField;
	}
}
