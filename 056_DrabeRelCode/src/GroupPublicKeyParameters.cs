/*
 * Public-key parameters that extend group equality with the value vitcchdq, exposed as Y: it is
 * compared first, then the shared group fields through EqualsGroupKey.
 */
using System;

internal sealed partial class GroupPublicKeyParameters : GroupKeyParameters
{
	public apq Y => vitcchdq;

	public override bool Equals(object? obj)
	{
		if (obj == this)
		{
			return true;
		}
		if (!(obj is GroupPublicKeyParameters other))
		{
			return false;
		}
		return EqualsPublicKey(other);
	}

	protected bool EqualsPublicKey(GroupPublicKeyParameters other)
	{
		if (vitcchdq.Equals(other.vitcchdq))
		{
			return EqualsGroupKey(other);
		}
		return false;
	}

	public override int GetHashCode()
	{
		// XOR with the base hash keeps the hashes of equal objects equal.
		return vitcchdq.GetHashCode() ^ base.GetHashCode();
	}
}
