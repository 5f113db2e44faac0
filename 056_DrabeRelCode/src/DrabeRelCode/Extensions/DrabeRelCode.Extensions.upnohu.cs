/*
 * Sealed upnohs subtype built on one static zero-filled byte array shared by every instance, whose
 * length and the xtvnso result both come from upnrho.qvqupb(50).
 */
namespace DrabeRelCode.Extensions
{
	internal sealed class upnohu : upnohs
	{
		private static readonly byte[] defaultData = new byte[upnrho.qvqupb(50)];

		public override string ywjarr => upnrhr.qvqupl("", 57588);

		public upnohu()
			: base(defaultData)
		{
		}

		public upnohu(upnohu other)
			: base(defaultData)
		{
			this.xtvnsn(other);
		}

		public override int xtvnso()
		{
			return upnrho.qvqupb(50);
		}

		public override upnnan woyesn()
		{
			return new upnohu(this);
		}
	}
}
