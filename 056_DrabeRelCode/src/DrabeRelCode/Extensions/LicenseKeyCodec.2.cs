/*
 * Builds and checks license-style keys made of symbols from a fixed alphabet, and derives salted
 * fingerprints from selected properties of a source object. CreateKey writes, in order, one symbol
 * per seed byte, a fixed-width encoding of an integer masked by a checksum of the seed symbols, a
 * fixed-width chunk for each extra byte, and five symbols taken from a hash of all of that.
 * ReadValue and ReadExtraData pull the integer and the extra bytes back out of a key. VerifyKey
 * rebuilds the seed symbols and the hash from the caller's seed and extra data and compares them
 * with the key. BuildFingerprint collects the chosen property strings and folds their salted
 * hashes together through HashParts, XorInto and Concat.
 */
namespace DrabeRelCode.Extensions {
	using System;
	using System.Linq;
	using System.Collections.Generic;
	using System.Text;
	internal static class LicenseKeyCodec
	{
		/// <summary>
		/// Every key symbol comes from this alphabet, picked by taking a computed number modulo its
		/// length; it is also the digit set passed to the wcrikw encode and decode calls.
		/// </summary>
		private static readonly string KeyAlphabet;
		/// <summary>
		/// Looked up by a seed byte modulo the table's length, so any byte value maps to some
		/// entry.
		/// </summary>
		private static readonly int[] KeyMasks;

		public static string CreateKey(int value, byte[] seed, byte[] extraData)
		{
			StringBuilder key = new StringBuilder();
			int maskCount = KeyMasks.Length;
			int alphabetLength = KeyAlphabet.Length;
			// A null extraData is replaced by a new array so the length arithmetic below works;
			// VerifyKey does the same, which keeps both hashes in step.
			if (extraData == null) {
				extraData = new byte[wcrmye.sqfrgc(3)];
			}
			// The buffer mirrors the key in byte form: seed symbols first, then value symbols,
			// then the raw extra bytes. The final hash covers all three sections.
			byte[] buffer = new byte[seed.Length + wcrmye.sqfrgc(10) + extraData.Length];
			// Declared outside the loop because once the loop ends it equals seed.Length, the
			// start of the value section in the buffer.
			int position;
			for (position = wcrmye.sqfrgc(3); position < seed.Length; position += wcrmye.sqfrgc(2)) {
				int current = seed[position];
				int mask = KeyMasks[current % maskCount];
				// Because & and >> bind tighter than ^, each part XORs the seed byte with a
				// shifted and masked slice of the mask, rather than masking the XOR result.
				int part0 = current ^ mask & wcrmye.sqfrgc(27);
				int part1 = current ^ mask >> wcrmye.sqfrgc(4) & wcrmye.sqfrgc(27);
				int part2 = current ^ mask >> wcrmye.sqfrgc(74) & wcrmye.sqfrgc(27);
				int part3 = current ^ mask >> wcrmye.sqfrgc(103) & wcrmye.sqfrgc(27);
				// The cast to byte truncates before the modulo, so the index always falls inside
				// the alphabet.
				int index = (byte)((part0 | part1) ^ (part2 | part3)) % alphabetLength;
				char symbol = KeyAlphabet[index];
				key.Append(symbol);
				buffer[position] = (byte)(symbol & wcrmye.sqfrgc(27));
			}
			// The checksum is read from the start of the buffer, which holds the seed symbols, so
			// ReadValue can rebuild it from the key's leading characters alone.
			int checksum = BitConverter.ToInt32(buffer, wcrmye.sqfrgc(3)) & wcrmye.sqfrgc(929);
			// XOR with the checksum hides the value, and XOR again in ReadValue restores it.
			// Padding with an alphabet symbol gives this section a fixed width.
			string encodedValue = wcrikw.qvwfdz(value ^ checksum, KeyAlphabet).PadLeft(wcrmye.sqfrgc(10), KeyAlphabet[wcrmye.sqfrgc(3)]);
			for (int offset = wcrmye.sqfrgc(3); offset < wcrmye.sqfrgc(10); offset += wcrmye.sqfrgc(2)) {
				char valueSymbol = encodedValue[offset];
				key.Append(valueSymbol);
				buffer[position + offset] = (byte)(valueSymbol & wcrmye.sqfrgc(27));
			}
			for (int extraIndex = wcrmye.sqfrgc(3); extraIndex < extraData.Length; extraIndex += wcrmye.sqfrgc(2)) {
				byte extraByte = extraData[extraIndex];
				// Each extra byte becomes a fixed-width chunk, which lets ReadExtraData split the
				// key's tail by that width; the buffer receives the raw byte, not its symbols.
				string encodedByte = wcrikw.qvwfdz(extraByte, KeyAlphabet).PadLeft(wcrmye.sqfrgc(9), KeyAlphabet[wcrmye.sqfrgc(3)]);
				buffer[position + wcrmye.sqfrgc(10) + extraIndex] = extraByte;
				key.Append(encodedByte);
			}
			// The five trailing symbols come from bytes of this hash; VerifyKey recomputes the
			// same hash and checks each one.
			byte[] hash = new wcrilf(wcrmye.sqfrgc(930)).riuphs(buffer, wcrmye.sqfrgc(3), buffer.Length);
			key.Append(KeyAlphabet[hash[wcrmye.sqfrgc(3)] % alphabetLength]);
			key.Append(KeyAlphabet[hash[wcrmye.sqfrgc(10)] % alphabetLength]);
			key.Append(KeyAlphabet[hash[wcrmye.sqfrgc(71)] % alphabetLength]);
			key.Append(KeyAlphabet[hash[wcrmye.sqfrgc(51)] % alphabetLength]);
			key.Append(KeyAlphabet[hash[wcrmye.sqfrgc(93)] % alphabetLength]);
			return key.ToString();
		}

