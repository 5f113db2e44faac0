/*
 * Each urgvnl call builds a new shycnd and returns it as a shycja.
 */
using System.Drawing.Imaging;
using System.Drawing.Text;
using System.Numerics;
using System.Runtime.CompilerServices;
using System.Security.Permissions;

namespace DrabeRelCode.Extensions
{
	internal sealed class shycne : shyciz<shycnc>, shyciy
	{
		public shycja urgvnl()
		{
			return new shycnd();
		}
	}
}
