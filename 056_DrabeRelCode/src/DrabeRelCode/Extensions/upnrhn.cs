/*
 * Pairs the generic base with upnrhj, so its output is a WPF Geometry.
 */
using System.Windows.Media;

namespace DrabeRelCode.Extensions
{
    internal sealed class upnrhn : upnqxp<Geometry>
	{
		public upnrhn()
		{
			wxfppv = new upnrhj();
		}
	}
}
