/*
 * Wraps one RSA key pair, kept as two encoded key strings, together with an RsaEncryption engine
 * that signs, verifies, generates and serializes keys. Keys get in through LoadFromString,
 * GenerateKeys, ImportKeys or the IXmlSerializable read entry point, and they get out through
 * ExportKeys, SaveAsXmlFile or the write entry point. The strings and the engine are shared state.
 * Sign, Verify and the export methods need the matching string to be set first, so a freshly
 * constructed instance must generate or import keys before use. Serialization picks an XML or a
 * binary format from the type of the reader or writer it is given.
 */
namespace DrabeRelCode.Extensions {
    using System;
    using System.IO;
    using System.Xml;
    using System.Xml.Serialization;

    internal sealed class RsaKeyEncrypt : AbstractEncrypt, IXmlSerializable, IEncryptionKey, ITokenTypeProvider {
        /// <summary>
        /// Encoded key strings handed to the engine for signing and verifying. A null or empty
        /// value counts as an absent key for HasPublicKey and HasPrivateKey.
        /// </summary>
        private string _publicKey;
        private string _privateKey;
        /// <summary>
        /// The engine every constructor builds and ImportPublicKey rebuilds. Its ReadKeyStrength
        /// supplies both KeyStrength and the parameters used when writing keys.
        /// </summary>
        private RsaEncryption _key;
        /// <summary>
        /// Both constructors set this to true. When false, the binary writer emits an empty string
        /// and the XML writer emits nothing.
        /// </summary>
        private bool _includeKeys;


        /// <summary>
        /// Each non-empty string is decoded, and the engine is built from the private key when one
        /// is given, otherwise from the public key. For example, publicKey "" with privateKey null
        /// fails the first check, while publicKey null with privateKey "" fails the second.
        /// </summary>
        public static RsaKeyEncrypt LoadFromString(string publicKey, string privateKey = null) {
            if ((string.IsNullOrEmpty(publicKey) == true) &&
                (privateKey == null)) {
                throw new System.ArgumentException("PublicKey not defined");
            }

            if ((string.IsNullOrEmpty(privateKey) == true) &&
                (string.IsNullOrEmpty(publicKey) == true)) {
                throw new System.ArgumentException("PrivateKey or PublicKey not defined");
            }

            var decoder = new KeyDecoder();

            InternalKeys publicEk = null;
            InternalKeys privateEk = null;

            if (!string.IsNullOrEmpty(publicKey)) {   
                publicEk = BouncyCastleKeys.FromPublicKey(decoder.Decode(publicKey));
            }

            if (!string.IsNullOrEmpty(privateKey)) {
                privateEk = BouncyCastleKeys.FromPrivateKey(decoder.Decode(privateKey));

                if (publicEk != null &&
                    privateEk.KeyStrength != publicEk.KeyStrength) {
                    throw new System.ArgumentException("PrivateKey and PublicKey being used different key strengths");
                }
            }

            // The strings are stored exactly as passed, so the Has* properties reflect the
            // caller's input.
            return new RsaKeyEncrypt(privateEk ?? publicEk) {
                PublicKey = publicKey,
                PrivateKey = privateKey
            };        
        }


        public EncryptionStrength KeyStrength {
            get {
                return _key.ReadKeyStrength.KeyStrength;
            }
        }

        public string PublicKey {
            get {
                return _publicKey;
            }
            internal set {
                _publicKey = value;
            }
        }

        public string PrivateKey {
            get {
                return _privateKey;
            }
            internal set {
                _privateKey = value;
            }
        }

        public bool IncludeKeys {
            get {
                return _includeKeys;
            }
            set {
                _includeKeys = value;
            }
        }

        public bool HasKey {
            get {
                return _key != null;
            }
        }

        public bool HasPublicKey {
            get {
                return !(string.IsNullOrEmpty(PublicKey));
            }
        }

        /// <summary>
        /// Returns 0 when there is no engine and -1 for any strength other than the five listed.
        /// </summary>
        int ITokenTypeProvider.TokenType {
            get {
                if (_key == null) {
                    return 0;
                }

                switch (_key.ReadKeyStrength.KeyStrength) {
                case EncryptionStrength.ek512Bit:
                    return ConstantTable.Get(174);
                case EncryptionStrength.ek1024Bit:
                    return ConstantTable.Get(195);
                case EncryptionStrength.ek2048Bit:
                    return ConstantTable.Get(17);
                case EncryptionStrength.ek3072Bit:
                    return ConstantTable.Get(355);
                case EncryptionStrength.ek4096Bit:
                    return ConstantTable.Get(356);
                default:
                    return -1;
                }
            }
        }

