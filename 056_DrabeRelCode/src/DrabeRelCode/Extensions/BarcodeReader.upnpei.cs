/*
 * Collects up to ten optional values through fluent setters, each storing one field and returning
 * the same instance so calls can be chained. AddEntry appends a upnotz built from a flag, a tag
 * and a value to a upnoro, and skips null values.
 */
namespace DrabeRelCode.Extensions
{
	internal sealed class upnpei
	{
		private upnotj firstEntry;
		private upnotj secondEntry;
		private upnovg thirdEntry;
		private upnoxu fourthEntry;
		private upnpeo fifthEntry;
		private upnoxu sixthEntry;
		private upnoxa seventhEntry;
		private upnosy eighthEntry;
		private upnosy ninthEntry;
		private upnoxs tenthEntry;
		/// <summary>
		/// Wraps the int in a new upnotj, while the other setters store their argument as given.
		/// Calling any setter again overwrites the earlier value.
		/// </summary>
		public upnpei qfyojn(int axlk)
		{
			firstEntry = new upnotj(axlk);
			return this;
		}
		public upnpei qfyojo(upnotj axll)
		{
			secondEntry = axll;
			return this;
		}
		public upnpei qfyojp(upnovg axlm)
		{
			thirdEntry = axlm;
			return this;
		}
		/// <summary>
		/// qfyojq and qfyojs take the same type but fill separate fields.
		/// </summary>
		public upnpei qfyojq(upnoxu axln)
		{
			fourthEntry = axln;
			return this;
		}
		public upnpei qfyojr(upnpeo axlo)
		{
			fifthEntry = axlo;
			return this;
		}
		public upnpei qfyojs(upnoxu axlp)
		{
			sixthEntry = axlp;
			return this;
		}
		public upnpei qfyojt(upnoxa axlq)
		{
			seventhEntry = axlq;
			return this;
		}
		public upnpei qfyoju(upnosy axlr)
		{
			eighthEntry = axlr;
			return this;
		}
		public upnpei qfyojv(upnosy axls)
		{
			ninthEntry = axls;
			return this;
		}
		public upnpei qfyojw(upnoxs axlt)
		{
			tenthEntry = axlt;
			return this;
		}
		/// <summary>
		/// A null entry adds nothing. The upnotz constructor receives the flag first, then the tag,
		/// then the entry, which differs from this method's parameter order.
		/// </summary>
		private void AddEntry(upnoro entries, int tag, bool isExplicit, upnorn entry)
		{
			if (entry != null)
			{
				entries.hxqadw(new upnotz(isExplicit, tag, entry));
			}
		}
	}
}
