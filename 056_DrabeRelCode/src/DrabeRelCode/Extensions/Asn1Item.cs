/*
 * Gives items value equality: two items match only when their eifhoa values are equal by
 * object.Equals, which also treats two nulls as equal, and smgbno accepts the other item.
 */
namespace DrabeRelCode.Extensions
{
	internal partial class Asn1Item : shycrf
	{
		public shycsh Id => eifhoa;

		public override bool Equals(object obj)
		{
			if (obj != this)
			{
				if (!(obj is Asn1Item other))
				{
					return false;
				}
				return EqualsItem(other);
			}
			return true;
		}

		protected bool EqualsItem(Asn1Item other)
		{
			if (object.Equals(eifhoa, other.eifhoa))
			{
				return smgbno(other);
			}
			return false;
		}

		public override int GetHashCode()
		{
			int hashCode = base.GetHashCode();
			// A null eifhoa leaves the base hash unchanged.
			if (eifhoa != null)
			{
				hashCode ^= eifhoa.GetHashCode();
			}
			return hashCode;
		}
	}
}
