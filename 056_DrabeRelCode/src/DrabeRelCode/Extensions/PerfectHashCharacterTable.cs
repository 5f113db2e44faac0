/*
 * Maps characters to integer codes supplied by the owner object, records every code in use, and
 * tracks the lowest and highest character added. AddCharacters assigns a code to each new
 * character, optionally masking it first. ReserveCodes marks raw character values as used without
 * giving them characters. GetSortedCodes and SortedCharacters return sorted copies of the two key
 * sets.
 */
using System;
using System.Collections.Generic;

namespace DrabeRelCode.Extensions
{
    /// <summary>
    /// Character table of a perfect hash map.
    /// </summary>
    sealed class PerfectHashCharacterTable
    {
        internal wcrmhx Owner;
        public char MaxCharacter;

		public Dictionary<char, int> CharacterCodes = new Dictionary<char, int>();
		/// <summary>
		/// Used as a set of taken codes: only the keys matter, and every stored value is null.
		/// </summary>
		public Dictionary<int, object> Codes = new Dictionary<int, object>();
		public char MinCharacter = (char)wcrmye.sqfrgc(90);

        public PerfectHashCharacterTable(wcrmhx owner)
        {
            Owner = owner;
        }

        internal void AddDefaultCharacters()
        {
            // Only the buffer positions the loop visits get an index-based value and the rest stay
            // zero. The buffer is then decoded with the shared encoding and passed to
            // AddCharacters.
            byte[] buf2 = new byte[wcrmye.sqfrgc(1544)];

			for (int i = wcrmye.sqfrgc(3); i < wcrmye.sqfrgc(1544); i += wcrmye.sqfrgc(2)) {
				buf2[i] = (byte) (i + wcrmye.sqfrgc(75));
			}

			string string2 = wcrmdg.yefwwx.GetString(buf2, wcrmye.sqfrgc(3), buf2.Length);
            AddCharacters(string2);
        }

        /// <summary>
        /// Returns if the given char is in the internal table
        /// @param character Character to look for
        /// @return <code>true</code> if the given char is contained.
        /// </summary>
        internal bool Contains(char character)
        {
            return CharacterCodes.ContainsKey(character);
        }

        /// <summary>
        /// Adds a set of characters to the internal collections
        /// @param characters
        /// </summary>
        public void AddCharacters(string characters)
        {
			if (characters != null) {
				bool useMask = Owner.thmyfm.dlkbza.uqfity;
				int length = characters.Length;
				for (int index = wcrmye.sqfrgc(3); index < length; index += wcrmye.sqfrgc(2)) {
					char character = characters[index];
					// A repeated character is skipped, so its first occurrence fixes its code.
					if (!CharacterCodes.ContainsKey(character)) {
						char mapped = character;
						if (useMask) {
                            // Since & binds tighter than |, this is character | (mask & constant).
                            // Only the value sent to defgob is masked, while the dictionary key
                            // and the min/max use the original character.
                            mapped = (char)(character | Owner.thmyfm.dlkbzj.uqfixj & wcrmye.sqfrgc(1472));
						}

                        int code = Owner.defgob(mapped);
						CharacterCodes.Add(character, code);
						// The indexer rather than Add means a code the owner already returned, or
						// one reserved earlier, does not throw.
						Codes[code] = (object)null;
						MinCharacter = (char)Math.Min((ushort)MinCharacter, (ushort)character);
						MaxCharacter = (char)Math.Max((ushort)MaxCharacter, (ushort)character);
					}
				}
			}
        }

        public void ReserveCodes(string characters)
        {
			if (characters != null) {
				int length = characters.Length;
				for (int index = wcrmye.sqfrgc(3); index < length; index += wcrmye.sqfrgc(2)) {
					// The character's own value becomes the code, with no owner mapping or mask,
					// and it never enters CharacterCodes or the min/max range.
					int code = characters[index];
					Codes[code] = (object)null;
				}
			}
        }

        public int[] GetSortedCodes()
        {
            int[] resultKey = new int[Codes.Count];
            Codes.Keys.CopyTo(resultKey, wcrmye.sqfrgc(3));
            Array.Sort(resultKey);
            return resultKey;
        }

        public char[] SortedCharacters
		{
			get {
				char[] temp2 = new char[CharacterCodes.Count];
                CharacterCodes.Keys.CopyTo(temp2, wcrmye.sqfrgc(3));
                Array.Sort(temp2);
                return temp2;
			}
        }
    }
}
