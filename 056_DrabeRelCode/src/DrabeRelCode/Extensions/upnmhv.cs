/*
 * Holds a list of upnmju signatures with a key, a upnmfe behaviors object and an output encoding,
 * and turns them into signed, serialized text and back. Text is loaded through an upnmhy parser.
 * The parser's nested SignatureResolver raises the vaixdp and vaixdq events so that subscribers
 * can supply named items and behaviors during parsing. Output goes through upnmhz, which packs the
 * key, behaviors, signature value and signatures into both the serialized bytes and the bytes that
 * get signed. Adding or removing a signature clears the cached signed bytes and the signature
 * value, so vacavc has to run again after such changes.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace DrabeRelCode.Extensions
{
    internal sealed class upnmhv : 
        upnmer, 
        upnmek, 
        upnmel, 
        upnmez
    {
        /// <summary>
        /// vacauz replaces a matching entry instead of adding a second one, while a parsed list is
        /// taken exactly as the parser returned it.
        /// </summary>
        private List<upnmju> signatures;
        private upnmfe behaviors;
        private upnmhr encoding;
        /// <summary>
        /// Passed to upnmhz on every serialization. Parsing only reads its length, so loading text
        /// never replaces it.
        /// </summary>
        private byte[] key;
        /// <summary>
        /// Null after construction and after ClearCache; it is set by vacavc or by parsing.
        /// </summary>
        private byte[] signatureValue;
        /// <summary>
        /// Cache of the bytes to be signed. GetSignedData fills it lazily, and both
        /// GetSerializedData and parsing overwrite it.
        /// </summary>
        private byte[] signedData;
        private EventHandler<upnmdq> signatureResolving;
        private EventHandler<upnmdr> behaviorsResolving;

        public upnmhr pycdwt
        {
            get
            {
                return encoding;
            }
            set
            {
                encoding = value;
            }
        }

        public event EventHandler<upnmdq> vaixdp
        {
            add
            {
                // Lock-free subscribe: reads the delegate, builds the combined one and swaps it in
                // only if no other thread changed the field meanwhile, otherwise retries with the
                // newer value.
                EventHandler<upnmdq> b, a = signatureResolving;
                do
                {
                    b = a;
                    a = System.Threading.Interlocked.CompareExchange(ref signatureResolving, (EventHandler<upnmdq>)System.Delegate.Combine(b, value), b);
                } while (a != b);
            }
            remove
            {
                // Same retry loop with Delegate.Remove; removing a handler that was never added
                // leaves the field unchanged.
                EventHandler<upnmdq> b, a = signatureResolving; 
                do
                {
                    b = a;
                    a = System.Threading.Interlocked.CompareExchange(ref signatureResolving, (EventHandler<upnmdq>)System.Delegate.Remove(b, value), b);
                } while (a != b);
            }
        }

        public event EventHandler<upnmdr> vaixdq
        {
            add
            {
                EventHandler<upnmdr> b, a = behaviorsResolving;
                do
                {
                    b = a;
                    a = System.Threading.Interlocked.CompareExchange(ref behaviorsResolving, (EventHandler<upnmdr>)System.Delegate.Combine(b, value), b);
                } while (a != b);
            }
            remove
            {
                EventHandler<upnmdr> b, a = behaviorsResolving;
                do
                {
                    b = a;
                    a = System.Threading.Interlocked.CompareExchange(ref behaviorsResolving, (EventHandler<upnmdr>)System.Delegate.Remove(b, value), b);
                } while (a != b);
            }
        }

        public upnmhv()
        {
            // With no behaviors, vacavc and vacavd throw until wbxguu is set or parsed text
            // supplies one.
            Initialize(null);
        }

        public upnmhv(upnmfe behaviors)
        {
            if (behaviors == null)
            {
                throw new ArgumentNullException("behaviors");
            }
            Initialize(behaviors);
        }

        private void Initialize(upnmfe behaviors)
        {
            signatures = new List<upnmju>();
            encoding = upnmhr.binary;
            // The default key comes from the same upnmio.cjyfst call that iqddsd uses, sized by
            // upnmhu.sgeqhg.
            key = upnmio.cjyfst(upnmhu.sgeqhg);
            this.behaviors = behaviors;
        }

        public string vacave(string format)
        {
            return iqddsa(format);
        }

        private void OnSignatureResolving(upnmdq args)
        {
            // Copied to a local so that an unsubscribe on another thread between the null check
            // and the call cannot lead to invoking null.
            EventHandler<upnmdq> a = signatureResolving;
            if (a != null)
            {
                a(this, args);
            }
        }

        internal void iqddrx(upnmdq args)
        {
            OnSignatureResolving(args);
        }

        private void OnBehaviorsResolving(upnmdr args)
        {
            EventHandler<upnmdr> a = behaviorsResolving;
            if (a != null)
            {
                a(this, args);
            }
        }

        internal void iqddrz(upnmdr args)
        {
            OnBehaviorsResolving(args);
        }

        public string iqddsa(string format)
        {
            if (format == null)
            {
                throw new ArgumentNullException("data");
            }
            // An empty format falls back to ToString, which picks the encoder from pycdwt.
            if (format == string.Empty)
            {
                return ToString();
            }
            upnmjk encoder = null;
            // Matching is case-insensitive: "Base64" lowercases to "base64" and selects upnmjh,
            // and any other name throws.
            switch (format.ToLowerInvariant())
            {
                case "binary": encoder = new upnmji(); break;
                case "base64": encoder = new upnmjh(); break;
                default: throw new ArgumentException("Cannot"+" auto-detect encoding");
            }
            // GetSerializedData also refreshes the signedData cache as a side effect.
            byte[] a = GetSerializedData();
            return encoder.jlgwit(a);
        }

        public override string ToString()
        {
            byte[] data = GetSerializedData();
            if (pycdwt == upnmhr.base64)
            {
                return new upnmjh().jlgwit(data);
            }
            return new upnmji().jlgwit(data);
        }

        public upnmfe wbxguu
        {
            get
            {
                return behaviors;
            }
            set
            {
                behaviors = value;
            }
        }

        public IEnumerable<upnmju> vacavb()
        {
            return signatures;
        }

        public void vacaux(Stream stream)
        {
            if (stream == null)
            {
                throw new System.ArgumentNullException("stream");
            }
            // Disposing the reader also closes the given stream, so the caller cannot reuse it
            // afterwards.
            StreamReader reader = new StreamReader(stream);
            try
            {
                iqddsb(reader);
            }
            finally
            {
                if (reader != null)
                {
                    ((System.IDisposable)reader).Dispose();
                }
            }
        }

        public void iqddsb(TextReader textReader)
        {
            if (textReader == null)
            {
                throw new System.ArgumentNullException("textReader");
            }
            string text = textReader.ReadToEnd();
            // The resolver routes the parser's lookups back through this instance's events, so
            // handlers must be subscribed before parsing starts.
            upnmhy parser = new upnmhy((upnmfc)new SignatureResolver(this));
            // Only the length of the current key reaches the parser; the key bytes stay as they
            // were.
            parser.mxyfyi = key.Length;
            parser.xlooly(text);
            signatures = new List<upnmju>(parser.mxyfyj);
            // Behaviors given through the constructor or wbxguu take precedence over parsed ones.
            if (behaviors == null)
            {
                behaviors = parser.mxyfyd;
            }
            // The parsed signed bytes and signature value replace the cache, so vacavd checks the
            // loaded signature without re-serializing.
            signedData = parser.mxyfyf;
            signatureValue = parser.mxyfyg;
        }

        public void vacavf(string text)
        {
            // Same steps as iqddsb on text already in memory; a null text is not checked here and
            // goes straight to the parser.
            upnmhy parser = new upnmhy((upnmfc)new SignatureResolver(this));
            parser.mxyfyi = key.Length;
            parser.xlooly(text);
            signatures = new List<upnmju>(parser.mxyfyj);
            if (behaviors == null)
            {
                behaviors = parser.mxyfyd;
            }
            signedData = parser.mxyfyf;
            signatureValue = parser.mxyfyg;
        }

        public void vacauy(Stream stream)
        {
            if (stream == null)
            {
                throw new System.ArgumentNullException("stream");
            }
            // The writer is flushed but not disposed, which leaves the caller's stream open.
            StreamWriter writer = new StreamWriter(stream, System.Text.Encoding.UTF8);
            iqddsc(writer);
            writer.Flush();
        }

        public void iqddsc(TextWriter textWriter)
        {
            if (textWriter == null)
            {
                throw new System.ArgumentNullException("textWriter");
            }
            textWriter.Write(ToString());
        }

        public void iqddsd(int keySize)
        {
            // Zero passes this check; only negative sizes are rejected.
            if (keySize < 0)
            {
                throw new System.ArgumentOutOfRangeException("keySize");
            }
            key = upnmio.cjyfst(keySize);
        }

        public void iqddse(byte[] newKey)
        {
            if (newKey == null)
            {
                throw new System.ArgumentNullException("key");
            }
            key = newKey;
        }

        public void vacauz(upnmju signature)
        {
            if (signature == null)
            {
                throw new System.ArgumentNullException("signature");
            }
            // Replace-or-add: a match by equality or by woagwa keeps the existing entry's
            // position.
            int index = IndexOfSignature(signature);
            if (index != -1)
            {
                signatures[index] = signature;
            }
            else
            {
                signatures.Add(signature);
            }
            // Any change to the list drops both the cached signed bytes and the old signature
            // value.
            ClearCache();
        }

        public bool vacava(upnmju signature)
        {
            if (signature == null)
            {
                throw new System.ArgumentNullException("signature");
            }
            int index = IndexOfSignature(signature);
            if (index == -1)
            {
                return false;
            }
            signatures.RemoveAt(index);
            ClearCache();
            return true;
        }

        public void vacavc()
        {
            upnmfe current = GetBehaviors();
            byte[] a = GetSignedData();
            try
            {
                // Signs the cached or freshly built bytes. Any failure from the behaviors object
                // is wrapped, so callers see a single exception type.
                signatureValue = current.xpvwhs(a);
            }
            catch (System.Exception e)
            {
                throw new System.InvalidOperationException("Failed to generate "+ "signature.", e);
            }
        }

        public bool vacavd()
        {
            upnmfe current = GetBehaviors();
            byte[] a = GetSignedData();
            // Checks against the stored signatureValue, which is null after any add or remove
            // until vacavc runs again.
            return current.xpvwht(a, signatureValue);
        }

        private upnmfe GetBehaviors()
        {
            if (behaviors == null)
            {
                throw new System.InvalidOperationException("Behaviors" + " must be supplied");
            }
            return behaviors;
        }

        private void ClearCache()
        {
            signedData = null;
            signatureValue = null;
        }

        private int IndexOfSignature(upnmju signature)
        {
            if (signature == null)
            {
                return -1;
            }
            // Exact match first, using upnmju's own equality.
            int index = signatures.IndexOf(signature);
            if (index != -1 || signature.woagwa == null)
            {
                return index;
            }
            // Fallback by woagwa compared with ==: if an entry with woagwa "a" is already listed,
            // a different object whose woagwa is "a" resolves to that entry's index.
            for (int i = 0; i < signatures.Count; i++)
            {
                if (signatures[i].woagwa == signature.woagwa)
                {
                    return i;
                }
            }
            return index;
        }

        private byte[] GetSignedData()
        {
            // Returns the cache without rebuilding, so the bytes stay as first computed until
            // ClearCache, a parse or a serialization replaces them.
            if (signedData != null)
            {
                return signedData;
            }
            // Unlike GetSerializedData, no signature value is given here, so these bytes do not
            // depend on signatureValue.
            upnmhz c = new upnmhz()
            {
                sntblk = key,
                sntbll = wbxguu
            };
            c.oiqkyx(signatures);
            signedData = c.sntblh;
            return signedData;
        }

        private byte[] GetSerializedData()
        {
            upnmhz a = new upnmhz()
            {
                sntblk = key,
                sntblj = signatureValue,
                sntbll = wbxguu
            };
            a.oiqkyx(signatures);
            signedData = a.sntblh;
            // sntblh supplies the bytes to sign and sntbli the full serialized form.
            return a.sntbli;
        }

        /// <summary>
        /// Bridge handed to upnmhy that turns each lookup into an event raised on the owning
        /// upnmhv.
        /// </summary>
        private sealed class SignatureResolver : upnmhk, upnmiy, upnmfc, upnmfb, upnmfa
        {
            private upnmhv owner;

            public SignatureResolver(upnmhv owner)
            {
                if (owner == null)
                {
                    throw new System.ArgumentNullException("hashWithKey");
                }
                this.owner = owner;
            }

            /// <summary>
            /// The namespace argument is ignored, and the call goes to the one-argument overload.
            /// </summary>
            public upnmhj uyhagp(string name, string ns)
            {
                return uyhagp(name);
            }

            public override upnmhj uyhagt(string name)
            {
                // Handlers fill the args during the synchronous event call, and whatever they left
                // in vdcfjl goes back to the parser.
                upnmdq args = new upnmdq(name);
                owner.iqddrx(args);
                return args.vdcfjl;
            }

            public override upnmfe uyhagu(string name)
            {
                // Same pattern for behaviors: the parser receives whatever vaixdq handlers stored
                // in vnwwbr.
                upnmdr args = new upnmdr(name);
                owner.iqddrz(args);
                return args.vnwwbr;
            }
        }
    }
}
