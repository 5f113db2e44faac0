/*
 * Turns a string into an unsigned 32-bit hash and returns zero for null.
 */
using System.Security.Cryptography;
using System.Management;
using System.Web;
using System.Net.NetworkInformation;
using System.Windows;
using System.Xml.Linq;
using System.IO.Compression;
using System.Drawing.Imaging;
using System.Runtime.CompilerServices;
using System.Linq.Expressions;
using System.Reflection.Emit;
using System.Runtime.Versioning;
using System.Security.Principal;
using System.Numerics;
namespace DrabeRelCode.Extensions
{
	internal sealed class StringHasher
	{
		internal static uint Hash(string text)
		{
			uint hash = 0u;
			if (text == null)
			{
				return hash;
			}
			hash = (uint)upnrho.qvqupb(85);
			for (int index = upnrho.qvqupb(3); index < text.Length; index += upnrho.qvqupb(2))
			{
				// Each character is XORed into the running hash, which is then multiplied by a
				// constant. In an unchecked context, uint overflow discards the high bits, so the
				// result stays within 32 bits.
				hash = (text[index] ^ hash) * (uint)upnrho.qvqupb(86);
			}
			return hash;
		}
	}
}
