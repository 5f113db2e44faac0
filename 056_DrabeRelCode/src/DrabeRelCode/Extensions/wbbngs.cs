/*
 * Pairs a fixed control type identifier with a token value, which is either given directly or
 * built from a string.
 */
namespace DrabeRelCode.Extensions
{
	internal sealed class wbbngs : wbbngi
	{
		private static readonly wbbnps controlType = wbboaq.jjbdgs;

		private readonly wbbnqi token;

		public wbbngs(wbbnqi token)
		{
			this.token = token;
		}

		public wbbngs(string token)
		{
			this.token = new wbbnqi(token);
		}

		public wbbnps ufknhu
		{
			get
			{
				return wbbngs.controlType;
			}
		}

		public wbbnnt ufknhv
		{
			get
			{
				return this.token;
			}
		}
	}
}
