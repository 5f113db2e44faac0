/*
 * Wraps an RSA key pair for signing, verifying, import and export. The nested ilnqxv holder keeps
 * a public part and an optional private part, and most operations read that holder through
 * keyPair. Keys arrive from an RSA object, Base64 text, raw bytes, a password-protected file or
 * data, or a generator in euresc. ImportKey tries the private form first and falls back to the
 * public form. The wcrili members route XML or binary streams to the readers and writers, and
 * those writers emit key data only when persistKey is set.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Xml;

namespace DrabeRelCode.Extensions
{
	internal sealed class wcrifq : wcrigr, wcrili, wcrigs, wcrifp, wcrigq
	{
		/// <summary>
		/// Modulus size in bits; used by euresc to generate a key, and reset from the modulus
		/// whenever a key is loaded.
		/// </summary>
		private int keySize;

		/// <summary>
		/// Null until a key is generated, set or loaded; the public part must exist before
		/// EnsureKey-based operations succeed.
		/// </summary>
		private wcrifq.ilnqxv keyPair;

		/// <summary>
		/// Controls whether WriteBinary and WriteXml include key bytes in serialized output.
		/// </summary>
		private bool persistKey;

		/// <summary>
		/// Chains to the size constructor, so no key exists until euresc runs or a key is assigned.
		/// </summary>
		public wcrifq() : this(wcrmye.sqfrgc(53))
		{
		}

		public bool yhdqcq
		{
			get
			{
				return wcrmye.sqfrgc(2) != 0;
			}
		}

		public bool yhdqcp
		{
			get
			{
				return this.persistKey;
			}
			set
			{
				this.persistKey = value;
			}
		}

		public int yhdqcr
		{
			get
			{
				return this.keySize;
			}
			set
			{
				// The same lower bound is checked in the int constructor.
				if (value < wcrmye.sqfrgc(3))
				{
					throw new ArgumentOutOfRangeException(wcriuv.qibeqg(wcrmyh.sqfrgm("", 58919), wcrmye.sqfrgc(320)));
				}
				this.keySize = value;
			}
		}

		public bool yhdqcs
		{
			get
			{
				// Reports whether a public part is loaded.
				return this.keyPair != null && this.keyPair.juhmdj != null;
			}
		}

		public bool yhdqct
		{
			get
			{
				// Reports whether a private part is loaded, which yybohu requires.
				return this.keyPair != null && this.keyPair.juhmdk != null;
			}
		}

		public byte[] yhdqcv
		{
			get
			{
				// Returns the private encoding when available, otherwise the public one.
				return this.GetKeyBytes();
			}
			set
			{
				if (value == null)
				{
					throw new ArgumentNullException(wcriuv.qibeqg(wcrmyh.sqfrgm("", 60504), wcrmye.sqfrgc(321)));
				}
				// Any import failure, including the public fallback in ImportKey, is rethrown as
				// ArgumentException, so the original cause is not surfaced.
				try
				{
					this.ImportKey(value);
				}
				catch (Exception)
				{
					throw new ArgumentException(wcriuv.qibeqg(wcrmyh.sqfrgm("", 62142), wcrmye.sqfrgc(322)));
				}
			}
		}

		public RSA yhdqcw
		{
			get
			{
				return this.euresn();
			}
			set
			{
				if (value == null)
				{
					throw new ArgumentNullException(wcriuv.qibeqg(wcrmyh.sqfrgm("", 62609), wcrmye.sqfrgc(323)));
				}
				this.euresm(value);
			}
		}

		public static wcrifq eurerz(string text)
		{
			wcrifq wcrifq = new wcrifq();
			wcrifq.euresl(text);
			return wcrifq;
		}

		public static wcrifq euresa(byte[] data)
		{
			if (data == null)
			{
				throw new ArgumentNullException(wcriuv.qibeqg(wcrmyh.sqfrgm("", 60642), wcrmye.sqfrgc(150)));
			}
			wcrijz publicKey = new wcrijz(data);
			// Builds a public-only holder from the two values parsed by wcrijz; the private part
			// stays null, so yybohu on the result throws.
			return new wcrifq(new wcrifq.ilnqxv(new wcripq(wcrmye.sqfrgc(3) != 0, new wcrimg(wcrmye.sqfrgc(2), publicKey.rgmsmr), new wcrimg(wcrmye.sqfrgc(2), publicKey.rgmsms))));
		}

		public static wcrifq euresb(byte[] data, string password = null)
		{
			if (data == null)
			{
				throw new ArgumentNullException(wcriuv.qibeqg(wcrmyh.sqfrgm("", 63157), wcrmye.sqfrgc(324)));
			}
			// wcrika parses the data with the optional password and wyeant yields the key pair
			// used by the internal constructor.
			return new wcrifq(wcrika.wyeanp(data, password).wyeant());
		}

		public wcrifq(RSA key)
		{
			this.euresm(key);
		}

		public wcrifq(RSA key, bool persistKey)
		{
			this.euresm(key);
			this.yhdqcp = persistKey;
		}

		/// <summary>
		/// Only records the size and the persist flag; call euresc afterwards to create the key.
		/// </summary>
		public wcrifq(int dwKeySize)
		{
			if (dwKeySize < wcrmye.sqfrgc(3))
			{
				throw new ArgumentOutOfRangeException(wcriuv.qibeqg(wcrmyh.sqfrgm("", 60464), wcrmye.sqfrgc(325)));
			}
			this.keySize = dwKeySize;
			this.yhdqcp = (wcrmye.sqfrgc(2) != 0);
		}

		internal wcrifq(wcrifq.ilnqxv data)
		{
			if (data == null)
			{
				throw new ArgumentNullException(wcriuv.qibeqg(wcrmyh.sqfrgm("", 60136), wcrmye.sqfrgc(326)));
			}
			this.keyPair = data;
			// Size is taken from the loaded modulus, not from any value passed in.
			this.keySize = data.yhgnre();
		}

		public string yhdqcu
		{
			get
			{
				return wcriuv.qibeqg(wcrmyh.sqfrgm("", 63101), wcrmye.sqfrgc(327));
			}
		}

		public void euresc()
		{
			wcriqb generator = new wcriqb();
			// Uses keySize as it stands at call time, so set yhdqcr before calling; the resulting
			// pair replaces any existing keyPair.
			wcripp parameters = new wcripp(wcrimg.iqxhnp(wcrmye.sqfrgc(20)), new wcrioi(), this.keySize, wcrmye.sqfrgc(39));
			generator.sdfnqr(parameters);
			this.keyPair = new wcrifq.ilnqxv(generator.sdfnqs());
		}

		public byte[] yybohu(byte[] rgb)
		{
			if (rgb == null)
			{
				throw new ArgumentNullException(wcriuv.qibeqg(wcrmyh.sqfrgm("", 63220), wcrmye.sqfrgc(331)));
			}
			wcrifq.ilnqxv ilnqxv = this.keyPair;
			// Signing needs the private part; a public-only key throws here.
			if (ilnqxv == null || ilnqxv.juhmdk == null)
			{
				throw new InvalidOperationException(wcriuv.qibeqg(wcrmyh.sqfrgm("", 60100), wcrmye.sqfrgc(332)));
			}
			wcripi signer = new wcripi(new wcriql());
			// The flag passed to muuklv differs from the one in yybohv, selecting signing with the
			// private part versus verification with the public part.
			signer.muuklv(wcrmye.sqfrgc(2) != 0, this.keyPair.juhmdk);
			signer.muuklx(rgb, wcrmye.sqfrgc(3), rgb.Length);
			return signer.muukly();
		}

		public bool yybohv(byte[] rgb, byte[] rgbSignature)
		{
			if (rgb == null)
			{
				throw new ArgumentNullException(wcriuv.qibeqg(wcrmyh.sqfrgm("", 60260), wcrmye.sqfrgc(333)));
			}
			if (rgbSignature == null)
			{
				throw new ArgumentNullException(wcriuv.qibeqg(wcrmyh.sqfrgm("", 59355), wcrmye.sqfrgc(334)));
			}
			wcrifq.ilnqxv ilnqxv = this.keyPair;
			// Verification needs only the public part, so public-only keys loaded by euresa or
			// LoadPublicKey work here.
			if (ilnqxv == null || ilnqxv.juhmdj == null)
			{
				throw new InvalidOperationException(wcriuv.qibeqg(wcrmyh.sqfrgm("", 60854), wcrmye.sqfrgc(335)));
			}
			wcripi signer = new wcripi(new wcriql());
			signer.muuklv(wcrmye.sqfrgc(3) != 0, this.keyPair.juhmdj);
			signer.muuklx(rgb, wcrmye.sqfrgc(3), rgb.Length);
			return signer.muuklz(rgbSignature);
		}

		/// <summary>
		/// Sources of any other type are silently ignored.
		/// </summary>
		void wcrili.qqrfjk(object source)
		{
			if (source is XmlReader)
			{
				this.ReadXml((XmlReader)source);
				return;
			}
			if (source is BinaryReader)
			{
				this.ReadBinary((BinaryReader)source);
			}
		}

		private void ReadBinary(BinaryReader reader)
		{
			int length = reader.ReadInt32();
			// The check is strictly greater, so the exact value WriteBinary writes when persistKey
			// is off is read back as no key, and keyPair is left unchanged.
			if (length > wcrmye.sqfrgc(3))
			{
				byte[] data = reader.ReadBytes(length);
				this.LoadPublicKey(data);
			}
		}

		private void ReadXml(XmlReader reader)
		{
			while (reader.Read())
			{
				if (reader.NodeType == XmlNodeType.Element && reader.Name == wcriuv.qibeqg(wcrmyh.sqfrgm("", 60576), wcrmye.sqfrgc(336)))
				{
					// Every matching element is loaded in turn, so a later element overwrites an
					// earlier one.
					byte[] data = Convert.FromBase64String(reader.ReadElementContentAsString());
					this.LoadPublicKey(data);
				}
			}
		}

		void wcrili.qqrfjl(object target)
		{
			if (target is XmlWriter)
			{
				this.WriteXml((XmlWriter)target);
				return;
			}
			if (target is BinaryWriter)
			{
				this.WriteBinary((BinaryWriter)target);
			}
		}

		private void WriteBinary(BinaryWriter writer)
		{
			// Writes only the sentinel length, which ReadBinary treats as empty.
			if (!this.yhdqcp)
			{
				writer.Write(wcrmye.sqfrgc(3));
				return;
			}
			byte[] value = this.ExportKey(wcrmye.sqfrgc(2) != 0);
			writer.Write(value.Length);
			writer.Write(value);
		}

		private void WriteXml(XmlWriter writer)
		{
			// When persistKey is off nothing is written, so ReadXml finds no element and keeps its
			// current key.
			if (this.yhdqcp)
			{
				byte[] value = this.ExportKey(wcrmye.sqfrgc(2) != 0);
				writer.WriteElementString(wcriuv.qibeqg(wcrmyh.sqfrgm("", 57689), wcrmye.sqfrgc(337)), Convert.ToBase64String(value));
			}
		}

		public void euresh(string filename, bool publicOnly)
		{
			if (filename == null)
			{
				throw new ArgumentNullException(wcriuv.qibeqg(wcrmyh.sqfrgm("", 62383), wcrmye.sqfrgc(338)));
			}
			if (filename.Length == 0)
			{
				throw new ArgumentException(wcriuv.qibeqg(wcrmyh.sqfrgm("", 58996), wcrmye.sqfrgc(339)));
			}
			// The file is created or overwritten, and the writer is disposed even if WriteKey
			// throws.
			using (StreamWriter streamWriter = new StreamWriter(filename))
			{
				this.WriteKey(streamWriter, publicOnly);
			}
		}

		public void yybohw(Stream stream, bool publicOnly)
		{
			if (stream == null)
			{
				throw new ArgumentNullException(wcriuv.qibeqg(wcrmyh.sqfrgm("", 63727), wcrmye.sqfrgc(340)));
			}
			// Disposing the StreamWriter also closes the caller's stream.
			using (StreamWriter streamWriter = new StreamWriter(stream))
			{
				this.WriteKey(streamWriter, publicOnly);
			}
		}

		private void WriteKey(TextWriter textWriter, bool publicOnly)
		{
			// Writes either the public or the private part through wcrins, without the EnsureKey
			// check that ExportKey performs.
			wcrins keyWriter = new wcrins(textWriter);
			if (publicOnly)
			{
				keyWriter.ivglcj(new wcrigz(this.keyPair.juhmdj));
				return;
			}
			keyWriter.ivglcj(new wcrigz(this.keyPair.juhmdk));
		}

		public wcrifr euresj()
		{
			return new wcrifr(this.euresn());
		}

		public string euresk(bool publicOnly)
		{
			return Convert.ToBase64String(this.ExportKey(publicOnly));
		}

		public void euresl(string text)
		{
			if (text == null)
			{
				throw new ArgumentNullException(wcriuv.qibeqg(wcrmyh.sqfrgm("", 61814), wcrmye.sqfrgc(341)));
			}
			// Both a Base64 decoding error and a failed import surface as
			// InvalidOperationException.
			try
			{
				byte[] data = Convert.FromBase64String(text);
				this.ImportKey(data);
			}
			catch (Exception)
			{
				throw new InvalidOperationException(wcriuv.qibeqg(wcrmyh.sqfrgm("", 59633), wcrmye.sqfrgc(342)));
			}
		}

		public void euresm(RSA key)
		{
			if (key == null)
			{
				throw new ArgumentNullException(wcriuv.qibeqg(wcrmyh.sqfrgm("", 60029), wcrmye.sqfrgc(343)));
			}
			// If the first conversion throws CryptographicException, the second conversion of the
			// same key is used instead; other exceptions propagate.
			try
			{
				this.keyPair = new wcrifq.ilnqxv(wcrioe.rhwvym(key));
			}
			catch (CryptographicException)
			{
				this.keyPair = new wcrifq.ilnqxv(wcrioe.rhwvyo(key));
			}
			this.keySize = key.KeySize;
		}

		public RSA euresn()
		{
			this.EnsureKey();
			// Prefers the private part, so a full key pair yields an RSA object built from the
			// private parameters.
			if (this.keyPair.juhmdk != null)
			{
				return wcrioe.rhwvyr(this.keyPair.juhmdk);
			}
			return wcrioe.rhwvyq(this.keyPair.juhmdj);
		}

		public static wcrifq eureso(string filename, string password = null)
		{
			if (filename == null)
			{
				throw new ArgumentNullException(wcriuv.qibeqg(wcrmyh.sqfrgm("", 57597), wcrmye.sqfrgc(344)));
			}
			return new wcrifq(wcrika.wyeano(filename, password).wyeant());
		}

		public static wcrifq euresp(string password)
		{
			if (password == null)
			{
				throw new ArgumentNullException(wcriuv.qibeqg(wcrmyh.sqfrgm("", 59677), wcrmye.sqfrgc(345)));
			}
			wcrika wcrika = wcrika.wyeann(password, null, null);
			// Returns null rather than throwing when wcrika.wyeann yields nothing.
			if (wcrika != null)
			{
				return new wcrifq(wcrika.wyeant());
			}
			return null;
		}

		private void ImportKey(byte[] data)
		{
			try
			{
				// Any failure to parse the private form falls through to the public parser; if
				// that also fails, its exception reaches the caller.
				this.LoadPrivateKey(data);
			}
			catch (Exception)
			{
				this.LoadPublicKey(data);
			}
		}

		private void LoadPublicKey(byte[] data)
		{
			wcripq key = (wcripq)wcriog.ltvtgd(data);
			this.keyPair = new wcrifq.ilnqxv(key);
			this.keySize = this.keyPair.yhgnre();
		}

		private void LoadPrivateKey(byte[] data)
		{
			wcrira sequence = (wcrira)wcriqv.jltrxt(data);
			// Structures whose jhhjft differs from the expected constant are rejected, which sends
			// ImportKey to the public-key parser.
			if (sequence.jhhjft != wcrmye.sqfrgc(71))
			{
				throw new InvalidOperationException(wcriuv.qibeqg(wcrmyh.sqfrgm("", 58634), wcrmye.sqfrgc(346)));
			}
			wcriul structure = new wcriul(sequence);
			// The public part reuses the first two fields of the private structure, so both parts
			// share one modulus.
			wcrioj publicKey = new wcripq(wcrmye.sqfrgc(3) != 0, structure.jeqamx, structure.jeqamy);
			wcrioj privateKey = new wcripr(structure.jeqamx, structure.jeqamy, structure.jeqamz, structure.jeqana, structure.jeqanb, structure.jeqanc, structure.jeqand, structure.jeqane);
			this.keyPair = new wcrifq.ilnqxv(new wcriok(publicKey, privateKey));
			this.keySize = this.keyPair.yhgnre();
		}

		private void EnsureKey()
		{
			// Every export, and euresn, goes through this check; a key with only a private part
			// cannot exist, since each ilnqxv constructor that takes a private key also sets the
			// public part.
			if (this.keyPair == null || this.keyPair.juhmdj == null)
			{
				throw new InvalidOperationException(wcriuv.qibeqg(wcrmyh.sqfrgm("", 60936), wcrmye.sqfrgc(347)));
			}
		}

		private byte[] ExportKey(bool publicOnly)
		{
			this.EnsureKey();
			if (publicOnly)
			{
				return wcrinf.gvhamv(this.keyPair.juhmdj).qdwmex();
			}
			// Unlike GetKeyBytes, asking for the private form of a public-only key throws instead
			// of falling back.
			if (this.keyPair.juhmdk == null)
			{
				throw new InvalidOperationException(wcriuv.qibeqg(wcrmyh.sqfrgm("", 63258), wcrmye.sqfrgc(348)));
			}
			return wcrinz.rvymsj(this.keyPair.juhmdk).veiwhu.qdwmev();
		}

		private byte[] GetKeyBytes()
		{
			this.EnsureKey();
			if (this.keyPair.juhmdk != null)
			{
				return wcrinz.rvymsj(this.keyPair.juhmdk).veiwhu.qdwmev();
			}
			return wcrinf.gvhamv(this.keyPair.juhmdj).qdwmex();
		}

		internal sealed class ilnqxv
		{
			public wcripq juhmdj;

			public wcripr juhmdk;

			public ilnqxv(wcriok pair)
			{
				// Casts both halves of the generic pair to the concrete public and private types.
				this.juhmdj = (wcripq)pair.yuilqm;
				this.juhmdk = (wcripr)pair.yuilqn;
			}

			public ilnqxv(wcripr privateKey)
			{
				// Derives the public part from the private key's jvksgi and finwhk fields.
				this.juhmdj = new wcripq(wcrmye.sqfrgc(3) != 0, privateKey.jvksgi, privateKey.finwhk);
				this.juhmdk = privateKey;
			}

			public ilnqxv(wcripq publicKey)
			{
				// The private part stays null.
				this.juhmdj = publicKey;
			}

			public int yhgnre()
			{
				wcrimg modulus = null;
				wcripr privateKey = this.juhmdk;
				// Reads the size from the private modulus when present, otherwise from the public
				// one, and returns its pgsrso value.
				if (privateKey != null)
				{
					modulus = privateKey.jvksgi;
				}
				else
				{
					wcripq publicKey = this.juhmdj;
					if (publicKey != null)
					{
						modulus = publicKey.jvksgi;
					}
				}
				return modulus.pgsrso;
			}
		}
	}
}
