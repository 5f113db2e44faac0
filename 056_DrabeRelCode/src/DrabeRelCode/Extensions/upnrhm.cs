/*
 * Pairs the generic base with upnrhk, so its output is a WriteableBitmap.
 */
using System.Windows.Media.Imaging;

namespace DrabeRelCode.Extensions
{
    internal sealed class upnrhm : upnqxp<WriteableBitmap>
	{
		public upnrhm()
		{
			wxfppv = new upnrhk();
		}
	}
}
