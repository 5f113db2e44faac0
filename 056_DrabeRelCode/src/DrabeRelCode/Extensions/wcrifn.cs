/*
 * Wraps an asymmetric key pair held in a wcriks object, keeping the encoded public and private key
 * texts as strings beside it. Instances come either from the static factory, which decodes given
 * key strings and checks that they share a key type, or from constructors that generate a new
 * pair; for a generated pair, qqrfiy must run before the key strings exist. The key strings drive
 * Base64 export and import, decryption, signature checks and key file output through wcrins.
 * Through the wcrili members the object writes only its public key to XML or binary targets, gated
 * by yhdqcp, and reads it back from binary.
 */
using System;
using System.Drawing;
using System.IO;
using Image = System.Drawing.Image;
using System.Web;
using System.Net.NetworkInformation;
using System.Xml;
using System.Xml.Serialization;
using System.Xml.XPath;
using System.Xml.Linq;
using System.Xml.Schema;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Management;
using System.Reflection.Emit;
using System.Drawing.Imaging;
using System.Windows.Media;
using System.Windows.Interop;
using System.Windows;

#pragma warning disable IDE1006, CS1591

namespace DrabeRelCode.Extensions
{
    internal sealed partial class wcrifn : wcrigr, wcrili, wcrigs, wcrigq
    {
        /// <summary>
        /// Encoded key texts; null or empty means that half is unavailable, and the Ensure methods
        /// and yhdqcs/yhdqct test exactly that.
        /// </summary>
        private string _publicKey;
        private string _privateKey;
        /// <summary>
        /// Performs the cryptographic work; its fykrvg pair must agree with the key strings,
        /// because WriteKey reads the key format from it while taking key bytes from the strings.
        /// </summary>
        private wcriks _keyPair;
        /// <summary>
        /// Decides whether WriteBinary and WriteXml emit the public key; both constructors set it
        /// from whether wcrmye.sqfrgc(2) is nonzero.
        /// </summary>
        private bool _includeKey;

        /// <summary>
        /// At least one key must be non-empty. For example, publicKey "" with privateKey null fails
        /// the first check, while "" with "" passes it (privateKey is not null) and fails the
        /// second. Each supplied key is decoded by wcrikv.xxpenb, then parsed as public (hluyaz) or
        /// private (hluyba).
        /// </summary>
        public static wcrifn qqrfiv(string publicKey, string privateKey = null)
        {
            if (string.IsNullOrEmpty(publicKey) && privateKey == null)
            {
                throw new ArgumentException(@"First parameter 'encryptionKey' cannot be null or empty unless second parameter 'privateKey' is provided.");
            }

            if (string.IsNullOrEmpty(publicKey) && string.IsNullOrEmpty(privateKey))
            {
                throw new ArgumentException(@"Second parameter 'privateKey' cannot be null or empty unless first parameter 'encryptionKey' is provided.");
            }

            wcrikv decoder = new wcrikv();
            wcriff publicPair = null;
            if (!string.IsNullOrEmpty(publicKey))
            {
                publicPair = wcrifg.hluyaz(decoder.xxpenb(publicKey));
            }

            wcriff privatePair = null;
            if (!string.IsNullOrEmpty(privateKey))
            {
                privatePair = wcrifg.hluyba(decoder.xxpenb(privateKey));
            }

            // Only checked when both keys were given; a lone key is accepted with whatever type it
            // parses to.
            if (privatePair != null && publicPair != null && privatePair.uyyhhm != publicPair.uyyhhm)
            {
                throw new ArgumentException(@"Private and Public keys are not from the same pair.");
            }

            // The private pair is preferred when present, and both input strings are stored
            // unchanged, so later exports return exactly what was passed in.
            return new wcrifn(privatePair != null ? privatePair : publicPair)
            {
                pueqql = publicKey,
                pueqqm = privateKey
            };
        }

        /// <summary>
        /// Reads the type from the held pair; with a null _keyPair this throws
        /// NullReferenceException rather than returning a default.
        /// </summary>
        public wcrifm pueqqk
        {
            get
            {
                return _keyPair.fykrvg.uyyhhm;
            }
        }

        public string pueqql
        {
            get
            {
                return _publicKey;
            }
            internal set
            {
                _publicKey = value;
            }
        }

        public string pueqqm
        {
            get
            {
                return _privateKey;
            }
            internal set
            {
                _privateKey = value;
            }
        }

        public bool yhdqcp
        {
            get
            {
                return _includeKey;
            }
            set
            {
                _includeKey = value;
            }
        }

        public bool yhdqcq
        {
            get
            {
                return _keyPair != null;
            }
        }

