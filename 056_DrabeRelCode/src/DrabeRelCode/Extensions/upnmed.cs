/*
 * Holds one RSA key pair in a qrvgeu, whose ewvdkt half is a upnmod and whose ewvdku half is a
 * upnmoe, and converts it between RSA objects, base64 strings, byte arrays, files, text written
 * through upnmmf, and XML or binary data reached through the upnmjv methods. The byte loaders and
 * the qrvgeu constructor replace keyPair and then recompute keySize with lcmbft, so the two fields
 * stay in step. Signing runs through a fresh upnmnv with ewvdku, and verification through a fresh
 * upnmnv with ewvdkt. The size-only constructors leave keyPair unset, so a key must be loaded or
 * generated with hwckrq before signing, verifying or exporting.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Xml;

namespace DrabeRelCode.Extensions
{
	internal sealed class upnmed : upnmfe, upnmjv, upnmff, upnmec, upnmfd
	{
		/// <summary>
		/// Pairs the two halves of a key, either of which may be null; the upnmod half can be
		/// derived from a upnmoe, but the upnmod-only constructor cannot supply the other half.
		/// </summary>
		internal sealed class qrvgeu
		{
			public upnmod ewvdkt;

			public upnmoe ewvdku;

			public qrvgeu(upnmmx ue)
			{
				// The casts through object throw InvalidCastException if cjbtwt or cjbtwu hold
				// other types.
				ewvdkt = (upnmod)(object)ue.cjbtwt;
				ewvdku = (upnmoe)(object)ue.cjbtwu;
			}

			public qrvgeu(upnmoe uf)
			{
				// Rebuilds the upnmod half from the ijdwrb and mohqll values of uf, so a pair made
				// from a upnmoe alone still has an ewvdkt for verification and public export.
				ewvdkt = new upnmod(upnrho.qvqupb(3) != 0, uf.ijdwrb, uf.mohqll);
				ewvdku = uf;
			}

			public qrvgeu(upnmod ug)
			{
				// Leaves ewvdku null, so only the ewvdkt-based operations have anything to work
				// with.
				ewvdkt = ug;
			}

			/// <summary>
			/// Reads erngep from the ijdwrb value, called modulus here, of ewvdku or ewvdkt as
			/// chosen by their null tests; callers store the result as keySize.
			/// </summary>
			public int lcmbft()
			{
				upnmkt modulus = null;
				if (((ewvdku != null) ? upnrho.qvqupb(3) : upnrho.qvqupb(2)) == 0)
				{
					modulus = ewvdku.ijdwrb;
				}
				else if (((ewvdkt != null) ? upnrho.qvqupb(3) : upnrho.qvqupb(2)) == 0)
				{
					modulus = ewvdkt.ijdwrb;
				}
				return modulus.erngep;
			}
		}

		/// <summary>
		/// Size used by hwckrq; the loaders overwrite it with the size of the key they load, and
		/// hwcksa takes it from RSA.KeySize.
		/// </summary>
		private int keySize;

		private qrvgeu keyPair;

		/// <summary>
		/// Read by WriteToBinary and WriteToXml to decide whether any key bytes are written.
		/// </summary>
		private bool allowExport;

		public bool vqpnfh => upnrho.qvqupb(2) != 0;

		/// <summary>
		/// The setter only validates and stores the value; an existing keyPair is left as it is, so
		/// this value can differ from the current key until hwckrq generates a new one.
		/// </summary>
		public int vqpnfi
		{
			get
			{
				return keySize;
			}
			set
			{
				// Values below the qvqupb(3) bound are rejected with ArgumentOutOfRangeException
				// before keySize changes.
				if (value < upnrho.qvqupb(3))
				{
					throw new System.ArgumentOutOfRangeException(upnmti.vjwmtr(upnrhr.qvqupl("\u0086\u0087㒉ᐔ㒔\u200c㒇ᄸ㒆᐀㒃ᔎ㒀ᤲ㑿㘩㑾Ꭿ㑽ᜥ㑼", 59646), upnrho.qvqupb(401)));
				}
				keySize = value;
			}
		}

		public bool vqpnfg
		{
			get
			{
				return allowExport;
			}
			set
			{
				allowExport = value;
			}
		}

		public bool wukgpc
		{
			get
			{
				// The null test on keyPair decides between returning a qvqupb constant and
				// reporting whether ewvdkt (here) or ewvdku (in wukgpd) is set.
				if (((keyPair != null) ? upnrho.qvqupb(2) : upnrho.qvqupb(3)) == 0)
				{
					return upnrho.qvqupb(3) != 0;
				}
				return keyPair.ewvdkt != null;
			}
		}

		public bool wukgpd
		{
			get
			{
				if (((keyPair != null) ? upnrho.qvqupb(2) : upnrho.qvqupb(3)) == 0)
				{
					return upnrho.qvqupb(3) != 0;
				}
				return keyPair.ewvdku != null;
			}
		}

		public byte[] wukgpe
		{
			get
			{
				// Exports through GetKeyBytes(), which chooses a half by the null test on ewvdku;
				// the setter accepts either kind of key through LoadKey.
				return GetKeyBytes();
			}
			set
			{
				if (((value != null) ? upnrho.qvqupb(2) : upnrho.qvqupb(3)) == 0)
				{
					throw new System.ArgumentNullException(upnmti.vjwmtr(upnrhr.qvqupl("\u0086\u0087㓌㒆你\u200b㓇㘆㓂Ꭼ㓁\u18fa㒼", 61442), upnrho.qvqupb(402)));
				}
				// A failure from either parse attempt in LoadKey is reported as one
				// ArgumentException, and the original exception is not attached as its inner
				// exception.
				try
				{
					LoadKey(value);
				}
				catch (System.Exception)
				{
					throw new System.ArgumentException(upnmti.vjwmtr(upnrhr.qvqupl("\u0086\u0087㓆\u1cba㓅᜛㓄ᰜ㓃ᔜ㓂᨞㓁៌㓀ᵦ㒿㘬㒾ᑡ\u0011㒽﵏", 61370), upnrho.qvqupb(403)));
				}
			}
		}

		public RSA wukgpf
		{
			get
			{
				return hwcksb();
			}
			set
			{
				if (((value != null) ? upnrho.qvqupb(2) : upnrho.qvqupb(3)) == 0)
				{
					throw new System.ArgumentNullException(upnmti.vjwmtr(upnrhr.qvqupl("\u0086\u0087㓗ỉ㓖\u1ad9㓅៙㓄ኙ㓃ӈ㓂ረ㓁໬㓀ý㒿ួ㒾ᘱ㒽ቩ", 60069), upnrho.qvqupb(404)));
				}
				hwcksa(value);
			}
		}

		public static upnmed hwckrn(string td)
		{
			upnmed key = new upnmed();
			key.hwckrz(td);
			return key;
		}

		public static upnmed hwckro(byte[] te)
		{
			if (((te != null) ? upnrho.qvqupb(2) : upnrho.qvqupb(3)) == 0)
			{
				throw new System.ArgumentNullException(upnmti.vjwmtr(upnrhr.qvqupl("\u0086\u0087䆗ԉ䆖Ձ䆅ҙ䆄ԙ䆃ӄ䆂ԥ䆁כ䆀ԋ䅿ќ䅾խ䅽ԟ", 59836), upnrho.qvqupb(405)));
			}
			// upnmim parses te, and its riwskq and riwskr values become the two upnmkt arguments
			// of a new upnmod, so the result holds only ewvdkt.
			upnmim keyStructure = new upnmim(te);
			return new upnmed(new qrvgeu(new upnmod(upnrho.qvqupb(3) != 0, new upnmkt(upnrho.qvqupb(2), keyStructure.riwskq), new upnmkt(upnrho.qvqupb(2), keyStructure.riwskr))));
		}

		public static upnmed hwckrp(byte[] tf, string tg = null)
		{
			if (((tf != null) ? upnrho.qvqupb(2) : upnrho.qvqupb(3)) == 0)
			{
				throw new System.ArgumentNullException(upnmti.vjwmtr(upnrhr.qvqupl("\u0086\u0087䆾`䆿\ueaad䆼`䆽\u208e䆾T䆹𓏉䆺\u0019䆻b䆸𓌰", 60575), upnrho.qvqupb(406)));
			}
			// Parsing of tf, together with the optional string tg, is left to upnmin, and the
			// fclvpu result goes to a constructor; hwcksc does the same for string input.
			return new upnmed(upnmin.fclvpq(tf, tg).fclvpu());
		}

		public upnmed(RSA th)
		{
			hwcksa(th);
		}

		/// <summary>
		/// Works like the RSA constructor, then sets vqpnfg, which controls whether the upnmjv
		/// writers emit key bytes.
		/// </summary>
		public upnmed(RSA ti, bool tj)
		{
			hwcksa(ti);
			vqpnfg = tj;
		}

		/// <summary>
		/// Stores only the size and a vqpnfg default; keyPair stays null until hwckrq or a loader
		/// runs.
		/// </summary>
		public upnmed(int tk)
		{
			if (tk < upnrho.qvqupb(3))
			{
				throw new System.ArgumentOutOfRangeException(upnmti.vjwmtr(upnrhr.qvqupl("\u0086\u0087䉅ﶥ䉆褴䉇ꈴ䉈㙃䉉搕䉊ᥬ䉋㉡䉌㛧䉍҃䉎ꥷ", 62640), upnrho.qvqupb(407)));
			}
			keySize = tk;
			vqpnfg = upnrho.qvqupb(2) != 0;
		}

		/// <summary>
		/// Chains to the size constructor with qvqupb(54) as the size.
		/// </summary>
		public upnmed()
			: this(upnrho.qvqupb(54))
		{
		}

		internal upnmed(qrvgeu tl)
		{
			if (((tl != null) ? upnrho.qvqupb(2) : upnrho.qvqupb(3)) == 0)
			{
				throw new System.ArgumentNullException(upnmti.vjwmtr(upnrhr.qvqupl("\u0086\u0087㶌ᐈ㶍㟮㶎ᔢ㶏㶄㶐Ꮻ㶑➗㶒♾㶓Ƽ㶔됖㶕ጅ", 58572), upnrho.qvqupb(408)));
			}
			keyPair = tl;
			// keySize is taken from the supplied pair, not from a caller value.
			keySize = tl.lcmbft();
		}

		public string vqpnfl
		{
			get
			{
				return upnmti.vjwmtr(upnrhr.qvqupl("\u0086\u0087bcËÄÉËdÆÉÏÄÌÎhʄ", 60116), upnrho.qvqupb(409));
			}
		}

		/// <summary>
		/// Generates a fresh pair with upnmoo, configured through upnmoc from the current keySize
		/// and fixed qvqupb-based arguments, and replaces any previous keyPair; set vqpnfi first to
		/// get a different size.
		/// </summary>
		public void hwckrq()
		{
			upnmoo generator = new upnmoo();
			upnmoc parameters = new upnmoc(upnmkt.dnhjzb(upnrho.qvqupb(20)), new upnmmv(), keySize, upnrho.qvqupb(40));
			generator.prnpox(parameters);
			keyPair = new qrvgeu(generator.prnpoy());
		}

		public byte[] xpvwhs(byte[] aqmn)
		{
			if (((aqmn != null) ? upnrho.qvqupb(2) : upnrho.qvqupb(3)) == 0)
			{
				throw new System.ArgumentNullException(upnmti.vjwmtr(upnrhr.qvqupl("\u0086\u0087㑔⁶㐋㑲縳㒏⬡㑴比㐿⮘㑶ꆝ", 59603), upnrho.qvqupb(410)));
			}
			// Signing checks keyPair and its ewvdku half, which pairs built from a upnmod alone
			// lack, and raises InvalidOperationException when the check fails.
			if (((keyPair == null) ? upnrho.qvqupb(2) : upnrho.qvqupb(3)) != 0 || ((keyPair.ewvdku != null) ? upnrho.qvqupb(2) : upnrho.qvqupb(3)) == 0)
			{
				throw new System.InvalidOperationException(upnmti.vjwmtr(upnrhr.qvqupl("", 60922), upnrho.qvqupb(411)));
			}
			upnmnv signer = new upnmnv(new upnmoy());
			signer.whsepr(upnrho.qvqupb(2) != 0, keyPair.ewvdku);
			// All aqmn.Length bytes of aqmn are fed from the qvqupb(3) offset before whsepu
			// produces the result; each call builds its own signer, so no data carries over
			// between calls.
			signer.whsept(aqmn, upnrho.qvqupb(3), aqmn.Length);
			return signer.whsepu();
		}

		public bool xpvwht(byte[] aqms, byte[] aqmt)
		{
			if (((aqms != null) ? upnrho.qvqupb(2) : upnrho.qvqupb(3)) == 0)
			{
				throw new System.ArgumentNullException(upnmti.vjwmtr(upnrhr.qvqupl("\u0086\u0087㤙ᗔ㤚\ue885㤛⹉㤜㩮㤝؍㤟厀㤞⑻㤠审㤡깑", 63575), upnrho.qvqupb(412)));
			}
			if (((aqmt != null) ? upnrho.qvqupb(2) : upnrho.qvqupb(3)) == 0)
			{
				throw new System.ArgumentNullException(upnmti.vjwmtr(upnrhr.qvqupl("", 60849), upnrho.qvqupb(413)));
			}
			// Verification needs only ewvdkt, which LoadPublicKey, LoadPrivateKey and hwckro all
			// set.
			if (((keyPair == null) ? upnrho.qvqupb(2) : upnrho.qvqupb(3)) != 0 || ((keyPair.ewvdkt != null) ? upnrho.qvqupb(2) : upnrho.qvqupb(3)) == 0)
			{
				throw new System.InvalidOperationException(upnmti.vjwmtr(upnrhr.qvqupl("\u0086\u0087\u2004킓\u2005큮\u2006콺\u2007犱\u2008錞\u2009녞\u200a㸛͝䫹\u200b怫䫷\u200c䡑䫶\u200d", 63307), upnrho.qvqupb(414)));
			}
			upnmnv verifier = new upnmnv(new upnmoy());
			verifier.whsepr(upnrho.qvqupb(3) != 0, keyPair.ewvdkt);
			verifier.whsept(aqms, upnrho.qvqupb(3), aqms.Length);
			return verifier.whsepv(aqmt);
		}

		void upnmjv.wdjmjs(object aqmz)
		{
			// Dispatches on the runtime type of aqmz: an XmlReader goes to ReadFromXml and a
			// BinaryReader goes to ReadFromBinary.
			XmlReader xmlReader = aqmz as XmlReader;
			if (((xmlReader != null) ? upnrho.qvqupb(3) : upnrho.qvqupb(2)) == 0)
			{
				ReadFromXml(xmlReader);
				return;
			}
			if (((aqmz is BinaryReader) ? upnrho.qvqupb(3) : upnrho.qvqupb(2)) == 0)
			{
				ReadFromBinary((BinaryReader)aqmz);
			}
		}

		private void ReadFromBinary(BinaryReader reader)
		{
			// The input is a four-byte length followed by that many key bytes; a length not above
			// qvqupb(3), which is the marker WriteToBinary writes without key bytes, leaves
			// keyPair unchanged.
			int length = reader.ReadInt32();
			if (length > upnrho.qvqupb(3))
			{
				// ReadBytes can return fewer than length bytes at the end of the stream, and the
				// shorter array is then passed on.
				byte[] data = reader.ReadBytes(length);
				// Binary data is parsed only as public key material, so the pair that is read back
				// holds only ewvdkt.
				LoadPublicKey(data);
			}
		}

		private void ReadFromXml(XmlReader reader)
		{
			// Scans every remaining node; each matching element replaces keyPair, so when there
			// are several matches the last one wins.
			while ((reader.Read() ? upnrho.qvqupb(2) : upnrho.qvqupb(3)) != 0)
			{
				if ((int)reader.NodeType != upnrho.qvqupb(2))
				{
					continue;
				}
				bool isKeyElement = reader.Name == upnmti.vjwmtr(upnrhr.qvqupl("\u0086\u0087䃲킥䃱ﲦ䃰\u2026䃳ﺠ䃴驱䃵\ueb16", 63267), upnrho.qvqupb(415));
				if ((isKeyElement ? upnrho.qvqupb(3) : upnrho.qvqupb(2)) != 0)
				{
					continue;
				}
				// ReadElementContentAsString consumes the element, and text that is not valid
				// base64 raises FormatException out of this method.
				byte[] data = Convert.FromBase64String(reader.ReadElementContentAsString());
				LoadPublicKey(data);
			}
		}

		void upnmjv.wdjmjt(object aqnh)
		{
			XmlWriter xmlWriter = aqnh as XmlWriter;
			if (((xmlWriter != null) ? upnrho.qvqupb(3) : upnrho.qvqupb(2)) == 0)
			{
				WriteToXml(xmlWriter);
				return;
			}
			if (((aqnh is BinaryWriter) ? upnrho.qvqupb(3) : upnrho.qvqupb(2)) == 0)
			{
				WriteToBinary((BinaryWriter)aqnh);
			}
		}

		private void WriteToBinary(BinaryWriter writer)
		{
			// Writes either the lone qvqupb(3) marker or a length prefix followed by the
			// GetKeyBytes output, which is the layout ReadFromBinary expects.
			if ((vqpnfg ? upnrho.qvqupb(3) : upnrho.qvqupb(2)) != 0)
			{
				writer.Write(upnrho.qvqupb(3));
				return;
			}
			byte[] data = GetKeyBytes(upnrho.qvqupb(2) != 0);
			writer.Write(data.Length);
			writer.Write(data);
		}

		private void WriteToXml(XmlWriter writer)
		{
			// In one vqpnfg state nothing is written at all, so a later reader finds no key
			// element and keeps its existing keyPair.
			if ((vqpnfg ? upnrho.qvqupb(3) : upnrho.qvqupb(2)) != 0)
			{
				return;
			}
			byte[] data = GetKeyBytes(upnrho.qvqupb(2) != 0);
			// The key is stored as the base64 text of a single element, the same form ReadFromXml
			// decodes.
			writer.WriteElementString(upnmti.vjwmtr(upnrhr.qvqupl("\u0086\u0087氮壳氯売気变氬壦氫夦氦壮氧佴氨壍氩声", 60987), upnrho.qvqupb(416)), System.Convert.ToBase64String(data));
		}

		public void hwckrv(string tq, bool tr)
		{
			if (((tq != null) ? upnrho.qvqupb(2) : upnrho.qvqupb(3)) == 0)
			{
				throw new System.ArgumentNullException(upnmti.vjwmtr(upnrhr.qvqupl("\u0086\u0087氶ϔ氷ʌ永ϓ氹Λ氺ϑ氻睈氼ԏ氽ʏ氾Ċ氿ъ", 59430), upnrho.qvqupb(417)));
			}
			// An empty path is rejected separately from a null one, before any file is created.
			if (((tq.Length != 0) ? upnrho.qvqupb(2) : upnrho.qvqupb(3)) == 0)
			{
				throw new System.ArgumentException(upnmti.vjwmtr(upnrhr.qvqupl("\u0086\u0087氆ऴ氇ढ़氈Ʀ氉ଶ氊ॸ氋ॷ氌॥氍ॾ", 62209), upnrho.qvqupb(418)));
			}
			// A StreamWriter built from a path creates or overwrites the file, and the finally
			// block disposes it so the text is flushed even when writing throws.
			StreamWriter streamWriter = new StreamWriter(tq);
			try
			{
				WriteKeyText(streamWriter, tr);
			}
			finally
			{
				if (((streamWriter != null) ? upnrho.qvqupb(3) : upnrho.qvqupb(2)) == 0)
				{
					((System.IDisposable)streamWriter).Dispose();
				}
			}
		}

		public void xpvwhu(Stream aqnq, bool aqnr)
		{
			if (((aqnq != null) ? upnrho.qvqupb(2) : upnrho.qvqupb(3)) == 0)
			{
				throw new System.ArgumentNullException(upnmti.vjwmtr(upnrhr.qvqupl("\u0086\u0087\u194a┐\u194b┈\u194cҦ\u194d┶\u194e࠮\u194f̲\u1950ਢ\u1951б\u1952ٴ\u1953㗚", 58625), upnrho.qvqupb(419)));
			}
			// Disposing a StreamWriter built on a Stream also closes that stream, so the caller's
			// aqnq is closed when this method returns.
			StreamWriter streamWriter = new StreamWriter(aqnq);
			try
			{
				WriteKeyText(streamWriter, aqnr);
			}
			finally
			{
				if (((streamWriter != null) ? upnrho.qvqupb(3) : upnrho.qvqupb(2)) == 0)
				{
					((System.IDisposable)streamWriter).Dispose();
				}
			}
		}

		private void WriteKeyText(TextWriter writer, bool publicOnly)
		{
			// Writes ewvdkt or ewvdku, wrapped in upnmfm, through pemWriter; it reads keyPair
			// directly without calling EnsureKey.
			upnmmf pemWriter = new upnmmf(writer);
			if ((publicOnly ? upnrho.qvqupb(3) : upnrho.qvqupb(2)) == 0)
			{
				pemWriter.deyyfh(new upnmfm(keyPair.ewvdkt));
				return;
			}
			pemWriter.deyyfh(new upnmfm(keyPair.ewvdku));
		}

		public upnmee hwckrx()
		{
			// Goes through hwcksb, so the result carries whichever half hwcksb selects.
			return new upnmee(hwcksb());
		}

		public string hwckry(bool tu)
		{
			return System.Convert.ToBase64String(GetKeyBytes(tu));
		}

		public void hwckrz(string tv)
		{
			if (((tv != null) ? upnrho.qvqupb(2) : upnrho.qvqupb(3)) == 0)
			{
				throw new System.ArgumentNullException(upnmti.vjwmtr(upnrhr.qvqupl("\u0086\u0087女⍀奧⍁兢⍂夨⍃兪⍄ࡴ⍂丯⍀々⍆园⍇ࡺ⍈丽⍉兲", 63280), upnrho.qvqupb(420)));
			}
			try
			{
				// Base64 decoding and both load attempts share one catch, so a malformed string
				// and bad key bytes both surface as the same InvalidOperationException.
				byte[] data = System.Convert.FromBase64String(tv);
				LoadKey(data);
			}
			catch (System.Exception)
			{
				throw new System.InvalidOperationException(upnmti.vjwmtr(upnrhr.qvqupl("\u0086\u0087ඍෳ\u0d95ඌශⶂඋുํḷඇಕ\u0034ಯ␥౧\u2006౲ᬲ࿲", 57574), upnrho.qvqupb(421)));
			}
		}

		public void hwcksa(RSA tw)
		{
			if (((tw != null) ? upnrho.qvqupb(2) : upnrho.qvqupb(3)) == 0)
			{
				throw new System.ArgumentNullException(upnmti.vjwmtr(upnrhr.qvqupl("\u0ebc፵\u0ebd\u137c\u0ebe፷\u0ebf\u139c\u0ec0ᏼ\u0ec1᎞\u0ec2ᏹ\u0ec3ᑙ\u0eca᎟", 61644), upnrho.qvqupb(422)));
			}
			// Only a CryptographicException from jdgoni switches to jdgonk; any other exception
			// propagates with keyPair unchanged.
			try
			{
				keyPair = new qrvgeu(upnmmr.jdgoni(tw));
			}
			catch (CryptographicException)
			{
				keyPair = new qrvgeu(upnmmr.jdgonk(tw));
			}
			// keySize comes from RSA.KeySize, in bits, rather than from lcmbft.
			keySize = tw.KeySize;
		}

		public RSA hwcksb()
		{
			EnsureKey();
			// After EnsureKey, the null test on ewvdku picks jdgonn with the upnmoe half or jdgonm
			// with ewvdkt.
			if (((keyPair.ewvdku != null) ? upnrho.qvqupb(3) : upnrho.qvqupb(2)) == 0)
			{
				return upnmmr.jdgonn(keyPair.ewvdku);
			}
			return upnmmr.jdgonm(keyPair.ewvdkt);
		}

		public static upnmed hwcksc(string tx, string ty = null)
		{
			if (((tx != null) ? upnrho.qvqupb(2) : upnrho.qvqupb(3)) == 0)
			{
				throw new System.ArgumentNullException(upnmti.vjwmtr(upnrhr.qvqupl("ĞĿƜｷ饾\u0083ɡｲ鐫\u0084", 59772), upnrho.qvqupb(423)));
			}
			return new upnmed(upnmin.fclvpp(tx, ty).fclvpu());
		}

		public static upnmed hwcksd(string tz)
		{
			if (((tz != null) ? upnrho.qvqupb(2) : upnrho.qvqupb(3)) == 0)
			{
				throw new System.ArgumentNullException(upnmti.vjwmtr(upnrhr.qvqupl("", 59382), upnrho.qvqupb(424)));
			}
			// Unlike the other factories, a null result from fclvpo produces a null return instead
			// of an exception, so callers must check the result.
			upnmin keyFile = upnmin.fclvpo(tz, null, null);
			if (((keyFile != null) ? upnrho.qvqupb(2) : upnrho.qvqupb(3)) == 0)
			{
				return null;
			}
			return new upnmed(keyFile.fclvpu());
		}

		private void LoadKey(byte[] data)
		{
			try
			{
				// The bytes are first tried as private key data and, on any exception, parsed
				// again as public data; only a failure of the second attempt escapes.
				LoadPrivateKey(data);
			}
			catch (System.Exception)
			{
				LoadPublicKey(data);
			}
		}

		private void LoadPublicKey(byte[] data)
		{
			// The cast through object throws InvalidCastException if hihhhn returns another type;
			// the resulting pair has only ewvdkt.
			upnmod publicKey = (upnmod)(object)upnmmt.hihhhn(data);
			keyPair = new qrvgeu(publicKey);
			keySize = keyPair.lcmbft();
		}

		private void LoadPrivateKey(byte[] data)
		{
			upnmpn keyInfo = (upnmpn)(object)upnmpi.amfsfp(data);
			// Parsed data whose xgxvcu differs from the qvqupb(72) value is refused, which sends
			// LoadKey on to the public attempt.
			if (keyInfo.xgxvcu != upnrho.qvqupb(72))
			{
				throw new System.InvalidOperationException(upnmti.vjwmtr(upnrhr.qvqupl("", 63530), upnrho.qvqupb(425)));
			}
			upnmsy keyStructure = new upnmsy(keyInfo);
			// pcxwgz and pcxwha feed both halves, and all eight values go into upnmoe in the order
			// shown, so that order must match its constructor.
			upnmod publicKey = new upnmod(upnrho.qvqupb(3) != 0, keyStructure.pcxwgz, keyStructure.pcxwha);
			upnmoe privateKey = new upnmoe(keyStructure.pcxwgz, keyStructure.pcxwha, keyStructure.pcxwhb, keyStructure.pcxwhc, keyStructure.pcxwhd, keyStructure.pcxwhe, keyStructure.pcxwhf, keyStructure.pcxwhg);
			keyPair = new qrvgeu(new upnmmx(publicKey, privateKey));
			keySize = keyPair.lcmbft();
		}

		private void EnsureKey()
		{
			// Runs at the start of hwcksb and of both GetKeyBytes overloads, testing keyPair and
			// then its ewvdkt half.
			if (((keyPair != null) ? upnrho.qvqupb(3) : upnrho.qvqupb(2)) != 0 || ((keyPair.ewvdkt != null) ? upnrho.qvqupb(2) : upnrho.qvqupb(3)) == 0)
			{
				throw new System.InvalidOperationException(upnmti.vjwmtr(upnrhr.qvqupl("ĞĿ঒櫁஛宓ச嫠இ尜ஒ妖தᤌட屇ண尅", 57838), upnrho.qvqupb(427)));
			}
		}

		private byte[] GetKeyBytes(bool publicOnly)
		{
			EnsureKey();
			// One value of publicOnly encodes ewvdkt through upnmls; the other requires ewvdku,
			// encodes it through upnmmm, and raises InvalidOperationException when ewvdku is
			// absent.
			if ((publicOnly ? upnrho.qvqupb(3) : upnrho.qvqupb(2)) == 0)
			{
				return upnmls.dlgstd(keyPair.ewvdkt).ohkqkn();
			}
			if (((keyPair.ewvdku != null) ? upnrho.qvqupb(2) : upnrho.qvqupb(3)) == 0)
			{
				throw new System.InvalidOperationException(upnmti.vjwmtr(upnrhr.qvqupl("ċćäƴćǫвɹ[", 62710), upnrho.qvqupb(428)));
			}
			return upnmmm.dvbquh(keyPair.ewvdku).wphuxm.ohkqkl();
		}

		private byte[] GetKeyBytes()
		{
			EnsureKey();
			// Chooses the half by the null test on ewvdku instead of a caller flag, and raises no
			// separate exception for a missing half.
			if (((keyPair.ewvdku != null) ? upnrho.qvqupb(2) : upnrho.qvqupb(3)) == 0)
			{
				return upnmls.dlgstd(keyPair.ewvdkt).ohkqkn();
			}
			return upnmmm.dvbquh(keyPair.ewvdku).wphuxm.ohkqkl();
		}
	}
}