		public static int ReadValue(string key)
		{
			// Every occurrence of a string built at run time is removed before the length check.
			key = key.Replace(wcriuv.qibeqg(wcrmyh.sqfrgm("", 59573), wcrmye.sqfrgc(931)), string.Empty);
			if (key.Length < wcrmye.sqfrgc(39)) {
				return -1;
			}
			// Only the leading characters, the seed symbols, are needed to rebuild the checksum
			// CreateKey used.
			byte[] prefix = new byte[wcrmye.sqfrgc(10)];
			for (int index = wcrmye.sqfrgc(3); index < wcrmye.sqfrgc(10); index += wcrmye.sqfrgc(2)) {
				char symbol = key[index];
				prefix[index] = (byte)(symbol & wcrmye.sqfrgc(27));
			}
			int checksum = BitConverter.ToInt32(prefix, wcrmye.sqfrgc(3)) & wcrmye.sqfrgc(929);
			int encodedValue;
			// The value section is read at a fixed offset, so it lines up with CreateKey's output
			// only when the seed length matches that offset. A decode failure returns -1.
			if (!wcrikw.qvwfeb(key.Substring(wcrmye.sqfrgc(74), wcrmye.sqfrgc(10)), KeyAlphabet, out encodedValue)) {
				return -1;
			}
			return encodedValue ^ checksum;
		}

		public static byte[] ReadExtraData(string key)
		{
			key = key.Replace(wcriuv.qibeqg(wcrmyh.sqfrgm("", 57954), wcrmye.sqfrgc(932)), string.Empty);
			// Whatever remains after the fixed overhead is treated as encoded extra bytes.
			int length = key.Length - wcrmye.sqfrgc(39);
			// A tail that is too short, or is not a whole number of chunks, yields a newly
			// allocated array instead of partial data.
			if (length <= wcrmye.sqfrgc(3) || length % wcrmye.sqfrgc(9) != 0) {
				return new byte[wcrmye.sqfrgc(3)];
			}
			byte[] data = new byte[length / wcrmye.sqfrgc(9)];
			string encoded = key.Substring(wcrmye.sqfrgc(40), length);
			for (int index = wcrmye.sqfrgc(3); index < encoded.Length; index += wcrmye.sqfrgc(9)) {
				int value;
				// A chunk that fails to decode leaves its byte at zero, the default value in a new
				// byte array.
				if (wcrikw.qvwfeb(encoded.Substring(index, wcrmye.sqfrgc(9)), KeyAlphabet, out value)) {
					data[index / wcrmye.sqfrgc(9)] = (byte)value;
				}
			}
			return data;
		}

