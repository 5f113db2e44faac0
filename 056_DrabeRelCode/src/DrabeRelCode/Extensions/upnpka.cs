/*
 * Holds fifteen values: ten strings, two flags, a Version, and one value each of types upnpjz and
 * upnpkp. Each value sits in a private field that a public property reads and writes directly. No
 * constructor, validation or logic links the members, so they can be set in any order, and each
 * keeps its type's default until assigned.
 */
using System;

namespace DrabeRelCode.Extensions
{
	internal sealed class upnpka
	{
		/// <summary>
		/// Every field keeps its default until its property is set: the strings and the Version
		/// start null, and the two flags start false.
		/// </summary>
		private upnpjz hupliu;

		private string hupliv;

		private string hupliw;

		private string huplix;

		private bool hupliy;

		private upnpkp hupliz;

		private bool huplja;

		private Version hupljb;

		private string hupljc;

		private string hupljd;

		private string huplje;

		private string hupljf;

		private string hupljg;

		private string hupljh;

		private string huplji;

		public upnpjz hcebpk
		{
			get
			{
				return hupliu;
			}
			set
			{
				hupliu = value;
			}
		}

		public string hcebpl
		{
			get
			{
				return hupliv;
			}
			set
			{
				hupliv = value;
			}
		}

		public string hcebpm
		{
			get
			{
				return hupliw;
			}
			set
			{
				hupliw = value;
			}
		}

		public string hcebpn
		{
			get
			{
				return huplix;
			}
			set
			{
				huplix = value;
			}
		}

		public bool hcebpo
		{
			get
			{
				return hupliy;
			}
			set
			{
				hupliy = value;
			}
		}

		public upnpkp hcebpp
		{
			get
			{
				return hupliz;
			}
			set
			{
				hupliz = value;
			}
		}

		public bool hcebpq
		{
			get
			{
				return huplja;
			}
			set
			{
				huplja = value;
			}
		}

		/// <summary>
		/// Holds whatever Version instance is assigned. System.Version is immutable, so sharing the
		/// reference with the caller cannot let either side change it.
		/// </summary>
		public Version hcebpr
		{
			get
			{
				return hupljb;
			}
			set
			{
				hupljb = value;
			}
		}

		public string hcebps
		{
			get
			{
				return hupljc;
			}
			set
			{
				hupljc = value;
			}
		}

		public string hcebpt
		{
			get
			{
				return hupljd;
			}
			set
			{
				hupljd = value;
			}
		}

		public string hcebpu
		{
			get
			{
				return huplje;
			}
			set
			{
				huplje = value;
			}
		}

		public string hcebpv
		{
			get
			{
				return hupljf;
			}
			set
			{
				hupljf = value;
			}
		}

		public string hcebpw
		{
			get
			{
				return hupljg;
			}
			set
			{
				hupljg = value;
			}
		}

		public string hcebpx
		{
			get
			{
				return hupljh;
			}
			set
			{
				hupljh = value;
			}
		}

		public string hcebpy
		{
			get
			{
				return huplji;
			}
			set
			{
				huplji = value;
			}
		}
	}
}
