/*
 * Holds size and kind settings for a byte codec and defines the abstract base that byte codecs
 * derive from. CodecOptions is built from a settings object, with a default for any size left at
 * zero. TextCodec leaves byte Decode and Encode to subclasses, converts strings through
 * upnqmq.dvfhkv, and offers StripIgnoredBytes for dropping certain byte values.
 */
namespace DrabeRelCode.Extensions
{
	internal sealed class CodecOptions{
		private int tertiarySize;
		private int secondarySize;
		private int primarySize;
		private int kind;

		public static CodecOptions FromSettings(upnqjv.rkrwie settings){
			var a = new CodecOptions{
				Kind = settings.yiexoj};
			// A zero setting counts as unset, so each size falls back to a default from
			// upnrho.qvqupb; Kind is copied even when zero.
			a.PrimarySize = settings.yiexoi != 0 ? settings.yiexoi : upnrho.qvqupb(2);
			a.SecondarySize = settings.yiexoh != 0 ? settings.yiexoh : upnrho.qvqupb(2);
			a.TertiarySize = settings.yiexog != 0 ? settings.yiexog : upnrho.qvqupb(4);
			return a;
		}
		public int TertiarySize {
			get {
				return tertiarySize;
			}
			set {
				tertiarySize = value;
			}
		} public int SecondarySize {
			get {
				return secondarySize;
			}
			set {
				secondarySize = value;
			}
		} public int PrimarySize {
			get {
				return primarySize;
			}
			set {
				primarySize = value;
			}
		} public int Kind {
			get {
				return kind;
			}
			set {
				kind = value;
			}
		}
	}
	internal abstract class TextCodec{
		public abstract byte[] Decode(byte[] data, CodecOptions options);
		public abstract byte[] Encode(byte[] data);
		protected byte[] StripIgnoredBytes(byte[] data) {
			var length = data.Length;
			var write = upnrho.qvqupb(3);
			var read = upnrho.qvqupb(3);
			// Compacts in place: read visits every byte while write falls one step behind for each
			// ignored byte, so kept bytes shift left in order and the caller's array is changed.
			for (; read < length; read += upnrho.qvqupb(2), write += upnrho.qvqupb(2)) {
				var current = data[read];
				bool ignored;
				if (current <= (uint)upnrho.qvqupb(15)) {
					ignored = current == 0 || (uint)(current - upnrho.qvqupb(72)) <= (uint)upnrho.qvqupb(2);
				} else {
					ignored = (uint)(current - upnrho.qvqupb(55)) <= (uint)upnrho.qvqupb(2) || current == upnrho.qvqupb(75);
				}
				if (ignored) {
					write -= upnrho.qvqupb(2);
					continue;
				}
				if (read != write)
					data[write] = data[read];
			}
			// If any byte was dropped, the kept prefix is copied into a new array of exactly write
			// bytes; otherwise the input array itself is returned.
			if (write < length) {
				var source = data;
				data = new byte[write];
				for (var index = upnrho.qvqupb(3); index < write; index += upnrho.qvqupb(2)) {
					data[index] = source[index];
				}
			}
			return data;
		}
		public byte[] Decode(byte[] data) {
			// Passes null options, so every Decode override must accept a null CodecOptions.
			return Decode(data, null);
		}
		public string DecodeToString(byte[] data) {
			return DecodeToString(data, null);
		}
		public virtual string DecodeToString(byte[] data, CodecOptions options) {
			var a = Decode(data, options);
			return upnqmq.dvfhkv.GetString(a, upnrho.qvqupb(3), a.Length);
		}
		public virtual byte[] Encode(string text) {
			var b = upnqmq.dvfhkv.GetBytes(text);
			return Encode(b);
		}
	}
}
