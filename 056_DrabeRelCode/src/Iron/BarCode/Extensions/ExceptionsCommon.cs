/*
 * Maps alias names onto rvedkx values and maps each value back to one canonical name. The static
 * constructor fills both tables once, before either method can run. NameToKind holds many aliases,
 * and several of them share a value. KindNames holds one string per value, stored at the index
 * that value casts to. GetCanonicalName goes from name to value to canonical string, while GetName
 * goes straight from a value to its string, so the two tables must stay in step.
 */
using System;
using System.Collections.Generic;
namespace Iron.BarCode.Extensions;

internal static class ExceptionsCommon
{
	/// <summary>
	/// Alias table compared with OrdinalIgnoreCase, so names that differ only in letter case find
	/// the same entry. Two keys in the initializer that differ only in case would make the
	/// constructor throw and leave the type unusable.
	/// </summary>
	internal static Dictionary<string, rvedkx> NameToKind;

	/// <summary>
	/// Indexed by the numeric value of an rvedkx. Any slot the static constructor does not assign
	/// stays null, and so does its lookup result.
	/// </summary>
	internal static string[] KindNames;

	/// <summary>
	/// Normalizes an alias by looking it up without regard to case and returning the KindNames
	/// string for its value, so every alias of one value yields the same string. An unknown name
	/// throws rvecvj with the name embedded in the message, and a null name makes the dictionary
	/// lookup throw ArgumentNullException.
	/// </summary>
	public static string GetCanonicalName(string name)
	{
		if (NameToKind.TryGetValue(name, out var value))
		{
			// The value is cast to byte here, so only its low eight bits select the slot, whereas
			// GetName casts to int.
			return KindNames[(byte)value];
		}
		throw new rvecvj(rvedls.kjgjbt(6921) + name + rvedls.kjgjbt(6981));
	}

	/// <summary>
	/// Extension that returns the canonical string for a value without touching NameToKind. A value
	/// with no assigned slot returns null, and one at or beyond the array length throws
	/// IndexOutOfRangeException.
	/// </summary>
	public static string GetName(this rvedkx kind)
	{
		return KindNames[(int)kind];
	}

