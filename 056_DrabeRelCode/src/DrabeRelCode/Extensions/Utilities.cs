/*
 * Maps string keys to PDF names, pairs names with default descriptor values, and turns such pairs
 * back into display names. The static constructor fills three lookup tables once: namesByKey holds
 * several alias keys per name, plainNames holds names that carry no value, and descriptorsByKey
 * holds composite descriptors for five keys. ResolveName turns a key into a PdfName, Resolve pairs
 * a name with its descriptor or with the null object, and GetName reads such a pair back,
 * shortening base names through GetAbbreviation. Keys go through CollectionHelper.NormalizeKey
 * before every lookup but are stored as returned by EncodedStrings.Get, so a stored key matches
 * only if it is already in normalized form.
 */
using System;
using System.Collections;

namespace DrabeRelCode.Extensions
{
	internal sealed class Utilities
	{
		/// <summary>
		/// The null object that GetName treats as "no value"; comparison is by Equals, so any value
		/// equal to PdfObjects.Null counts as absent.
		/// </summary>
		private static readonly PdfNull DefaultValue;

		/// <summary>
		/// Alias key to PdfName; many keys share one name, so ResolveName returns the same stored
		/// instance for each alias of a name.
		/// </summary>
		private static readonly IDictionary namesByKey;

		/// <summary>
		/// Normalized key to the CompositeValue that Resolve attaches as the value of a name.
		/// </summary>
		private static readonly IDictionary descriptorsByKey;

		/// <summary>
		/// Names that Resolve returns bare, without consulting descriptorsByKey.
		/// </summary>
		private static readonly INameSet plainNames;

