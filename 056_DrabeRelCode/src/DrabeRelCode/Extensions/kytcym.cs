/*
 * Defines a dictionary type that sets one entry in either constructor and, on wsuogy, only passes
 * the cleanup down to its kids. It leaves its own kid entry uncollapsed and unculled. Kids are
 * found through kytcyl.fieqet, so a list and a single value are both handled, and items that do
 * not resolve to dictionaries are skipped.
 */
namespace DrabeRelCode.Extensions
{
	internal sealed class kytcym : kytcwx
	{
		public kytcym() : base()
		{
			qbsvpf.xsttma(kytdko.bpqyoa("", 63383), kytdko.bpqyoa("", 57884));
		}

		public kytcym(kytcwy owner) : base(owner)
		{
			qbsvpf.xsttma(kytdko.bpqyoa("", 58039), kytdko.bpqyoa("", 61536));
		}

		// passes the cleanup on to every kid
		internal override void wsuogy()
		{
			foreach(var kid in kytcyl.fieqet(qbsvpf))
			{
				kid.wsuogy();
			}
		}

	/// <summary>
	/// Key names with their kytcwb flags. The /Type key carries the fixed value StructTreeRoot.
	/// </summary>
	internal class ofygrw : kytcwn
	{
		[kytcwb(kytcwa.epynog | kytcwa.epynon | kytcwa.epynpf)] public const string hepsiy = "/ClassMap";

		[kytcwb(kytcwa.epynpf)] public const string hepsiz = "/IDTree";

		[kytcwb(kytcwa.epynow | kytcwa.epynox | kytcwa.epynpf)] public const string hepsit = "/K";

		[kytcwb(kytcwa.epynog | kytcwa.epynoh | kytcwa.epynon | kytcwa.epynpf)] public const string hepsja = "/ParentTree";

		[kytcwb(kytcwa.epynoj | kytcwa.epynpf)] public const string hepsjb = "/ParentTreeNextKey";

		[kytcwb(kytcwa.epynog | kytcwa.epynon | kytcwa.epynpf)] public const string hepsjc = "/RoleMap";

		[kytcwb(kytcwa.epynog | kytcwa.epynpg, aeyuwk = "StructTreeRoot")] public const string hepsgc = "/Type";
	}
	}
}
