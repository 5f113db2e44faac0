/*
 * Resolves string names to new objects: wtgpsi maps five fixed names to wcriiw types and rxcwjh
 * maps two looked-up names to wcrigr types. Anything unmatched goes to a virtual fallback that
 * returns null here, so a subclass can add names by overriding wtgpsl or wtgpsm.
 */
using System;

namespace DrabeRelCode.Extensions
{
	internal class wcriix : wcrigp, wcrigo, wcrign
	{
		/// <summary>
		/// Matching uses string ==, which is ordinal and case-sensitive, so "qrcode" misses. A null
		/// name skips every test and also reaches wtgpsl.
		/// </summary>
		public virtual wcriiw wtgpsi(string name)
		{
			if (name != null)
			{
				if (!(name == "EAN8"))
				{
					if (!(name == "DataMatrix"))
					{
						if (!(name == "QRCode"))
						{
							if (!(name == "PDF417"))
							{
								if (name == "AZTec")
								{
									return new wcrijc();
								}
							}
							else
							{
								return new wcrijb();
							}
						}
						else
						{
							return new wcrija();
						}
					}
					else
					{
						return new wcriiz();
					}
				}
				else
				{
					return new wcriiy();
				}
			}
			return wtgpsl(name);
		}

		public virtual wcrilb wtgpsj(string value)
		{
			return new wcrilb(value);
		}

		public virtual wcrilc wtgpsk(string value)
		{
			return new wcrilc(value);
		}

		public virtual wcrigr rxcwjh(string name)
		{
			// Unlike wtgpsi, these two checks ignore case. The names come from wcriuv.qibeqg
			// lookups, and a null name fails both Equals calls.
			if (wcriuv.qibeqg(62234).Equals(name, StringComparison.OrdinalIgnoreCase))
			{
				return new wcrifn();
			}
			if (wcriuv.qibeqg(60450).Equals(name, StringComparison.OrdinalIgnoreCase))
			{
				return new wcrifq();
			}
			return wtgpsm(name);
		}

		/// <summary>
		/// Returns null here, so wtgpsi yields null for an unknown name unless a subclass overrides
		/// this.
		/// </summary>
		public virtual wcriiw wtgpsl(string name)
		{
			return null;
		}

		public virtual wcrigr wtgpsm(string name)
		{
			return null;
		}

		internal static int atmpjr(int value)
		{
			// Subtracts a constant computed from wcrmye.sqfrgc values and switches on the
			// difference. Only the listed offsets have their own result, and every other offset
			// gets the default sum.
			switch (value - ~-(wcrmye.sqfrgc(784) - wcrmye.sqfrgc(785) + wcrmye.sqfrgc(786)))
			{
				case 0:
					return ~(wcrmye.sqfrgc(791) ^ wcrmye.sqfrgc(792)) - wcrmye.sqfrgc(793) >> wcrmye.sqfrgc(47);
				case 1:
					return ~(wcrmye.sqfrgc(794) + wcrmye.sqfrgc(795) >> wcrmye.sqfrgc(47));
				case 3:
					return wcrmye.sqfrgc(787) ^ wcrmye.sqfrgc(788);
				case 5:
					return ~(wcrmye.sqfrgc(789) ^ wcrmye.sqfrgc(790));
				case 6:
					return -~wcrmye.sqfrgc(223);
				case 8:
					return -(-wcrmye.sqfrgc(799) ^ wcrmye.sqfrgc(800));
				case 9:
					return ~(wcrmye.sqfrgc(796) - wcrmye.sqfrgc(797) ^ wcrmye.sqfrgc(798));
				case 10:
					return ~(wcrmye.sqfrgc(801) + wcrmye.sqfrgc(802)) - wcrmye.sqfrgc(803);
				case 11:
					return -~(wcrmye.sqfrgc(816) - wcrmye.sqfrgc(817));
				case 13:
					return -wcrmye.sqfrgc(812) + wcrmye.sqfrgc(813);
				case 15:
					return (wcrmye.sqfrgc(814) ^ wcrmye.sqfrgc(815)) >> wcrmye.sqfrgc(29);
				case 17:
					return wcrmye.sqfrgc(807) - wcrmye.sqfrgc(808);
				case 18:
					return wcrmye.sqfrgc(804) + wcrmye.sqfrgc(805) - wcrmye.sqfrgc(806);
				case 19:
					return -(wcrmye.sqfrgc(809) - wcrmye.sqfrgc(810) + wcrmye.sqfrgc(811));
				default:
					return wcrmye.sqfrgc(818) + wcrmye.sqfrgc(819);
			}
		}
	}
}