		static Utilities()
		{
			// Assigned first because GetName compares against it and must never see it unset.
			DefaultValue = PdfObjects.Null;

			// All three tables are created before the Add calls below, which would otherwise hit
			// null references.
			namesByKey = CollectionHelper.CreateDictionary();
			descriptorsByKey = CollectionHelper.CreateDictionary();
			plainNames = new NameSet();

			// Each block of consecutive adds is a set of aliases for one name; GetKeys later
			// exposes every alias, not one key per name.
			namesByKey.Add(EncodedStrings.Get("", 63715), ImageNames.Entry01);
			namesByKey.Add(EncodedStrings.Get("", 58666), ImageNames.Entry01);
			namesByKey.Add(EncodedStrings.Get("", 62718), ImageNames.Entry02);
			namesByKey.Add(EncodedStrings.Get("", 60344), ImageNames.Entry02);
			namesByKey.Add(EncodedStrings.Get("", 63492), ImageNames.Entry03);
			namesByKey.Add(EncodedStrings.Get("", 62965), ImageNames.Entry03);
			namesByKey.Add(EncodedStrings.Get("", 61414), ImageNames.Entry03);
			namesByKey.Add(EncodedStrings.Get("", 58587), ImageNames.Entry03);
			namesByKey.Add(EncodedStrings.Get("", 59841), ImageNames.Entry04);
			namesByKey.Add(EncodedStrings.Get("", 62186), ImageNames.Entry04);
			namesByKey.Add(EncodedStrings.Get("", 60397), ImageNames.Entry04);
			namesByKey.Add(EncodedStrings.Get("", 62435), ImageNames.Entry04);
			namesByKey.Add(EncodedStrings.Get("", 58706), ImageNames.Entry05);
			namesByKey.Add(EncodedStrings.Get("", 60356), ImageNames.Entry05);
			namesByKey.Add(EncodedStrings.Get("", 62814), ImageNames.Entry05);
			namesByKey.Add(EncodedStrings.Get("", 63180), ImageNames.Entry05);
			namesByKey.Add(EncodedStrings.Get("", 59223), ImageNames.Entry06);
			namesByKey.Add(EncodedStrings.Get("", 62676), ImageNames.Entry06);
			namesByKey.Add(EncodedStrings.Get("", 61405), ImageNames.Entry06);
			namesByKey.Add(EncodedStrings.Get("", 59202), ImageNames.Entry06);
			namesByKey.Add(EncodedStrings.Get("", 60614), ImageNames.Entry07);
			namesByKey.Add(EncodedStrings.Get("", 63609), ImageNames.Entry07);
			namesByKey.Add(EncodedStrings.Get("", 57558), ImageNames.Entry07);
			namesByKey.Add(EncodedStrings.Get("", 58540), ImageNames.Entry07);
			namesByKey.Add(EncodedStrings.Get("", 62553), ImageNames.Entry08);
			namesByKey.Add(EncodedStrings.Get("", 58078), ImageNames.Entry08);
			namesByKey.Add(EncodedStrings.Get("", 57375), ImageNames.Entry08);
			namesByKey.Add(EncodedStrings.Get("", 59725), ImageNames.Entry08);
			namesByKey.Add(EncodedStrings.Get("", 58246), ImageNames.Entry09);
			namesByKey.Add(EncodedStrings.Get("", 59357), ImageNames.Entry09);
			namesByKey.Add(EncodedStrings.Get("", 58714), ImageNames.Entry09);
			namesByKey.Add(EncodedStrings.Get("", 57447), ImageNames.Entry09);
			namesByKey.Add(EncodedStrings.Get("", 60065), ColorNames.Entry01);
			namesByKey.Add(EncodedStrings.Get("", 57746), ColorNames.Entry02);
			namesByKey.Add(EncodedStrings.Get("", 61649), ColorNames.Entry03);
			namesByKey.Add(EncodedStrings.Get("", 57412), ColorNames.Entry04);
			namesByKey.Add(EncodedStrings.Get("", 61806), ColorNames.Entry01);
			namesByKey.Add(EncodedStrings.Get("", 57900), ColorNames.Entry02);
			namesByKey.Add(EncodedStrings.Get("", 57840), ColorNames.Entry03);
			namesByKey.Add(EncodedStrings.Get("", 61990), ColorNames.Entry04);
			namesByKey.Add(EncodedStrings.Get("", 61139), ImageNames.Entry10);
			namesByKey.Add(EncodedStrings.Get("", 61229), ImageNames.Entry10);
			namesByKey.Add(EncodedStrings.Get("", 58105), ImageNames.Entry10);
			namesByKey.Add(EncodedStrings.Get("", 62803), ImageNames.Entry10);
			namesByKey.Add(EncodedStrings.Get("", 59049), ImageNames.Entry10);
			namesByKey.Add(EncodedStrings.Get("", 57979), DecodeNames.Entry01);
			namesByKey.Add(EncodedStrings.Get("", 62360), DecodeNames.Entry01);
			namesByKey.Add(EncodedStrings.Get("", 59025), DecodeNames.Entry02);
			namesByKey.Add(EncodedStrings.Get("", 63091), DecodeNames.Entry02);
			namesByKey.Add(EncodedStrings.Get("", 63329), DecodeNames.Entry03);
			namesByKey.Add(EncodedStrings.Get("", 61040), DecodeNames.Entry03);
			namesByKey.Add(EncodedStrings.Get("", 61990), FilterNames.Entry01);
			namesByKey.Add(EncodedStrings.Get("", 58783), FilterNames.Entry01);
			namesByKey.Add(EncodedStrings.Get("", 62477), ColorNames.Entry05);
			namesByKey.Add(EncodedStrings.Get("", 63022), ColorNames.Entry06);
			namesByKey.Add(EncodedStrings.Get("", 58784), ColorNames.Entry07);
			namesByKey.Add(EncodedStrings.Get("", 60427), ColorNames.Entry08);
			namesByKey.Add(EncodedStrings.Get("", 63596), FilterNames.Entry02);
			namesByKey.Add(EncodedStrings.Get("", 62399), FilterNames.Entry02);
			namesByKey.Add(EncodedStrings.Get("", 58228), FilterNames.Entry03);
			namesByKey.Add(EncodedStrings.Get("", 63606), FilterNames.Entry04);
			namesByKey.Add(EncodedStrings.Get("", 57539), FilterNames.Entry05);
			namesByKey.Add(EncodedStrings.Get("", 60273), FilterNames.Entry06);
			namesByKey.Add(EncodedStrings.Get("", 63223), ExtraNames.Entry01);
			namesByKey.Add(EncodedStrings.Get("", 63736), ExtraNames.Entry01);
			namesByKey.Add(EncodedStrings.Get("", 61636), ExtraNames.Entry02);
			namesByKey.Add(EncodedStrings.Get("", 59142), ExtraNames.Entry02);
			namesByKey.Add(EncodedStrings.Get("", 60148), ExtraNames.Entry02);

			// Membership here wins over any descriptor in Resolve, so a name listed here never
			// receives a value even if its key has a descriptor.
			plainNames.Add(FilterNames.Entry02);
			plainNames.Add(FilterNames.Entry03);
			plainNames.Add(FilterNames.Entry04);
			plainNames.Add(FilterNames.Entry05);
			plainNames.Add(FilterNames.Entry06);
			plainNames.Add(FilterNames.Entry01);
			plainNames.Add(BaseNames.Entry01);
			plainNames.Add(ColorNames.Entry05);
			plainNames.Add(ColorNames.Entry06);
			plainNames.Add(ColorNames.Entry07);
			plainNames.Add(ColorNames.Entry08);
			plainNames.Add(ExtraNames.Entry01);
			plainNames.Add(ExtraNames.Entry02);

			// Each descriptor starts from a NamedValue with a null value plus a count; the keys
			// use the same EncodedStrings.Get arguments as the five aliases of ImageNames.Entry10,
			// so those keys resolve both to that name and to a descriptor.
			NamedValue first = new NamedValue(BaseNames.Entry02, (PdfObject)PdfObjects.Null);
			descriptorsByKey.Add(EncodedStrings.Get("", 61139), CreateDescriptor(first, EncodedNumbers.Get(41)));
			NamedValue second = new NamedValue(ColorNames.Entry09, (PdfObject)PdfObjects.Null);
			descriptorsByKey.Add(EncodedStrings.Get("", 61229), CreateDescriptor(second, EncodedNumbers.Get(125)));
			NamedValue third = new NamedValue(ColorNames.Entry10, (PdfObject)PdfObjects.Null);
			descriptorsByKey.Add(EncodedStrings.Get("", 58105), CreateDescriptor(third, EncodedNumbers.Get(57)));
			NamedValue fourth = new NamedValue(ColorNames.Entry11, (PdfObject)PdfObjects.Null);
			descriptorsByKey.Add(EncodedStrings.Get("", 62803), CreateDescriptor(fourth, EncodedNumbers.Get(44)));
			NamedValue fifth = new NamedValue(ColorNames.Entry12, (PdfObject)PdfObjects.Null);
			descriptorsByKey.Add(EncodedStrings.Get("", 59049), CreateDescriptor(fifth, EncodedNumbers.Get(58)));
		}

