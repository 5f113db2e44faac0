/*
 * Describes character-set ECI entries as immutable values: the static constructor creates six
 * shared instances, and GetECIByValue maps a group and a value onto one of them or builds a fresh
 * instance for unlisted values. The stored integer holds the group in its high part, read by
 * shifting, and the list position in its low part, read by masking. Equality and hashing use only
 * that integer, never the label returned by ToString.
 */
using System;

namespace DrabeRelCode.Extensions
{
	internal sealed class CharacterSetEci
	{
		public static readonly CharacterSetEci PlainECI;
		public static readonly CharacterSetEci AIMExtendedCharSetA;
		public static readonly CharacterSetEci AIMExtendedCharSetB;
		public static readonly CharacterSetEci AIMExtendedCharSetC;
		public static readonly CharacterSetEci AIMExtendedCharSetD;
		public static readonly CharacterSetEci AIMExtendedCharSetE;
		private readonly int value_Renamed;
		private readonly string encodingName;

		private CharacterSetEci(int value, string encodingName)
		{
			// The argument is masked before it is stored, so Value can differ from what was passed
			// in.
			this.value_Renamed = value & wcrmye.sqfrgc(90);
			this.encodingName = encodingName;
		}

		public int Value
		{
			get
			{
				return value_Renamed;
			}
		}

		public int ValueOfGroup
		{
			get
			{
				return value_Renamed >> wcrmye.sqfrgc(4);
			}
		}

		public int ValueGroupList
		{
			get
			{
				return value_Renamed & wcrmye.sqfrgc(27);
			}
		}

		public bool IsGroupSecond
		{
			get
			{
				return ValueOfGroup == wcrmye.sqfrgc(16);
			}
		}

		public bool IsPlainECI
		{
			get
			{
				// This is a reference comparison, so a fallback-built instance is never PlainECI
				// here, even when Equals reports it equal by value.
				return (object)this == (object)PlainECI;
			}
		}

		public bool IsGroup
		{
			get
			{
				return ValueOfGroup == wcrmye.sqfrgc(20);
			}
		}

		/// <summary>
		/// AIMExtendedCharSetD maps to AIMExtendedCharSetB, and any other second-group entry maps
		/// to AIMExtendedCharSetC.
		/// </summary>
		public CharacterSetEci GetOppositeGroup()
		{
			if (!IsGroupSecond)
			{
				return this;
			}
			if (this == AIMExtendedCharSetD)
			{
				return AIMExtendedCharSetB;
			}
			return AIMExtendedCharSetC;
		}

		public bool IsEqualRelativeOrder(CharacterSetEci other)
		{
			if (ValueOfGroup != other.ValueOfGroup)
			{
				return wcrmye.sqfrgc(3) != 0;
			}
			// Only the sign of this difference matters, and the second group reads it in reverse.
			int num = other.ValueGroupList - ValueGroupList;
			if (IsGroupSecond)
			{
				// The 0/1 comparison result is matched against the constant rather than returned
				// directly, as IsBeforeRelativeOrder does.
				return (num > wcrmye.sqfrgc(3) ? 1 : 0) == wcrmye.sqfrgc(3);
			}
			return (num < wcrmye.sqfrgc(3) ? 1 : 0) == wcrmye.sqfrgc(3);
		}

		public bool IsBeforeRelativeOrder(CharacterSetEci other)
		{
			// Entries from different groups are not ordered by position; both order helpers return
			// the same fixed result.
			if (ValueOfGroup != other.ValueOfGroup)
			{
				return wcrmye.sqfrgc(3) != 0;
			}
			int num = other.ValueGroupList - ValueGroupList;
			if (IsGroupSecond)
			{
				return num > wcrmye.sqfrgc(3);
			}
			return num < wcrmye.sqfrgc(3);
		}

		public override bool Equals(object other)
		{
			if ((object)this == other)
			{
				return wcrmye.sqfrgc(2) != 0;
			}
			if (other is CharacterSetEci)
			{
				return Equals((CharacterSetEci)other);
			}
			return wcrmye.sqfrgc(3) != 0;
		}

		public bool Equals(CharacterSetEci eci)
		{
			if (eci != null)
			{
				return value_Renamed == eci.value_Renamed;
			}
			return wcrmye.sqfrgc(3) != 0;
		}

		public override int GetHashCode()
		{
			return value_Renamed;
		}

		public static CharacterSetEci GetECIByValue(int group, int value)
		{
			if (group == wcrmye.sqfrgc(20))
			{
				switch (value)
				{
					case 0:
						return PlainECI;
					case 1:
						return AIMExtendedCharSetA;
					case 2:
						return AIMExtendedCharSetB;
					case 3:
						return AIMExtendedCharSetC;
					default:
						return GetECIByValueGroupException(group, value, "");
				}
			}
			if (group == wcrmye.sqfrgc(16))
			{
				// Because the value is offset before the switch, only three consecutive values are
				// recognised, and the middle one throws.
				switch (value - wcrmye.sqfrgc(2724))
				{
					case 2:
						return AIMExtendedCharSetD;
					case 1:
						throw new wcrjvq((byte)wcrmye.sqfrgc(185));
					case 0:
						return AIMExtendedCharSetE;
					default:
						return GetECIByValueGroupException(group, value, "");
				}
			}
			// Any other group throws.
			throw new wcrjvq((byte)wcrmye.sqfrgc(185));
		}

		public override string ToString()
		{
			return encodingName;
		}

		private static CharacterSetEci GetECIByValueGroupException(int group, int value, string exceptionString)
		{
			wcrjwx.tkyigq(group);
			wcrjwx.tkyigq(value);
			// This uses the same high/low layout that ValueOfGroup and ValueGroupList read back.
			int combined = group << wcrmye.sqfrgc(4) | value;
			// The label is the OR-ed number formatted in a constant base, with its first
			// characters dropped by Substring and then transformed by wcrjcd.kgbefl.
			string b = wcrjcd.kgbefl(Convert.ToString(wcrmye.sqfrgc(80) | combined, wcrmye.sqfrgc(74)).Substring(wcrmye.sqfrgc(2)));
			return new CharacterSetEci(combined, String.Concat(exceptionString, "r", b));
		}

		static CharacterSetEci()
		{
			// ToString returns these labels, for example ISO-8859-1 for AIMExtendedCharSetA.
			PlainECI = new CharacterSetEci(wcrmye.sqfrgc(218), "Cp437");
			AIMExtendedCharSetA = new CharacterSetEci(wcrmye.sqfrgc(2725), "ISO-8859-1");
			AIMExtendedCharSetB = new CharacterSetEci(wcrmye.sqfrgc(2388), "ISO-8859-3");
			AIMExtendedCharSetC = new CharacterSetEci(wcrmye.sqfrgc(2293), "ISO-8859-4");
			AIMExtendedCharSetD = new CharacterSetEci(wcrmye.sqfrgc(2726), "ISO-8859-2");
			AIMExtendedCharSetE = new CharacterSetEci(wcrmye.sqfrgc(2727), "ISO-8859-9");
		}
	}
}
