/*
 * Holds a key as two encoded strings, public and private, next to a upnmjf object built from key
 * parameters, and routes every operation through those three. The strings are filled by the wdjmjc
 * factory, by wdjmje from a Base64 blob, by wdjmjf from keyPair, or by the XML and binary readers;
 * the constructors leave them null. Operations that need the private key (xpvwhs, private export)
 * require the private string, and those that need the public key require the public string; each
 * throws InvalidOperationException when its string is null or empty. The XML and binary writers
 * write only the public string, and only while vqpnfg is true.
 */
namespace DrabeRelCode.Extensions
{
    using System;
    using System.IO;
    using System.Xml;

    internal sealed class upnmea : upnmfe, upnmjv, upnmff, upnmfd
    {
        /// <summary>
        /// Encoded public key text; wukgpc and EnsurePublicKey test this string, not keyPair.
        /// </summary>
        private string publicKey;

        private string privateKey;

        /// <summary>
        /// Built from curve or parsed parameters; LoadPublicKey replaces it, while wdjmje and
        /// wdjmjf change only the strings.
        /// </summary>
        private upnmjf keyPair;

        /// <summary>
        /// Every constructor sets this to true, so a new instance writes its public key unless a
        /// caller turns this off.
        /// </summary>
        private bool persistPublicKey;

        /// <summary>
        /// Builds an instance from encoded strings: after jlgwis decoding, sk is parsed with laqsws
        /// and sl with laqswt, and the two parameter sets must agree on xthfyv. For example, sk ""
        /// with sl null fails the first check, sk null with sl "" fails the second, and a valid sk
        /// with sl null yields a public-only instance.
        /// </summary>
        public static upnmea wdjmjc(string sk, string sl = null)
        {
            if (string.IsNullOrEmpty(sk) && sl == null)
            {
                throw new ArgumentException(upnmti.vjwmtr(upnrhr.qvqupl("", 60466), upnrho.qvqupb(352)));
            }

            if (string.IsNullOrEmpty(sl) && string.IsNullOrEmpty(sk))
            {
                throw new ArgumentException(upnmti.vjwmtr(upnrhr.qvqupl("", 61030), upnrho.qvqupb(353)));
            }

            var decoder = new upnmji();
            upnmds publicParameters = null;
            if (!string.IsNullOrEmpty(sk))
            {
                publicParameters = upnmdt.laqsws(decoder.jlgwis(sk));
            }

            upnmds privateParameters = null;
            if (!string.IsNullOrEmpty(sl))
            {
                privateParameters = upnmdt.laqswt(decoder.jlgwis(sl));
            }

            // Their xthfyv values can be compared only when both strings were given; a single key
            // skips this check.
            if (privateParameters != null && publicParameters != null)
            {
                if (privateParameters.xthfyv != publicParameters.xthfyv)
                {
                    throw new ArgumentException(upnmti.vjwmtr(upnrhr.qvqupl("", 63594), upnrho.qvqupb(354)));
                }
            }

            // Private parameters win when present, and the raw input strings are stored unchanged.
            return new upnmea((privateParameters != null) ? privateParameters : publicParameters)
            {
                vqpnfd = sk,
                vqpnfe = sl
            };
        }

        public upnmdz vqpnfc => keyPair.cmguml.xthfyv;

        /// <summary>
        /// Gets or sets the public key
        /// </summary>
        public string vqpnfd
        {
            get
            {
                return publicKey;
            }

            internal set
            {
                publicKey = value;
            }
        }

