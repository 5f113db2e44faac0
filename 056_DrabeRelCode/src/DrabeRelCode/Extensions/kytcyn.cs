/*
 * Both constructors run Initialize, so one entry is set however a kytcyn is built. The nested
 * hwxumx adds two span key names to those of kytcyg.hosrno.
 */
namespace DrabeRelCode.Extensions
{
	internal sealed class kytcyn: kytcyg
	{
		public class hwxumx : kytcyg.hosrno
		{
	[kytcwb(kytcwa.epynoj | kytcwa.epynpf)] public const string hepsjd = "/ColSpan";

	[kytcwb(kytcwa.epynoj | kytcwa.epynpf)] public const string hepsje = "/RowSpan";
		}

		internal kytcyn(kytcwy owner) : base(owner)
		{
			Initialize();
		}

		public kytcyn() : base()
		{
			Initialize();
		}

		private void Initialize()
		{
			qbsvpf.xsttma(kytdko.bpqyoa("", 60618), kytdko.bpqyoa("", 62626));
		}
		
	}
}
