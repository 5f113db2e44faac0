/*
 * Holds string helpers and loaders for resources embedded in the assembly of mkourt. smvxja and
 * smvxjd open a resource stream chosen by name suffix. smvxjc, smvxje and smvxjf decode an image
 * once, cache it in a static field and return that same instance on later calls. The three loaders
 * share one lock object, so only one of them reads resources at a time.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Threading;

namespace Iron.BarCode.Extensions;

internal static class mkousd
{
	private static readonly Mutex nrwpeo = new Mutex();

	private static IronSoftware.Drawing.AnyBitmap nrwpep = null;

	private static IronSoftware.Drawing.AnyBitmap nrwpeq = null;

	private static IronSoftware.Drawing.AnyBitmap nrwper = null;

	/// <summary>
	/// Folds the characters into a hash seeded with 23 and multiplied by 31 per character. Null and
	/// empty both give 23, and "a" gives 23 * 31 + 97 = 810.
	/// </summary>
	internal static int smvxiz(this string cache)
	{
		int num = 23;
		if (cache == null)
		{
			return num;
		}
		string text = cache;
		foreach (char c in text)
		{
			num = num * 31 + c;
		}
		return num;
	}

	internal static System.IO.Stream smvxja()
	{
		Assembly executingAssembly = typeof(mkourt).Assembly;
		string[] manifestResourceNames = executingAssembly.GetManifestResourceNames();
		string[] array = manifestResourceNames;
		// First throws InvalidOperationException when no resource name ends with the suffix. The
		// caller owns the returned stream and should dispose it.
		string name = array.First((string n) => n.EndsWith(mkoutv.njytvz(21108), StringComparison.OrdinalIgnoreCase));
		return executingAssembly.GetManifestResourceStream(name);
	}

	internal static bool smvxjb(string cache, string value)
	{
		// Compares for equality ignoring case under invariant rules, so the result does not change
		// with the current culture.
		return CultureInfo.InvariantCulture.CompareInfo.Compare(cache, value, CompareOptions.IgnoreCase) == 0;
	}

	internal static IronSoftware.Drawing.AnyBitmap smvxjc()
	{
		// The lock statement takes the Monitor of this Mutex object, which the other two loaders
		// also use. Concurrent first calls therefore decode the image once, and later callers get
		// the cached bitmap.
		lock (nrwpeo)
		{
			if (nrwpep != null)
			{
				return nrwpep;
			}
			Assembly executingAssembly = typeof(mkourt).Assembly;
			string[] manifestResourceNames = executingAssembly.GetManifestResourceNames();
			string oapage;
			string platform = mkousk.ghnwsv();
			// The resource suffix depends on the platform string from mkousk.ghnwsv. An unmatched
			// platform falls back to the first branch's resource.
			if (platform == mkoutv.njytvz(23678))
			{
				oapage = mkoutv.njytvz(23596);
			}
			else if (platform == mkoutv.njytvz(23583))
			{
				oapage = mkoutv.njytvz(21470);
			}
			else if (platform == mkoutv.njytvz(23570))
			{
				oapage = mkoutv.njytvz(21488);
			}
			else if (platform == mkoutv.njytvz(23595))
			{
				oapage = mkoutv.njytvz(21399);
			}
			else
			{
				oapage = mkoutv.njytvz(23596);
			}
			string osapage = manifestResourceNames.First((string n) => n.EndsWith(oapage, StringComparison.OrdinalIgnoreCase));
			using (executingAssembly.GetManifestResourceStream(osapage))
			{
				nrwpep = IronSoftware.Drawing.AnyBitmap.FromStream(executingAssembly.GetManifestResourceStream(osapage));
			}
			return nrwpep;
		}
	}

	internal static System.IO.Stream smvxjd()
	{
		Assembly executingAssembly = typeof(mkourt).Assembly;
		string[] manifestResourceNames = executingAssembly.GetManifestResourceNames();
		string[] array = manifestResourceNames;
		string name = array.First((string n) => n.EndsWith(mkoutv.njytvz(21021), StringComparison.OrdinalIgnoreCase));
		return executingAssembly.GetManifestResourceStream(name);
	}

	internal static IronSoftware.Drawing.AnyBitmap smvxje()
	{
		lock (nrwpeo)
		{
			if (nrwper != null)
			{
				return nrwper;
			}
			Assembly executingAssembly = typeof(mkourt).Assembly;
			mkousk.ghnwsv();
			string[] manifestResourceNames = executingAssembly.GetManifestResourceNames();
			string oapage = mkoutv.njytvz(21323);
			string osapage = manifestResourceNames.First((string n) => n.EndsWith(oapage, StringComparison.OrdinalIgnoreCase));
			using (executingAssembly.GetManifestResourceStream(osapage))
			{
				nrwper = IronSoftware.Drawing.AnyBitmap.FromStream(executingAssembly.GetManifestResourceStream(osapage));
			}
			return nrwper;
		}
	}

	internal static IronSoftware.Drawing.AnyBitmap smvxjf()
	{
		lock (nrwpeo)
		{
			if (nrwpeq != null)
			{
				return nrwpeq;
			}
			Assembly executingAssembly = typeof(mkourt).Assembly;
			string[] manifestResourceNames = executingAssembly.GetManifestResourceNames();
			string oapage;
			string platform = mkousk.ghnwsv();
			// Same platform switch as smvxjc, with its own suffixes and the same fallback to the
			// first branch.
			if (platform == mkoutv.njytvz(21358))
			{
				oapage = mkoutv.njytvz(21269);
			}
			else if (platform == mkoutv.njytvz(21373))
			{
				oapage = mkoutv.njytvz(21194);
			}
			else if (platform == mkoutv.njytvz(21259))
			{
				oapage = mkoutv.njytvz(21204);
			}
			else if (platform == mkoutv.njytvz(21274))
			{
				oapage = mkoutv.njytvz(21175);
			}
			else
			{
				oapage = mkoutv.njytvz(21269);
			}
			string osapage = manifestResourceNames.First((string n) => n.EndsWith(oapage, StringComparison.OrdinalIgnoreCase));
			using (System.IO.Stream stream = executingAssembly.GetManifestResourceStream(osapage))
			{
				nrwpeq = IronSoftware.Drawing.AnyBitmap.FromStream(stream);
			}
			return nrwpeq;
		}
	}
}