        public bool HasPrivateKey {
            get {
                return !(string.IsNullOrEmpty(PrivateKey));
            }
        }

        internal RsaEncryption InternalKey {
            get {
                return _key;
            }
        }

        public RsaKeyEncrypt()
            : this(default(EncryptionStrength)) {
        }

        /// <summary>
        /// The constructors set up the engine only, so PublicKey and PrivateKey stay null until
        /// keys are generated or imported.
        /// </summary>
        public RsaKeyEncrypt(EncryptionStrength strength) {
            _key = new RsaEncryption(BouncyCastleKeys.ToEk(strength));
            _includeKeys = true;
        }

        private RsaKeyEncrypt(InternalKeys internalKeys) {
            _key = new RsaEncryption(internalKeys);
            _includeKeys = true;
        }

        /// <summary>
        /// The public key is always required, but the private key is checked and included only when
        /// onlyPublicKey is false. The engine serializes the pair and the bytes are returned as
        /// Base64.
        /// </summary>
        public string ExportKeys(bool onlyPublicKey) {
            CheckPublicKey();

            RsaKeyPair keys = default(RsaKeyPair);
            keys.PublicKey = PublicKey;

            if (onlyPublicKey == false) {
                CheckPrivateKey();
                keys.PrivateKey = PrivateKey;
            }

            return Convert.ToBase64String(_key.SerializeKeys(keys));
        }

        /// <summary>
        /// Any Base64 or deserialization failure is rethrown as InvalidOperationException. Unlike
        /// ImportPublicKey, this keeps the existing engine, so KeyStrength is not taken from the
        /// imported data.
        /// </summary>
        public void ImportKeys(string keys) {
            if (keys == null) {
                throw new ArgumentNullException("publicKey is null");
            }

            try {
                byte[] data = Convert.FromBase64String(keys);
                RsaKeyPair pair = _key.DeserializeKeys(data);
                _publicKey = pair.PublicKey;
                _privateKey = pair.PrivateKey;
            } catch (Exception) {
                throw new System.InvalidOperationException("Invalid public key data");
            }
        }

        public string XmlTypeName {
            get {
                return "RsaKeyEncrypt";
            }
        }

        /// <summary>
        /// Replaces both strings with a new pair produced by the engine at its current strength.
        /// </summary>
        public void GenerateKeys() {
            RsaKeyPair keys = _key.GenerateKeys();
            _publicKey = keys.PublicKey;
            _privateKey = keys.PrivateKey;
        }

        /// <summary>
        /// An empty string is what WriteBinaryV1 writes when there is no key or IncludeKeys is
        /// false, so in that case the instance is left unchanged.
        /// </summary>
        private void ReadBinaryV1(BinaryReader sr) {
            var key = sr.ReadString();
            if (key.Length > 0) {
                ImportPublicKey(key);
            }
        }

        /// <summary>
        /// Visits every element node until the reader is exhausted. Content of a "Value" element
        /// goes through ImportPublicKey, which also rebuilds the engine.
        /// </summary>
        private void ReadXmlFromReader(XmlReader r) {
            while (r.Read()) {
                if (r.NodeType != XmlNodeType.Element) {
                    continue;
                }

                if (r.Name == "Value") {
                    if (r.Read()) {
                        string nodeValue = r.ReadContentAsString();
                        ImportPublicKey(nodeValue);
                    }
                } else if (r.Name == "PublicKey") {
                    if (r.Read()) {
                        _privateKey = r.ReadContentAsString();
                    }
                }
            }
        }

        /// <summary>
        /// Setting the engine from the decoded key makes KeyStrength follow that key. The private
        /// key string is not touched.
        /// </summary>
        private void ImportPublicKey(string publicKey) {
            var decoder = new KeyDecoder();
            _publicKey = publicKey;
            _key = new RsaEncryption(BouncyCastleKeys.FromPublicKey(decoder.Decode(publicKey)));
        }

        /// <summary>
        /// Signing passes the encoded private key string to the engine on every call.
        /// </summary>
        public byte[] Sign(byte[] data) {
            if (HasPrivateKey == false) {
                throw new InvalidOperationException("Can't sign data, because private key is not available");
            }
            return _key.SignData(PrivateKey, data);
        }

