/*
 * Resolves a font name and style request to a cached FontEntry. Typeface data comes from an
 * installed system font, or failing that from a font file embedded as a manifest resource in the
 * executing assembly. GetFont checks FontCache by key first, then calls LoadTypeface, which tries
 * FontStyles.FindSystemFont before falling back to LoadEmbeddedFont. The embedded-resource index
 * is a static dictionary built on the first embedded lookup. Every newly built entry is added to
 * FontCache, so a later request with the same key returns that same object.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Linq;

namespace DrabeRelCode.Extensions {
	internal static class FontLoader {
		private static Dictionary<string, string> embeddedFonts;

		/// <summary>
		/// The match is case-insensitive against each key's file name without its extension. The
		/// resource name of the first match is returned, or null when none match.
		/// </summary>
		private static string FindEmbeddedFont(string name) {
			name = name.ToLower();
			foreach (KeyValuePair<string, string> entry in embeddedFonts) {
				if (Path.GetFileNameWithoutExtension(entry.Key).ToLower() == name) {
					return entry.Value;
				}
			}
			return null;
		}

		private static TypefaceData LoadEmbeddedFont(string name, string key) {
			if (embeddedFonts == null) {
				IndexEmbeddedFonts();
			}
			string resourceName = FindEmbeddedFont(name);
			// An unknown name throws here, so callers never receive null from this method.
			if (string.IsNullOrEmpty(resourceName)) {
				throw new Exception(StringCipher.Decode("BuiscqwojHwt<33s", 59274) + name + StringCipher.Decode("osD$p3s", 57950));
			}
			byte[] data;
			// The whole resource is copied into memory so TypefaceData receives a plain byte array
			// after both streams are disposed.
			using (MemoryStream buffer = new MemoryStream()) {
				using (Stream resource = Assembly.GetExecutingAssembly().GetManifestResourceStream(resourceName)) {
					resource.CopyTo(buffer);
					buffer.Position = NumberTable.GetInt32(3);
					data = buffer.ToArray();
				}
			}
			return TypefaceData.FromBytes(key, data);
		}

		private static void IndexEmbeddedFonts() {
			embeddedFonts = new Dictionary<string, string>();
			string[] resourceNames = Assembly.GetExecutingAssembly().GetManifestResourceNames()
				.Where(name => name.EndsWith(StringCipher.Decode("yXcZ?-]dW", 62547)))
				.ToArray();
			for (int i = NumberTable.GetInt32(3); i < resourceNames.Length; i += NumberTable.GetInt32(2)) {
				string resourceName = resourceNames[i];
				// The key drops everything before an offset placed past the last occurrence of a
				// table-supplied character in the extensionless name. Dictionary.Add throws
				// ArgumentException if two resources reduce to the same key.
				int start = Path.GetFileNameWithoutExtension(resourceName).LastIndexOf((char)NumberTable.GetInt32(91)) + NumberTable.GetInt32(2);
				string fontKey = resourceName.Remove(NumberTable.GetInt32(3), start);
				embeddedFonts.Add(fontKey, resourceName);
			}
		}

		internal static FontEntry GetFont(string name, FontRequest request, string key) {
			// A null or empty key is rebuilt from the name and request, so the cache lookup and
			// the later Add use the same key.
			if (string.IsNullOrEmpty(key)) {
				key = FontKeys.Create(name, request);
			}
			FontEntry entry;
			if (FontCache.TryGet(key, out entry)) {
				return entry;
			}
			Font font;
			TypefaceData typeface = LoadTypeface(name, request, out font, key);
			// If no typeface is found, null is returned and nothing is cached, so the next call
			// with the same key tries loading again.
			if (typeface == null) {
				return null;
			}
			// Explicit simulations in the request take priority. Without them, an embedded font,
			// whose Font is null, gets a plain FontEntry, and a system font gets simulation flags
			// derived from the font and typeface styles.
			if (request.HasSimulations) {
				entry = new SystemFontEntry(key, request.SimulateBold, request.SimulateItalic, font);
			} else if (font == null) {
				entry = new FontEntry(key);
			} else {
				// When the system Font reports bold, simulation depends on comparing the
				// typeface's own bold flag with a table value. Otherwise a fixed table comparison
				// decides. Italic follows the same pattern.
				bool simulateBold = font.Bold
					? (typeface.Metrics.Style.IsBold ? 1 : 0) == NumberTable.GetInt32(3)
					: NumberTable.GetInt32(3) != 0;
				bool simulateItalic = font.Italic
					? (typeface.Metrics.Style.IsItalic ? 1 : 0) == NumberTable.GetInt32(3)
					: NumberTable.GetInt32(3) != 0;
				entry = new SystemFontEntry(key, simulateBold, simulateItalic, font);
			}
			FontCache.Add(key, entry);
			return entry;
		}

		/// <summary>
		/// An explicit key is passed, so the key-rebuild step in the internal overload is skipped.
		/// </summary>
		public static FontEntry GetFont(string name, bool bold, bool italic) {
			FontRequest request = new FontRequest(FontStyles.FromFlags(bold, italic));
			return GetFont(name, request, FontKeys.Create(name, request));
		}

		internal static TypefaceData LoadTypeface(string name, FontRequest request, out Font font, string key) {
			if (string.IsNullOrEmpty(key)) {
				key = FontKeys.Create(name, request);
			}
			// The style is masked with the same NumberTable value that FontRequest.IsBoldItalic
			// tests.
			FontStyle style = (FontStyle)((int)request.Style & NumberTable.GetInt32(20));
			TypefaceData typeface;
			font = FontStyles.FindSystemFont(name, NumberTable.GetSingle(99), style, out typeface);
			// A typeface returned by the system lookup wins. Without one, a null Font sends the
			// lookup to the embedded resources and leaves the out font null. A non-null Font has
			// its typeface built from that Font.
			if (typeface != null) {
				return typeface;
			}
			if (font == null) {
				return LoadEmbeddedFont(name, key);
			}
			return TypefaceData.FromFont(key, font);
		}
	}
}
