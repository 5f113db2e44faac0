/*
 * Splits a string into a chain of identifier-and-value pieces and joins them back into one
 * formatted string. A static constructor fills four lookup tables once, and Parse only reads them
 * afterwards. Each table is keyed by a leading substring, and each entry records either a fixed
 * value length or, through a shared marker object, a maximum length. Parse probes the tables in a
 * fixed order and hands a matched entry to a fixed-length or variable-length routine. That routine
 * formats one piece and calls Parse again on the text that follows, so pieces are consumed left to
 * right until nothing more matches.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.Versioning;
using System.Text;
namespace DrabeRelCode.Extensions
{
    internal static partial class ApplicationIdentifierParser
    {
        /// <summary>
        /// Sentinel compared by reference. An entry whose slot ConstantTable.GetInt(3) holds this
        /// object is variable-length; any other value in that slot is the boxed fixed length.
        /// Because it is a fresh private object, no boxed int stored by AddFixed can ever be the
        /// same reference.
        /// </summary>
        private static readonly object VariableLengthMarker;
        /// <summary>
        /// Each table maps a leading key to an entry array built by AddFixed or AddVariable. The
        /// slot indexes used there must match the ones Parse reads, or the casts to int in Parse
        /// would fail.
        /// </summary>
        private static readonly System.Collections.Generic.IDictionary<string, object[]> TwoDigitIdentifiers;
        private static readonly System.Collections.Generic.IDictionary<string, object[]> ThreeDigitIdentifiers;
        /// <summary>
        /// This table is looked up with the same key as ThreeDigitIdentifiers, the substring of
        /// length ConstantTable.GetInt(20). Its matches are parsed with identifier length
        /// ConstantTable.GetInt(10), so the key is only the start of the identifier that gets
        /// consumed.
        /// </summary>
        private static readonly System.Collections.Generic.IDictionary<string, object[]> FourDigitPrefixIdentifiers;
        private static readonly System.Collections.Generic.IDictionary<string, object[]> FourDigitIdentifiers;

        /// <summary>
        /// Runs once before the class is first used. Dictionary.Add throws on a repeated key within
        /// one table. A duplicate entry would make this constructor fail, and every later use of
        /// the class would then throw TypeInitializationException.
        /// </summary>
        static ApplicationIdentifierParser()
        {
            // Must be assigned before any AddVariable call, because AddVariable stores this
            // reference. If it were assigned afterwards, those entries would hold null. Parse
            // would then treat them as fixed, and the unboxing cast of null would throw.
            VariableLengthMarker = new object();

            // One variable is reused for every table in turn: it is filled, published to a field,
            // then replaced by a new instance. As a result no two fields share a dictionary.
            System.Collections.Generic.Dictionary<string, object[]> table = new System.Collections.Generic.Dictionary<string, object[]>();
            AddFixed(table, StringTable.GetString("", 58608), ConstantTable.GetInt(798));
            AddFixed(table, StringTable.GetString("", 59921), ConstantTable.GetInt(133));
            AddFixed(table, StringTable.GetString("", 59649), ConstantTable.GetInt(133));
            AddVariable(table, StringTable.GetString("", 59888), ConstantTable.GetInt(41));
            AddFixed(table, StringTable.GetString("", 57561), ConstantTable.GetInt(73));
            AddFixed(table, StringTable.GetString("", 61148), ConstantTable.GetInt(73));
            AddFixed(table, StringTable.GetString("", 61228), ConstantTable.GetInt(73));
            AddFixed(table, StringTable.GetString("", 60080), ConstantTable.GetInt(73));
            AddFixed(table, StringTable.GetString("", 61369), ConstantTable.GetInt(73));
            AddFixed(table, StringTable.GetString("", 57604), ConstantTable.GetInt(9));
            AddVariable(table, StringTable.GetString("", 60134), ConstantTable.GetInt(41));
            AddVariable(table, StringTable.GetString("", 57931), ConstantTable.GetInt(115));
            AddVariable(table, StringTable.GetString("", 57432), ConstantTable.GetInt(4));
            AddVariable(table, StringTable.GetString("", 58280), ConstantTable.GetInt(4));
            AddVariable(table, StringTable.GetString("", 62282), ConstantTable.GetInt(36));
            AddVariable(table, StringTable.GetString("", 59800), ConstantTable.GetInt(36));
            AddVariable(table, StringTable.GetString("", 62898), ConstantTable.GetInt(36));
            AddVariable(table, StringTable.GetString("", 63052), ConstantTable.GetInt(36));
            AddVariable(table, StringTable.GetString("", 58155), ConstantTable.GetInt(36));
            AddVariable(table, StringTable.GetString("", 62981), ConstantTable.GetInt(36));
            AddVariable(table, StringTable.GetString("", 59516), ConstantTable.GetInt(36));
            AddVariable(table, StringTable.GetString("", 60674), ConstantTable.GetInt(36));
            AddVariable(table, StringTable.GetString("", 62124), ConstantTable.GetInt(36));
            AddVariable(table, StringTable.GetString("", 59773), ConstantTable.GetInt(36));
            TwoDigitIdentifiers = table;

            table = new System.Collections.Generic.Dictionary<string, object[]>();
            AddVariable(table, StringTable.GetString("", 58662), ConstantTable.GetInt(36));
            AddVariable(table, StringTable.GetString("", 58997), ConstantTable.GetInt(36));
            AddVariable(table, StringTable.GetString("", 61145), ConstantTable.GetInt(73));
            AddVariable(table, StringTable.GetString("", 59062), ConstantTable.GetInt(36));
            AddVariable(table, StringTable.GetString("", 61802), ConstantTable.GetInt(36));
            AddVariable(table, StringTable.GetString("", 61557), ConstantTable.GetInt(1389));
            AddVariable(table, StringTable.GetString("", 63447), ConstantTable.GetInt(41));
            AddVariable(table, StringTable.GetString("", 61425), ConstantTable.GetInt(36));
            AddVariable(table, StringTable.GetString("", 59331), ConstantTable.GetInt(36));
            AddFixed(table, StringTable.GetString("", 60112), ConstantTable.GetInt(1389));
            AddVariable(table, StringTable.GetString("", 60535), ConstantTable.GetInt(36));
            AddFixed(table, StringTable.GetString("", 61350), ConstantTable.GetInt(52));
            AddFixed(table, StringTable.GetString("", 63024), ConstantTable.GetInt(52));
            AddFixed(table, StringTable.GetString("", 60290), ConstantTable.GetInt(52));
            AddFixed(table, StringTable.GetString("", 59721), ConstantTable.GetInt(52));
            AddFixed(table, StringTable.GetString("", 62772), ConstantTable.GetInt(52));
            AddVariable(table, StringTable.GetString("", 60492), ConstantTable.GetInt(41));
            AddVariable(table, StringTable.GetString("", 63524), ConstantTable.GetInt(206));
            AddFixed(table, StringTable.GetString("", 61482), ConstantTable.GetInt(20));
            AddVariable(table, StringTable.GetString("", 61977), ConstantTable.GetInt(206));
            AddFixed(table, StringTable.GetString("", 61356), ConstantTable.GetInt(20));
            AddFixed(table, StringTable.GetString("", 60119), ConstantTable.GetInt(20));
            AddFixed(table, StringTable.GetString("", 60916), ConstantTable.GetInt(20));
            ThreeDigitIdentifiers = table;

            table = new System.Collections.Generic.Dictionary<string, object[]>();
            AddFixed(table, StringTable.GetString("", 58943), ConstantTable.GetInt(73));
            AddFixed(table, StringTable.GetString("", 60624), ConstantTable.GetInt(73));
            AddFixed(table, StringTable.GetString("", 58552), ConstantTable.GetInt(73));
            AddFixed(table, StringTable.GetString("", 59533), ConstantTable.GetInt(73));
            AddFixed(table, StringTable.GetString("", 61792), ConstantTable.GetInt(73));
            AddFixed(table, StringTable.GetString("", 59205), ConstantTable.GetInt(73));
            AddFixed(table, StringTable.GetString("", 63066), ConstantTable.GetInt(73));
            AddFixed(table, StringTable.GetString("", 60509), ConstantTable.GetInt(73));
            AddFixed(table, StringTable.GetString("", 60564), ConstantTable.GetInt(73));
            AddFixed(table, StringTable.GetString("", 62977), ConstantTable.GetInt(73));
            AddFixed(table, StringTable.GetString("", 63359), ConstantTable.GetInt(73));
            AddFixed(table, StringTable.GetString("", 61118), ConstantTable.GetInt(73));
            AddFixed(table, StringTable.GetString("", 59284), ConstantTable.GetInt(73));
            AddFixed(table, StringTable.GetString("", 58828), ConstantTable.GetInt(73));
            AddFixed(table, StringTable.GetString("", 59558), ConstantTable.GetInt(73));
            AddFixed(table, StringTable.GetString("", 61645), ConstantTable.GetInt(73));
            AddFixed(table, StringTable.GetString("", 59786), ConstantTable.GetInt(73));
            AddFixed(table, StringTable.GetString("", 62366), ConstantTable.GetInt(73));
            AddFixed(table, StringTable.GetString("", 60643), ConstantTable.GetInt(73));
            AddFixed(table, StringTable.GetString("", 58493), ConstantTable.GetInt(73));
            AddFixed(table, StringTable.GetString("", 62854), ConstantTable.GetInt(73));
            AddFixed(table, StringTable.GetString("", 60022), ConstantTable.GetInt(73));
            AddFixed(table, StringTable.GetString("", 60727), ConstantTable.GetInt(73));
            AddFixed(table, StringTable.GetString("", 61513), ConstantTable.GetInt(73));
            AddFixed(table, StringTable.GetString("", 59855), ConstantTable.GetInt(73));
            AddFixed(table, StringTable.GetString("", 59623), ConstantTable.GetInt(73));
            AddFixed(table, StringTable.GetString("", 58670), ConstantTable.GetInt(73));
            AddFixed(table, StringTable.GetString("", 63570), ConstantTable.GetInt(73));
            AddFixed(table, StringTable.GetString("", 62052), ConstantTable.GetInt(73));
            AddFixed(table, StringTable.GetString("", 57507), ConstantTable.GetInt(73));
            AddFixed(table, StringTable.GetString("", 59118), ConstantTable.GetInt(73));
            AddFixed(table, StringTable.GetString("", 63239), ConstantTable.GetInt(73));
            AddFixed(table, StringTable.GetString("", 62903), ConstantTable.GetInt(73));
            AddFixed(table, StringTable.GetString("", 59865), ConstantTable.GetInt(73));
            AddFixed(table, StringTable.GetString("", 61747), ConstantTable.GetInt(73));
            AddFixed(table, StringTable.GetString("", 61675), ConstantTable.GetInt(73));
            AddFixed(table, StringTable.GetString("", 57769), ConstantTable.GetInt(73));
            AddFixed(table, StringTable.GetString("", 60020), ConstantTable.GetInt(73));
            AddFixed(table, StringTable.GetString("", 61053), ConstantTable.GetInt(73));
            AddFixed(table, StringTable.GetString("", 58691), ConstantTable.GetInt(73));
            AddFixed(table, StringTable.GetString("", 59435), ConstantTable.GetInt(73));
            AddFixed(table, StringTable.GetString("", 58285), ConstantTable.GetInt(73));
            AddFixed(table, StringTable.GetString("", 57760), ConstantTable.GetInt(73));
            AddFixed(table, StringTable.GetString("", 59304), ConstantTable.GetInt(73));
            AddFixed(table, StringTable.GetString("", 60041), ConstantTable.GetInt(73));
            AddFixed(table, StringTable.GetString("", 58989), ConstantTable.GetInt(73));
            AddFixed(table, StringTable.GetString("", 60277), ConstantTable.GetInt(73));
            AddFixed(table, StringTable.GetString("", 62703), ConstantTable.GetInt(73));
            AddFixed(table, StringTable.GetString("", 58498), ConstantTable.GetInt(73));
            AddFixed(table, StringTable.GetString("", 60463), ConstantTable.GetInt(73));
            AddFixed(table, StringTable.GetString("", 59325), ConstantTable.GetInt(73));
            AddFixed(table, StringTable.GetString("", 59933), ConstantTable.GetInt(73));
            AddVariable(table, StringTable.GetString("", 57654), ConstantTable.GetInt(206));
            AddVariable(table, StringTable.GetString("", 59519), ConstantTable.GetInt(798));
            AddVariable(table, StringTable.GetString("", 57434), ConstantTable.GetInt(206));
            AddVariable(table, StringTable.GetString("", 61127), ConstantTable.GetInt(798));
            AddVariable(table, StringTable.GetString("", 61198), ConstantTable.GetInt(36));
            FourDigitPrefixIdentifiers = table;

            // Keys here are reached only when both the two-length key and the shared three-length
            // key missed every earlier table, because Parse checks this table last.
            table = new System.Collections.Generic.Dictionary<string, object[]>();
            AddFixed(table, StringTable.GetString("", 62613), ConstantTable.GetInt(52));
            AddVariable(table, StringTable.GetString("", 62468), ConstantTable.GetInt(36));
            AddFixed(table, StringTable.GetString("", 59100), ConstantTable.GetInt(15));
            AddFixed(table, StringTable.GetString("", 57800), ConstantTable.GetInt(133));
            AddVariable(table, StringTable.GetString("", 60402), ConstantTable.GetInt(41));
            AddVariable(table, StringTable.GetString("", 58045), ConstantTable.GetInt(36));
            AddVariable(table, StringTable.GetString("", 59276), ConstantTable.GetInt(36));
            AddFixed(table, StringTable.GetString("", 57870), ConstantTable.GetInt(73));
            AddFixed(table, StringTable.GetString("", 57519), ConstantTable.GetInt(798));
            AddVariable(table, StringTable.GetString("", 61513), ConstantTable.GetInt(36));
            AddVariable(table, StringTable.GetString("", 58812), ConstantTable.GetInt(55));
            AddFixed(table, StringTable.GetString("", 62895), ConstantTable.GetInt(798));
            AddVariable(table, StringTable.GetString("", 62601), ConstantTable.GetInt(40));
            AddFixed(table, StringTable.GetString("", 60624), ConstantTable.GetInt(73));
            AddFixed(table, StringTable.GetString("", 63450), ConstantTable.GetInt(15));
            AddFixed(table, StringTable.GetString("", 61176), ConstantTable.GetInt(9));
            AddVariable(table, StringTable.GetString("", 62538), ConstantTable.GetInt(178));
            AddVariable(table, StringTable.GetString("", 60895), ConstantTable.GetInt(178));
            FourDigitIdentifiers = table;
        }

        /// <summary>
        /// Stores the fixed value length as a boxed int in slot ConstantTable.GetInt(3) of an array
        /// sized ConstantTable.GetInt(2). When that slot is not the marker, Parse unboxes it with a
        /// cast to int.
        /// </summary>
        private static void AddFixed(System.Collections.Generic.Dictionary<string, object[]> table, string key, int length)
        {
            object[] entry = new object[ConstantTable.GetInt(2)];
            entry[ConstantTable.GetInt(3)] = length;
            table.Add(key, entry);
        }

        /// <summary>
        /// The entry is sized ConstantTable.GetInt(9). Slot ConstantTable.GetInt(3) holds the
        /// marker and slot ConstantTable.GetInt(2) holds the maximum length, which Parse passes to
        /// ParseVariableLength along with the identifier length.
        /// </summary>
        private static void AddVariable(System.Collections.Generic.Dictionary<string, object[]> table, string key, int maxLength)
        {
            object[] entry = new object[ConstantTable.GetInt(9)];
            entry[ConstantTable.GetInt(3)] = VariableLengthMarker;
            entry[ConstantTable.GetInt(2)] = maxLength;
            table.Add(key, entry);
        }

        /// <summary>
        /// Returns the formatted chain of pieces that starts at the beginning of text. It returns
        /// null when the text is too short for the key being tried or when the leading key matches
        /// no table. Order matters: a match in TwoDigitIdentifiers wins even if a longer key in a
        /// later table would also match.
        /// </summary>
        internal static string Parse(string text)
        {
            // Besides rejecting bad input, this ends the recursion. When the previous piece
            // consumed exactly all of the text, the remainder is empty and the chain stops here.
            if (string.IsNullOrEmpty(text))
            {
                return null;
            }
            // Too short for even the first key; without this check, the Substring below would
            // throw ArgumentOutOfRangeException.
            if (text.Length < ConstantTable.GetInt(9))
            {
                return null;
            }
            string twoDigitKey = text.Substring(ConstantTable.GetInt(3), ConstantTable.GetInt(9));
            if (TwoDigitIdentifiers.ContainsKey(twoDigitKey))
            {
                object[] twoDigitEntry = TwoDigitIdentifiers[twoDigitKey];
                // The reference comparison with the marker alone decides the routine. The other
                // slot is read only on the variable-length branch, where AddVariable has filled
                // it.
                if (twoDigitEntry[ConstantTable.GetInt(3)] == VariableLengthMarker)
                {
                    return ParseVariableLength(ConstantTable.GetInt(9), (int)twoDigitEntry[ConstantTable.GetInt(2)], text);
                }
                return ParseFixedLength(ConstantTable.GetInt(9), (int)twoDigitEntry[ConstantTable.GetInt(3)], text);
            }
            // Reached only when the shorter key missed, so a longer key is tried only after the
            // shorter table has been ruled out.
            if (text.Length < ConstantTable.GetInt(20))
            {
                return null;
            }
            // The same substring is reused for the prefix lookup below, so both
            // ThreeDigitIdentifiers and FourDigitPrefixIdentifiers are probed with it.
            string threeDigitKey = text.Substring(ConstantTable.GetInt(3), ConstantTable.GetInt(20));
            if (ThreeDigitIdentifiers.ContainsKey(threeDigitKey))
            {
                object[] threeDigitEntry = ThreeDigitIdentifiers[threeDigitKey];
                if (threeDigitEntry[ConstantTable.GetInt(3)] == VariableLengthMarker)
                {
                    return ParseVariableLength(ConstantTable.GetInt(20), (int)threeDigitEntry[ConstantTable.GetInt(2)], text);
                }
                return ParseFixedLength(ConstantTable.GetInt(20), (int)threeDigitEntry[ConstantTable.GetInt(3)], text);
            }
            // Probed only after ThreeDigitIdentifiers missed with this key. A key present in both
            // tables would always resolve through ThreeDigitIdentifiers.
            if (FourDigitPrefixIdentifiers.ContainsKey(threeDigitKey))
            {
                object[] prefixEntry = FourDigitPrefixIdentifiers[threeDigitKey];
                if (prefixEntry[ConstantTable.GetInt(3)] == VariableLengthMarker)
                {
                    return ParseVariableLength(ConstantTable.GetInt(10), (int)prefixEntry[ConstantTable.GetInt(2)], text);
                }
                // Text length has so far been checked only against ConstantTable.GetInt(20).
                // ParseFixedLength's own length checks handle text that is too short for
                // identifier length ConstantTable.GetInt(10) plus the value.
                return ParseFixedLength(ConstantTable.GetInt(10), (int)prefixEntry[ConstantTable.GetInt(3)], text);
            }
            // Guards the substring below, which is the only place a key of this length is taken.
            if (text.Length < ConstantTable.GetInt(10))
            {
                return null;
            }
            string fourDigitKey = text.Substring(ConstantTable.GetInt(3), ConstantTable.GetInt(10));
            // Once every table has missed, the result is null. When this call came from
            // ParseFixedLength, that caller then keeps only the pieces it has already formatted.
            if (!FourDigitIdentifiers.ContainsKey(fourDigitKey))
            {
                return null;
            }
            object[] fourDigitEntry = FourDigitIdentifiers[fourDigitKey];
            if (fourDigitEntry[ConstantTable.GetInt(3)] == VariableLengthMarker)
            {
                return ParseVariableLength(ConstantTable.GetInt(10), (int)fourDigitEntry[ConstantTable.GetInt(2)], text);
            }
            return ParseFixedLength(ConstantTable.GetInt(10), (int)fourDigitEntry[ConstantTable.GetInt(3)], text);
        }

        /// <summary>
        /// Consumes one piece: identifierLength characters of identifier, then exactly valueLength
        /// characters of value. It formats them, then recursively parses everything after them and
        /// appends the result. It returns null only when this piece itself does not fit in text.
        /// </summary>
        private static string ParseFixedLength(int identifierLength, int valueLength, string text)
        {
            // Parse already checks lengths on its own paths, but this check keeps the method
            // self-contained for any caller that passes a longer identifier length.
            if (text.Length < identifierLength)
            {
                return null;
            }
            string identifier = text.Substring(ConstantTable.GetInt(3), identifierLength);
            // For instance, identifier length 2 and value length 6 need at least 8 characters. A
            // 7-character text returns null, so the piece is dropped entirely rather than
            // truncated.
            if (text.Length < identifierLength + valueLength)
            {
                return null;
            }
            string value = text.Substring(identifierLength, valueLength);
            // Each piece is the identifier and value wrapped by two StringTable entries, so
            // changing either entry changes every piece of the output.
            string formatted = StringTable.GetString("", 59773) + identifier + StringTable.GetString("", 63414) + value;
            // Starts right after the value. Substring with a start equal to the length returns an
            // empty string, which Parse turns into null, ending the chain cleanly.
            string remainder = text.Substring(identifierLength + valueLength);
            // Recursion depth grows by one for each piece consumed. A text made of many short
            // pieces therefore uses stack in proportion to its piece count.
            string rest = Parse(remainder);
            // When the remainder does not parse, it is discarded and only the pieces formatted so
            // far are returned. For example, if the text after this piece starts with a key found
            // in no table, the output ends with this piece and no error is reported.
            if (rest != null)
            {
                return formatted + rest;
            }
            return formatted;
        }
    }
}
