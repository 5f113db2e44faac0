/*
 * Adapts the generic base to WPF BitmapSource input: each source is wrapped in upnrhi, and the
 * other two constructor arguments are null.
 */
using System;
using System.Windows.Media.Imaging;

namespace DrabeRelCode.Extensions
{
    internal sealed partial class upnrhl : upnqxk<BitmapSource>
	{
		private static readonly Func<BitmapSource, upnqyd> createSource = source => new upnrhi(source);

		public upnrhl()
			: this((upnqyh)null, createSource, (Func<upnqyd, upnqxs>)null)
		{
		}
	}
}
