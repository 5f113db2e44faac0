/*
 * Builds and parses a descriptor text made of a name followed by an optional detail, alias, note
 * and two on/off flags. Every setter clears the cached `_text`, so `Text` rebuilds the string on
 * its next read and reuses it until another setter runs. `Parse` splits the input into separated
 * parts. The part at index 0 becomes the name, and each later part is split into a key and a
 * value. The key is matched against fixed keys and assigned through the same setters, so a parsed
 * object starts with an empty cache.
 */
using System;
using System.Text;

namespace DrabeRelCode.Extensions
{
	internal sealed class DescriptorString
	{
		private string _name;

		private string _alias;

		private string _detail;

		private string _note;

		/// <summary>
		/// Cached result of `Text`; null means stale, and each setter resets it to null so the next
		/// read rebuilds it.
		/// </summary>
		private string _text;

		private bool _firstOption;

		private bool _secondOption;

		public string Name
		{
			get
			{
				return _name;
			}
			set
			{
				_name = value;
				_text = null;
			}
		}

		public string Alias
		{
			get
			{
				return _alias;
			}
			set
			{
				_alias = value;
				_text = null;
			}
		}

		public string Detail
		{
			get
			{
				return _detail;
			}
			set
			{
				_detail = value;
				_text = null;
			}
		}

		public string Note
		{
			get
			{
				return _note;
			}
			set
			{
				_note = value;
				_text = null;
			}
		}

		/// <summary>
		/// The flags are write-only and show up only as suffixes in `Text`.
		/// </summary>
		public bool FirstOption
		{
			set
			{
				_firstOption = value;
				_text = null;
			}
		}

		public bool SecondOption
		{
			set
			{
				_secondOption = value;
				_text = null;
			}
		}

		public string Text
		{
			get
			{
				if (_text != null)
				{
					return _text;
				}
				// Name is written first with no separator before it. Detail is skipped when null
				// or empty, while Alias and Note are written whenever they are non-null, with an
				// empty value replaced by a fixed placeholder.
				StringBuilder stringBuilder = new StringBuilder();
				stringBuilder.Append(_name);
				if (!string.IsNullOrEmpty(_detail))
				{
					stringBuilder.Append(wbblpp.rdcboz(wbbqea.ivdtrb("", 59374), wbbqdx.ivdtqr(1429)));
					stringBuilder.Append(wbblpp.rdcboz(wbbqea.ivdtrb("", 63263), wbbqdx.ivdtqr(1407)));
					stringBuilder.Append(_detail);
				}
				if (_alias != null)
				{
					stringBuilder.Append(wbblpp.rdcboz(wbbqea.ivdtrb("", 63263), wbbqdx.ivdtqr(1407)));
					stringBuilder.Append(wbblpp.rdcboz(wbbqea.ivdtrb("", 62688), wbbqdx.ivdtqr(1430)));
					stringBuilder.Append((_alias.Length == 0) ? wbblpp.rdcboz(wbbqea.ivdtrb("", 62823), wbbqdx.ivdtqr(1431)) : _alias);
				}
				if (_note != null)
				{
					stringBuilder.Append(wbblpp.rdcboz(wbbqea.ivdtrb("", 63263), wbbqdx.ivdtqr(1407)));
					stringBuilder.Append(wbblpp.rdcboz(wbbqea.ivdtrb("", 59207), wbbqdx.ivdtqr(1432)));
					stringBuilder.Append((_note.Length == 0) ? wbblpp.rdcboz(wbbqea.ivdtrb("", 60009), wbbqdx.ivdtqr(1433)) : _note);
				}
				// Each flag adds a fixed suffix only when it is true; false adds nothing.
				if (_firstOption)
				{
					stringBuilder.Append(wbblpp.rdcboz(wbbqea.ivdtrb("", 57780), wbbqdx.ivdtqr(1434)));
				}
				if (_secondOption)
				{
					stringBuilder.Append(wbblpp.rdcboz(wbbqea.ivdtrb("", 57453), wbbqdx.ivdtqr(1435)));
				}
				// The string is stored before returning, so later reads reuse it until a setter
				// clears it.
				string text = (_text = stringBuilder.ToString());
				return text;
			}
		}