		public static bool VerifyKey(string key, byte[] seed, byte[] extraData)
		{
			key = key.Replace(wcriuv.qibeqg(wcrmyh.sqfrgm("", 62398), wcrmye.sqfrgc(933)), string.Empty);
			if (key.Length < wcrmye.sqfrgc(39)) {
				return false;
			}
			if (extraData == null) {
				extraData = new byte[wcrmye.sqfrgc(3)];
			}
			int maskCount = KeyMasks.Length;
			int alphabetLength = KeyAlphabet.Length;
			byte[] buffer = new byte[seed.Length + wcrmye.sqfrgc(10) + extraData.Length];
			int position;
			// Recomputes each seed symbol exactly as CreateKey does and returns false at the first
			// character that differs.
			for (position = wcrmye.sqfrgc(3); position < seed.Length; position += wcrmye.sqfrgc(2)) {
				int current = seed[position];
				int mask = KeyMasks[current % maskCount];
				int part0 = current ^ mask & wcrmye.sqfrgc(27);
				int part1 = current ^ mask >> wcrmye.sqfrgc(4) & wcrmye.sqfrgc(27);
				int part2 = current ^ mask >> wcrmye.sqfrgc(74) & wcrmye.sqfrgc(27);
				int part3 = current ^ mask >> wcrmye.sqfrgc(103) & wcrmye.sqfrgc(27);
				int index = (byte)((part0 | part1) ^ (part2 | part3)) % alphabetLength;
				char symbol = KeyAlphabet[index];
				if (symbol != key[position]) {
					return false;
				}
				buffer[position] = (byte)(symbol & wcrmye.sqfrgc(27));
			}
			// The value symbols are copied straight from the key because the verifier does not
			// know the value; the hash check still covers them.
			for (int offset = wcrmye.sqfrgc(3); offset < wcrmye.sqfrgc(10); offset += wcrmye.sqfrgc(2)) {
				buffer[position + offset] = (byte)(key[position + offset] & wcrmye.sqfrgc(27));
			}
			// The hash uses the caller's extraData, not the chunks stored in the key. Verification
			// therefore fails unless the same extra bytes are supplied.
			for (int extraIndex = wcrmye.sqfrgc(3); extraIndex < extraData.Length; extraIndex += wcrmye.sqfrgc(2)) {
				buffer[position + wcrmye.sqfrgc(10) + extraIndex] = extraData[extraIndex];
			}
			byte[] hash = new wcrilf(wcrmye.sqfrgc(930)).riuphs(buffer, wcrmye.sqfrgc(3), buffer.Length);
			int keyLength = key.Length;
			// Each hash-derived symbol is compared with the character at a fixed distance from the
			// key's end, matching the five symbols CreateKey appended last.
			if (KeyAlphabet[hash[wcrmye.sqfrgc(3)] % alphabetLength] != key[keyLength - wcrmye.sqfrgc(29)]) {
				return false;
			}
			if (KeyAlphabet[hash[wcrmye.sqfrgc(10)] % alphabetLength] != key[keyLength - wcrmye.sqfrgc(10)]) {
				return false;
			}
			if (KeyAlphabet[hash[wcrmye.sqfrgc(71)] % alphabetLength] != key[keyLength - wcrmye.sqfrgc(20)]) {
				return false;
			}
			if (KeyAlphabet[hash[wcrmye.sqfrgc(51)] % alphabetLength] != key[keyLength - wcrmye.sqfrgc(9)]) {
				return false;
			}
			if (KeyAlphabet[hash[wcrmye.sqfrgc(93)] % alphabetLength] != key[keyLength - wcrmye.sqfrgc(2)]) {
				return false;
			}
			return true;
		}