		/// <summary>
		/// Checks the name against a fixed list in order and returns the first matching
		/// replacement; any name not listed falls through to its own Value unchanged.
		/// </summary>
		private static string GetAbbreviation(PdfName name)
		{
			if (ImageNames.Entry12.Equals(name))
			{
				return EncodedStrings.Get("", 61529);
			}
			if (BaseNames.Entry02.Equals(name))
			{
				return EncodedStrings.Get("", 59288);
			}
			if (ColorNames.Entry09.Equals(name))
			{
				return EncodedStrings.Get("", 60077);
			}
			if (ColorNames.Entry10.Equals(name))
			{
				return EncodedStrings.Get("", 60073);
			}
			if (ColorNames.Entry11.Equals(name))
			{
				return EncodedStrings.Get("", 59678);
			}
			if (ColorNames.Entry12.Equals(name))
			{
				return EncodedStrings.Get("", 57835);
			}
			if (ColorNames.Entry13.Equals(name))
			{
				return EncodedStrings.Get("", 59561);
			}
			if (ColorNames.Entry14.Equals(name))
			{
				return EncodedStrings.Get("", 61002);
			}
			if (DecodeNames.Entry04.Equals(name))
			{
				return EncodedStrings.Get("", 63430);
			}
			if (DecodeNames.Entry05.Equals(name))
			{
				return EncodedStrings.Get("", 63656);
			}
			if (DecodeNames.Entry06.Equals(name))
			{
				return EncodedStrings.Get("", 58460);
			}
			if (ExtraNames.Entry03.Equals(name))
			{
				return EncodedStrings.Get("", 63317);
			}
			return name.Value;
		}

