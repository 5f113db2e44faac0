/*
 * Keeps an ordered list of entries and turns it into an XML document that it can write out, read
 * back, sign and verify. Each save path rebuilds the tree through BuildDocument, which adds one
 * element per entry through CreateEntryElement and, when asked, a signature element from
 * CreateSignatureElement; the new tree replaces the stored document. Loading hands the text to a
 * shycni reader whose ResolverContext raises ynastk and utskcw, so subscribers can supply items
 * and signers by name while parsing. Signing (wdusvh) needs a signer, taken from the constructor,
 * upvlhg or a load, and verification (wdusvi) checks whichever document was stored last.
 */
using System;
using System.IO;
using System.Linq;
using System.Collections.Generic;
using System.Text;
using System.Threading;
using System.Xml;
using System.Xml.Linq;
namespace DrabeRelCode.Extensions
{
    internal sealed class shycnd : shycja, shycit, shyciu, shycji
    {
        #region Fields
        /// <summary>
        /// Used by wdusvh, wdusvi and CreateSignatureElement; a shycin signer takes a separate path
        /// in each of them. It stays null after the parameterless constructor until it is set or
        /// filled in by Load.
        /// </summary>
        private shycjn signer;
        /// <summary>
        /// Entries in the order they are written out; wdusve replaces and appends, wdusvf removes,
        /// and Load swaps in a new list.
        /// </summary>
        private System.Collections.Generic.List<shycod> entries;
        /// <summary>
        /// Raw signature bytes, produced by wdusvh or taken from a load, and written out as base64
        /// by CreateSignatureElement.
        /// </summary>
        private byte[] signature;
        /// <summary>
        /// The tree last built or loaded. The save methods store the tree that includes the
        /// signature element, wdusvh stores the unsigned tree, and Load stores the reader's tree;
        /// wdusvi verifies against this.
        /// </summary>
        private System.Xml.Linq.XDocument document;
        /// <summary>
        /// Backing delegate for ynastk, changed only through compare-exchange so that concurrent
        /// subscribers are not lost.
        /// </summary>
        private EventHandler<shychz> itemResolving;
        private EventHandler<shycia> signerResolving;
        /// <summary>
        /// Used both for the writer settings and for the encoding named in the XML declaration;
        /// Initialize defaults it to UTF-16 (Encoding.Unicode).
        /// </summary>
        private System.Text.Encoding encoding;
        /// <summary>
        /// When false, the writers omit the XML declaration and BuildDocument sets none; it stays
        /// false unless fentxq is set.
        /// </summary>
        private bool includeDeclaration;
        private bool indent;
        #endregion
        #region Events and Properties
        /// <summary>
        /// Raised by ResolverContext.tbdayz while a document is being loaded, so a subscriber can
        /// supply the item object for a name found in the XML.
        /// </summary>
        public event EventHandler<shychz> ynastk
        {
            add
            {
                EventHandler<shychz> original, current, combined; current = this.itemResolving;
                // Lock-free update: read the current delegate, build the combined one, and swap it
                // in only if no other thread changed the field in the meantime. Otherwise the loop
                // retries with the newer value, so two threads subscribing at once cannot
                // overwrite each other.
                do { original = current; combined = (EventHandler<shychz>)Delegate.Combine(original, value); current = Interlocked.CompareExchange(ref this.itemResolving, combined, original); }
                while (ReferenceEquals(current, original) == false);
            }
            remove
            {
                EventHandler<shychz> original, current, reduced; current = this.itemResolving;
                // Same compare-exchange retry as add; removing a handler that was never added
                // leaves the delegate unchanged.
                do { original = current; reduced = (EventHandler<shychz>)Delegate.Remove(original, value); current = Interlocked.CompareExchange(ref this.itemResolving, reduced, original); }
                while (ReferenceEquals(current, original) == false);
            }
        }
        /// <summary>
        /// Raised by ResolverContext.tbdaza during a load, so a subscriber can supply the signer
        /// for a name read from the XML; it uses the same lock-free add and remove as ynastk.
        /// </summary>
        public event EventHandler<shycia> utskcw
        {
            add
            {
                EventHandler<shycia> original, current, combined; current = this.signerResolving;
                do { original = current; combined = (EventHandler<shycia>)Delegate.Combine(original, value); current = Interlocked.CompareExchange(ref this.signerResolving, combined, original); }
                while (ReferenceEquals(current, original) == false);
            }
            remove
            {
                EventHandler<shycia> original, current, reduced; current = this.signerResolving;
                do { original = current; reduced = (EventHandler<shycia>)Delegate.Remove(original, value); current = Interlocked.CompareExchange(ref this.signerResolving, reduced, original); }
                while (ReferenceEquals(current, original) == false);
            }
        }
        /// <summary>
        /// The setter takes null without a check, unlike the constructor; a null signer makes
        /// wdusvh and wdusvi throw through GetSigner and makes CreateSignatureElement add nothing.
        /// </summary>
        public shycjn upvlhg
        {
            get
            {
                return signer;
            }
            set
            {
                this.signer = value;
            }
        }
        /// <summary>
        /// True only when signature bytes exist and there is at least one of them; an empty array
        /// counts as unsigned, and GetSignature relies on this.
        /// </summary>
        public bool fentxo
        {
            get
            {
                if ((this.signature != null) && (this.signature.Length > 0)) return true;
                return false;
            }
        }
        /// <summary>
        /// No null check; a null value makes BuildDocument write an empty encoding into the
        /// declaration.
        /// </summary>
        public System.Text.Encoding fentxp
        {
            get
            {
                return this.encoding;
            }
            set
            {
                encoding = value;
            }
        }
        public bool fentxq
        {
            get
            {
                return this.includeDeclaration;
            }
            set
            {
                this.includeDeclaration = value;
            }
        }
        /// <summary>
        /// Read by wdusvd, wdusur and wdusvj; wdusuo ignores it and takes its own argument instead.
        /// </summary>
        public bool fentxr
        {
            get
            {
                return this.indent;
            }
            set
            {
                this.indent = value;
            }
        }
        #endregion
        #region Constructors
        /// <summary>
        /// The argument must not be null; with a signer already set, Load keeps it instead of
        /// taking the signer found in the loaded XML.
        /// </summary>
        public shycnd(shycjn documentSigner)
        {
            if ((documentSigner == null)) throw new System.ArgumentNullException(shycxr.jhdhry(shyhme.dpdmfv("", 63707), shyhmb.dpdmfl(1246)));
            this.upvlhg = documentSigner;
            this.Initialize();
        }
        /// <summary>
        /// Leaves the signer null, so a later Load can supply it from the data it reads.
        /// </summary>
        public shycnd()
        {
            this.Initialize();
        }
        /// <summary>
        /// Shared setup for both constructors: an empty entry list, UTF-16 encoding and indentation
        /// on, with the declaration left off.
        /// </summary>
        private void Initialize()
        {
            this.entries = new System.Collections.Generic.List<shycod>();
            this.fentxp = System.Text.Encoding.Unicode;
            this.fentxr = true;
        }
        #endregion
        #region Methods
        /// <summary>
        /// Indents only when fentxr is true and format differs, by exact ordinal comparison, from
        /// one particular format string. For example, fentxr true with any other format calls
        /// wdusuo(true); a match, or fentxr false, calls wdusuo(false).
        /// </summary>
        public string wdusvj(string format)
        {
            if ((format == null)) throw new System.ArgumentNullException(shycxr.jhdhry(shyhme.dpdmfv("", 59215), shyhmb.dpdmfl(1247)));
            if (((this.fentxr == true) 
                        && (string.Equals(format, shycxr.jhdhry(shyhme.dpdmfv("", 63683), shyhmb.dpdmfl(1248)), System.StringComparison.Ordinal) == false)))
            {
                return this.wdusuo(true);
            }
            return this.wdusuo(false);
        }
        /// <summary>
        /// Same behavior as wdusup: after the null check, the whole string goes to Load.
        /// </summary>
        public void wdusvk(string xml)
        {
            if ((xml == null)) throw new System.ArgumentNullException(shycxr.jhdhry(shyhme.dpdmfv("", 60687), shyhmb.dpdmfl(1249)));
            this.Load(xml);
        }
        /// <summary>
        /// Copies the delegate into a local first, so that a handler removed on another thread
        /// between the null check and the call cannot cause a null invocation.
        /// </summary>
        private void OnItemResolving(shychz args)
        {
            EventHandler<shychz> handler;
            handler = this.itemResolving;
            if ((handler != null))
            {
                handler(this, args);
            }
        }
        internal void RaiseItemResolving(shychz args)
        {
            this.OnItemResolving(args);
        }
        private void OnSignerResolving(shycia args)
        {
            EventHandler<shycia> handler;
            handler = this.signerResolving;
            if ((handler != null))
            {
                handler(this, args);
            }
        }
        internal void RaiseSignerResolving(shycia args)
        {
            this.OnSignerResolving(args);
        }
        /// <summary>
        /// Rebuilds the tree with its signature element, stores it in this.document, and writes it
        /// into a string. EncodedStringWriter reports fentxp as its encoding, so an emitted
        /// declaration names that encoding rather than StringWriter's fixed UTF-16. The declaration
        /// appears only when fentxq is true.
        /// </summary>
        public string wdusuo(bool indentOutput = true)
        {
            this.document = this.BuildDocument(true);
            System.Xml.XmlWriterSettings settings;
            settings = new System.Xml.XmlWriterSettings();
            settings.Indent = indentOutput;
            settings.OmitXmlDeclaration = (this.fentxq == false);
            settings.Encoding = this.fentxp;
            System.Text.StringBuilder builder = default;
            builder = new System.Text.StringBuilder();
            using (XmlWriter writer = XmlWriter.Create(new EncodedStringWriter(builder, this.fentxp), settings))
            {
                this.document.Save(writer);
            }
            return builder.ToString();
        }
        /// <summary>
        /// Returns the live list, not a copy. Load later swaps in a new list, so a sequence
        /// obtained before a load still shows the old entries.
        /// </summary>
        public System.Collections.Generic.IEnumerable<shycod> wdusvg()
        {
            return this.entries;
        }
        public void wdusup(string xml)
        {
            if ((xml == null)) throw new System.ArgumentNullException(shycxr.jhdhry(shyhme.dpdmfv("", 58100), shyhmb.dpdmfl(1250)));
            this.Load(xml);
        }
        /// <summary>
        /// Reads the whole stream as text before parsing; disposing the StreamReader also closes
        /// the caller's stream.
        /// </summary>
        public void wdusvc(System.IO.Stream stream)
        {
            if ((stream == null)) throw new System.ArgumentNullException(shycxr.jhdhry(shyhme.dpdmfv("", 61106), shyhmb.dpdmfl(1251)));
            using (System.IO.StreamReader reader = new System.IO.StreamReader(stream))
            {
                string content;
                content = reader.ReadToEnd();
                this.Load(content);
            }
        }
        /// <summary>
        /// Reads the whole file at path as text and loads it; the reader detects the encoding from
        /// a byte-order mark and otherwise assumes UTF-8.
        /// </summary>
        public void wdusuq(string path)
        {
            if ((path == null)) throw new System.ArgumentNullException(shycxr.jhdhry(shyhme.dpdmfv("", 59064), shyhmb.dpdmfl(1252)));
            using (System.IO.StreamReader reader = new System.IO.StreamReader(path))
            {
                string content;
                content = reader.ReadToEnd();
                this.Load(content);
            }
        }
        /// <summary>
        /// Unlike the other writers, CloseOutput is false, so the caller's stream stays open after
        /// the writer is disposed and can still be used or rewound. The writer writes straight to
        /// the stream using fentxp, and the rebuilt tree is kept in this.document.
        /// </summary>
        public void wdusvd(System.IO.Stream stream)
        {
            if ((stream == null)) throw new System.ArgumentNullException(shycxr.jhdhry(shyhme.dpdmfv("", 62244), shyhmb.dpdmfl(1253)));
            this.document = this.BuildDocument(true);
            System.Xml.XmlWriterSettings settings;
            settings = new System.Xml.XmlWriterSettings();
            settings.OmitXmlDeclaration = (this.fentxq == false);
            settings.Indent = this.fentxr;
            settings.Encoding = this.fentxp;
            settings.CloseOutput = false;
            using (System.Xml.XmlWriter writer = System.Xml.XmlWriter.Create(stream, settings))
            {
                this.document.WriteTo(writer);
            }
        }
        /// <summary>
        /// XmlWriter.Create with a path creates the file or overwrites an existing one, using
        /// fentxp, fentxr and fentxq.
        /// </summary>
        public void wdusur(string path)
        {
            if ((path == null)) throw new System.ArgumentNullException(shycxr.jhdhry(shyhme.dpdmfv("", 57723), shyhmb.dpdmfl(1254)));
            this.document = this.BuildDocument(true);
            System.Xml.XmlWriterSettings settings;
            settings = new System.Xml.XmlWriterSettings();
            settings.Indent = this.fentxr;
            settings.Encoding = this.fentxp;
            settings.OmitXmlDeclaration = (this.fentxq == false);
            using (System.Xml.XmlWriter writer = System.Xml.XmlWriter.Create(path, settings))
            {
                this.document.Save(writer);
            }
        }
        /// <summary>
        /// Adds an entry or replaces a matching one. The match found by IndexOfEntry is removed and
        /// the new entry is always appended, so a replaced entry moves to the end of the list. Only
        /// the first match is removed.
        /// </summary>
        public void wdusve(shycod entry)
        {
            if ((entry == null)) throw new System.ArgumentNullException(shycxr.jhdhry(shyhme.dpdmfv("", 62401), shyhmb.dpdmfl(695)));
            int index;
            index = this.IndexOfEntry(entry);
            if ((index != -1)) this.entries.RemoveAt(index);
            this.entries.Add(entry);
        }
        /// <summary>
        /// Removes only the first match found by IndexOfEntry, whether by equality or by equal
        /// tmsvqb, and reports whether anything was removed.
        /// </summary>
        public bool wdusvf(shycod entry)
        {
            if ((entry == null)) throw new System.ArgumentNullException(shycxr.jhdhry(shyhme.dpdmfv("", 61974), shyhmb.dpdmfl(432)));
            int index;
            index = this.IndexOfEntry(entry);
            if ((index != -1))
            {
                this.entries.RemoveAt(index);
                return true;
            }
            return false;
        }
        /// <summary>
        /// Signs the document without any signature element, so the signature covers the root, the
        /// declaration and the entries only. The unsigned tree is kept in this.document. A shycin
        /// signer is given the document text, then gdnvix is called and qwfdro is read back; any
        /// other signer gets the tree serialized by shycnk and returns the bytes. Throws when there
        /// is no signer.
        /// </summary>
        public void wdusvh()
        {
            shycjn currentSigner = this.GetSigner();
            this.document = this.BuildDocument(false);
            if ((currentSigner is shycin))
            {
                shycin embeddedSigner = ((shycin)(currentSigner));
                embeddedSigner.gdnviw(this.document.ToString());
                embeddedSigner.gdnvix();
                this.signature = embeddedSigner.qwfdro;
                return;
            }
            shycnk serializer = new shycnk();
            this.signature = currentSigner.vkilgu(serializer.rcpfos(this.document));
        }
        /// <summary>
        /// GetDocument is checked before the shycin branch, so even that branch throws when no
        /// document has been built or loaded. The other branch also throws through GetSignature
        /// when no signature bytes exist. It checks this.document as last stored, which after a
        /// save includes the signature element and after wdusvh or a load is the tree stored there.
        /// </summary>
        public bool wdusvi()
        {
            shycjn currentSigner = this.GetSigner();
            System.Xml.Linq.XDocument currentDocument = this.GetDocument();
            if ((currentSigner is shycin)) return ((shycin)(currentSigner)).gdnviy();
            byte[] currentSignature = this.GetSignature();
            shycnk serializer = new shycnk();
            return currentSigner.vkilgv(serializer.rcpfos(currentDocument), currentSignature);
        }
        /// <summary>
        /// Returns null, so that BuildDocument adds nothing, when there is no signer, when a shycin
        /// signer has an empty qwfdrp, or when no signature bytes exist. A shycin signer's qwfdrp
        /// is parsed as a complete XML element and used as it is.
        /// </summary>
        private System.Xml.Linq.XElement CreateSignatureElement()
        {
            if ((this.signer == null)) return null;
            if ((this.signer is shycin))
            {
                shycin embeddedSigner = ((shycin)(this.signer));
                if ((string.IsNullOrEmpty(embeddedSigner.qwfdrp) == false))
                {
                    return System.Xml.Linq.XElement.Parse(embeddedSigner.qwfdrp);
                }
                return null;
            }
            if ((this.signature == null)) return null;
            System.Xml.Linq.XElement signatureElement = default;
            signatureElement = new System.Xml.Linq.XElement(shycxr.jhdhry(shyhme.dpdmfv("", 62237), shyhmb.dpdmfl(1255)));
            System.Xml.Linq.XElement methodElement;
            methodElement = new System.Xml.Linq.XElement(shycxr.jhdhry(shyhme.dpdmfv("", 57743), shyhmb.dpdmfl(781)), new System.Xml.Linq.XAttribute(shycxr.jhdhry(shyhme.dpdmfv("", 59967), shyhmb.dpdmfl(1256)), this.signer.rlkqel));
            signatureElement.Add(methodElement);
            // Disposing the writer flushes whatever the signer wrote into signatureElement. It
            // must happen before the value child is added, so the children stay in this order:
            // method, signer information, base64 value.
            using (var writer = signatureElement.CreateWriter()) WriteSignerInfo(this.signer, writer);
            signatureElement.Add(new System.Xml.Linq.XElement(shycxr.jhdhry(shyhme.dpdmfv("", 59344), shyhmb.dpdmfl(1257)), System.Convert.ToBase64String(this.signature)));
            return signatureElement;
        }
        /// <summary>
        /// Only signers that also implement shycoe add anything; any other signer leaves the
        /// signature element unchanged.
        /// </summary>
        private static void WriteSignerInfo(shycjn documentSigner, System.Xml.XmlWriter writer)
        {
            shycoe writable = documentSigner as shycoe;
            if ((writable != null)) writable.vkilgx(writer);
        }
        /// <summary>
        /// Builds a fresh tree each call from the current settings and entries; nothing in the
        /// stored document is reused.
        /// </summary>
        private System.Xml.Linq.XDocument BuildDocument(bool includeSignature)
        {
            System.Xml.Linq.XNamespace rootNamespace;
            rootNamespace = System.Xml.Linq.XNamespace.Get(shycxr.jhdhry(shyhme.dpdmfv("", 63336), shyhmb.dpdmfl(1258)));
            // The root element itself has no namespace; the attribute only declares a prefix bound
            // to rootNamespace, which CreateEntryElement later looks up to qualify item names.
            System.Xml.Linq.XDocument result = new System.Xml.Linq.XDocument(
                        new System.Xml.Linq.XElement(shycxr.jhdhry(shyhme.dpdmfv("", 61356), shyhmb.dpdmfl(1259)), 
                                    new System.Xml.Linq.XAttribute((System.Xml.Linq.XNamespace.Xmlns + shycxr.jhdhry(shyhme.dpdmfv("", 57882), shyhmb.dpdmfl(446))), rootNamespace)));
            if ((this.fentxq == true))
            {
                // The encoding name comes from WebName, so the default Encoding.Unicode gives
                // "utf-16". A null encoding falls back to an empty string, and the standalone
                // value is left empty.
                result.Declaration = new System.Xml.Linq.XDeclaration(shycxr.jhdhry(shyhme.dpdmfv("", 58044), shyhmb.dpdmfl(1260)), ((this.fentxp == null) 
                                ? null : this.fentxp.WebName) ?? string.Empty, string.Empty);
            }
            // Entry elements follow the list order, and the signature element, if any, is added
            // after all of them.
            foreach (shycod entry in this.entries)
            {
                System.Xml.Linq.XElement entryElement;
                entryElement = this.CreateEntryElement(result, entry);
                result.Root.Add(entryElement);
            }
            if ((includeSignature == true))
            {
                System.Xml.Linq.XElement signatureElement;
                signatureElement = this.CreateSignatureElement();
                if ((signatureElement != null))
                {
                    result.Root.Add(signatureElement);
                }
            }
            return result;
        }
        /// <summary>
        /// Maps one entry to an element. Most attributes and children appear only when their value
        /// is set or not whitespace, so missing data leaves no empty attributes. ownerDocument is
        /// passed because the item names below need the prefix declared on its root.
        /// </summary>
        private System.Xml.Linq.XElement CreateEntryElement(System.Xml.Linq.XDocument ownerDocument, shycod entry)
        {
            System.Xml.Linq.XElement element = default;
            element = new System.Xml.Linq.XElement(shycxr.jhdhry(shyhme.dpdmfv("", 57906), shyhmb.dpdmfl(1250)));
            if ((string.IsNullOrWhiteSpace(entry.tmsvqb) == false))
            {
                element.Add(new System.Xml.Linq.XAttribute(shycxr.jhdhry(shyhme.dpdmfv("", 61977), shyhmb.dpdmfl(1261)), entry.tmsvqb));
            }
            if (entry.tmsvqd.HasValue)
            {
                // Nullable values are formatted through shycmx.kmynql before being stored as
                // attribute text.
                element.Add(new System.Xml.Linq.XAttribute(shycxr.jhdhry(shyhme.dpdmfv("", 59839), shyhmb.dpdmfl(1262)), shycmx.kmynql(entry.tmsvqd.Value)));
            }
            if (entry.tmsvqe.HasValue)
            {
                element.Add(new System.Xml.Linq.XAttribute(shycxr.jhdhry(shyhme.dpdmfv("", 62259), shyhmb.dpdmfl(1263)), shycmx.kmynql(entry.tmsvqe.Value)));
            }
            if (entry.tmsvqf.HasValue)
            {
                element.Add(new System.Xml.Linq.XAttribute(shycxr.jhdhry(shyhme.dpdmfv("", 58542), shyhmb.dpdmfl(1264)), shycmx.kmynql(entry.tmsvqf.Value)));
            }
            if ((string.IsNullOrWhiteSpace(entry.tmsvqc) == false))
            {
                element.Add(new System.Xml.Linq.XAttribute(shycxr.jhdhry(shyhme.dpdmfv("", 57802), shyhmb.dpdmfl(1265)), entry.tmsvqc));
            }
            // Each feature string is parsed by shycom.gloitv into its own element. igigau is
            // always written, and XAttribute throws on a null value, so a feature without it stops
            // the build; the other three parts are optional.
            foreach (string featureText in entry.tmsvqi)
            {
                shycom feature;
                feature = shycom.gloitv(featureText);
                System.Xml.Linq.XElement featureElement;
                featureElement = new System.Xml.Linq.XElement(shycxr.jhdhry(shyhme.dpdmfv("", 59467), shyhmb.dpdmfl(1266)));
                featureElement.Add(new System.Xml.Linq.XAttribute(shycxr.jhdhry(shyhme.dpdmfv("", 58745), shyhmb.dpdmfl(1267)), feature.igigau));
                if ((feature.igigaw != null))
                {
                    featureElement.Add(new System.Xml.Linq.XAttribute(shycxr.jhdhry(shyhme.dpdmfv("", 59388), shyhmb.dpdmfl(1268)), feature.igigaw));
                }
                if ((feature.igigav != null))
                {
                    featureElement.Add(new System.Xml.Linq.XAttribute(shycxr.jhdhry(shyhme.dpdmfv("", 58781), shyhmb.dpdmfl(1269)), feature.igigav));
                }
                if ((feature.igigax != null))
                {
                    featureElement.Add(new System.Xml.Linq.XAttribute(shycxr.jhdhry(shyhme.dpdmfv("", 58699), shyhmb.dpdmfl(1270)), feature.igigax));
                }
                element.Add(featureElement);
            }
            // The element is added whenever the object exists, even if every attribute is skipped
            // and it ends up empty.
            if ((entry.tmsvqg != null))
            {
                shycof product;
                product = entry.tmsvqg;
                System.Xml.Linq.XElement productElement;
                productElement = new System.Xml.Linq.XElement(shycxr.jhdhry(shyhme.dpdmfv("", 59341), shyhmb.dpdmfl(1271)));
                if ((string.IsNullOrWhiteSpace(product.ufpidl) == false))
                {
                    productElement.Add(new System.Xml.Linq.XAttribute(shycxr.jhdhry(shyhme.dpdmfv("", 61977), shyhmb.dpdmfl(1261)), product.ufpidl));
                }
                if ((string.IsNullOrWhiteSpace(product.Name) == false))
                {
                    productElement.Add(new System.Xml.Linq.XAttribute(shycxr.jhdhry(shyhme.dpdmfv("", 58745), shyhmb.dpdmfl(1267)), product.Name));
                }
                if ((string.IsNullOrWhiteSpace(product.ufpidn) == false))
                {
                    productElement.Add(new System.Xml.Linq.XAttribute(shycxr.jhdhry(shyhme.dpdmfv("", 58127), shyhmb.dpdmfl(1272)), product.ufpidn));
                }
                if ((string.IsNullOrWhiteSpace(product.ufpidm) == false))
                {
                    productElement.Add(new System.Xml.Linq.XAttribute(shycxr.jhdhry(shyhme.dpdmfv("", 61365), shyhmb.dpdmfl(1273)), product.ufpidm));
                }
                if ((string.IsNullOrWhiteSpace(product.ufpido) == false))
                {
                    productElement.Add(new System.Xml.Linq.XAttribute(shycxr.jhdhry(shyhme.dpdmfv("", 61366), shyhmb.dpdmfl(1274)), product.ufpido));
                }
                // The binary field becomes a base64 child element, written only when shycmx.kmynpt
                // reports false for it.
                if ((shycmx.kmynpt(product.ufpidp) == false))
                {
                    productElement.Add(new System.Xml.Linq.XElement(shycxr.jhdhry(shyhme.dpdmfv("", 58316), shyhmb.dpdmfl(1275)), System.Convert.ToBase64String(product.ufpidp)));
                }
                element.Add(productElement);
            }
            if ((entry.tmsvqh != null))
            {
                shycoj holder;
                holder = entry.tmsvqh;
                System.Xml.Linq.XElement holderElement;
                holderElement = new System.Xml.Linq.XElement(shycxr.jhdhry(shyhme.dpdmfv("", 60806), shyhmb.dpdmfl(1276)));
                if ((string.IsNullOrWhiteSpace(holder.ryunrg) == false))
                {
                    holderElement.Add(new System.Xml.Linq.XAttribute(shycxr.jhdhry(shyhme.dpdmfv("", 61977), shyhmb.dpdmfl(1261)), holder.ryunrg));
                }
                if ((string.IsNullOrWhiteSpace(holder.Name) == false))
                {
                    holderElement.Add(new System.Xml.Linq.XAttribute(shycxr.jhdhry(shyhme.dpdmfv("", 58745), shyhmb.dpdmfl(1267)), holder.Name));
                }
                if ((string.IsNullOrWhiteSpace(holder.ryunrh) == false))
                {
                    holderElement.Add(new System.Xml.Linq.XAttribute(shycxr.jhdhry(shyhme.dpdmfv("", 59388), shyhmb.dpdmfl(1268)), holder.ryunrh));
                }
                if ((string.IsNullOrWhiteSpace(holder.ryunrj) == false))
                {
                    holderElement.Add(new System.Xml.Linq.XAttribute(shycxr.jhdhry(shyhme.dpdmfv("", 58127), shyhmb.dpdmfl(1272)), holder.ryunrj));
                }
                if ((string.IsNullOrWhiteSpace(holder.ryunri) == false))
                {
                    holderElement.Add(new System.Xml.Linq.XAttribute(shycxr.jhdhry(shyhme.dpdmfv("", 58669), shyhmb.dpdmfl(1277)), holder.ryunri));
                }
                if ((string.IsNullOrWhiteSpace(holder.ryunrk) == false))
                {
                    holderElement.Add(new System.Xml.Linq.XElement(shycxr.jhdhry(shyhme.dpdmfv("", 58003), shyhmb.dpdmfl(1278)), holder.ryunrk));
                }
                element.Add(holderElement);
            }
            // The container is added as soon as the list has members, so it can end up empty if
            // every value is whitespace; attachments and properties below are added only when they
            // have at least one child.
            if ((entry.tmsvqj.Count > 0))
            {
                System.Xml.Linq.XElement valuesElement;
                valuesElement = new System.Xml.Linq.XElement(shycxr.jhdhry(shyhme.dpdmfv("", 58063), shyhmb.dpdmfl(1279)));
                element.Add(valuesElement);
                foreach (string value in entry.tmsvqj)
                {
                    if ((string.IsNullOrWhiteSpace(value) == false))
                    {
                        valuesElement.Add(new System.Xml.Linq.XElement(shycxr.jhdhry(shyhme.dpdmfv("", 60218), shyhmb.dpdmfl(1194)), value));
                    }
                }
            }
            if ((entry.tmsvqm.Count > 0))
            {
                System.Collections.Generic.ICollection<shycls> items;
                items = entry.tmsvqm;
                System.Xml.Linq.XElement itemsElement;
                itemsElement = new System.Xml.Linq.XElement(shycxr.jhdhry(shyhme.dpdmfv("", 62742), shyhmb.dpdmfl(1280)));
                // Items go through an XmlWriter so that WriteItemContent can stream each item's
                // own content. The name attribute is written first on purpose, because the loop
                // after this block replaces attributes[0].
                using (System.Xml.XmlWriter writer = itemsElement.CreateWriter())
                {
                    foreach (shycls item in items)
                    {
                        writer.WriteStartElement(shycxr.jhdhry(shyhme.dpdmfv("", 57767), shyhmb.dpdmfl(1093)));
                        writer.WriteAttributeString(shycxr.jhdhry(shyhme.dpdmfv("", 57802), shyhmb.dpdmfl(1265)), item.Name);
                        if ((string.IsNullOrWhiteSpace(item.wxumyv) == false))
                        {
                            writer.WriteAttributeString(shycxr.jhdhry(shyhme.dpdmfv("", 61977), shyhmb.dpdmfl(1261)), item.wxumyv);
                        }
                        if (item.wxumyw.HasValue)
                        {
                            writer.WriteAttributeString(shycxr.jhdhry(shyhme.dpdmfv("", 62259), shyhmb.dpdmfl(1263)), shycmx.kmynql(item.wxumyw.Value));
                        }
                        this.WriteItemContent(item, writer);
                        writer.WriteEndElement();
                    }
                }
                // itemsElement is not yet inside the document at this point, so it cannot resolve
                // the prefix itself; the lookup goes through the owner document's root, where
                // BuildDocument declared it.
                var prefixNamespace = ownerDocument.Root.GetNamespaceOfPrefix(shycxr.jhdhry(shyhme.dpdmfv("", 57556), shyhmb.dpdmfl(1281)));
                // Only direct children are changed: each item's first attribute, the name written
                // above, is swapped for the same value under the prefixed namespace.
                // ReplaceAttributes keeps the order, so the qualified name stays first.
                foreach (System.Xml.Linq.XElement itemElement in itemsElement.Elements())
                {
                    System.Xml.Linq.XAttribute nameAttribute;
                    nameAttribute = itemElement.Attribute(shycxr.jhdhry(shyhme.dpdmfv("", 57802), shyhmb.dpdmfl(1265)));
                    var attributes = System.Linq.Enumerable.ToList(itemElement.Attributes());
                    attributes[0] = new System.Xml.Linq.XAttribute((prefixNamespace + shycxr.jhdhry(shyhme.dpdmfv("", 57802), shyhmb.dpdmfl(1265))), nameAttribute.Value);
                    itemElement.ReplaceAttributes(attributes);
                }
                element.Add(itemsElement);
            }
            if ((entry.tmsvqk.Count > 0))
            {
                System.Collections.Generic.ICollection<shycnx> attachments = entry.tmsvqk;
                System.Xml.Linq.XElement attachmentsElement = new System.Xml.Linq.XElement(shycxr.jhdhry(shyhme.dpdmfv("", 63045), shyhmb.dpdmfl(1282)));
                // Attachments with a blank Name are skipped; each kept one has an optional id and
                // date, a text child and two optional base64 children.
                foreach (shycnx attachment in attachments)
                {
                    if ((string.IsNullOrWhiteSpace(attachment.Name) == false))
                    {
                        System.Xml.Linq.XElement attachmentElement = new System.Xml.Linq.XElement(shycxr.jhdhry(shyhme.dpdmfv("", 62857), shyhmb.dpdmfl(1283)));
                        if ((string.IsNullOrWhiteSpace(attachment.wxumyv) == false))
                        {
                            attachmentElement.Add(new System.Xml.Linq.XAttribute(shycxr.jhdhry(shyhme.dpdmfv("", 61977), shyhmb.dpdmfl(1261)), attachment.wxumyv));
                        }
                        attachmentElement.Add(new System.Xml.Linq.XAttribute(shycxr.jhdhry(shyhme.dpdmfv("", 58745), shyhmb.dpdmfl(1267)), attachment.Name));
                        if (attachment.wxumyw.HasValue)
                        {
                            attachmentElement.Add(new System.Xml.Linq.XAttribute(shycxr.jhdhry(shyhme.dpdmfv("", 62259), shyhmb.dpdmfl(1263)), shycmx.kmynql(attachment.wxumyw.Value)));
                        }
                        if ((string.IsNullOrWhiteSpace(attachment.ajnhnu) == false))
                        {
                            attachmentElement.Add(new System.Xml.Linq.XElement(shycxr.jhdhry(shyhme.dpdmfv("", 58003), shyhmb.dpdmfl(1278)), attachment.ajnhnu));
                        }
                        if ((shycmx.kmynpt(attachment.ajnhnw) == false))
                        {
                            attachmentElement.Add(new System.Xml.Linq.XElement(shycxr.jhdhry(shyhme.dpdmfv("", 58881), shyhmb.dpdmfl(1284)), System.Convert.ToBase64String(attachment.ajnhnw)));
                        }
                        if ((shycmx.kmynpt(attachment.ajnhnv) == false))
                        {
                            attachmentElement.Add(new System.Xml.Linq.XElement(shycxr.jhdhry(shyhme.dpdmfv("", 58316), shyhmb.dpdmfl(1275)), System.Convert.ToBase64String(attachment.ajnhnv)));
                        }
                        attachmentsElement.Add(attachmentElement);
                    }
                }
                if ((System.Linq.Enumerable.Count(attachmentsElement.Elements()) > 0))
                {
                    element.Add(attachmentsElement);
                }
            }
            if ((entry.tmsvql.Count > 0))
            {
                System.Collections.Generic.ICollection<shycny> properties = entry.tmsvql;
                System.Xml.Linq.XElement propertiesElement = new System.Xml.Linq.XElement(shycxr.jhdhry(shyhme.dpdmfv("", 62636), shyhmb.dpdmfl(1285)));
                foreach (shycny property in properties)
                {
                    if ((string.IsNullOrWhiteSpace(property.Name) == false))
                    {
                        System.Xml.Linq.XElement propertyElement = new System.Xml.Linq.XElement(shycxr.jhdhry(shyhme.dpdmfv("", 63245), shyhmb.dpdmfl(1286)));
                        if ((string.IsNullOrWhiteSpace(property.wxumyv) == false))
                        {
                            propertyElement.Add(new System.Xml.Linq.XAttribute(shycxr.jhdhry(shyhme.dpdmfv("", 61977), shyhmb.dpdmfl(1261)), property.wxumyv));
                        }
                        propertyElement.Add(new System.Xml.Linq.XAttribute(shycxr.jhdhry(shyhme.dpdmfv("", 58745), shyhmb.dpdmfl(1267)), property.Name));
                        // Uses IsNullOrEmpty rather than IsNullOrWhiteSpace, so whitespace-only
                        // values are kept as element text, unlike the other checks in this method.
                        if ((string.IsNullOrEmpty(property.sxgyqq) == false))
                        {
                            propertyElement.Value = property.sxgyqq;
                        }
                        propertiesElement.Add(propertyElement);
                    }
                }
                if ((System.Linq.Enumerable.Count(propertiesElement.Elements()) > 0))
                {
                    element.Add(propertiesElement);
                }
            }
            return element;
        }
        /// <summary>
        /// The item writes its own content if it implements shycoe; otherwise shycnj.gebxuw is
        /// asked for a writer, and if neither gives one the element keeps only its attributes.
        /// </summary>
        private void WriteItemContent(shycls item, System.Xml.XmlWriter writer)
        {
            shycoe writable = item as shycoe;
            if ((writable == null)) writable = shycnj.gebxuw(item);
            if ((writable != null)) writable.vkilgx(writer);
        }
        /// <summary>
        /// The reader's ResolverContext raises this object's events during parsing, so handlers
        /// must be subscribed before any load. The entries are copied into a new list, the reader's
        /// document becomes the stored one, and a signer set earlier wins over the one the reader
        /// found. The signature is always overwritten, even with null.
        /// </summary>
        private void Load(string xml)
        {
            shycni reader;
            reader = new shycni(new ResolverContext(this));
            reader.nmcued(xml);
            this.entries = new System.Collections.Generic.List<shycod>(reader.oxsohl);
            this.document = reader.oxsohk;
            if ((this.signer == null)) this.signer = reader.oxsohi;
            this.signature = reader.oxsohj;
        }
        /// <summary>
        /// First tries list equality; if that fails and tmsvqb is not null, it falls back to the
        /// first entry with the same tmsvqb, compared by exact string equality. For example, a new
        /// object whose tmsvqb is "A" matches an existing entry with "A" at position 2 and returns
        /// 2. With no match, or a null tmsvqb, it returns -1.
        /// </summary>
        private int IndexOfEntry(shycod entry)
        {
            if ((entry == null)) return -1;
            int index = entries.IndexOf(entry);
            if ((index != -1)) return index;
            if ((entry.tmsvqb == null)) return index;
            for (int position = 0; position < entries.Count; position++)
            {
                if ((entries[position].tmsvqb == entry.tmsvqb))
                {
                    return position;
                }
            }
            return index;
        }
        /// <summary>
        /// GetSigner, GetSignature and GetDocument turn missing state into
        /// InvalidOperationException for the sign and verify methods.
        /// </summary>
        private shycjn GetSigner()
        {
            if ((this.signer == null)) throw new System.InvalidOperationException(shycxr.jhdhry(shyhme.dpdmfv("", 59668), shyhmb.dpdmfl(1287)));
            return this.signer;
        }
        private byte[] GetSignature()
        {
            if ((this.fentxo == false)) throw new System.InvalidOperationException(shycxr.jhdhry(shyhme.dpdmfv("", 60627), shyhmb.dpdmfl(1288)));
            return this.signature;
        }
        private System.Xml.Linq.XDocument GetDocument()
        {
            if ((this.document == null)) throw new System.InvalidOperationException(shycxr.jhdhry(shyhme.dpdmfv("", 57989), shyhmb.dpdmfl(1289)));
            return this.document;
        }
        #endregion
        #region Nested Types
        /// <summary>
        /// Links the reader to this object's events; it holds only the owner and keeps no state
        /// between calls.
        /// </summary>
        private sealed class ResolverContext : shyclt, shycnh, shycjl, shycjk, shycjj
        {
            private shycnd owner;
            public ResolverContext(shycnd owner)
            {
                if ((owner == null)) throw new System.ArgumentNullException(shycxr.jhdhry(shyhme.dpdmfv("", 62788), shyhmb.dpdmfl(1290)));
                this.owner = owner;
            }
            /// <summary>
            /// namespaceName is ignored; resolution goes by the name alone through the one-argument
            /// wtcote.
            /// </summary>
            public shycls wtcote(string name, string namespaceName)
            {
                return wtcote(name);
            }
            /// <summary>
            /// Returns whatever a subscriber put in geyioj; with no subscribers the event is not
            /// raised and the args come back untouched.
            /// </summary>
            public override shycls tbdayz(string name)
            {
                shychz args;
                args = new shychz(name);
                this.owner.RaiseItemResolving(args);
                return args.geyioj;
            }
            /// <summary>
            /// Same pattern for signers: a subscriber may set ksjpsz on the args, and that value is
            /// returned to the reader.
            /// </summary>
            public override shycjn tbdaza(string name)
            {
                shycia args;
                args = new shycia(name);
                this.owner.RaiseSignerResolving(args);
                return args.ksjpsz;
            }
        }
        /// <summary>
        /// StringWriter always reports UTF-16; this override makes it report the configured
        /// encoding, which the XmlWriter uses for the declaration it writes.
        /// </summary>
        private sealed class EncodedStringWriter : System.IO.StringWriter
        {
            private readonly System.Text.Encoding encoding;
            public EncodedStringWriter(System.Text.StringBuilder builder, System.Text.Encoding encoding) : 
                    base(builder)
            {
                this.encoding = encoding;
            }
            public override System.Text.Encoding Encoding
            {
                get
                {
                    return this.encoding;
                }
            }
        }
        #endregion
    }
}
