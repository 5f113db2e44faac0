/*
 * Parser items are equal when eifhoc data match and the base item checks pass; because each class
 * demands its own type, an Asn1OctetParserItem never equals an Asn1OctetItem.
 */
namespace DrabeRelCode.Extensions
{
	internal sealed partial class Asn1OctetParserItem : Asn1Item
	{
		public shycpc Data => eifhoc;

		public override bool Equals(object obj)
		{
			if (obj != this)
			{
				if (!(obj is Asn1OctetParserItem other))
				{
					return false;
				}
				return EqualsOctetParserItem(other);
			}
			return true;
		}

		private bool EqualsOctetParserItem(Asn1OctetParserItem other)
		{
			if (eifhoc.Equals(other.eifhoc))
			{
				return EqualsItem(other);
			}
			return false;
		}

		public override int GetHashCode()
		{
			return eifhoc.GetHashCode() ^ base.GetHashCode();
		}
	}
}
