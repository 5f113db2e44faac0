/*
 * Keeps a list of entries, a salt, an optional key, an output format and cached signed bytes and
 * signature, and moves them between text and memory. Loading hands the text to a shycmh parser,
 * wired to an EventResolver that answers its lookups by raising this object's two events. The
 * parsed entries, signed data and signature then replace the current state. Writing and signing
 * both build bytes with shycmi from the salt, key and entries. Adding or removing an entry clears
 * the cached signed data and signature. wdusvh signs and wdusvi verifies, and both need a key,
 * either set directly or taken from the loaded text.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Linq;
using System.IO;
namespace DrabeRelCode.Extensions
{
    internal sealed class shycme :
         shycja,
       shycit,
        shyciu,
        shycji
    {
        /// <summary>
        /// Replaced wholesale on every load, never merged; edits through wdusve/wdusvf change it in
        /// place.
        /// </summary>
        private List<shycod> entries;
        /// <summary>
        /// Stays null until set, passed to the constructor or picked up from parsed text;
        /// GetRequiredKey throws while it is null.
        /// </summary>
        private shycjn signingKey;
        public shycjn upvlhg
        {
            get
            {
                return signingKey;
            }
            set
            {
                signingKey = value;
            }
        }
        /// <summary>
        /// Chooses the text form ToString emits: shycma.ewopOP selects shycnq, every other value
        /// selects shycnr.
        /// </summary>
        private shycma format;
        public shycma upvlhf
        {
            get
            {
                return format;
            }
            set
            {
                format = value;
            }
        }
        /// <summary>
        /// Its length is handed to the parser before each load, and its bytes go into every shycmi
        /// build.
        /// </summary>
        private byte[] salt;
        /// <summary>
        /// Null after construction and after any entry change; set by wdusvh or by a load.
        /// </summary>
        private byte[] signature;
        /// <summary>
        /// Cache of shycmi.mcikgv for GetSignedData; null means it must be rebuilt.
        /// </summary>
        private byte[] signedData;
        public shycme()
        {
            // A null key is allowed here; signing or verifying then fails until a key is supplied
            // or loaded.
            Initialize(null);
        }
        public shycme(shycjn key)
        {
            if (key == null)
            {
                throw new System.ArgumentNullException(shycxr.jhdhry(shyhme.dpdmfv("", 63336), shyhmb.dpdmfl(1037)));
            }
            Initialize(key);
        }
        private void Initialize(shycjn key)
        {
            entries = new List<shycod>();
            // Default shycma.ewopOQ is not ewopOP, so ToString starts out using shycnr.
            format = shycma.ewopOQ;
            salt = shycmx.kmynpr(shycmd.ivbkbm);
            signingKey = key;
        }
        public string wdusvj(string format)
        {
            string s = gadnol(format);
            return s;
        }
        private EventHandler<shychz> entryRequested;
        public event EventHandler<shychz> ynastk
        {
            add
            {
                // Lock-free subscribe: read the delegate, try to swap in the combined one, and
                // retry if another thread changed the field in between, so no concurrent
                // subscription is lost.
                EventHandler<shychz> comparand, snapshot = entryRequested;
                do
                {
                    comparand = snapshot;
                    snapshot = System.Threading.Interlocked.CompareExchange(ref entryRequested, comparand + value, comparand);
                } while (snapshot != comparand);
            }
            remove
            {
                EventHandler<shychz> comparand, snapshot = entryRequested;
                do
                {
                    comparand = snapshot;
                    snapshot = System.Threading.Interlocked.CompareExchange(ref entryRequested, comparand - value, comparand);
                } while (snapshot != comparand);
            }
        }
        private void OnEntryRequested(shychz args)
        {
            // Copying to a local first keeps a handler removed on another thread from turning the
            // null check into a null call.
            var handler = entryRequested;
            if (handler != null)
            {
                handler(this, args);
            }
        }
        internal void gadnoi(shychz args)
        {
            OnEntryRequested(args);
        }
        private EventHandler<shycia> keyRequested;
        public event EventHandler<shycia> utskcw
        {
            add
            {
                EventHandler<shycia> comparand, snapshot = keyRequested;
                do
                {
                    comparand = snapshot;
                    snapshot = System.Threading.Interlocked.CompareExchange(ref keyRequested, comparand + value, comparand);
                } while (snapshot != comparand);
            }
            remove
            {
                EventHandler<shycia> comparand, snapshot = keyRequested;
                do
                {
                    comparand = snapshot;
                    snapshot = System.Threading.Interlocked.CompareExchange(ref keyRequested, comparand - value, comparand);
                } while (snapshot != comparand);
            }
        }
        private void OnKeyRequested(shycia args)
        {
            var handler = keyRequested;
            if (handler != null)
            {
                handler(this, args);
            }
        }
        internal void gadnok(shycia args)
        {
            OnKeyRequested(args);
        }
        /// <summary>
        /// Bridges parser lookups to this object's events, so callers can supply entries and keys
        /// by name while text is being loaded.
        /// </summary>
        private sealed class EventResolver :
            shyclt,
            shycnh,
          shycjl,
       shycjk,
          shycjj
        {
            private shycme owner;
            public EventResolver(shycme owner)
            {
                if (owner == null)
                {
                    throw new System.ArgumentNullException(shycxr.jhdhry(shyhme.dpdmfv("", 61881), shyhmb.dpdmfl(1052)));
                }
                this.owner = owner;
            }
            /// <summary>
            /// The context argument is ignored; both overloads resolve by name alone.
            /// </summary>
            public shycls wtcote(string name, string context)
            {
                return wtcote(name);
            }
            /// <summary>
            /// Whatever geyioj holds after the handlers run is returned; with no subscriber that is
            /// the args object's initial value.
            /// </summary>
            public override shycls tbdayz(string name)
            {
                shychz args = new shychz(name);
                owner.gadnoi(args);
                return args.geyioj;
            }
            /// <summary>
            /// Same pattern as tbdayz, but raises utskcw and returns the key handlers placed in
            /// ksjpsz.
            /// </summary>
            public override shycjn tbdaza(string name)
            {
                shycia args = new shycia(name);
                owner.gadnok(args);
                return args.ksjpsz;
            }
        }
        public string gadnol(string format)
        {
            if (format == null)
            {
                throw new System.ArgumentNullException(shycxr.jhdhry(shyhme.dpdmfv("", 61355), shyhmb.dpdmfl(1038)));
            }
            // An empty format falls back to ToString, which follows upvlhf; any non-empty format
            // ignores upvlhf.
            if (format == string.Empty)
            {
                return ToString();
            }
            shycnt formatter = null;
            // Lower-casing with the invariant culture makes the match case-insensitive and
            // independent of the current culture.
            string lowered = format.ToLowerInvariant();
            if (lowered == shycxr.jhdhry(shyhme.dpdmfv("", 60492), shyhmb.dpdmfl(1039)))
            {
                formatter = new shycnr();
            }
            else if (lowered == shycxr.jhdhry(shyhme.dpdmfv("", 59682), shyhmb.dpdmfl(1040)))
            {
                formatter = new shycnq();
            }
            else
            {
                // Any format other than the two recognized ones is rejected rather than defaulted.
                throw new ArgumentException(shycxr.jhdhry(shyhme.dpdmfv("", 61825), shyhmb.dpdmfl(1041)));
            }
            // BuildBytes also refreshes the signedData cache as a side effect.
            byte[] with = BuildBytes();
            return formatter.wrjikx(with);
        }
        public override string ToString()
        {
            byte[] with = BuildBytes();
            if (upvlhf == shycma.ewopOP)
            {
                var translator = new shycnq();
                return translator.wrjikx(with);
            }
            else
            {
                var translator = new shycnr();
                return translator.wrjikx(with);
            }
        }
        /// <summary>
        /// Returns the internal list object itself, not a copy; since each load assigns a new list,
        /// a reference taken earlier stops reflecting later loads.
        /// </summary>
        public IEnumerable<shycod> wdusvg()
        {
            return entries;
        }
        public void wdusvc(Stream stream)
        {
            if (stream == null)
            {
                throw new System.ArgumentNullException(shycxr.jhdhry(shyhme.dpdmfv("", 59950), shyhmb.dpdmfl(1042)));
            }
            // Disposing the StreamReader also closes the caller's stream.
            using (var rdr = new StreamReader(stream))
            {
                gadnom(rdr);
            }
        }
        public void gadnom(TextReader reader)
        {
            if (reader == null)
            {
                throw new System.ArgumentNullException(shycxr.jhdhry(shyhme.dpdmfv("", 62743), shyhmb.dpdmfl(1043)));
            }
            String text = reader.ReadToEnd();
            shycmh item = null;
            item =
                  new shycmh(
shydkpg: new EventResolver(this));
            // The parser must know the salt length before it parses, so this assignment has to
            // come before nmcued.
            item.ufpydn = salt.Length;
            item.nmcued(text);
            entries = new List<shycod>(item.ufpydo);
            // A key already present wins; only a missing key is filled from the parsed text.
            if (signingKey == null)
            {
                signingKey = item.ufpydi;
            }
            // Taking the signed bytes and signature from the text lets wdusvi verify loaded
            // content without rebuilding it.
            signedData = item.ufpydk;
            signature = item.ufpydl;
        }
        public void wdusvk(string text)
        {
            var item = new shycmh(shydkpg: new EventResolver(this));
            item.ufpydn = salt.Length;
            item.nmcued(text);
            entries = new List<shycod>(item.ufpydo);
            if (signingKey == null)
            {
                signingKey = item.ufpydi;
            }
            signedData = item.ufpydk;
            signature = item.ufpydl;
        }
        public void wdusvd(Stream stream)
        {
            if (stream == null)
            {
                throw new System.ArgumentNullException(shycxr.jhdhry(shyhme.dpdmfv("", 62374), shyhmb.dpdmfl(1044)));
            }
            // The writer is flushed but not disposed, so the caller's stream stays open.
            var wrt = new StreamWriter(stream, Encoding.UTF8);
            gadnon(wrt);
            wrt.Flush();
        }
        public void gadnon(TextWriter writer)
        {
            if (writer == null)
            {
                throw new System.ArgumentNullException(shycxr.jhdhry(shyhme.dpdmfv("", 58576), shyhmb.dpdmfl(1045)));
            }
            writer.Write(ToString());
        }
        public void gadnoo(int length)
        {
            if (length < 0)
            {
                throw new System.ArgumentOutOfRangeException(shycxr.jhdhry(shyhme.dpdmfv("", 58620), shyhmb.dpdmfl(1046)));
            }
            // Zero is accepted. Changing the salt leaves the cached signedData untouched.
            salt = shycmx.kmynpr(length);
        }
        public void gadnop(byte[] value)
        {
            if (value == null)
            {
                throw new System.ArgumentNullException(shycxr.jhdhry(shyhme.dpdmfv("", 58811), shyhmb.dpdmfl(1047)));
            }
            // Stores the caller's array reference, so later changes to that array show up in the
            // salt.
            salt = value;
        }
        public void wdusve(shycod entry)
        {
            if (entry == null)
            {
                throw new System.ArgumentNullException(shycxr.jhdhry(shyhme.dpdmfv("", 62198), shyhmb.dpdmfl(1048)));
            }
            // An entry that matches by equality or by tmsvqb replaces the old one in place,
            // keeping its position; otherwise it is appended.
            int idx = IndexOfEntry(entry);
            if (idx != -1)
            {
                entries[idx] = entry;
            }
            else
            {
                entries.Add(entry);
            }
            // Any change to the entries makes the old signature stale, so both caches are cleared.
            ResetSignature();
        }
        public bool wdusvf(shycod entry)
        {
            if (entry == null)
            {
                throw new System.ArgumentNullException(shycxr.jhdhry(shyhme.dpdmfv("", 60993), shyhmb.dpdmfl(1049)));
            }
            int idx = IndexOfEntry(entry);
            // Returns false without clearing the signature when nothing matched.
            if (idx == -1)
            {
                return false;
            }
            entries.RemoveAt(idx);
            ResetSignature();
            return true;
        }
        public void wdusvh()
        {
            shycjn key = GetRequiredKey();
            byte[] with = GetSignedData();
            try
            {
                // The key's vkilgu computes the signature over the salt, key and entry bytes,
                // without any previous signature.
                signature = key.vkilgu(with);
            }
            catch (Exception ex)
            {
                throw new InvalidOperationException(shycxr.jhdhry(shyhme.dpdmfv("", 61310), shyhmb.dpdmfl(1050)), ex);
            }
        }
        public bool wdusvi()
        {
            shycjn key = GetRequiredKey();
            byte[] with = GetSignedData();
            // The signature may be null after an entry change; it is passed to vkilgv as it is.
            return key.vkilgv(with, signature);
        }
        private shycjn GetRequiredKey()
        {
            if (signingKey == null)
            {
                throw new InvalidOperationException(shycxr.jhdhry(shyhme.dpdmfv("", 62936), shyhmb.dpdmfl(1051)));
            }
            return signingKey;
        }
        private void ResetSignature()
        {
            signedData = null;
            signature = null;
        }
        private int IndexOfEntry(shycod entry)
        {
            if (entry == null)
            {
                return -1;
            }
            // First tries List.IndexOf, which uses the entries' Equals.
            var idx = entries.IndexOf(entry);
            // Fallback: the first entry whose tmsvqb matches under ==. For example, with entries
            // [A, B] and a new C that equals neither but shares A's tmsvqb, the result is 0. A
            // null tmsvqb skips the fallback.
            if (idx == -1 && entry.tmsvqb != null)
            {
                for (var i = 0; i < entries.Count(); i += 1)
                {
                    if (entries[i].tmsvqb == entry.tmsvqb)
                    {
                        idx = i;
                        break;
                    }
                }
            }
            return idx;
        }
        private byte[] GetSignedData()
        {
            // Built lazily and reused until ResetSignature, BuildBytes or a load replaces it.
            if (signedData == null)
            {
                var plt =
                    new shycmi
                    {
                        mcikgy = salt,
                        mcikgz = upvlhg
                    };
                plt.smmmpp(entries);
                signedData = plt.mcikgv;
            }
            return signedData;
        }
        /// <summary>
        /// Unlike GetSignedData, this includes the current signature, and it returns mcikgw, the
        /// full output bytes, rather than the signed part.
        /// </summary>
        private byte[] BuildBytes()
        {
            var plt =
                new shycmi
                {
                    mcikgy = salt,
                    mcikgx = signature,
                    mcikgz = upvlhg
                };
            plt.smmmpp(entries);
            // The signed part is refreshed here too, so a following wdusvh or wdusvi reuses it.
            signedData = plt.mcikgv;
            return plt.mcikgw;
        }
    }
}