        /// <summary>
        /// Maps each known key type to a value from wcrmye.sqfrgc; an unlisted type yields -1, and
        /// a missing pair yields sqfrgc(3) instead.
        /// </summary>
        int wcrigq.yhdqcr
        {
            get
            {
                if (_keyPair != null)
                {
                    switch (_keyPair.fykrvg.uyyhhm)
                    {
                        case wcrifm.xnwyxm:
                            return wcrmye.sqfrgc(301);
                        case wcrifm.xnwyxn:
                            return wcrmye.sqfrgc(207);
                        case wcrifm.xnwyxo:
                            return wcrmye.sqfrgc(17);
                        case wcrifm.xnwyxp:
                            return wcrmye.sqfrgc(302);
                        case wcrifm.xnwyxq:
                            return wcrmye.sqfrgc(303);
                        default:
                            return -1;
                    }
                }
                else
                {
                    return wcrmye.sqfrgc(3);
                }
            }
        }

        public bool yhdqcs
        {
            get
            {
                return !string.IsNullOrEmpty(pueqql);
            }
        }

        public bool yhdqct
        {
            get
            {
                return !string.IsNullOrEmpty(pueqqm);
            }
        }

        internal wcriks pueqqn
        {
            get
            {
                return _keyPair;
            }
        }

        /// <summary>
        /// Casts sqfrgc(3) to a key type and delegates, so the default key type comes from that
        /// table entry.
        /// </summary>
        public wcrifn() : this((wcrifm)wcrmye.sqfrgc(3))
        {

        }

        /// <summary>
        /// Generates a fresh pair with hluyay, but leaves both key strings null; exports,
        /// decryption and verification throw until qqrfiy fills them.
        /// </summary>
        public wcrifn(wcrifm keyType)
        {
            _keyPair = new wcriks(wcrifg.hluyay(keyType));
            yhdqcp = wcrmye.sqfrgc(2) != 0;
        }

        private wcrifn(wcriff pair)
        {
            _keyPair = new wcriks(pair);
            yhdqcp = wcrmye.sqfrgc(2) != 0;
        }

        /// <summary>
        /// The public key is always required; the private key is added and checked only when
        /// publicOnly is false. The wcrikr container is serialized by aaoroo and Base64-encoded,
        /// and qqrfix reverses this.
        /// </summary>
        public string qqrfiw(bool publicOnly)
        {
            wcrikr keyData = new wcrikr();
            EnsurePublicKey();
            keyData.pcjwqe = pueqql;
            if (!publicOnly)
            {
                EnsurePrivateKey();
                keyData.pcjwqf = pueqqm;
            }

            return System.Convert.ToBase64String(_keyPair.aaoroo(keyData));
        }

        /// <summary>
        /// Replaces both key strings with whatever the data holds, null included, but does not
        /// rebuild _keyPair, so the pair may no longer match them.
        /// </summary>
        public void qqrfix(string keyText)
        {
            wcrikr keyData = new wcrikr();
            if (keyText == null)
            {
                throw new ArgumentNullException(@"keyJson");
            }

            // Any failure here, whether bad Base64 or a parse error in aaorop, surfaces as the
            // same InvalidOperationException, and the original exception is dropped.
            try
            {
                byte[] bytes = System.Convert.FromBase64String(keyText);
                keyData = _keyPair.aaorop(bytes);
                _publicKey = keyData.pcjwqe;
                _privateKey = keyData.pcjwqf;
            }
            catch (Exception)
            {
                throw new InvalidOperationException(@"Unexpected format for keyJson argument.");
            }
        }

        public string yhdqcu
        {
            get
            {
                return @"urn:json:pki:1:pki:asymmetric";
            }
        }

        /// <summary>
        /// Overwrites both strings with the keys exported from the current pair; this is how a
        /// generated pair gets usable key texts.
        /// </summary>
        public void qqrfiy()
        {
            wcrikr keyData = _keyPair.aaoroq();
            _publicKey = keyData.pcjwqe;
            _privateKey = keyData.pcjwqf;
        }

        /// <summary>
        /// Needs the private key text, which is passed to aaoror together with the data.
        /// </summary>
        public byte[] yybohu(byte[] data)
        {
            string privateKey = pueqqm;
            if (string.IsNullOrEmpty(privateKey))
            {
                throw new InvalidOperationException(@"'DecryptionKeyString' is required to decrypt data with this certificate, yet was empty or null.");
            }

            return _keyPair.aaoror(privateKey, data);
        }

        /// <summary>
        /// Needs the public key text, which aaoros uses to check the signature against the data.
        /// </summary>
        public bool yybohv(byte[] data, byte[] signature)
        {
            string publicKey = pueqql;
            if (string.IsNullOrEmpty(publicKey))
            {
                throw new InvalidOperationException(@"'VerificationKeyString' is required to decrypt data with this certificate, yet was empty or null.");
            }

            return _keyPair.aaoros(publicKey, data, signature);
        }

        /// <summary>
        /// Any source that is neither an XmlReader nor a BinaryReader is ignored without error.
        /// </summary>
        void wcrili.qqrfjk(object source)
        {
            XmlReader xmlReader = source as XmlReader;
            if (xmlReader != null)
            {
                qqrfja(xmlReader);
            }
            else if (source is System.IO.BinaryReader)
            {
                ReadBinary((System.IO.BinaryReader)source);
            }
        }

