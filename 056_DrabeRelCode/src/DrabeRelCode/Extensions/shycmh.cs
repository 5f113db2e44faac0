/*
 * Parses a text blob into a list of entry objects, a signer, signature bytes and the byte range
 * the signature covers. nmcued filters the text and picks a text-to-bytes encoding, either the one
 * given or one detected on the first parse. It decodes the text to bytes and, past a size
 * threshold, hands everything after a leading header to a routine keyed by the header bytes. It
 * then reads a stream of typed records, sending each type to a reader method that fills the
 * current shycmd entry, with three types starting a new entry. After the records come the signer
 * check and the signature; the header length (ufpydn) must be set before parsing.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Text;
namespace DrabeRelCode.Extensions
{
	internal sealed class shycmh : shycjd
	{
		/// <summary>
		/// Optional: when null, features and components are constructed directly and FindSigner
		/// returns null.
		/// </summary>
		private shycjl factory;
		/// <summary>
		/// Either passed to the constructor or chosen by NormalizeText on the first parse; once
		/// set, every later parse reuses it.
		/// </summary>
		private shycnt encoding;
		private shycjn signer;
		/// <summary>
		/// Replaced as a whole on each successful parse, so a failed parse leaves the previous list
		/// visible through ufpydo.
		/// </summary>
		private List<shycod> entries;
		/// <summary>
		/// Bytes from the end of the header up to where the signature starts, copied from data
		/// after the header-keyed step has run.
		/// </summary>
		private byte[] signedData;
		private byte[] signature;
		/// <summary>
		/// Count of leading bytes treated as header: skipped by the reader, used as a key above a
		/// threshold, and subtracted from the signature position.
		/// </summary>
		private int headerLength;
		public shycjn ufpydi {
			get {
				return signer;
			}
		}
		public byte[] ufpydj {
			get {
				return signature;
			}
		}
		public byte[] ufpydk {
			get {
				return signedData;
			}
		}
		public byte[] ufpydl {
			get {
				return signature;
			}
		}
		/// <summary>
		/// Null and non-null signatures take different branches of the condition; the non-null path
		/// can end in comparing signature.Length with a value from shyhmb.dpdmfl.
		/// </summary>
		public bool ufpydm {
			get {
				int a;
				if (signature != null)
				{
					a = 0;
				}
				else
				{
					a = 1;
				}
				if (((a != 0 ? shyhmb.dpdmfl(2) : shyhmb.dpdmfl(3)) == 0 ? 0 : 1) == 0)
				{
					return (uint)signature.Length > (uint)shyhmb.dpdmfl(3);
				}
				return shyhmb.dpdmfl(3) != 0;
			}
		}
		public int ufpydn {
			get {
				return headerLength;
			}
			set {
				headerLength = value;
			}
		}
		public System.Collections.Generic.IList<shycod> ufpydo {
			get {
				return entries;
			}
		}
		/// <summary>
		/// Explicit interface member exposing the same list as ufpydo.
		/// </summary>
		System.Collections.Generic.IEnumerable<shycod> shycjd.ufpydp {
			get {
				return ufpydo;
			}
		}
		public shycmh(shycjl factory) : this(factory, null)
		{
		}
		public shycmh(shycjl factory, shycnt encoding)
		{
			// The default header length comes from shycmd.ivbkbm; callers change it through ufpydn
			// before calling nmcued.
			ufpydn = shycmd.ivbkbm;
			this.factory = factory;
			entries = new List<shycod>();
			this.encoding = encoding;
		}
		public void nmcued(string text)
		{
			if (text == null)
			{
				throw new ArgumentNullException(shycxr.jhdhry(shyhme.dpdmfv("", 59526), shyhmb.dpdmfl(1081)));
			}
			// Results go into a fresh list that is assigned only after Parse returns, so an
			// exception mid-way never leaves entries half-filled.
			List<shycod> parsed = new List<shycod>();
			try
			{
				Parse(parsed, text);
				entries = parsed;
			}
			catch (Exception ex)
			{
				// shyche exceptions pass through unchanged; any other exception is wrapped by
				// shycnw.nxtqsp.ptrbyg before rethrowing.
				if (ex is shyche)
				{
					throw;
				}
				throw shycnw.nxtqsp.ptrbyg(ex);
			}
		}
		private void Parse(List<shycod> target, string text)
		{
			// Order matters: NormalizeText also sets encoding, which ReadEntries needs for
			// decoding.
			string normalized = NormalizeText(text);
			ReadEntries(target, normalized);
		}
		private string NormalizeText(string text)
		{
			// Collects characters from text, dropping the character given by shyhmb.dpdmfl(37) and
			// every control character.
			StringBuilder builder = new StringBuilder();
			for (int i = shyhmb.dpdmfl(3); i < text.Length; i += shyhmb.dpdmfl(2))
			{
				char ch = text[i];
				if (ch == shyhmb.dpdmfl(37))
				{
					continue;
				}
				if (!char.IsControl(ch))
				{
					builder.Append(ch);
				}
			}
			string filtered = builder.ToString();
			// Detection tests the filtered text with shycnr.wrjiks first, then the raw text with
			// shycnq.qmnujg; if neither accepts, the parse fails with shyche.
			if (encoding == null)
			{
				if (shycnr.wrjiks(filtered))
				{
					encoding = new shycnr();
				}
				else if (shycnq.qmnujg(text))
				{
					encoding = new shycnq();
				}
				else
				{
					throw new shyche((shycoi)shyhmb.dpdmfl(20));
				}
			}
			// If the chosen encoding accepts the dropped character through wrjiky, the original
			// text is returned unfiltered, so that character and any control characters reach the
			// decoder.
			if (encoding.wrjiky((char)shyhmb.dpdmfl(37)))
			{
				return text;
			}
			return filtered;
		}
		private void ReadEntries(IList<shycod> target, string text)
		{
			byte[] data = encoding.wrjikw(text);
			// The decoded bytes must be strictly longer than the header; with a header length of
			// 16, 16 bytes throw and 17 bytes pass.
			if (data.Length <= ufpydn)
			{
				throw new shyche((shycoi)shyhmb.dpdmfl(20));
			}
			// Above the threshold, a copy of the header bytes is the key, and shycmx.kmynpq gets
			// data with the offset and count of everything after the header; records are read from
			// data only after this call.
			if (ufpydn > shyhmb.dpdmfl(3))
			{
				byte[] key = new byte[ufpydn];
				Array.Copy(data, key, ufpydn);
				shycmx.kmynpq(data, key, ufpydn, data.Length - ufpydn);
			}
			using (shycov reader = new shycov(new MemoryStream(data)))
			{
				// Consumes the header so that the first record type is read right after it.
				reader.sawwrc(ufpydn);
				// This entry starts with pending true, so it is added to target after the first
				// record even when that record is not a header type.
				shycmd entry = new shycmd(text);
				bool pending = true;
				// A type code of zero ends the loop.
				int recordType = (int)reader.sawwra(shyhmb.dpdmfl(10));
				while (recordType != 0)
				{
					bool finished = false;
					switch (recordType - shyhmb.dpdmfl(2))
					{
					// Cases 0, 8 and 13 replace entry and set pending; every other case adds its
					// data to whatever entry is current.
					case 0:
						entry = new shycmd(text);
						pending = true;
						ReadHeader(entry, reader);
						break;
					case 1:
						ReadContact(entry, reader);
						break;
					case 2:
						ReadProduct(entry, reader);
						break;
					case 3:
						ReadOwner(entry, reader);
						break;
					case 4:
						ReadTag(entry, reader);
						break;
					case 5:
						ReadFeature(entry, reader);
						break;
					case 6:
						ReadComponent(entry, reader);
						break;
					case 7:
						ReadConstraint(entry, reader);
						break;
					case 8:
						entry = new shycmd(text);
						pending = true;
						ReadCompactHeader(entry, reader);
						// The compact header ends record reading: the loop breaks after adding the
						// entry, without reading another type code.
						finished = true;
						break;
					case 9:
						ReadExtendedProduct(entry, reader);
						break;
					case 10:
						ReadAlternateConstraint(entry, reader);
						break;
					case 11:
						ReadFlaggedContact(entry, reader);
						break;
					case 12:
						ReadSigner(entry, reader);
						break;
					case 13:
						entry = new shycmd(text);
						pending = true;
						ReadExtendedHeader(entry, reader);
						break;
					// An unknown record code aborts the whole parse with shyche.
					default:
						throw new shyche((shycoi)shyhmb.dpdmfl(20));
					}
					// Each entry is added once, when created; later records change the same
					// object, so the stored element sees those changes.
					if (pending)
					{
						target.Add(entry);
						pending = false;
					}
					if (finished)
					{
						break;
					}
					recordType = (int)reader.sawwra(shyhmb.dpdmfl(10));
				}
				// ReadSignature returns the stream position where the signature starts; minus the
				// header length that gives the signed length, e.g. header 16 and position 200 give
				// 184 bytes copied from data[16] onward.
				int dataLength = ReadSignature(entry, reader) - ufpydn;
				signedData = new byte[dataLength];
				Array.Copy(data, ufpydn, signedData, shyhmb.dpdmfl(3), dataLength);
			}
		}
		private void ReadHeader(shycmd entry, shycov reader)
		{
			// Each flag bit enables one field, and fields appear in the stream in the order tested
			// here; reordering the checks would misread every later byte.
			int flags = (int)reader.sawwra(shyhmb.dpdmfl(10));
			if (HasFlag(flags, shyhmb.dpdmfl(3)))
			{
				entry.tmsvqb = reader.sawwrg();
			}
			if (HasFlag(flags, shyhmb.dpdmfl(2)))
			{
				entry.tmsvqd = reader.sawwri();
			}
			if (HasFlag(flags, shyhmb.dpdmfl(9)))
			{
				entry.tmsvqe = reader.sawwri();
			}
			if (HasFlag(flags, shyhmb.dpdmfl(20)))
			{
				entry.tmsvqc = reader.sawwrg();
			}
		}
		private void ReadExtendedHeader(shycmd entry, shycov reader)
		{
			// Same layout as ReadHeader, but with a wider flags value and one more field, tmsvqf,
			// at the end.
			int flags = (int)reader.sawwra(shyhmb.dpdmfl(4));
			if (HasFlag(flags, shyhmb.dpdmfl(3)))
			{
				entry.tmsvqb = reader.sawwrg();
			}
			if (HasFlag(flags, shyhmb.dpdmfl(2)))
			{
				entry.tmsvqd = reader.sawwri();
			}
			if (HasFlag(flags, shyhmb.dpdmfl(9)))
			{
				entry.tmsvqe = reader.sawwri();
			}
			if (HasFlag(flags, shyhmb.dpdmfl(20)))
			{
				entry.tmsvqc = reader.sawwrg();
			}
			if (HasFlag(flags, shyhmb.dpdmfl(10)))
			{
				entry.tmsvqf = reader.sawwri();
			}
		}
		private void ReadCompactHeader(shycmd entry, shycov reader)
		{
			int flags = (int)reader.sawwra(shyhmb.dpdmfl(10));
			if (HasFlag(flags, shyhmb.dpdmfl(3)))
			{
				// tmsvqb comes from a numeric read turned into text and tmsvqe from sawwrh, unlike
				// the string reads in ReadHeader.
				entry.tmsvqb = reader.sawwrj().ToString();
			}
			if (HasFlag(flags, shyhmb.dpdmfl(2)))
			{
				entry.tmsvqe = reader.sawwrh();
			}
			// A usage constraint is built every time but added to tmsvqm only when its flag is
			// set.
			shyclx usage = new shyclx();
			bool hasUsage = HasFlag(flags, shyhmb.dpdmfl(9));
			if (hasUsage)
			{
				usage.vmusdg = (int)reader.sawwrj();
			}
			if (hasUsage)
			{
				entry.tmsvqm.Add(usage);
			}
			if (HasFlag(flags, shyhmb.dpdmfl(20)))
			{
				entry.tmsvqc = reader.sawwrg();
			}
		}
		private void ReadContact(shycmd entry, shycov reader)
		{
			string first = reader.sawwrg();
			string second = reader.sawwrg();
			// Four strings are read in fixed order, two constructor arguments then igigav and
			// igigax; the combined text is kept only when non-empty.
			string contact = new shycom(first, second) {
				igigav = reader.sawwrg(),
				igigax = reader.sawwrg()
			}.ToString();
			if (!string.IsNullOrEmpty(contact))
			{
				entry.tmsvqi.Add(contact);
			}
		}
		private void ReadFlaggedContact(shycmd entry, shycov reader)
		{
			int flags = (int)reader.sawwra(shyhmb.dpdmfl(20));
			// The first string is always present; the other three depend on flag bits.
			shycom contact = new shycom(reader.sawwrg());
			if (HasFlag(flags, shyhmb.dpdmfl(3)))
			{
				contact.igigaw = reader.sawwrg();
			}
			if (HasFlag(flags, shyhmb.dpdmfl(2)))
			{
				contact.igigav = reader.sawwrg();
			}
			if (HasFlag(flags, shyhmb.dpdmfl(9)))
			{
				contact.igigax = reader.sawwrg();
			}
			string text = contact.ToString();
			if (!string.IsNullOrEmpty(text))
			{
				entry.tmsvqi.Add(text);
			}
		}
		private void ReadProduct(shycmd entry, shycov reader)
		{
			int flags = (int)reader.sawwra(shyhmb.dpdmfl(10));
			shycof product = new shycof();
			if (HasFlag(flags, shyhmb.dpdmfl(3)))
			{
				product.ufpidl = reader.sawwrg();
			}
			if (HasFlag(flags, shyhmb.dpdmfl(2)))
			{
				product.Name = reader.sawwrg();
			}
			if (HasFlag(flags, shyhmb.dpdmfl(9)))
			{
				product.ufpido = reader.sawwrg();
			}
			if (HasFlag(flags, shyhmb.dpdmfl(20)))
			{
				product.ufpidm = reader.sawwrg();
			}
			// Assigns rather than appends, so a later product record for the same entry replaces
			// this one.
			entry.tmsvqg = product;
		}
		private void ReadExtendedProduct(shycmd entry, shycov reader)
		{
			int flags = (int)reader.sawwra(shyhmb.dpdmfl(73));
			shycof product = new shycof();
			if (HasFlag(flags, shyhmb.dpdmfl(3)))
			{
				product.ufpidl = reader.sawwrg();
			}
			if (HasFlag(flags, shyhmb.dpdmfl(2)))
			{
				product.Name = reader.sawwrg();
			}
			if (HasFlag(flags, shyhmb.dpdmfl(9)))
			{
				product.ufpido = reader.sawwrg();
			}
			if (HasFlag(flags, shyhmb.dpdmfl(20)))
			{
				product.ufpidm = reader.sawwrg();
			}
			if (HasFlag(flags, shyhmb.dpdmfl(10)))
			{
				product.ufpidn = reader.sawwrg();
			}
			if (HasFlag(flags, shyhmb.dpdmfl(29)))
			{
				product.ufpidp = reader.sawwrk();
			}
			entry.tmsvqg = product;
		}
		private void ReadOwner(shycmd entry, shycov reader)
		{
			int flags = (int)reader.sawwra(shyhmb.dpdmfl(73));
			shycoj owner = new shycoj();
			if (HasFlag(flags, shyhmb.dpdmfl(3)))
			{
				owner.ryunrg = reader.sawwrg();
			}
			if (HasFlag(flags, shyhmb.dpdmfl(2)))
			{
				owner.Name = reader.sawwrg();
			}
			if (HasFlag(flags, shyhmb.dpdmfl(9)))
			{
				owner.ryunrh = reader.sawwrg();
			}
			if (HasFlag(flags, shyhmb.dpdmfl(20)))
			{
				owner.ryunri = reader.sawwrg();
			}
			if (HasFlag(flags, shyhmb.dpdmfl(10)))
			{
				owner.ryunrj = reader.sawwrg();
			}
			if (HasFlag(flags, shyhmb.dpdmfl(29)))
			{
				owner.ryunrk = reader.sawwrg();
			}
			// Assigns, so a later owner record for the same entry replaces this one.
			entry.tmsvqh = owner;
		}
		private void ReadTag(shycmd entry, shycov reader)
		{
			string tag = reader.sawwrg();
			if (!string.IsNullOrEmpty(tag))
			{
				entry.tmsvqj.Add(tag);
			}
		}
		private void ReadFeature(shycmd entry, shycov reader)
		{
			int flags = (int)reader.sawwra(shyhmb.dpdmfl(9));
			// id stays null and name stays empty when their flags are absent; the value bytes are
			// always read and decoded as UTF-8.
			string id = null;
			if (HasFlag(flags, shyhmb.dpdmfl(3)))
			{
				id = reader.sawwrg();
			}
			string name = string.Empty;
			if (HasFlag(flags, shyhmb.dpdmfl(2)))
			{
				name = reader.sawwrg();
			}
			byte[] valueBytes = reader.sawwrk();
			string value = Encoding.UTF8.GetString(valueBytes, shyhmb.dpdmfl(3), valueBytes.Length);
			shycny feature;
			// When a factory is present it builds the feature by name; otherwise a shycny is
			// constructed directly.
			if (factory != null)
			{
				feature = factory.uyhbax(name);
			}
			else
			{
				feature = new shycny(name);
			}
			feature.sxgyqq = value;
			feature.wxumyv = id;
			entry.tmsvql.Add(feature);
		}
		private void ReadComponent(shycmd entry, shycov reader)
		{
			int flags = (int)reader.sawwra(shyhmb.dpdmfl(29));
			// The name is read before the optional fields because the factory needs it to create
			// the component.
			string name = reader.sawwrg();
			shycnx component = null;
			if (factory != null)
			{
				component = factory.uyhbaw(name);
			}
			else
			{
				component = new shycnx(name);
			}
			if (HasFlag(flags, shyhmb.dpdmfl(3)))
			{
				component.wxumyv = reader.sawwrg();
			}
			if (HasFlag(flags, shyhmb.dpdmfl(2)))
			{
				component.wxumyw = reader.sawwri();
			}
			if (HasFlag(flags, shyhmb.dpdmfl(9)))
			{
				component.ajnhnu = reader.sawwrg();
			}
			if (HasFlag(flags, shyhmb.dpdmfl(20)))
			{
				component.ajnhnw = reader.sawwrk();
			}
			if (HasFlag(flags, shyhmb.dpdmfl(10)))
			{
				component.ajnhnv = reader.sawwrk();
			}
			entry.tmsvqk.Add(component);
		}
		private void ReadConstraint(shycmd entry, shycov reader)
		{
			shycls constraint = null;
			int kind = (int)reader.sawwra(shyhmb.dpdmfl(20));
			// Maps the kind code to one of seven constraint readers; a kind outside those cases
			// reads nothing more and adds no constraint.
			switch (kind - shyhmb.dpdmfl(2))
			{
			case 0:
				constraint = ReadStringConstraint(reader);
				break;
			case 1:
				constraint = ReadAlternateStringConstraint(reader);
				break;
			case 2:
				constraint = ReadBinaryConstraint(reader);
				break;
			case 3:
				constraint = ReadUsageConstraint(reader);
				break;
			case 4:
				constraint = ReadFlagConstraint(reader);
				break;
			case 5:
				constraint = ReadExtendedFlagConstraint(reader);
				break;
			case 6:
				constraint = ReadCustomConstraint(reader);
				break;
			}
			if (constraint != null)
			{
				entry.tmsvqm.Add(constraint);
			}
		}
		/// <summary>
		/// Same dispatch as ReadConstraint, reached from a different record type.
		/// </summary>
		private void ReadAlternateConstraint(shycmd entry, shycov reader)
		{
			shycls constraint = null;
			int kind = (int)reader.sawwra(shyhmb.dpdmfl(20));
			switch (kind - shyhmb.dpdmfl(2))
			{
			case 0:
				constraint = ReadStringConstraint(reader);
				break;
			case 1:
				constraint = ReadAlternateStringConstraint(reader);
				break;
			case 2:
				constraint = ReadBinaryConstraint(reader);
				break;
			case 3:
				constraint = ReadUsageConstraint(reader);
				break;
			case 4:
				constraint = ReadFlagConstraint(reader);
				break;
			case 5:
				constraint = ReadExtendedFlagConstraint(reader);
				break;
			case 6:
				constraint = ReadCustomConstraint(reader);
				break;
			}
			if (constraint != null)
			{
				entry.tmsvqm.Add(constraint);
			}
		}
		private shycls ReadStringConstraint(shycov reader)
		{
			shyclu constraint = new shyclu();
			int flags = (int)reader.sawwra(shyhmb.dpdmfl(20));
			// Shared base fields come first, only when flagged, followed by the type-specific
			// fields.
			if (HasFlag(flags, shyhmb.dpdmfl(3)))
			{
				ReadConstraintBase(reader, constraint);
			}
			if (HasFlag(flags, shyhmb.dpdmfl(2)))
			{
				constraint.ipclyy = reader.sawwrg();
			}
			if (HasFlag(flags, shyhmb.dpdmfl(9)))
			{
				constraint.ipclyz = reader.sawwrg();
			}
			return constraint;
		}
		private shycls ReadAlternateStringConstraint(shycov reader)
		{
			shyclv constraint = new shyclv();
			int flags = (int)reader.sawwra(shyhmb.dpdmfl(20));
			if (HasFlag(flags, shyhmb.dpdmfl(3)))
			{
				ReadConstraintBase(reader, constraint);
			}
			if (HasFlag(flags, shyhmb.dpdmfl(2)))
			{
				constraint.qprkiv = reader.sawwrg();
			}
			if (HasFlag(flags, shyhmb.dpdmfl(9)))
			{
				constraint.qprkiw = reader.sawwrg();
			}
			return constraint;
		}
		private shycls ReadBinaryConstraint(shycov reader)
		{
			shyclw constraint = new shyclw();
			int flags = (int)reader.sawwra(shyhmb.dpdmfl(20));
			if (HasFlag(flags, shyhmb.dpdmfl(3)))
			{
				ReadConstraintBase(reader, constraint);
			}
			if (HasFlag(flags, shyhmb.dpdmfl(2)))
			{
				constraint.quofbz = reader.sawwrg();
			}
			if (HasFlag(flags, shyhmb.dpdmfl(9)))
			{
				constraint.quofca = reader.sawwrk();
			}
			return constraint;
		}
		private shycls ReadUsageConstraint(shycov reader)
		{
			shyclx constraint = new shyclx();
			int flags = (int)reader.sawwra(shyhmb.dpdmfl(73));
			if (HasFlag(flags, shyhmb.dpdmfl(3)))
			{
				ReadConstraintBase(reader, constraint);
			}
			if (HasFlag(flags, shyhmb.dpdmfl(2)))
			{
				constraint.vmusdg = (int)reader.sawwrj();
			}
			if (HasFlag(flags, shyhmb.dpdmfl(9)))
			{
				constraint.vmusdi = (int)reader.sawwrj();
			}
			if (HasFlag(flags, shyhmb.dpdmfl(20)))
			{
				constraint.vmusdh = (int)reader.sawwrj();
			}
			if (HasFlag(flags, shyhmb.dpdmfl(10)))
			{
				constraint.vmusdk = TimeSpan.FromTicks(reader.sawwre());
			}
			if (HasFlag(flags, shyhmb.dpdmfl(29)))
			{
				constraint.vmusdl = reader.sawwrg();
			}
			return constraint;
		}
		private shycls ReadFlagConstraint(shycov reader)
		{
			shycly constraint = new shycly();
			int flags = (int)reader.sawwra(shyhmb.dpdmfl(20));
			if (HasFlag(flags, shyhmb.dpdmfl(3)))
			{
				ReadConstraintBase(reader, constraint);
			}
			if (HasFlag(flags, shyhmb.dpdmfl(2)))
			{
				// The boolean picks one of two strings from shycxr.jhdhry for xweytc rather than
				// being stored as is.
				constraint.xweytc = reader.sawwqz() ? shycxr.jhdhry(shyhme.dpdmfv("", 61211), shyhmb.dpdmfl(1083)) : shycxr.jhdhry(shyhme.dpdmfv("", 61458), shyhmb.dpdmfl(1082));
			}
			if (HasFlag(flags, shyhmb.dpdmfl(9)))
			{
				constraint.xweyte = reader.sawwqz();
			}
			return constraint;
		}
		private shycls ReadExtendedFlagConstraint(shycov reader)
		{
			shycly constraint = new shycly();
			// Like ReadFlagConstraint, but with a wider flags value and an extra string, xweytd.
			int flags = (int)reader.sawwra(shyhmb.dpdmfl(10));
			if (HasFlag(flags, shyhmb.dpdmfl(3)))
			{
				ReadConstraintBase(reader, constraint);
			}
			if (HasFlag(flags, shyhmb.dpdmfl(2)))
			{
				constraint.xweytc = reader.sawwqz() ? shycxr.jhdhry(shyhme.dpdmfv("", 59980), shyhmb.dpdmfl(1085)) : shycxr.jhdhry(shyhme.dpdmfv("", 58822), shyhmb.dpdmfl(1084));
			}
			if (HasFlag(flags, shyhmb.dpdmfl(9)))
			{
				constraint.xweyte = reader.sawwqz();
			}
			if (HasFlag(flags, shyhmb.dpdmfl(20)))
			{
				constraint.xweytd = reader.sawwrg();
			}
			return constraint;
		}
		private shycls ReadCustomConstraint(shycov reader)
		{
			string name = reader.sawwrg();
			// An empty name is rejected with shyche before the factory is asked.
			if (name.Length == 0)
			{
				throw new shyche((shycoi)shyhmb.dpdmfl(15));
			}
			// Looks the constraint up by name; a null result throws shyche with the name in the
			// message.
			shycls constraint = factory.wtcote(name);
			if (constraint == null)
			{
				throw new shyche(string.Format(shycxr.jhdhry(shyhme.dpdmfv("", 62716), shyhmb.dpdmfl(1086)), name));
			}
			// Only constraints implementing shycoe have a settings block; others return without
			// reading further.
			shycoe settings = constraint as shycoe;
			if (settings == null)
			{
				return constraint;
			}
			reader.sawwqy();
			// The length prefix says how many bytes follow; they go to the constraint's vkilgw
			// through a BinaryReader, and a length at or below the threshold skips this.
			int length = reader.sawwrd();
			if (length > shyhmb.dpdmfl(3))
			{
				using (BinaryReader settingsReader = new BinaryReader(new MemoryStream(reader.sawwrc(length))))
				{
					settings.vkilgw(settingsReader);
				}
			}
			return constraint;
		}
		private void ReadConstraintBase(shycov reader, shycls constraint)
		{
			int flags = (int)reader.sawwra(shyhmb.dpdmfl(20));
			if (HasFlag(flags, shyhmb.dpdmfl(3)))
			{
				constraint.wxumyv = reader.sawwrg();
			}
			if (HasFlag(flags, shyhmb.dpdmfl(2)))
			{
				// This boolean is read and discarded, but it must still be consumed to keep later
				// fields aligned.
				reader.sawwqz();
			}
			if (HasFlag(flags, shyhmb.dpdmfl(9)))
			{
				constraint.wxumyw = reader.sawwri();
			}
		}
		private void ReadSigner(shycmd entry, shycov reader)
		{
			string signerName = reader.sawwrg();
			shycjn current = ufpydi;
			// The existing signer is reused only when its rlkqel matches the name; otherwise the
			// factory is asked, and no match throws NotSupportedException.
			if (current != null && current.rlkqel != signerName)
			{
				current = null;
			}
			if (current == null)
			{
				current = FindSigner(signerName);
			}
			if (current == null)
			{
				throw new NotSupportedException(string.Format(shycxr.jhdhry(shyhme.dpdmfv("", 61290), shyhmb.dpdmfl(1087)), signerName));
			}
			ReadSignerSettings(current, reader);
			// Stored only after its settings load, so a failure while loading keeps the previous
			// signer.
			signer = current;
		}
		private static void ReadSignerSettings(shycjn target, shycov reader)
		{
			shycoe settings = target as shycoe;
			if (settings == null)
			{
				return;
			}
			reader.sawwqy();
			// Settings arrive as one byte array; an empty array leaves the signer's settings
			// untouched.
			byte[] data = reader.sawwrk();
			if (data.Length != 0)
			{
				using (BinaryReader settingsReader = new BinaryReader(new MemoryStream(data)))
				{
					settings.vkilgw(settingsReader);
				}
			}
		}
		private shycjn FindSigner(string name)
		{
			if (factory == null)
			{
				return null;
			}
			return factory.ruucxd(name);
		}
		private int ReadSignature(shycmd entry, shycov reader)
		{
			reader.sawwqy();
			// The position is taken before the signature bytes are read, so it marks the end of
			// the signed region rather than the end of the signature.
			int position = (int)reader.gvqexk.Position;
			signature = reader.sawwrk();
			return position;
		}
		private static bool HasFlag(int flags, int bit)
		{
			// << binds tighter than &, so flags is masked with shyhmb.dpdmfl(2) shifted left by
			// the masked bit index, and the result is compared unsigned against a threshold.
			return (uint)(flags & shyhmb.dpdmfl(2) << (bit & shyhmb.dpdmfl(100))) > (uint)shyhmb.dpdmfl(3);
		}
	}
}
