/*
 * Gives key parameters value equality and hashing based on the group value vitcchdp plus the check
 * in hiiulyvy; the subclasses call EqualsGroupKey after comparing their own key value.
 */
using System;

internal partial class GroupKeyParameters : aqz
{
	public asb Parameters => vitcchdp;

	public override bool Equals(object? obj)
	{
		if (obj == this)
		{
			return true;
		}
		if (!(obj is GroupKeyParameters other))
		{
			return false;
		}
		return EqualsGroupKey(other);
	}

	protected bool EqualsGroupKey(GroupKeyParameters other)
	{
		// object.Equals counts two null group values as equal.
		if (object.Equals(vitcchdp, other.vitcchdp))
		{
			return hiiulyvy(other);
		}
		return false;
	}

	public override int GetHashCode()
	{
		int hashCode = base.GetHashCode();
		if (vitcchdp != null)
		{
			hashCode ^= vitcchdp.GetHashCode();
		}
		return hashCode;
	}
}
