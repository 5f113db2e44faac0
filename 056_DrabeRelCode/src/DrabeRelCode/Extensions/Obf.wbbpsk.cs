/*
 * Encrypts or decrypts byte arrays with a keyed stream cipher built on a byte permutation table.
 * rfkltp stores a copy of the key. Each rfkltq call then rebuilds the table from that key through
 * ogydij and XORs the input with keystream that ogydii draws from the table. Since every call
 * starts from a freshly built table, running the output through again restores the input.
 */
using System;
#pragma warning disable
namespace DrabeRelCode.Extensions {
#pragma warning disable 1591
	internal sealed class wbbpsk : wbbpse {
		// Fields
		byte[] keyBytes;
		readonly byte[] box = new byte[wbbqdx.ivdtqr(17)];
		// Methods
		public byte[] ogydii(byte[] data) {
			int offset = wbbqdx.ivdtqr(3);
			int length = data.Length;
			byte[] output = new byte[length];
			int i = wbbqdx.ivdtqr(3), j = wbbqdx.ivdtqr(3);
			byte swap;
			length += offset;
			for (int pos = offset; pos < length; pos += wbbqdx.ivdtqr(2)) {
				i = i + wbbqdx.ivdtqr(2) & wbbqdx.ivdtqr(27);
				j = box[i] + j & wbbqdx.ivdtqr(27);
				swap = box[i];
				box[i] = box[j];
				box[j] = swap;
				// Each output byte is the input byte XORed with the table entry found at the sum
				// of the two just-swapped entries, masked.
				output[pos] = (byte)(data[pos] ^ box[box[i] + box[j] & wbbqdx.ivdtqr(27)]);
			}
			return output;
		}
		public void ogydij(byte[] key) {
			int offset = wbbqdx.ivdtqr(3);
			int keyLength = key.Length;
			int keyIndex = wbbqdx.ivdtqr(3);
			int j = wbbqdx.ivdtqr(3);
			byte swap;
			for (int n = wbbqdx.ivdtqr(3); n < wbbqdx.ivdtqr(17); n += wbbqdx.ivdtqr(2)) box[n] = (byte)n;
			for (int i = wbbqdx.ivdtqr(3); i < wbbqdx.ivdtqr(17); i += wbbqdx.ivdtqr(2)) {
				// The running index j mixes the current key byte and table entry, so every key
				// byte shapes the shuffle.
				j = key[keyIndex + offset] + box[i] + j & wbbqdx.ivdtqr(27);
				swap = box[i];
				box[i] = box[j];
				box[j] = swap;
				// The key is reused cyclically when it is shorter than the table.
				keyIndex = (keyIndex + wbbqdx.ivdtqr(2)) % keyLength;
			}
		}
		public void rfkltp(byte[] buffer, int offset, int length) {
			keyBytes = new byte[length]; Array.Copy(buffer, offset, keyBytes, wbbqdx.ivdtqr(3), length);
		}
		public byte[] rfkltq(byte[] input, bool flag) {
			ogydij(keyBytes);
			return ogydii(input);
		}
		// Properties
		public wbbpsc umcocx { get { return wbbpsc.xwpprh; } }
	} // class wbbpsk
#pragma warning restore 1591
} // namespace DrabeRelCode.Extensions
