/*
 * Octet items are equal only when their eifhob data match and the base Asn1Item checks on eifhoa
 * and smgbno pass; the hash XORs eifhob's hash into the base hash.
 */
namespace DrabeRelCode.Extensions
{
	internal sealed partial class Asn1OctetItem : Asn1Item
	{
		public shycpc Data => eifhob;

		public override bool Equals(object obj)
		{
			if (obj != this)
			{
				if (!(obj is Asn1OctetItem other))
				{
					return false;
				}
				return EqualsOctetItem(other);
			}
			return true;
		}

		private bool EqualsOctetItem(Asn1OctetItem other)
		{
			if (eifhob.Equals(other.eifhob))
			{
				return EqualsItem(other);
			}
			return false;
		}

		public override int GetHashCode()
		{
			return eifhob.GetHashCode() ^ base.GetHashCode();
		}
	}
}
