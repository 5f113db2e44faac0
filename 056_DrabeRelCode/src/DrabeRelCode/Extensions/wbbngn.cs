/*
 * Feeds bytes written to luaiwc into a MAC sink, and xitajn wraps that sink's MAC so its result
 * can be read.
 */
using System.IO;

namespace DrabeRelCode.Extensions
{
	internal sealed class wbbngn : wbbmln
	{
		private readonly wbbmzv macSink;

		public wbbngn(wbbmlf mac)
		{
			this.macSink = new wbbmzv(mac);
		}

		public Stream luaiwc
		{
			get
			{
				return this.macSink;
			}
		}

		public object xitajn()
		{
			return new wbbngp(this.macSink.bobyop);
		}
	}
}
