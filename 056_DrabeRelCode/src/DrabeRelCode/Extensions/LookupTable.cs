/*
 * Exposes a static integer array, read by position.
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
	internal static class LookupTable
	{
		private static int[] entries;

		/// <summary>
		/// Reads the entry at the given position directly, so the index must lie within the array's
		/// bounds or an IndexOutOfRangeException results.
		/// </summary>
		internal static int GetEntry(int index)
		{
			return entries[index];
		}
	}
}