		/// <summary>
		/// Builds a display name: only when the entry has a real value and its name is
		/// ImageNames.Entry10 or FilterNames.Entry07 is the name derived from that value; in every
		/// other case the entry's own name text is returned.
		/// </summary>
		internal static string GetName(NamedValue entry)
		{
			PdfObject value = entry.Value;
			// A missing value and the null object are treated alike, so entries built by Resolve
			// for unknown keys always fall back to the plain name.
			if (value != null && !DefaultValue.Equals(value))
			{
				if (entry.Name.Equals(ImageNames.Entry10))
				{
					// The value is read as a CompositeValue, and its base name is shortened and
					// given a suffix.
					return GetAbbreviation(CompositeValue.From(value).Base.Name) + EncodedStrings.Get("", 58016);
				}
				if (entry.Name.Equals(FilterNames.Entry07))
				{
					// The value is read as an array and one item is cast to PdfName; an item of
					// another type makes the cast throw InvalidCastException.
					return GetAbbreviation((PdfName)(object)PdfArrays.GetItems(value)[EncodedNumbers.Get(3)]) + EncodedStrings.Get("", 62947);
				}
			}
			return entry.Name.Value;
		}

		/// <summary>
		/// Wraps baseValue twice, directly and inside a NamedValue under ImageNames.Entry11, and
		/// adds count and a second fixed integer as PdfInteger items.
		/// </summary>
		private static CompositeValue CreateDescriptor(NamedValue baseValue, int count)
		{
			return new CompositeValue(baseValue, new NamedValue(ImageNames.Entry11, (PdfObject)baseValue), new PdfInteger(count), new PdfInteger(EncodedNumbers.Get(2)));
		}

		/// <summary>
		/// An unknown key is not an error: it yields a new PdfName built from the normalized key,
		/// so callers always receive a name.
		/// </summary>
		internal static PdfName ResolveName(string key)
		{
			key = CollectionHelper.NormalizeKey(key);
			if (namesByKey.Contains(key))
			{
				return (PdfName)namesByKey[key];
			}
			return new PdfName(key);
		}

		/// <summary>
		/// Order matters: the plainNames check uses only the name, then the normalized key selects
		/// a descriptor, and anything else gets the null object, which GetName reads as "no value".
		/// </summary>
		internal static NamedValue Resolve(PdfName name, string key)
		{
			if (plainNames.Contains(name))
			{
				return new NamedValue(name);
			}
			key = CollectionHelper.NormalizeKey(key);
			if (descriptorsByKey.Contains(key))
			{
				// The descriptor stored in the table is passed on as is, so every caller resolving
				// this key receives that same object.
				return new NamedValue(name, (PdfObject)descriptorsByKey[key]);
			}
			return new NamedValue(name, (PdfObject)PdfObjects.Null);
		}

		/// <summary>
		/// Returns the alias keys of namesByKey, wrapped in a KeyCollection rather than handing out
		/// the raw Keys collection.
		/// </summary>
		internal static IEnumerable GetKeys()
		{
			return new KeyCollection(namesByKey.Keys);
		}
	}
}