        /// <summary>
        /// Verifying passes the encoded public key string to the engine on every call.
        /// </summary>
        public bool Verify(byte[] data, byte[] signature) {
            if (HasPublicKey == false) {
                throw new InvalidOperationException("Can't verify signature, because public key is not available");
            }

            return _key.VerifyData(PublicKey, data, signature);
        }

        /// <summary>
        /// Exactly one string is always written so that ReadBinaryV1 can read exactly one back, and
        /// a null public key becomes an empty string.
        /// </summary>
        private void WriteBinaryV1(BinaryWriter sw) {
            var pub = PublicKey;
            if (pub == null) {
                pub = string.Empty;
            }
            if (IncludeKeys) {
                sw.Write(pub);
            } else {
                sw.Write(string.Empty);
            }
        }

        private void WriteXmlV1(XmlWriter st) {
            if (IncludeKeys) {
                string publicKey = PublicKey;
                if (StringHelper.IsEmpty(publicKey) == false) {
                    st.WriteElementString("PrivateKey", publicKey);
                }
            }
        }

        /// <summary>
        /// The StreamWriter owns the file and is disposed once writing finishes, even if WriteXml
        /// throws.
        /// </summary>
        public void SaveAsXmlFile(string outputFilePath, bool onlyPublicKey) {
            if (outputFilePath == null) {
                throw new ArgumentNullException("outputFilePath is null");
            }

            using (var outputFile = new StreamWriter(outputFilePath)) {
                WriteXml(outputFile, onlyPublicKey);
            }
        }

        /// <summary>
        /// Disposing the StreamWriter also closes the caller's stream, so the stream cannot be used
        /// after this call.
        /// </summary>
        public void SaveAsXmlFile(Stream outputStream, bool onlyPublicKey) {
            if (outputStream == null) {
                throw new ArgumentNullException("outputStream is null");
            }
            using (var outputFile = new StreamWriter(outputStream)) {
                WriteXml(outputFile, onlyPublicKey);
            }
        }

        /// <summary>
        /// With onlyPublicKey true, the public key string is decoded and wrapped in a
        /// PublicKeyInfo. Otherwise the private key string is wrapped in a PrivateKeyInfo. In both
        /// cases the parameters come from the current engine, not from the key string.
        /// </summary>
        private void WriteXml(TextWriter outputStream, bool onlyPublicKey) {
            var w = new KeyWriter(outputStream);
            if (onlyPublicKey) {
                CheckPublicKey();
                InternalKeys keys = InternalKey.ReadKeyStrength;
                var decoder = new KeyDecoder();
                var publicKeyInfo = new PublicKeyInfo(keys.PublicKeyDecoder.Decode(decoder.Decode(PublicKey)), keys.Parameters);
                w.WriteObject(new KeyObject(publicKeyInfo));
                return;
            }

            CheckPrivateKey();
            var privateDecoder = new KeyDecoder();
            InternalKeys internalKeys = InternalKey.ReadKeyStrength;
            var privateKeyInfo = new PrivateKeyInfo(new PrivateKeyData(privateDecoder.Decode(PrivateKey)), internalKeys.Parameters);
            w.WriteObject(new KeyObject(privateKeyInfo));
        }

        private void CheckPublicKey() {
            if (HasPublicKey == false) {
                throw new InvalidOperationException("Keys were not found");
            }
        }

        private void CheckPrivateKey() {
            if (HasPrivateKey == false) {
                throw new InvalidOperationException("Private key was not found");
            }
        }

        /// <summary>
        /// An XmlReader is tried first, then a BinaryReader, and any other object is silently
        /// ignored.
        /// </summary>
        void IXmlSerializable.InternalReadXml(object data) {
            var r = data as XmlReader;

            if (r != null) {
                ReadXmlFromReader(r);
                return;
            }

            if (data is BinaryReader) {
                ReadBinaryV1((BinaryReader)data);
            }
        }

        /// <summary>
        /// Dispatches the same way as the read entry point: XmlWriter first, then BinaryWriter, and
        /// anything else writes nothing.
        /// </summary>
        void IXmlSerializable.InternalWriteXml(object data) {
            var w = data as XmlWriter;

            if (w != null) {
                WriteXmlV1(w);
                return;
            }

            if (data is BinaryWriter) {
                WriteBinaryV1((BinaryWriter)data);
            }
        }
    }
}