		public static DescriptorString Parse(string value)
		{
			if (value == null)
			{
				throw new ArgumentNullException(wbblpp.rdcboz(wbbqea.ivdtrb("", 59594), wbbqdx.ivdtqr(1436)));
			}
			if (value.Length == 0)
			{
				throw new ArgumentException(wbblpp.rdcboz(wbbqea.ivdtrb("", 63130), wbbqdx.ivdtqr(1437)));
			}
			DescriptorString result = new DescriptorString();
			string[] parts = value.Split((char)wbbqdx.ivdtqr(95));
			for (int index = wbbqdx.ivdtqr(3); index < parts.Length; index += wbbqdx.ivdtqr(2))
			{
				string part = parts[index].Trim();
				// Only the part at index 0 is taken as the name, trimmed; every other visited part
				// must be a key/value pair.
				if (index == 0)
				{
					result.Name = part;
					continue;
				}
				string[] pair = part.Split((char)wbbqdx.ivdtqr(94));
				// A part with any other number of pieces throws, so the whole parse fails on one
				// malformed part.
				if (pair.Length != wbbqdx.ivdtqr(9))
				{
					throw new ArgumentException(wbblpp.rdcboz(wbbqea.ivdtrb("", 59908), wbbqdx.ivdtqr(1438)));
				}
				// The key is lowercased with invariant culture, so matching ignores case. Unknown
				// keys are dropped without error, and a repeated key overwrites the earlier value.
				string key = pair[wbbqdx.ivdtqr(3)].ToLowerInvariant();
				if (key == wbblpp.rdcboz(wbbqea.ivdtrb("", 61705), wbbqdx.ivdtqr(1439)))
				{
					result.Detail = pair[wbbqdx.ivdtqr(2)];
				}
				else if (key == wbblpp.rdcboz(wbbqea.ivdtrb("", 57748), wbbqdx.ivdtqr(1123)) || key == wbblpp.rdcboz(wbbqea.ivdtrb("", 59857), wbbqdx.ivdtqr(1440)))
				{
					result.Alias = pair[wbbqdx.ivdtqr(2)];
				}
				else if (key == wbblpp.rdcboz(wbbqea.ivdtrb("", 61235), wbbqdx.ivdtqr(1272)))
				{
					result.Note = pair[wbbqdx.ivdtqr(2)];
				}
				else if (key == wbblpp.rdcboz(wbbqea.ivdtrb("", 62713), wbbqdx.ivdtqr(1441)))
				{
					// The flag becomes true only when the value equals a fixed string ignoring
					// case; any other value sets it false.
					result.FirstOption = wbblpp.rdcboz(wbbqea.ivdtrb("", 63293), wbbqdx.ivdtqr(1443)).Equals(pair[wbbqdx.ivdtqr(2)], StringComparison.OrdinalIgnoreCase);
				}
				else if (key == wbblpp.rdcboz(wbbqea.ivdtrb("", 62111), wbbqdx.ivdtqr(1442)))
				{
					result.SecondOption = wbblpp.rdcboz(wbbqea.ivdtrb("", 61493), wbbqdx.ivdtqr(1444)).Equals(pair[wbbqdx.ivdtqr(2)], StringComparison.OrdinalIgnoreCase);
				}
			}
			return result;
		}

		/// <summary>
		/// Leaves every field null and both flags false; `Parse` fills the fields in through the
		/// setters.
		/// </summary>
		internal DescriptorString()
		{
		}

		/// <summary>
		/// Rejects a null name but accepts an empty one.
		/// </summary>
		public DescriptorString(string name)
		{
			if (name == null)
			{
				throw new ArgumentNullException(wbblpp.rdcboz(wbbqea.ivdtrb("", 61247), wbbqdx.ivdtqr(1445)));
			}
			_name = name;
		}

		/// <summary>
		/// Detail may be null or empty, and `Text` then omits it.
		/// </summary>
		public DescriptorString(string name, string detail)
		{
			if (name == null)
			{
				throw new ArgumentNullException(wbblpp.rdcboz(wbbqea.ivdtrb("", 58098), wbbqdx.ivdtqr(1446)));
			}
			_name = name;
			_detail = detail;
		}

		/// <summary>
		/// Returns the cached `Text`, building it only if a setter has cleared the cache.
		/// </summary>
		public override string ToString()
		{
			return Text;
		}
	}
}