        private void ReadBinary(System.IO.BinaryReader reader)
        {
            string publicKey = reader.ReadString();
            // A string no longer than sqfrgc(3) characters is skipped, leaving the current keys as
            // they were; WriteBinary's empty string lands here.
            if (publicKey.Length > wcrmye.sqfrgc(3))
            {
                LoadPublicKey(publicKey);
            }
        }

        void wcrili.qqrfjl(object target)
        {
            XmlWriter xmlWriter = target as XmlWriter;
            if (xmlWriter != null)
            {
                WriteXml(xmlWriter);
            }
            else if (target is System.IO.BinaryWriter)
            {
                WriteBinary((System.IO.BinaryWriter)target);
            }
        }

        private void WriteBinary(System.IO.BinaryWriter writer)
        {
            string publicKey = pueqql;
            // BinaryWriter.Write(string) throws on null, so null becomes empty; one string is
            // always written, keeping ReadBinary's single ReadString in step.
            publicKey = publicKey == null ? string.Empty : publicKey;
            if (yhdqcp)
            {
                writer.Write(publicKey);
            }
            else
            {
                writer.Write(string.Empty);
            }
        }

        private void WriteXml(XmlWriter writer)
        {
            // Unlike the binary form, nothing at all is written when the flag is off or
            // wcrikb.xbocpe rejects the key.
            if (yhdqcp && !wcrikb.xbocpe(pueqql))
            {
                writer.WriteElementString(@"irb", pueqql);
            }
        }

        public void qqrfjd(string path, bool publicOnly)
        {
            if (path == null)
            {
                throw new ArgumentNullException(@"path");
            }

            // The StreamWriter creates or overwrites the file at path and is disposed even if
            // WriteKey throws.
            System.IO.StreamWriter writer = new System.IO.StreamWriter(path);
            try
            {
                WriteKey(writer, publicOnly);
            }
            finally
            {
                if (writer != null)
                {
                    writer.Dispose();
                }
            }
        }

        public void yybohw(System.IO.Stream stream, bool publicOnly)
        {
            if (stream == null)
            {
                throw new ArgumentNullException(@"stream");
            }

            // Disposing the StreamWriter also closes the caller's stream, so it cannot be written
            // to after this returns.
            System.IO.StreamWriter writer = new System.IO.StreamWriter(stream);
            try
            {
                WriteKey(writer, publicOnly);
            }
            finally
            {
                if (writer != null)
                {
                    writer.Dispose();
                }
            }
        }

        private void WriteKey(System.IO.TextWriter writer, bool publicOnly)
        {
            // Both branches take the key format from pueqqn.fykrvg.uyyhhp but take key bytes from
            // the decoded strings. The public branch also passes the bytes through uyyhho.tjmspc,
            // while the private branch wraps them in wcrimg.
            wcrins keyWriter = new wcrins(writer);
            if (publicOnly)
            {
                EnsurePublicKey();
                wcrikv decoder = new wcrikv();
                wcriff pair = pueqqn.fykrvg;
                wcripx publicKeyData = new wcripx(pair.uyyhho.tjmspc(decoder.xxpenb(pueqql)), pair.uyyhhp);
                keyWriter.ivglcj(new wcrigz(publicKeyData));
            }
            else
            {
                EnsurePrivateKey();
                wcrikv decoder = new wcrikv();
                wcriff pair = pueqqn.fykrvg;
                wcripw privateKeyData = new wcripw(new wcrimg(decoder.xxpenb(pueqqm)), pair.uyyhhp);
                keyWriter.ivglcj(new wcrigz(privateKeyData));
            }
        }

        /// <summary>
        /// Replaces the whole pair with a public-only one parsed from the text, while _privateKey
        /// keeps its earlier value.
        /// </summary>
        private void LoadPublicKey(string publicKey)
        {
            wcrikv decoder = new wcrikv();
            _publicKey = publicKey;
            _keyPair = new wcriks(wcrifg.hluyaz(decoder.xxpenb(publicKey)));
        }

        /// <summary>
        /// Only checks that the string is non-empty; it does not parse it or compare it to
        /// _keyPair.
        /// </summary>
        private void EnsurePublicKey()
        {
            if (string.IsNullOrEmpty(pueqql))
            {
                throw new InvalidOperationException(@"Signer is trying to use a certificate that doesn't have a Private key, or has not been instantiated with one.");
            }
        }

        private void EnsurePrivateKey()
        {
            if (string.IsNullOrEmpty(pueqqm))
            {
                throw new InvalidOperationException(@"Encryptor is trying to use a certificate that doesn't have a Public key, or has not been instantiated with one.");
            }
        }
    }
}
#pragma warning restore IDE1006, CS1591