	/// <summary>
	/// Runs once, on first use of the class. If it throws, every later use of the class fails with
	/// TypeInitializationException.
	/// </summary>
	static ExceptionsCommon()
	{
		// Each entry pairs one alias with a value, and many entries share a value, so several
		// spellings collapse to one canonical name. Adding an alias only needs a new entry here,
		// but a new value also needs a slot in the array below.
		NameToKind = new Dictionary<string, rvedkx>(StringComparer.OrdinalIgnoreCase)
		{
			{
				rvedls.kjgjbt(7411),
				(rvedkx)rvedlt.kjgjbw(3)
			},
			{
				rvedls.kjgjbt(7383),
				(rvedkx)rvedlt.kjgjbw(10)
			},
			{
				rvedls.kjgjbt(7210),
				(rvedkx)rvedlt.kjgjbw(72)
			},
			{
				rvedls.kjgjbt(7227),
				(rvedkx)rvedlt.kjgjbw(55)
			},
			{
				rvedls.kjgjbt(7598),
				(rvedkx)rvedlt.kjgjbw(10)
			},
			{
				rvedls.kjgjbt(7678),
				(rvedkx)rvedlt.kjgjbw(72)
			},
			{
				rvedls.kjgjbt(7629),
				(rvedkx)rvedlt.kjgjbw(72)
			},
			{
				rvedls.kjgjbt(7640),
				(rvedkx)rvedlt.kjgjbw(10)
			},
			{
				rvedls.kjgjbt(7469),
				(rvedkx)rvedlt.kjgjbw(55)
			},
			{
				rvedls.kjgjbt(7486),
				(rvedkx)rvedlt.kjgjbw(55)
			},
			{
				rvedls.kjgjbt(7473),
				(rvedkx)rvedlt.kjgjbw(10)
			},
			{
				rvedls.kjgjbt(7431),
				(rvedkx)rvedlt.kjgjbw(72)
			},
			{
				rvedls.kjgjbt(7447),
				(rvedkx)rvedlt.kjgjbw(55)
			},
			{
				rvedls.kjgjbt(7531),
				(rvedkx)rvedlt.kjgjbw(3)
			},
			{
				rvedls.kjgjbt(7523),
				(rvedkx)rvedlt.kjgjbw(10)
			},
			{
				rvedls.kjgjbt(7540),
				(rvedkx)rvedlt.kjgjbw(72)
			},
			{
				rvedls.kjgjbt(7491),
				(rvedkx)rvedlt.kjgjbw(55)
			},
			{
				rvedls.kjgjbt(7506),
				(rvedkx)rvedlt.kjgjbw(10)
			},
			{
				rvedls.kjgjbt(7841),
				(rvedkx)rvedlt.kjgjbw(1)
			},
			{
				rvedls.kjgjbt(7865),
				(rvedkx)rvedlt.kjgjbw(0)
			},
			{
				rvedls.kjgjbt(7818),
				(rvedkx)rvedlt.kjgjbw(2)
			},
			{
				rvedls.kjgjbt(7833),
				(rvedkx)rvedlt.kjgjbw(4)
			},
			{
				rvedls.kjgjbt(7912),
				(rvedkx)rvedlt.kjgjbw(0)
			},
			{
				rvedls.kjgjbt(7933),
				(rvedkx)rvedlt.kjgjbw(2)
			},
			{
				rvedls.kjgjbt(7881),
				(rvedkx)rvedlt.kjgjbw(4)
			},
			{
				rvedls.kjgjbt(7897),
				(rvedkx)rvedlt.kjgjbw(0)
			},
			{
				rvedls.kjgjbt(7725),
				(rvedkx)rvedlt.kjgjbw(2)
			},
			{
				rvedls.kjgjbt(7739),
				(rvedkx)rvedlt.kjgjbw(4)
			},
			{
				rvedls.kjgjbt(7693),
				(rvedkx)rvedlt.kjgjbw(1)
			},
			{
				rvedls.kjgjbt(7680),
				(rvedkx)rvedlt.kjgjbw(0)
			},
			{
				rvedls.kjgjbt(7779),
				(rvedkx)rvedlt.kjgjbw(2)
			},
			{
				rvedls.kjgjbt(7751),
				(rvedkx)rvedlt.kjgjbw(4)
			},
			{
				rvedls.kjgjbt(7760),
				(rvedkx)rvedlt.kjgjbw(0)
			},
			{
				rvedls.kjgjbt(8126),
				(rvedkx)rvedlt.kjgjbw(2)
			},
			{
				rvedls.kjgjbt(8071),
				(rvedkx)rvedlt.kjgjbw(4)
			},
			{
				rvedls.kjgjbt(8085),
				(rvedkx)rvedlt.kjgjbw(0)
			},
			{
				rvedls.kjgjbt(8024),
				(rvedkx)rvedlt.kjgjbw(2)
			},
			{
				rvedls.kjgjbt(236),
				(rvedkx)rvedlt.kjgjbw(4)
			},
			{
				rvedls.kjgjbt(247),
				(rvedkx)rvedlt.kjgjbw(2)
			},
			{
				rvedls.kjgjbt(217),
				(rvedkx)rvedlt.kjgjbw(0)
			},
			{
				rvedls.kjgjbt(62),
				(rvedkx)rvedlt.kjgjbw(4)
			},
			{
				rvedls.kjgjbt(3),
				(rvedkx)rvedlt.kjgjbw(1)
			},
			{
				rvedls.kjgjbt(109),
				(rvedkx)rvedlt.kjgjbw(1)
			},
			{
				rvedls.kjgjbt(121),
				(rvedkx)rvedlt.kjgjbw(0)
			},
			{
				rvedls.kjgjbt(65),
				(rvedkx)rvedlt.kjgjbw(2)
			},
			{
				rvedls.kjgjbt(424),
				(rvedkx)rvedlt.kjgjbw(4)
			},
			{
				rvedls.kjgjbt(396),
				(rvedkx)rvedlt.kjgjbw(3)
			},
			{
				rvedls.kjgjbt(384),
				(rvedkx)rvedlt.kjgjbw(10)
			},
			{
				rvedls.kjgjbt(401),
				(rvedkx)rvedlt.kjgjbw(72)
			},
			{
				rvedls.kjgjbt(506),
				(rvedkx)rvedlt.kjgjbw(55)
			},
			{
				rvedls.kjgjbt(459),
				(rvedkx)rvedlt.kjgjbw(10)
			},
			{
				rvedls.kjgjbt(474),
				(rvedkx)rvedlt.kjgjbw(72)
			},
			{
				rvedls.kjgjbt(295),
				(rvedkx)rvedlt.kjgjbw(72)
			},
			{
				rvedls.kjgjbt(305),
				(rvedkx)rvedlt.kjgjbw(55)
			},
			{
				rvedls.kjgjbt(286),
				(rvedkx)rvedlt.kjgjbw(55)
			},
			{
				rvedls.kjgjbt(364),
				(rvedkx)rvedlt.kjgjbw(10)
			},
			{
				rvedls.kjgjbt(382),
				(rvedkx)rvedlt.kjgjbw(72)
			},
			{
				rvedls.kjgjbt(330),
				(rvedkx)rvedlt.kjgjbw(55)
			},
			{
				rvedls.kjgjbt(346),
				(rvedkx)rvedlt.kjgjbw(56)
			},
			{
				rvedls.kjgjbt(341),
				(rvedkx)rvedlt.kjgjbw(56)
			},
			{
				rvedls.kjgjbt(682),
				(rvedkx)rvedlt.kjgjbw(71)
			},
			{
				rvedls.kjgjbt(673),
				(rvedkx)rvedlt.kjgjbw(74)
			},
			{
				rvedls.kjgjbt(654),
				(rvedkx)rvedlt.kjgjbw(34)
			},
			{
				rvedls.kjgjbt(643),
				(rvedkx)rvedlt.kjgjbw(20)
			},
			{
				rvedls.kjgjbt(663),
				(rvedkx)rvedlt.kjgjbw(71)
			},
			{
				rvedls.kjgjbt(749),
				(rvedkx)rvedlt.kjgjbw(74)
			},
			{
				rvedls.kjgjbt(765),
				(rvedkx)rvedlt.kjgjbw(34)
			},
			{
				rvedls.kjgjbt(753),
				(rvedkx)rvedlt.kjgjbw(20)
			},
			{
				rvedls.kjgjbt(707),
				(rvedkx)rvedlt.kjgjbw(71)
			},
			{
				rvedls.kjgjbt(558),
				(rvedkx)rvedlt.kjgjbw(74)
			},
			{
				rvedls.kjgjbt(567),
				(rvedkx)rvedlt.kjgjbw(34)
			},
			{
				rvedls.kjgjbt(512),
				(rvedkx)rvedlt.kjgjbw(71)
			},
			{
				rvedls.kjgjbt(623),
				(rvedkx)rvedlt.kjgjbw(74)
			},
			{
				rvedls.kjgjbt(628),
				(rvedkx)rvedlt.kjgjbw(34)
			},
			{
				rvedls.kjgjbt(577),
				(rvedkx)rvedlt.kjgjbw(71)
			},
			{
				rvedls.kjgjbt(943),
				(rvedkx)rvedlt.kjgjbw(74)
			},
			{
				rvedls.kjgjbt(951),
				(rvedkx)rvedlt.kjgjbw(34)
			},
			{
				rvedls.kjgjbt(899),
				(rvedkx)rvedlt.kjgjbw(20)
			},
			{
				rvedls.kjgjbt(915),
				(rvedkx)rvedlt.kjgjbw(71)
			},
			{
				rvedls.kjgjbt(1020),
				(rvedkx)rvedlt.kjgjbw(74)
			},
			{
				rvedls.kjgjbt(963),
				(rvedkx)rvedlt.kjgjbw(74)
			},
			{
				rvedls.kjgjbt(804),
				(rvedkx)rvedlt.kjgjbw(71)
			},
			{
				rvedls.kjgjbt(783),
				(rvedkx)rvedlt.kjgjbw(34)
			},
			{
				rvedls.kjgjbt(790),
				(rvedkx)rvedlt.kjgjbw(34)
			},
			{
				rvedls.kjgjbt(895),
				(rvedkx)rvedlt.kjgjbw(20)
			},
			{
				rvedls.kjgjbt(845),
				(rvedkx)rvedlt.kjgjbw(71)
			},
			{
				rvedls.kjgjbt(852),
				(rvedkx)rvedlt.kjgjbw(74)
			},
			{
				rvedls.kjgjbt(1209),
				(rvedkx)rvedlt.kjgjbw(34)
			},
			{
				rvedls.kjgjbt(1182),
				(rvedkx)rvedlt.kjgjbw(53)
			}
		};
		// The array length comes from rvedlt.kjgjbw, and every index assigned below must be
		// smaller than it. Otherwise type initialization fails.
		string[] array = new string[rvedlt.kjgjbw(73)];
		// Each value used in NameToKind gets exactly one slot below, checked entry by entry. The
		// string stored in a slot is also a NameToKind key for that same value, so
		// GetCanonicalName(GetName(k)) returns GetName(k) again.
		array[rvedlt.kjgjbw(1)] = rvedls.kjgjbt(7841);
		array[rvedlt.kjgjbw(0)] = rvedls.kjgjbt(7912);
		array[rvedlt.kjgjbw(2)] = rvedls.kjgjbt(7933);
		array[rvedlt.kjgjbw(4)] = rvedls.kjgjbt(7881);
		array[rvedlt.kjgjbw(3)] = rvedls.kjgjbt(396);
		array[rvedlt.kjgjbw(10)] = rvedls.kjgjbt(459);
		array[rvedlt.kjgjbw(72)] = rvedls.kjgjbt(295);
		array[rvedlt.kjgjbw(55)] = rvedls.kjgjbt(286);
		array[rvedlt.kjgjbw(20)] = rvedls.kjgjbt(643);
		array[rvedlt.kjgjbw(71)] = rvedls.kjgjbt(682);
		array[rvedlt.kjgjbw(74)] = rvedls.kjgjbt(673);
		array[rvedlt.kjgjbw(34)] = rvedls.kjgjbt(654);
		array[rvedlt.kjgjbw(56)] = rvedls.kjgjbt(346);
		array[rvedlt.kjgjbw(53)] = rvedls.kjgjbt(1182);
		KindNames = array;
	}
}
