/*
 * Sealed upnohs subtype whose woyesn duplicates an instance through the copy constructor, which
 * runs base construction with defaultData and then calls xtvnsn with the source.
 */
namespace DrabeRelCode.Extensions
{
	internal sealed class upnoht : upnohs
	{
		private static readonly byte[] defaultData;

		public override string ywjarr => upnrhr.qvqupl("", 58968);

		public upnoht()
			: base(defaultData)
		{
		}

		public upnoht(upnoht other)
			: base(defaultData)
		{
			this.xtvnsn(other);
		}

		public override int xtvnso()
		{
			return upnrho.qvqupb(75);
		}

		public override upnnan woyesn()
		{
			return new upnoht(this);
		}
	}
}