        /// <summary>
        /// Gets or sets the private key
        /// </summary>
        public string vqpnfe
        {
            get
            {
                return privateKey;
            }

            internal set
            {
                privateKey = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the public key is written when the key is serialized.
        /// </summary>
        /// <value><c>true</c> if the public key should be written; otherwise, <c>false</c>.</value>
        public bool vqpnfg
        {
            get
            {
                return persistPublicKey;
            }

            set
            {
                persistPublicKey = value;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this EccKey holds a key pair.
        /// </summary>
        public bool vqpnfh => keyPair != null;

        /// <summary>
        /// Gets the key size in bits.
        /// </summary>
        int upnmfd.vqpnfi
        {
            get
            {
                // Zero means there is no key pair; an unlisted curve value falls through to -1.
                if (keyPair == null)
                {
                    return 0;
                }

                var curve = keyPair.cmguml.xthfyv;
                switch (curve)
                {
                    case upnmdz.pjnjgm:
                        return upnrho.qvqupb(173);
                    case upnmdz.pjnjgn:
                        return upnrho.qvqupb(194);
                    case upnmdz.pjnjgo:
                        return upnrho.qvqupb(17);
                    case upnmdz.pjnjgp:
                        return upnrho.qvqupb(355);
                    case upnmdz.pjnjgq:
                        return upnrho.qvqupb(356);
                    default:
                        return -1;
                }
            }
        }

        /// <summary>
        /// These two test only whether the strings are non-empty, not whether keyPair can use them.
        /// </summary>
        public bool wukgpc => !string.IsNullOrEmpty(vqpnfd);

        public bool wukgpd => !string.IsNullOrEmpty(vqpnfe);

        internal upnmjf vqpnff => keyPair;

        /// <summary>
        /// Uses the default value of upnmdz as the curve.
        /// </summary>
        public upnmea()
            : this(default(upnmdz))
        {
        }

        public upnmea(upnmdz sm)
        {
            // Key strings stay null here; call wdjmjf or wdjmje before anything that calls
            // EnsurePublicKey or EnsurePrivateKey.
            keyPair = new upnmjf(upnmdt.laqswr(sm));
            vqpnfg = true;
        }

        private upnmea(upnmds sn)
        {
            keyPair = new upnmjf(sn);
            vqpnfg = true;
        }

        /// <summary>
        /// When so is true, only the public string goes into the blob; when it is false, both go in
        /// and the private string must also be present. The public string is required in both
        /// cases, and the bytes from dtyswz are returned as Base64.
        /// </summary>
        public string wdjmjd(bool so)
        {
            EnsurePublicKey();
            var keyData = default(upnmje);
            keyData.klekiv = vqpnfd;

            if (!so)
            {
                EnsurePrivateKey();
                keyData.klekiw = vqpnfe;
            }

            return Convert.ToBase64String(keyPair.dtyswz(keyData));
        }

        public void wdjmje(string sp)
        {
            if (sp == null)
            {
                throw new ArgumentNullException(upnmti.vjwmtr(upnrhr.qvqupl("", 62211), upnrho.qvqupb(358)));
            }

            // Any failure, from bad Base64 or from dtysxa, becomes the same
            // InvalidOperationException, so the original exception is not passed on.
            try
            {
                var bytes = Convert.FromBase64String(sp);
                // Only the strings are replaced; keyPair keeps its current parameters.
                var keyData = keyPair.dtysxa(bytes);
                publicKey = keyData.klekiv;
                privateKey = keyData.klekiw;
            }
            catch (Exception)
            {
                throw new InvalidOperationException(upnmti.vjwmtr(upnrhr.qvqupl("", 63163), upnrho.qvqupb(359)));
            }
        }

        /// <summary>
        /// Gets the name of the signature algorithm
        /// </summary>
        public string vqpnfl => upnmti.vjwmtr(upnrhr.qvqupl("", 60752), upnrho.qvqupb(360));

        /// <summary>
        /// Overwrites both strings with what dtysxb returns, discarding any previous values.
        /// </summary>
        public void wdjmjf()
        {
            var keyData = keyPair.dtysxb();
            publicKey = keyData.klekiv;
            privateKey = keyData.klekiw;
        }

        /// <exception cref="System.InvalidOperationException"></exception>
        public byte[] xpvwhs(byte[] aqmm)
        {
            // The private string is handed to dtysxc as is, with aqmm as the data.
            var key = vqpnfe;
            if (string.IsNullOrEmpty(key))
            {
                throw new InvalidOperationException(upnmti.vjwmtr(upnrhr.qvqupl("", 59955), upnrho.qvqupb(361)));
            }

            return keyPair.dtysxc(key, aqmm);
        }

        public bool xpvwht(byte[] aqmq, byte[] aqmr)
        {
            // Returns dtysxd's result for the public string and the two arrays; the emptiness
            // check throws rather than returning false.
            var key = vqpnfd;
            if (string.IsNullOrEmpty(key))
            {
                throw new InvalidOperationException(upnmti.vjwmtr(upnrhr.qvqupl("", 59233), upnrho.qvqupb(362)));
            }

            return keyPair.dtysxd(key, aqmq, aqmr);
        }

        /// <summary>
        /// Read payload
        /// </summary>
        void upnmjv.wdjmjs(object aqmy)
        {
            // Readers of any other type are ignored without error.
            if (aqmy is XmlReader)
            {
                ReadXml((XmlReader)aqmy);
                return;
            }

            if (aqmy is BinaryReader)
            {
                ReadBinary((BinaryReader)aqmy);
                return;
            }
        }

        private void ReadBinary(BinaryReader sq)
        {
            var value = sq.ReadString();
            // An empty string means no public key was written, which matches WriteBinary, so
            // nothing is loaded and the current key is kept.
            if (value.Length > 0)
            {
                LoadPublicKey(value);
            }
        }

        private void ReadXml(XmlReader sr)
        {
            string value = default;

            // Reads to the end of the input, so the reader ends up past every element, including
            // any after the key elements.
            while (sr.Read())
            {
                if (sr.NodeType != XmlNodeType.Element)
                {
                    continue;
                }

                if (sr.Name == upnmti.vjwmtr(upnrhr.qvqupl("", 60982), upnrho.qvqupb(363)))
                {
                    // The extra Read moves from the element start to its content before the text
                    // is taken.
                    if (sr.Read())
                    {
                        value = sr.ReadContentAsString();
                        LoadPublicKey(value);
                    }
                }
                else if (sr.Name == upnmti.vjwmtr(upnrhr.qvqupl("", 62466), upnrho.qvqupb(364)))
                {
                    if (sr.Read())
                    {
                        // Only the string changes here; keyPair is not rebuilt from the private
                        // value.
                        privateKey = sr.ReadContentAsString();
                    }
                }
            }
        }

        /// <summary>
        /// Write payload
        /// </summary>
        void upnmjv.wdjmjt(object aqng)
        {
            if (aqng is XmlWriter)
            {
                WriteXml((XmlWriter)aqng);
            }
            else if (aqng is BinaryWriter)
            {
                WriteBinary((BinaryWriter)aqng);
            }
        }

        /// <summary>
        /// Always writes exactly one string so ReadBinary can always read one back; the string is
        /// empty when there is no public key or vqpnfg is false.
        /// </summary>
        private void WriteBinary(BinaryWriter ss)
        {
            var key = vqpnfd;
            if (key == null)
            {
                key = string.Empty;
            }

            if (!vqpnfg)
            {
                key = string.Empty;
            }

            ss.Write(key);
        }

        private void WriteXml(XmlWriter st)
        {
            if (vqpnfg)
            {
                var key = vqpnfd;
                // The element is skipped whenever upnmio.cjyfsz returns true for the key.
                if (!upnmio.cjyfsz(key))
                {
                    st.WriteElementString(upnmti.vjwmtr(upnrhr.qvqupl("", 61254), upnrho.qvqupb(365)), key);
                }
            }
        }

        public void wdjmjk(string su, bool sv)
        {
            if (su == null)
            {
                throw new ArgumentNullException(upnmti.vjwmtr(upnrhr.qvqupl("", 61299), upnrho.qvqupb(366)));
            }

            // StreamWriter creates the file at this path or overwrites an existing one, and
            // disposing the writer flushes what WriteKey produced.
            using (var writer = new StreamWriter(su))
            {
                WriteKey(writer, sv);
            }
        }

        public void xpvwhu(Stream aqno, bool aqnp)
        {
            if (aqno == null)
            {
                throw new ArgumentNullException(upnmti.vjwmtr(upnrhr.qvqupl("", 63328), upnrho.qvqupb(367)));
            }

            // Disposing this StreamWriter also closes aqno, so the caller's stream can't be used
            // afterward.
            using (var writer = new StreamWriter(aqno))
            {
                WriteKey(writer, aqnp);
            }
        }

        /// <summary>
        /// When sx is true, the decoded public string is passed through xthfyx.pyjevb and paired
        /// with xthfyy in a upnmok; otherwise the decoded private string becomes a upnmkt inside a
        /// upnmoj. Both are wrapped in upnmfm and written by the upnmmf writer; nothing here
        /// flushes, so callers must dispose sw.
        /// </summary>
        private void WriteKey(TextWriter sw, bool sx)
        {
            var pemWriter = new upnmmf(sw);

            if (sx)
            {
                EnsurePublicKey();
                var decoder = new upnmji();
                var parameters = vqpnff.cmguml;
                var publicKeyObject = new upnmok(parameters.xthfyx.pyjevb(decoder.jlgwis(vqpnfd)), parameters.xthfyy);
                pemWriter.deyyfh(new upnmfm(publicKeyObject));
                return;
            }

            EnsurePrivateKey();
            var privateDecoder = new upnmji();
            var privateParameters = vqpnff.cmguml;
            var privateKeyObject = new upnmoj(new upnmkt(privateDecoder.jlgwis(vqpnfe)), privateParameters.xthfyy);
            pemWriter.deyyfh(new upnmfm(privateKeyObject));
        }

        /// <summary>
        /// Sets the public string and rebuilds keyPair from it alone, so any private parameters in
        /// keyPair are dropped while privateKey keeps its text.
        /// </summary>
        private void LoadPublicKey(string sy)
        {
            var decoder = new upnmji();
            publicKey = sy;
            keyPair = new upnmjf(upnmdt.laqsws(decoder.jlgwis(sy)));
        }

        private void EnsurePublicKey()
        {
            if (string.IsNullOrEmpty(vqpnfd))
            {
                throw new InvalidOperationException(upnmti.vjwmtr(upnrhr.qvqupl("", 58816), upnrho.qvqupb(368)));
            }
        }

        private void EnsurePrivateKey()
        {
            if (string.IsNullOrEmpty(vqpnfe))
            {
                throw new InvalidOperationException(upnmti.vjwmtr(upnrhr.qvqupl("", 63022), upnrho.qvqupb(369)));
            }
        }
    }
}
