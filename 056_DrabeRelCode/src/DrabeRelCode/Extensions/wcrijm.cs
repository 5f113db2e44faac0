/*
 * Serializes a list of records into a bit-packed byte stream through the wcrima writer, adds a
 * signature, and can place a prefix in front of the result. drmxcu is the entry point: it encodes
 * each record, keeps the bytes from before the signature in one field and the finished output in
 * another. Records that pass IsCompact go to drmxcy and end the list; every other record is
 * written as a sequence of tagged sections (header, owner, contact, entries, tags, attachments,
 * texts, items, source). Each section opens with a 4-bit tag and then a flag word built by
 * PackFlags, and only the fields whose bits are set follow.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace DrabeRelCode.Extensions
{
	internal sealed partial class wcrijm
	{
		/// <summary>
		/// Stream contents captured before the signature is appended; drmxcu replaces it on each
		/// non-empty call.
		/// </summary>
		private byte[] dataBytes;
		/// <summary>
		/// Final output of drmxcu: prefix (if any) followed by the encoded records and signature.
		/// </summary>
		private byte[] encodedBytes;
		/// <summary>
		/// Left null by the constructor; GetSignature then appends an empty array in its place.
		/// </summary>
		private byte[] signatureBytes;
		/// <summary>
		/// Starts as an empty array, which tells drmxcu to add no prefix.
		/// </summary>
		private byte[] prefixBytes;
		private wcrigr source;

		public wcrijm()
		{
			this.dataBytes = new byte[0];
			this.encodedBytes = new byte[0];
			this.slvdsa = new byte[0];
		}

		public byte[] slvdrx
		{
			get
			{
				return this.dataBytes;
			}
		}

		public byte[] slvdry
		{
			get
			{
				return this.encodedBytes;
			}
		}

		public byte[] slvdrz
		{
			get
			{
				return this.signatureBytes;
			}
			set
			{
				this.signatureBytes = value;
			}
		}

		public byte[] slvdsa
		{
			get
			{
				return this.prefixBytes;
			}
			set
			{
				this.prefixBytes = value;
			}
		}

		public wcrigr slvdsb
		{
			get
			{
				return this.source;
			}
			set
			{
				this.source = value;
			}
		}

		/// <summary>
		/// An empty list returns at once and leaves both output arrays as they were. A compact
		/// record stops the loop, so later records are not written and no zero tag is added;
		/// otherwise a 4-bit zero tag follows the last full record. dataBytes is read before the
		/// signature is written, so it holds only the record bits.
		/// </summary>
		internal void drmxcu(IList<wcrilh> records)
		{
			if (records.Count == 0)
			{
				return;
			}
			MemoryStream memoryStream = new MemoryStream();
			using (wcrima writer = new wcrima(memoryStream))
			{
				bool compact = false;
				foreach (wcrilh record in records)
				{
					compact = WriteRecord(writer, record);
					if (compact)
					{
						break;
					}
				}
				if (!compact)
				{
					writer.lkqelm(0, 4);
				}
				writer.lkqelk();
				this.dataBytes = memoryStream.ToArray();
				byte[] signature = GetSignature();
				writer.lkqelu(signature);
			}
			byte[] result = memoryStream.ToArray();
			if (slvdsa.Length != 0)
			{
				byte[] combined = new byte[slvdsa.Length + result.Length];
				Array.Copy(slvdsa, combined, slvdsa.Length);
				Array.Copy(result, 0, combined, slvdsa.Length, result.Length);
				// The combined buffer, the prefix and the offset and length of the part after the
				// prefix are passed to wcrikb.xbocox before the result is stored.
				wcrikb.xbocox(combined, slvdsa, slvdsa.Length, result.Length);
				result = combined;
			}
			this.encodedBytes = result;
		}

		/// <summary>
		/// A record qualifies only when every optional part checked here is absent or empty. The
		/// identifier must be null or parse as an int, so an empty string fails. A date must fall
		/// inside the year bounds from wcrmye, and the source must be a wcrifn. The items list may
		/// hold at most one item, and that item must be a wcrijb with none of the four listed
		/// values set.
		/// </summary>
		private bool IsCompact(wcrilh record)
		{
			if (record.uetskb.HasValue)
			{
				return false;
			}
			if (record.uetskd.HasValue)
			{
				return false;
			}
			if (record.uetske != null)
			{
				return false;
			}
			if (record.uetskg != null && record.uetskg.Count > 0)
			{
				return false;
			}
			if (record.uetskh != null && record.uetskh.Count > 0)
			{
				return false;
			}
			if (record.uetskj != null && record.uetskj.Count > 0)
			{
				return false;
			}
			if (record.uetski != null && record.uetski.Count > 0)
			{
				return false;
			}
			if (record.uetskk != null)
			{
				if (record.uetskk.Count > 1)
				{
					return false;
				}
				if (record.uetskk.Count == 1)
				{
					foreach (wcriiw item in record.uetskk)
					{
						wcrijb entry = item as wcrijb;
						if (entry == null)
						{
							return false;
						}
						if (entry.xvhucw.HasValue || entry.xvhucv.HasValue || entry.tudxvx.HasValue || entry.xvhucy.HasValue)
						{
							return false;
						}
					}
				}
			}
			string identifier = record.uetsjz;
			if (identifier != null)
			{
				int number;
				if (!int.TryParse(identifier, out number))
				{
					return false;
				}
			}
			if (record.uetskc.HasValue)
			{
				DateTime date = record.uetskc.Value;
				if (date.Year < wcrmye.sqfrgc(923))
				{
					return false;
				}
				if (date.Year > wcrmye.sqfrgc(922))
				{
					return false;
				}
			}
			return slvdsb is wcrifn;
		}

		/// <summary>
		/// Returns the configured signature, or an empty array when none is set, so lkqelu always
		/// gets a non-null array.
		/// </summary>
		private byte[] GetSignature()
		{
			byte[] signature = slvdrz;
			if (signature != null)
			{
				return signature;
			}
			return new byte[0];
		}

		/// <summary>
		/// Returns true when the record went to drmxcy, which tells drmxcu to stop the loop.
		/// </summary>
		private bool WriteRecord(wcrima writer, wcrilh record)
		{
			bool compact = IsCompact(record);
			if (compact)
			{
				drmxcy(writer, record);
				return compact;
			}
			WriteFullRecord(writer, record);
			return compact;
		}

		/// <summary>
		/// Sections are written in this fixed order, and each one leads with its own tag, so a
		/// reader can tell them apart. Sections with no content write nothing.
		/// </summary>
		private void WriteFullRecord(wcrima writer, wcrilh record)
		{
			if (HasExtraDate(record))
			{
				WriteExtendedHeader(writer, record);
			}
			else
			{
				WriteHeader(writer, record);
			}
			WriteOwner(writer, record);
			WriteContact(writer, record);
			WriteEntries(writer, record);
			WriteTags(writer, record);
			WriteAttachments(writer, record);
			WriteTexts(writer, record);
			WriteItems(writer, record);
			WriteSource(writer, record);
		}

		private bool HasExtraDate(wcrilh record)
		{
			return record.uetskd.HasValue;
		}

		/// <summary>
		/// Runs once per full record, so the current source is repeated after each one. The tag and
		/// the source's yhdqcu string are always written. A serialized body follows only when the
		/// source is a wcrili.
		/// </summary>
		private void WriteSource(wcrima writer, wcrilh record)
		{
			wcrigr current = slvdsb;
			if (current == null)
			{
				return;
			}
			writer.lkqelm(wcrmye.sqfrgc(51), 4);
			writer.lkqels(current.yhdqcu);
			wcrili serializable = current as wcrili;
			if (serializable == null)
			{
				return;
			}
			MemoryStream memoryStream = new MemoryStream();
			using (BinaryWriter binaryWriter = new BinaryWriter(memoryStream))
			{
				serializable.qqrfjl(binaryWriter);
			}
			writer.lkqelk();
			writer.lkqelu(memoryStream.ToArray());
		}

		private void WriteItems(wcrima writer, wcrilh record)
		{
			if (record.uetskk == null)
			{
				return;
			}
			foreach (wcriiw item in record.uetskk)
			{
				WriteItem(writer, item);
			}
		}

		/// <summary>
		/// The first type that matches picks the encoding. Each known type writes tag 8, a 3-bit
		/// subtype (wcriiy 1, wcriiz 2, wcrija 3, wcrijb 4, wcrijc 5 or 6), then its flag word. An
		/// item whose flags are all zero writes nothing at all. Any other type writes its name and
		/// a length-prefixed payload from qqrfjl. When that payload is empty, only the length 0 is
		/// written.
		/// </summary>
		private void WriteItem(wcrima writer, wcriiw item)
		{
			wcrijb numbers = item as wcrijb;
			if (numbers != null)
			{
				int flags = PackFlags(HasStamp(numbers), numbers.xvhucu.HasValue, numbers.xvhucw.HasValue, numbers.xvhucv.HasValue, numbers.xvhucy.HasValue, !string.IsNullOrEmpty(numbers.xvhucz));
				if (flags == 0)
				{
					return;
				}
				writer.lkqelm(8, 4);
				writer.lkqelm(4, 3);
				writer.lkqelm(flags, 6);
				if ((flags & 1) != 0)
				{
					WriteStamp(writer, numbers);
				}
				if ((flags & 2) != 0)
				{
					writer.lkqelt((uint)numbers.xvhucu.Value);
				}
				if ((flags & 4) != 0)
				{
					writer.lkqelt((uint)numbers.xvhucw.Value);
				}
				if ((flags & 8) != 0)
				{
					writer.lkqelt((uint)numbers.xvhucv.Value);
				}
				if ((flags & 16) != 0)
				{
					writer.lkqelr(numbers.xvhucy.Value.Ticks);
				}
				if ((flags & 32) != 0)
				{
					writer.lkqels(numbers.xvhucz);
				}
				return;
			}
			wcrija binary = item as wcrija;
			if (binary != null)
			{
				int flags = PackFlags(HasStamp(binary), !string.IsNullOrEmpty(binary.obgqml), !wcrikb.xbocoz(binary.obgqmm));
				if (flags == 0)
				{
					return;
				}
				writer.lkqelm(8, 4);
				writer.lkqelm(3, 3);
				writer.lkqelm(flags, 3);
				if ((flags & 1) != 0)
				{
					WriteStamp(writer, binary);
				}
				if ((flags & 2) != 0)
				{
					writer.lkqels(binary.obgqml);
				}
				if ((flags & 4) != 0)
				{
					writer.lkqelu(binary.obgqmm);
				}
				return;
			}
			wcriiz pair = item as wcriiz;
			if (pair != null)
			{
				int flags = PackFlags(HasStamp(pair), !string.IsNullOrEmpty(pair.jivtej), !string.IsNullOrEmpty(pair.jivtek));
				if (flags == 0)
				{
					return;
				}
				writer.lkqelm(8, 4);
				writer.lkqelm(2, 3);
				writer.lkqelm(flags, 3);
				if ((flags & 1) != 0)
				{
					WriteStamp(writer, pair);
				}
				if ((flags & 2) != 0)
				{
					writer.lkqels(pair.jivtej);
				}
				if ((flags & 4) != 0)
				{
					writer.lkqels(pair.jivtek);
				}
				return;
			}
			wcrijc choice = item as wcrijc;
			if (choice != null)
			{
				string value = choice.yicptm;
				bool hasText = !string.IsNullOrEmpty(choice.yicptn);
				int flags = PackFlags(HasStamp(choice), !string.IsNullOrEmpty(value), choice.yicpto.HasValue, hasText);
				if (flags == 0)
				{
					return;
				}
				writer.lkqelm(8, 4);
				// Subtype 6 marks the presence of the text field and widens the flag word to 4
				// bits. Subtype 5 keeps it at 3 bits, so a reader can tell from the subtype how
				// many flag bits follow.
				writer.lkqelm(hasText ? 6 : 5, 3);
				writer.lkqelm(flags, hasText ? 4 : 3);
				if ((flags & 1) != 0)
				{
					WriteStamp(writer, choice);
				}
				if ((flags & 2) != 0)
				{
					// The choice value itself is not stored. Only a boolean is written, saying
					// whether it matches, ignoring case, the string returned by wcriuv.qibeqg.
					writer.lkqell(string.Equals(wcriuv.qibeqg(wcrmyh.sqfrgm("əɸɮɴɺɳɉɴɰɸ", 59210), wcrmye.sqfrgc(924)), value, StringComparison.OrdinalIgnoreCase));
				}
				if ((flags & 4) != 0)
				{
					writer.lkqell(choice.yicpto.Value);
				}
				if ((flags & 8) != 0)
				{
					writer.lkqels(choice.yicptn);
				}
				return;
			}
			wcriiy texts = item as wcriiy;
			if (texts != null)
			{
				int flags = PackFlags(HasStamp(texts), !string.IsNullOrEmpty(texts.tqaeqx), !string.IsNullOrEmpty(texts.tqaeqy));
				if (flags == 0)
				{
					return;
				}
				writer.lkqelm(8, 4);
				writer.lkqelm(1, 3);
				writer.lkqelm(flags, 3);
				if ((flags & 1) != 0)
				{
					WriteStamp(writer, texts);
				}
				if ((flags & 2) != 0)
				{
					writer.lkqels(texts.tqaeqx);
				}
				if ((flags & 4) != 0)
				{
					writer.lkqels(texts.tqaeqy);
				}
				return;
			}
			writer.lkqelm(8, 4);
			writer.lkqelm(wcrmye.sqfrgc(47), 3);
			writer.lkqels(item.Name);
			wcrili serializable = item as wcrili;
			if (serializable == null)
			{
				return;
			}
			MemoryStream memoryStream = new MemoryStream();
			using (BinaryWriter binaryWriter = new BinaryWriter(memoryStream))
			{
				serializable.qqrfjl(binaryWriter);
			}
			byte[] data = memoryStream.ToArray();
			// The length is written even when it is zero, so a reader can skip the payload without
			// knowing the item type.
			writer.lkqelq(data.Length);
			if (data.Length != 0)
			{
				writer.lkqelk();
				writer.lkqelo(data);
			}
		}

		/// <summary>
		/// Each attachment writes its name and a 5-bit flag word even when every flag is clear, so
		/// an attachment is never dropped. The date goes through lkqelw, and the two byte arrays
		/// are flagged only when they are non-empty.
		/// </summary>
		private static void WriteAttachments(wcrima writer, wcrilh record)
		{
			if (record.uetski == null)
			{
				return;
			}
			foreach (wcrilb entry in record.uetski)
			{
				int flags = PackFlags(!string.IsNullOrEmpty(entry.tudxvw), entry.tudxvx.HasValue, !string.IsNullOrEmpty(entry.tudxvy), entry.tudxwa != null && entry.tudxwa.Length > 0, entry.tudxvz != null && entry.tudxvz.Length > 0);
				writer.lkqelm(wcrmye.sqfrgc(47), 4);
				writer.lkqels(entry.Name);
				writer.lkqelm(flags, 5);
				if ((flags & 1) != 0)
				{
					writer.lkqels(entry.tudxvw);
				}
				if ((flags & 2) != 0)
				{
					writer.lkqelw(entry.tudxvx.Value);
				}
				if ((flags & 4) != 0)
				{
					writer.lkqels(entry.tudxvy);
				}
				if ((flags & 8) != 0)
				{
					writer.lkqelu(entry.tudxwa);
				}
				if ((flags & 16) != 0)
				{
					writer.lkqelu(entry.tudxvz);
				}
			}
		}

		/// <summary>
		/// Tag 6 and a 2-bit flag word are followed by the optional text and name. The UTF-8 body
		/// is always written, and gisugk must not be null because Encoding.UTF8.GetBytes throws on
		/// null.
		/// </summary>
		private static void WriteTexts(wcrima writer, wcrilh record)
		{
			if (record.uetskj == null)
			{
				return;
			}
			foreach (wcrilc entry in record.uetskj)
			{
				int flags = PackFlags(!string.IsNullOrEmpty(entry.tudxvw), !string.IsNullOrEmpty(entry.Name));
				writer.lkqelm(6, 4);
				writer.lkqelm(flags, 2);
				if ((flags & 1) != 0)
				{
					writer.lkqels(entry.tudxvw);
				}
				if ((flags & 2) != 0)
				{
					writer.lkqels(entry.Name);
				}
				byte[] content = Encoding.UTF8.GetBytes(entry.gisugk);
				writer.lkqelu(content);
			}
		}

		/// <summary>
		/// Each tag string is its own section under tag 5, so empty strings are written too.
		/// </summary>
		private static void WriteTags(wcrima writer, wcrilh record)
		{
			if (record.uetskh == null)
			{
				return;
			}
			foreach (string tag in record.uetskh)
			{
				writer.lkqelm(5, 4);
				writer.lkqels(tag);
			}
		}

		/// <summary>
		/// Each stored string is parsed by wcrilq.qimrlk. Its tvrtvd part is always written, and
		/// its other three parts only when they are non-empty.
		/// </summary>
		private static void WriteEntries(wcrima writer, wcrilh record)
		{
			if (record.uetskg == null)
			{
				return;
			}
			foreach (string text in record.uetskg)
			{
				wcrilq entry = wcrilq.qimrlk(text);
				int flags = PackFlags(!string.IsNullOrEmpty(entry.tvrtvf), !string.IsNullOrEmpty(entry.tvrtve), !string.IsNullOrEmpty(entry.tvrtvg));
				writer.lkqelm(wcrmye.sqfrgc(54), 4);
				writer.lkqels(entry.tvrtvd);
				writer.lkqelm(flags, 3);
				if ((flags & 1) != 0)
				{
					writer.lkqels(entry.tvrtvf);
				}
				if ((flags & 2) != 0)
				{
					writer.lkqels(entry.tvrtve);
				}
				if ((flags & 4) != 0)
				{
					writer.lkqels(entry.tvrtvg);
				}
			}
		}

		/// <summary>
		/// Null contacts and contacts with no non-empty fields write nothing. Otherwise tag 4 and a
		/// 6-bit flag word are followed by each present string, in bit order.
		/// </summary>
		private static void WriteContact(wcrima writer, wcrilh record)
		{
			wcriln contact = record.uetskf;
			if (contact == null)
			{
				return;
			}
			int flags = PackFlags(!string.IsNullOrEmpty(contact.nsqdxg), !string.IsNullOrEmpty(contact.Name), !string.IsNullOrEmpty(contact.nsqdxh), !string.IsNullOrEmpty(contact.nsqdxi), !string.IsNullOrEmpty(contact.nsqdxj), !string.IsNullOrEmpty(contact.nsqdxk));
			if (flags == 0)
			{
				return;
			}
			writer.lkqelm(4, 4);
			writer.lkqelm(flags, 6);
			if ((flags & 1) != 0)
			{
				writer.lkqels(contact.nsqdxg);
			}
			if ((flags & 2) != 0)
			{
				writer.lkqels(contact.Name);
			}
			if ((flags & 4) != 0)
			{
				writer.lkqels(contact.nsqdxh);
			}
			if ((flags & 8) != 0)
			{
				writer.lkqels(contact.nsqdxi);
			}
			if ((flags & 16) != 0)
			{
				writer.lkqels(contact.nsqdxj);
			}
			if ((flags & 32) != 0)
			{
				writer.lkqels(contact.nsqdxk);
			}
		}

		/// <summary>
		/// Picks between two tag layouts; see IsExtendedOwner for the rule.
		/// </summary>
		private static void WriteOwner(wcrima writer, wcrilh record)
		{
			wcrilj owner = record.uetske;
			if (owner == null)
			{
				return;
			}
			if (IsExtendedOwner(owner))
			{
				WriteOwnerExtended(writer, owner);
				return;
			}
			WriteOwnerBasic(writer, owner);
		}

		/// <summary>
		/// Used when the record has no uetskd value. If the identifier, both dates and uetska are
		/// all missing, the whole header is skipped.
		/// </summary>
		private static void WriteHeader(wcrima writer, wcrilh record)
		{
			int flags = PackFlags(!string.IsNullOrEmpty(record.uetsjz), record.uetskb.HasValue, record.uetskc.HasValue, !string.IsNullOrEmpty(record.uetska));
			if (flags == 0)
			{
				return;
			}
			writer.lkqelm(1, 4);
			writer.lkqelm(flags, 4);
			if ((flags & 1) != 0)
			{
				writer.lkqels(record.uetsjz);
			}
			if ((flags & 2) != 0)
			{
				writer.lkqelw(record.uetskb.Value);
			}
			if ((flags & 4) != 0)
			{
				writer.lkqelw(record.uetskc.Value);
			}
			if ((flags & 8) != 0)
			{
				writer.lkqels(record.uetska);
			}
		}

		/// <summary>
		/// Writes the same four fields as WriteHeader plus uetskd at bit 16. The flag word is
		/// written 8 bits wide even though only 5 bits are used.
		/// </summary>
		private static void WriteExtendedHeader(wcrima writer, wcrilh record)
		{
			int flags = PackFlags(!string.IsNullOrEmpty(record.uetsjz), record.uetskb.HasValue, record.uetskc.HasValue, !string.IsNullOrEmpty(record.uetska), record.uetskd.HasValue);
			if (flags == 0)
			{
				return;
			}
			writer.lkqelm(wcrmye.sqfrgc(92), 4);
			writer.lkqelm(flags, 8);
			if ((flags & 1) != 0)
			{
				writer.lkqels(record.uetsjz);
			}
			if ((flags & 2) != 0)
			{
				writer.lkqelw(record.uetskb.Value);
			}
			if ((flags & 4) != 0)
			{
				writer.lkqelw(record.uetskc.Value);
			}
			if ((flags & 8) != 0)
			{
				writer.lkqels(record.uetska);
			}
			if ((flags & 16) != 0)
			{
				writer.lkqelw(record.uetskd.Value);
			}
		}

		/// <summary>
		/// An owner counts as extended when ldqyot is non-empty or ldqyov holds at least one byte.
		/// Either way, the basic layout has no room for it.
		/// </summary>
		private static bool IsExtendedOwner(wcrilj owner)
		{
			if (!string.IsNullOrEmpty(owner.ldqyot))
			{
				return true;
			}
			if (owner.ldqyov != null)
			{
				return owner.ldqyov.Length > 0;
			}
			return false;
		}

		/// <summary>
		/// Writes tag 3 and a 4-bit flag word with the four string fields. An owner with all four
		/// empty writes nothing.
		/// </summary>
		private static void WriteOwnerBasic(wcrima writer, wcrilj owner)
		{
			int flags = PackFlags(!string.IsNullOrEmpty(owner.ldqyor), !string.IsNullOrEmpty(owner.Name), !string.IsNullOrEmpty(owner.ldqyou), !string.IsNullOrEmpty(owner.ldqyos));
			if (flags == 0)
			{
				return;
			}
			writer.lkqelm(3, 4);
			writer.lkqelm(flags, 4);
			if ((flags & 1) != 0)
			{
				writer.lkqels(owner.ldqyor);
			}
			if ((flags & 2) != 0)
			{
				writer.lkqels(owner.Name);
			}
			if ((flags & 4) != 0)
			{
				writer.lkqels(owner.ldqyou);
			}
			if ((flags & 8) != 0)
			{
				writer.lkqels(owner.ldqyos);
			}
		}

		/// <summary>
		/// Adds ldqyot (bit 16) and the ldqyov bytes (bit 32) to the basic layout, with a 6-bit
		/// flag word under its own tag.
		/// </summary>
		private static void WriteOwnerExtended(wcrima writer, wcrilj owner)
		{
			int flags = PackFlags(!string.IsNullOrEmpty(owner.ldqyor), !string.IsNullOrEmpty(owner.Name), !string.IsNullOrEmpty(owner.ldqyou), !string.IsNullOrEmpty(owner.ldqyos), !string.IsNullOrEmpty(owner.ldqyot), owner.ldqyov != null && owner.ldqyov.Length > 0);
			if (flags == 0)
			{
				return;
			}
			writer.lkqelm(wcrmye.sqfrgc(15), 4);
			writer.lkqelm(flags, 6);
			if ((flags & 1) != 0)
			{
				writer.lkqels(owner.ldqyor);
			}
			if ((flags & 2) != 0)
			{
				writer.lkqels(owner.Name);
			}
			if ((flags & 4) != 0)
			{
				writer.lkqels(owner.ldqyou);
			}
			if ((flags & 8) != 0)
			{
				writer.lkqels(owner.ldqyos);
			}
			if ((flags & 16) != 0)
			{
				writer.lkqels(owner.ldqyot);
			}
			if ((flags & 32) != 0)
			{
				writer.lkqelu(owner.ldqyov);
			}
		}

		/// <summary>
		/// True when either the tudxvw string or the tudxvx date is present. Callers use this as
		/// bit 1 of the item's flags, so WriteStamp only runs when at least one is present.
		/// </summary>
		private bool HasStamp(wcriiw item)
		{
			if (!string.IsNullOrEmpty(item.tudxvw))
			{
				return true;
			}
			return item.tudxvx.HasValue;
		}

		private void WriteStamp(wcrima writer, wcriiw item)
		{
			// Bit 2 is always clear, so the date uses bit 4, not bit 2. Example: with both
			// present, PackFlags(true, false, true) gives 5.
			int flags = PackFlags(!string.IsNullOrEmpty(item.tudxvw), false, item.tudxvx.HasValue);
			writer.lkqelm(flags, 3);
			if ((flags & 1) != 0)
			{
				writer.lkqels(item.tudxvw);
			}
			if ((flags & 4) != 0)
			{
				writer.lkqelw(item.tudxvx.Value);
			}
		}

		/// <summary>
		/// Argument i becomes bit i: the loop starts at the last argument and shifts left each
		/// time. Example: (true, false, true) gives 1, then 2, then 5. Callers pass the flag count
		/// as the width to lkqelm, except the extended header, which uses 8 bits for 5 flags.
		/// </summary>
		private static int PackFlags(params bool[] flags)
		{
			int result = 0;
			for (int i = flags.Length - 1; i >= 0; i--)
			{
				result <<= 1;
				result |= flags[i] ? 1 : 0;
			}
			return result;
		}
	}
}
