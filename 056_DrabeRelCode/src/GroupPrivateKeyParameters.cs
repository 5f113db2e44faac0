/*
 * Private-key parameters that extend group equality with the value vitcchdr, exposed as X: it is
 * compared first, then the shared group fields through EqualsGroupKey.
 */
using System;

internal sealed partial class GroupPrivateKeyParameters : GroupKeyParameters
{
	public apq X => vitcchdr;

	public override bool Equals(object? obj)
	{
		if (obj == this)
		{
			return true;
		}
		if (!(obj is GroupPrivateKeyParameters other))
		{
			return false;
		}
		return EqualsPrivateKey(other);
	}

	protected bool EqualsPrivateKey(GroupPrivateKeyParameters other)
	{
		if (vitcchdr.Equals(other.vitcchdr))
		{
			return EqualsGroupKey(other);
		}
		return false;
	}

	public override int GetHashCode()
	{
		// XOR with the base hash keeps the hashes of equal objects equal.
		return vitcchdr.GetHashCode() ^ base.GetHashCode();
	}
}