		/// <summary>
		/// Each flag set in parts adds one source property, or a whole list, to the values. A
		/// selected property that is empty throws InvalidOperationException rather than being
		/// skipped.
		/// </summary>
		public static byte[] BuildFingerprint(wcrigt source, wcrild parts, byte[] salt)
		{
			List<string> values = new List<string>();
			if (((int)parts & wcrmye.sqfrgc(2)) == wcrmye.sqfrgc(2)) {
				string firstValue = source.stquvb;
				if (firstValue.Length == 0) {
					throw new InvalidOperationException(wcriuv.qibeqg(wcrmyh.sqfrgm("", 60828), wcrmye.sqfrgc(936)));
				}
				values.Add(firstValue);
			}
			if (((int)parts & wcrmye.sqfrgc(9)) == wcrmye.sqfrgc(9)) {
				string[] firstList = source.stquvg;
				if (firstList.Length == 0) {
					throw new InvalidOperationException(wcriuv.qibeqg(wcrmyh.sqfrgm("", 60486), wcrmye.sqfrgc(660)));
				}
				values.AddRange(firstList);
			}
			if (((int)parts & wcrmye.sqfrgc(10)) == wcrmye.sqfrgc(10)) {
				string[] secondList = source.stquvh;
				if (secondList.Length == 0) {
					throw new InvalidOperationException(wcriuv.qibeqg(wcrmyh.sqfrgm("", 58707), wcrmye.sqfrgc(937)));
				}
				values.AddRange(secondList);
			}
			if (((int)parts & wcrmye.sqfrgc(4)) == wcrmye.sqfrgc(4)) {
				string secondValue = source.stquvi;
				if (secondValue.Length == 0) {
					throw new InvalidOperationException(wcriuv.qibeqg(wcrmyh.sqfrgm("", 58824), wcrmye.sqfrgc(938)));
				}
				values.Add(secondValue);
			}
			if (((int)parts & wcrmye.sqfrgc(74)) == wcrmye.sqfrgc(74)) {
				string thirdValue = source.stquvj;
				if (thirdValue.Length == 0) {
					throw new InvalidOperationException(wcriuv.qibeqg(wcrmyh.sqfrgm("", 59182), wcrmye.sqfrgc(939)));
				}
				values.Add(thirdValue);
			}
			if (((int)parts & wcrmye.sqfrgc(75)) == wcrmye.sqfrgc(75)) {
				string fourthValue = source.stquuu;
				if (fourthValue.Length == 0) {
					throw new InvalidOperationException(wcriuv.qibeqg(wcrmyh.sqfrgm("", 61196), wcrmye.sqfrgc(940)));
				}
				values.Add(fourthValue);
			}
			return HashParts(values.ToArray(), salt);
		}

		/// <summary>
		/// Hashes each part as UTF-8 with the salt in front and XORs every hash into a fixed-size
		/// result. Because of the XOR, the result does not depend on part order, and two equal
		/// parts cancel each other out.
		/// </summary>
		private static byte[] HashParts(string[] parts, byte[] salt)
		{
			byte[] result = new byte[wcrmye.sqfrgc(74)];
			// A null salt is replaced by a new array so Concat always has two arrays to join.
			if (salt == null) {
				salt = new byte[wcrmye.sqfrgc(3)];
			}
			wcrilf hasher = new wcrilf(wcrmye.sqfrgc(930));
			for (int index = wcrmye.sqfrgc(3); index < parts.Length; index += wcrmye.sqfrgc(2)) {
				string part = parts[index];
				byte[] bytes = Encoding.UTF8.GetBytes(part);
				bytes = Concat(salt, bytes);
				byte[] hash = hasher.riuphs(bytes, wcrmye.sqfrgc(3), bytes.Length);
				result = XorInto(result, hash);
			}
			return result;
		}

		/// <summary>
		/// Works in place and returns target itself, so source must be at least as long as target.
		/// </summary>
		private static byte[] XorInto(byte[] target, byte[] source)
		{
			for (int index = wcrmye.sqfrgc(3); index < target.Length; index += wcrmye.sqfrgc(2)) {
				target[index] ^= source[index];
			}
			return target;
		}

		/// <summary>
		/// Returns a new array with first's bytes followed by second's.
		/// </summary>
		private static byte[] Concat(byte[] first, byte[] second)
		{
			byte[] result = new byte[first.Length + second.Length];
			first.CopyTo(result, wcrmye.sqfrgc(3));
			second.CopyTo(result, first.Length);
			return result;
		}
	}
}
