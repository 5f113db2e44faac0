/*
 * Keeps an XML document model made of a root element, an ordered list of upnmju entries and
 * optional signature bytes, and moves it between strings, streams, files and XDocument form. Every
 * load method hands its text to Load, which runs an upnmiz parser. That parser's ParserHandler
 * turns name and location lookups into the vaixdp and vaixdq events, and Load then takes the
 * parser's entries, document, root and signature. The string and save methods rebuild the
 * XDocument through BuildDocument, which emits one element per entry and then a signature element,
 * and write it with settings taken from the encoding, declaration and indent properties. vacavd
 * checks the signature against the root and the last built or loaded document.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Xml;
using System.Xml.Linq;

namespace DrabeRelCode.Extensions
{
    internal sealed partial class upnmiu : upnmer, upnmek, upnmel, upnmez
    {
        /// <summary>
        /// Root element; Load fills it only while it is still null, so a root passed to the
        /// constructor survives loading.
        /// </summary>
        private upnmfe root;
        /// <summary>
        /// Entries in document order; Load replaces the whole list, and vacauz and vacava edit it
        /// in place.
        /// </summary>
        private List<upnmju> instructions;
        /// <summary>
        /// Raw signature bytes from the last Load; a null or zero-length array makes grpwcn false.
        /// </summary>
        private byte[] signature;
        /// <summary>
        /// Last document produced by BuildDocument or by the parser; vacavd reads it through
        /// GetDocument, which throws while it is null.
        /// </summary>
        private XDocument document;
        private EventHandler<upnmdq> resourceRequested;
        private EventHandler<upnmdr> documentAccessing;
        private System.Text.Encoding encoding;
        private bool writeDeclaration;
        private bool indent;

        /// <summary>
        /// Adds and removes handlers without a lock by retrying the combine or remove until
        /// CompareExchange sees the field unchanged, so concurrent subscribers do not lose each
        /// other's handlers.
        /// </summary>
        public event EventHandler<upnmdq> vaixdp { add { EventHandler<upnmdq> ov, nv;
            do { ov = resourceRequested;
                nv = (EventHandler<upnmdq>)Delegate.Combine(ov, value);
            } while (Interlocked.CompareExchange(ref resourceRequested, nv, ov) != ov); } remove { EventHandler<upnmdq> ov, nv;
            do { ov = resourceRequested;
                nv = (EventHandler<upnmdq>)Delegate.Remove(ov, value);
            } while (Interlocked.CompareExchange(ref resourceRequested, nv, ov) != ov); } }

        /// <summary>
        /// Same lock-free compare-and-swap loop as vaixdp, applied to the documentAccessing handler
        /// list.
        /// </summary>
        public event EventHandler<upnmdr> vaixdq { add { EventHandler<upnmdr> ov, nv;
            do { ov = documentAccessing;
                nv = (EventHandler<upnmdr>)Delegate.Combine(ov, value);
            } while (Interlocked.CompareExchange(ref documentAccessing, nv, ov) != ov); } remove { EventHandler<upnmdr> ov, nv;
            do { ov = documentAccessing;
                nv = (EventHandler<upnmdr>)Delegate.Remove(ov, value);
            } while (Interlocked.CompareExchange(ref documentAccessing, nv, ov) != ov); } }

        /// <summary>
        /// Gets or sets the root element of the document.
        /// </summary>
        public upnmfe wbxguu { get { return this.root; } set { this.root = value; } }

        /// <summary>
        /// Gets whether the document holds a signature.
        /// </summary>
        public bool grpwcn { get { return this.signature != null && this.signature.Length > 0; } }

        /// <summary>
        /// Gets or sets the character encoding of the document.
        /// </summary>
        public System.Text.Encoding grpwco { get { return this.encoding; } set { this.encoding = value; } }

        /// <summary>
        /// Gets or sets whether the XML declaration is written.
        /// </summary>
        public bool grpwcp { get { return this.writeDeclaration; } set { this.writeDeclaration = value; } }

        /// <summary>
        /// Gets or sets whether the document is indented when written.
        /// </summary>
        public bool grpwcq { get { return this.indent; } set { this.indent = value; } }

        /// <summary>
        /// An explicit static constructor, even an empty one, stops the type from being marked
        /// beforefieldinit, so static initialization runs at first use of the type.
        /// </summary>
        static upnmiu() { }

        /// <summary>
        /// Takes the root up front; Load will not overwrite it because it only fills a null root.
        /// </summary>
        public upnmiu(upnmfe element)
        {
            // A null root is rejected here rather than later in GetRoot.
            if (element == null) throw new ArgumentNullException(upnmti.vjwmtr(upnrhr.qvqupl("", 60969), upnrho.qvqupb(1246)));
            this.wbxguu = element;
            vacaue();
        }

        /// <summary>
        /// Leaves the root null, so the first Load supplies it from the parsed text.
        /// </summary>
        public upnmiu()
        {
            vacaue();
        }

        /// <summary>
        /// Output is unindented when grpwcq is false or when format ordinally matches one fixed
        /// string; any other format gives indented output only while grpwcq is true.
        /// </summary>
        public string vacave(string format)
        {
            if (format == null) throw new ArgumentNullException(upnmti.vjwmtr(upnrhr.qvqupl("", 61772), upnrho.qvqupb(1247)));
            if (!this.grpwcq || string.Equals(format, upnmti.vjwmtr(upnrhr.qvqupl("", 62901), upnrho.qvqupb(1248)), StringComparison.Ordinal))
                return this.vacauj(false);
            return this.vacauj(true);
        }

        /// <summary>
        /// Same behavior as vacauk: rejects null, then parses the text through Load.
        /// </summary>
        public void vacavf(string value)
        {
            if (value == null) throw new ArgumentNullException(upnmti.vjwmtr(upnrhr.qvqupl("", 59290), upnrho.qvqupb(1249)));
            this.Load(value);
        }

        /// <summary>
        /// Raises the event synchronously on the calling thread and does nothing when there are no
        /// subscribers.
        /// </summary>
        private void OnResourceRequested(upnmdq e)
        {
            // Copies the field to a local first, so an unsubscribe on another thread between the
            // null check and the call cannot leave a null delegate to invoke.
            var handler = this.resourceRequested;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        /// <summary>
        /// Lets the nested ParserHandler raise the private event from parser callbacks.
        /// </summary>
        internal void RaiseResourceRequested(upnmdq e) => this.OnResourceRequested(e);

        private void OnDocumentAccessing(upnmdr e)
        {
            var handler = this.documentAccessing;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        internal void RaiseDocumentAccessing(upnmdr e) => this.OnDocumentAccessing(e);

        /// <summary>
        /// Returns a string representation of the document.
        /// </summary>
        public string vacauj(bool indented = true)
        {
            // Rebuilds the document with the signature included and stores it in the document
            // field, so vacavd will later check this rebuilt form.
            this.document = this.BuildDocument(true);
            var settings = new XmlWriterSettings();
            settings.Indent = indented;
            // The declaration is controlled by grpwcp both here and in BuildDocument.
            settings.OmitXmlDeclaration = !this.grpwcp;
            settings.Encoding = this.grpwco;
            var builder = new StringBuilder();
            // An XmlWriter over a TextWriter takes its declared encoding from the TextWriter's
            // Encoding property, so the wrapper makes the output name grpwco even though the
            // result is a .NET string.
            using (var writer = XmlWriter.Create(new StringWriterWithEncoding(builder, this.grpwco), settings))
            { this.document.Save(writer); }
            return builder.ToString();
        }

        /// <summary>
        /// Returns the live list and not a copy, so a caller that casts it back can change the
        /// entries.
        /// </summary>
        public IEnumerable<upnmju> vacavb()
        {
            return this.instructions;
        }

        /// <summary>
        /// Loads the document from a string value.
        /// </summary>
        public void vacauk(string value)
        {
            // Delegates to Load, which replaces the entries, document and signature and fills the
            // root only if none is set.
            if (value == null) throw new ArgumentNullException(upnmti.vjwmtr(upnrhr.qvqupl("", 61803), upnrho.qvqupb(1250)));
            this.Load(value);
        }

        /// <summary>
        /// Loads the document from a <see cref="Stream"/> value.
        /// </summary>
        public void vacaux(Stream stream)
        {
            if (stream == null) throw new ArgumentNullException(upnmti.vjwmtr(upnrhr.qvqupl("", 59006), upnrho.qvqupb(1251)));
            // Disposing the StreamReader also closes the caller's stream, unlike vacauy, which
            // leaves its stream open.
            using (var reader = new StreamReader(stream))
            {
                string value = reader.ReadToEnd();
                this.Load(value);
            }
        }

        /// <summary>
        /// Loads the document from a text file.
        /// </summary>
        public void vacaul(string path)
        {
            if (path == null) throw new ArgumentNullException(upnmti.vjwmtr(upnrhr.qvqupl("", 62344), upnrho.qvqupb(1252)));
            // Reads the whole file as text with StreamReader's default encoding detection before
            // parsing.
            using (var reader = new StreamReader(path))
            {
                string value = reader.ReadToEnd();
                this.Load(value);
            }
        }

        /// <summary>
        /// Saves the document to a stream.
        /// </summary>
        public void vacauy(Stream stream)
        {
            // Null is rejected before the document is rebuilt, so a failed call leaves the
            // document field unchanged.
            if (stream == null) throw new ArgumentNullException(upnmti.vjwmtr(upnrhr.qvqupl("", 60894), upnrho.qvqupb(1253)));
            // Rebuilding here means changes to the entries or root since the last save are
            // reflected.
            this.document = this.BuildDocument(true);
            var settings = new XmlWriterSettings();
            settings.OmitXmlDeclaration = !this.grpwcp;
            settings.Indent = this.grpwcq;
            settings.Encoding = this.grpwco;
            // Keeps the caller's stream open after the writer is disposed; the caller owns it.
            settings.CloseOutput = false;
            using (var writer = XmlWriter.Create(stream, settings))
                this.document.WriteTo(writer);
        }

        /// <summary>
        /// Saves the document to a text file.
        /// </summary>
        public void vacaum(string path)
        {
            if (path == null) throw new ArgumentNullException(upnmti.vjwmtr(upnrhr.qvqupl("", 63320), upnrho.qvqupb(1254)));
            this.document = this.BuildDocument(true);
            var settings = new XmlWriterSettings();
            settings.OmitXmlDeclaration = !this.grpwcp;
            settings.Indent = this.grpwcq;
            settings.Encoding = this.grpwco;
            // XmlWriter.Create with a path creates the file or overwrites an existing one.
            using (var writer = XmlWriter.Create(path, settings))
                this.document.Save(writer);
        }

        /// <summary>
        /// Adds an entry to the end of the document, replacing a matching one.
        /// </summary>
        public void vacauz(upnmju pi)
        {
            // Add-or-replace: a match found by IndexOfInstruction is removed and the new entry
            // goes to the end. For example, with entries A, B, C and a new B2 whose woagwa equals
            // B's, the list becomes A, C, B2.
            if (pi == null)
                throw new ArgumentNullException(upnmti.vjwmtr(upnrhr.qvqupl("", 59806), upnrho.qvqupb(695)));
            int index = this.IndexOfInstruction(pi);
            if (index != -1)
                this.instructions.RemoveAt(index);
            // The entry is appended even when nothing matched, so this method never fails for a
            // non-null argument.
            this.instructions.Add(pi);
        }

        /// <summary>
        /// Removes an entry from the document.
        /// </summary>
        /// <returns><c>true</c> if the entry was removed; otherwise, <c>false</c>.</returns>
        public bool vacava(upnmju pi)
        {
            // Matches the same way as vacauz, by equality first and then by woagwa, and removes
            // only the first match.
            if (pi == null) throw new ArgumentNullException(upnmti.vjwmtr(upnrhr.qvqupl("", 63539), upnrho.qvqupb(432)));
            int index = this.IndexOfInstruction(pi);
            if (index != -1)
            {
                this.instructions.RemoveAt(index);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Determines whether the document has a valid signature.
        /// </summary>
        public bool vacavd()
        {
            // Both getters run before the upnmee test, so a missing root or a never-built document
            // throws InvalidOperationException even for a self-signed root.
            upnmfe element = this.GetRoot();
            XDocument xml = this.GetDocument();
            // A root of type upnmee verifies itself, and the stored signature bytes are not
            // consulted.
            var signedRoot = element as upnmee;
            if (signedRoot != null)
                return signedRoot.xpvwhj();
            // Throws when no non-empty signature was loaded.
            byte[] signatureData = this.GetSignature();
            var serializer = new upnmjb();
            // The document is serialized with upnmjb and passed with the signature bytes to the
            // root's own check, which supplies the result.
            return element.xpvwht(serializer.snrngm(xml), signatureData);
        }

        /// <summary>
        /// Returns null when there is nothing to emit, and BuildDocument then adds no signature
        /// element.
        /// </summary>
        private XElement BuildSignatureElement()
        {
            if (this.root == null)
                return null;
            var signedRoot = this.root as upnmee;
            if (signedRoot != null)
            {
                // A upnmee root carries its signature element as text, which is parsed as given;
                // an empty or null string yields no element.
                if (!string.IsNullOrEmpty(signedRoot.migttq))
                    return XElement.Parse(signedRoot.migttq);
                return null;
            }
            // Only null is tested here; a zero-length array still produces an element with an
            // empty base64 value.
            if (this.signature == null)
                return null;
            var element = new XElement(upnmti.vjwmtr(upnrhr.qvqupl("", 62886), upnrho.qvqupb(1255)));
            // The child's attribute takes its value from the root's vqpnfl.
            var keyElement = new XElement(upnmti.vjwmtr(upnrhr.qvqupl("", 60394), upnrho.qvqupb(781)), new XAttribute(upnmti.vjwmtr(upnrhr.qvqupl("", 60108), upnrho.qvqupb(1256)), this.root.vqpnfl));
            element.Add(keyElement);
            // The root writes itself straight into the signature element, after the key child and
            // before the base64 value, so the child order is key, root content, signature.
            using (var writer = element.CreateWriter())
            { WriteRoot(this.root, writer); }
            // Signature bytes are stored as base64 text.
            element.Add(new XElement(upnmti.vjwmtr(upnrhr.qvqupl("", 58476), upnrho.qvqupb(1257)), Convert.ToBase64String(this.signature)));
            return element;
        }

        /// <summary>
        /// A root that does not implement upnmjv contributes no content at all.
        /// </summary>
        private static void WriteRoot(upnmfe element, XmlWriter writer)
        {
            var writable = element as upnmjv;
            if (writable != null)
                writable.wdjmjt(writer);
        }

        /// <summary>
        /// Builds a fresh XDocument on each call from the current root, entries and signature;
        /// nothing is reused from the previous document.
        /// </summary>
        private XDocument BuildDocument(bool includeSignature)
        {
            XNamespace ns = XNamespace.Get(upnmti.vjwmtr(upnrhr.qvqupl("", 59431), upnrho.qvqupb(1258)));
            // The root element declares one namespace prefix through an xmlns attribute.
            XDocument result = new XDocument(new XElement(upnmti.vjwmtr(upnrhr.qvqupl("", 62693), upnrho.qvqupb(1259)), new XAttribute(XNamespace.Xmlns + upnmti.vjwmtr(upnrhr.qvqupl("", 60243), upnrho.qvqupb(446)), ns)));
            // The encoding name comes from grpwco.WebName, or an empty string when no encoding is
            // set.
            if (this.grpwcp)
                result.Declaration = new XDeclaration(upnmti.vjwmtr(upnrhr.qvqupl("", 59477), upnrho.qvqupb(1260)), this.grpwco?.WebName ?? string.Empty, string.Empty);
            // Entries are emitted in list order, which follows load order and the append-at-end
            // rule of vacauz.
            foreach (var pi in this.instructions)
            {
                XElement data = this.BuildInstructionElement(result, pi);
                result.Root.Add(data);
            }
            // The signature element, when present, is placed after all entry elements.
            if (includeSignature)
            {
                XElement signatureElement = this.BuildSignatureElement();
                if (signatureElement != null)
                    result.Root.Add(signatureElement);
            }
            return result;
        }

        /// <summary>
        /// Maps one entry to an element: optional attributes are skipped when null or whitespace,
        /// nullable values are formatted by upnmio.cjyftn, and sub-sections appear in a fixed order
        /// of references, fragment, processor and then four parameter groups.
        /// </summary>
        private XElement BuildInstructionElement(XDocument ownerDocument, upnmju pi)
        {
            var data = new XElement(upnmti.vjwmtr(upnrhr.qvqupl("", 59030), upnrho.qvqupb(1250)));
            // A whitespace-only woagwa is treated the same as a missing one.
            if (!string.IsNullOrWhiteSpace(pi.woagwa))
                data.Add(new XAttribute(upnmti.vjwmtr(upnrhr.qvqupl("", 59936), upnrho.qvqupb(1261)), pi.woagwa));
            if (pi.woagwc.HasValue)
                data.Add(new XAttribute(upnmti.vjwmtr(upnrhr.qvqupl("", 60789), upnrho.qvqupb(1262)), upnmio.cjyftn(pi.woagwc.Value)));
            if (pi.woagwd.HasValue)
                data.Add(new XAttribute(upnmti.vjwmtr(upnrhr.qvqupl("", 60242), upnrho.qvqupb(1263)), upnmio.cjyftn(pi.woagwd.Value)));
            if (pi.woagwe.HasValue)
                data.Add(new XAttribute(upnmti.vjwmtr(upnrhr.qvqupl("", 62353), upnrho.qvqupb(1264)), upnmio.cjyftn(pi.woagwe.Value)));
            if (!string.IsNullOrWhiteSpace(pi.woagwb))
                data.Add(new XAttribute(upnmti.vjwmtr(upnrhr.qvqupl("", 62793), upnrho.qvqupb(1265)), pi.woagwb));
            // Each reference string is parsed by upnmkd.dnlvqp into the parts written below.
            foreach (string reference in pi.woagwh)
            {
                upnmkd item = upnmkd.dnlvqp(reference);
                var elem = new XElement(upnmti.vjwmtr(upnrhr.qvqupl("", 60695), upnrho.qvqupb(1266)));
                // This attribute is unconditional; XAttribute throws ArgumentNullException on a
                // null value, so every parsed reference must have sljrtx set.
                elem.Add(new XAttribute(upnmti.vjwmtr(upnrhr.qvqupl("", 61962), upnrho.qvqupb(1267)), item.sljrtx));
                if (item.sljrtz != null)
                    elem.Add(new XAttribute(upnmti.vjwmtr(upnrhr.qvqupl("", 61823), upnrho.qvqupb(1268)), item.sljrtz));
                if (item.sljrty != null)
                    elem.Add(new XAttribute(upnmti.vjwmtr(upnrhr.qvqupl("", 58078), upnrho.qvqupb(1269)), item.sljrty));
                if (item.sljrua != null)
                    elem.Add(new XAttribute(upnmti.vjwmtr(upnrhr.qvqupl("", 59459), upnrho.qvqupb(1270)), item.sljrua));
                data.Add(elem);
            }
            // The fragment section is emitted only when a fragment is attached.
            if (pi.woagwf != null)
            {
                var fragment = pi.woagwf;
                var elem = new XElement(upnmti.vjwmtr(upnrhr.qvqupl("", 61131), upnrho.qvqupb(1271)));
                if (!string.IsNullOrWhiteSpace(fragment.ttcfeb))
                    elem.Add(new XAttribute(upnmti.vjwmtr(upnrhr.qvqupl("", 59936), upnrho.qvqupb(1261)), fragment.ttcfeb));
                if (!string.IsNullOrWhiteSpace(fragment.Name))
                    elem.Add(new XAttribute(upnmti.vjwmtr(upnrhr.qvqupl("", 61962), upnrho.qvqupb(1267)), fragment.Name));
                if (!string.IsNullOrWhiteSpace(fragment.ttcfed))
                    elem.Add(new XAttribute(upnmti.vjwmtr(upnrhr.qvqupl("", 62408), upnrho.qvqupb(1272)), fragment.ttcfed));
                if (!string.IsNullOrWhiteSpace(fragment.ttcfec))
                    elem.Add(new XAttribute(upnmti.vjwmtr(upnrhr.qvqupl("", 60752), upnrho.qvqupb(1273)), fragment.ttcfec));
                if (!string.IsNullOrWhiteSpace(fragment.ttcfee))
                    elem.Add(new XAttribute(upnmti.vjwmtr(upnrhr.qvqupl("", 58545), upnrho.qvqupb(1274)), fragment.ttcfee));
                // The bytes are written as base64 only when upnmio.cjyfsv returns false for them.
                if (!upnmio.cjyfsv<byte>(fragment.ttcfef))
                    elem.Add(new XElement(upnmti.vjwmtr(upnrhr.qvqupl("", 62066), upnrho.qvqupb(1275)), Convert.ToBase64String(fragment.ttcfef)));
                data.Add(elem);
            }
            // The processor section follows the fragment pattern, with a text child in place of
            // bytes.
            if (pi.woagwg != null)
            {
                var processor = pi.woagwg;
                var elem = new XElement(upnmti.vjwmtr(upnrhr.qvqupl("", 59160), upnrho.qvqupb(1276)));
                if (!string.IsNullOrWhiteSpace(processor.msnvih))
                    elem.Add(new XAttribute(upnmti.vjwmtr(upnrhr.qvqupl("", 59936), upnrho.qvqupb(1261)), processor.msnvih));
                if (!string.IsNullOrWhiteSpace(processor.Name))
                    elem.Add(new XAttribute(upnmti.vjwmtr(upnrhr.qvqupl("", 61962), upnrho.qvqupb(1267)), processor.Name));
                if (!string.IsNullOrWhiteSpace(processor.msnvii))
                    elem.Add(new XAttribute(upnmti.vjwmtr(upnrhr.qvqupl("", 61823), upnrho.qvqupb(1268)), processor.msnvii));
                if (!string.IsNullOrWhiteSpace(processor.msnvik))
                    elem.Add(new XAttribute(upnmti.vjwmtr(upnrhr.qvqupl("", 62408), upnrho.qvqupb(1272)), processor.msnvik));
                if (!string.IsNullOrWhiteSpace(processor.msnvij))
                    elem.Add(new XAttribute(upnmti.vjwmtr(upnrhr.qvqupl("", 62170), upnrho.qvqupb(1277)), processor.msnvij));
                if (!string.IsNullOrWhiteSpace(processor.msnvil))
                    elem.Add(new XElement(upnmti.vjwmtr(upnrhr.qvqupl("", 59625), upnrho.qvqupb(1278)), processor.msnvil));
                data.Add(elem);
            }
            // The container is added before its items are filtered, so entries whose strings are
            // all whitespace still produce an empty container.
            if (pi.woagwi.Count > 0)
            {
                XElement parameters = new XElement(upnmti.vjwmtr(upnrhr.qvqupl("", 58191), upnrho.qvqupb(1279)));
                data.Add(parameters);
                foreach (var param in pi.woagwi)
                {
                    if (!string.IsNullOrWhiteSpace(param))
                        parameters.Add(new XElement(upnmti.vjwmtr(upnrhr.qvqupl("", 58613), upnrho.qvqupb(1194)), param));
                }
            }
            // These attributes are written through an XmlWriter so that upnmjv implementations can
            // stream their own content into each child.
            if (pi.woagwl.Count > 0)
            {
                var attributes = pi.woagwl;
                XElement attributesElement = new XElement(upnmti.vjwmtr(upnrhr.qvqupl("", 63392), upnrho.qvqupb(1280)));
                // Disposing the writer completes the children inside attributesElement, which is
                // why the rename loop below runs only after this block.
                using (XmlWriter writer = attributesElement.CreateWriter())
                {
                    foreach (var attribute in attributes)
                    {
                        // The name attribute is written first, which the list[0] replacement below
                        // relies on.
                        writer.WriteStartElement(upnmti.vjwmtr(upnrhr.qvqupl("", 57833), upnrho.qvqupb(1093)));
                        writer.WriteAttributeString(upnmti.vjwmtr(upnrhr.qvqupl("", 62793), upnrho.qvqupb(1265)), attribute.Name);
                        if (!string.IsNullOrWhiteSpace(attribute.xdxcwl))
                            writer.WriteAttributeString(upnmti.vjwmtr(upnrhr.qvqupl("", 59936), upnrho.qvqupb(1261)), attribute.xdxcwl);
                        if (attribute.xdxcwm.HasValue)
                            writer.WriteAttributeString(upnmti.vjwmtr(upnrhr.qvqupl("", 60242), upnrho.qvqupb(1263)), upnmio.cjyftn(attribute.xdxcwm.Value));
                        // Content is written after all attributes, so it cannot displace the name
                        // attribute from position 0.
                        WriteAttributeContent(attribute, writer);
                        writer.WriteEndElement();
                    }
                }
                // The prefix is resolved against the root built in BuildDocument, so the owner
                // document must already have its root element.
                XNamespace prefixNamespace = ownerDocument.Root.GetNamespaceOfPrefix(upnmti.vjwmtr(upnrhr.qvqupl("", 59389), upnrho.qvqupb(1281)));
                foreach (var child in attributesElement.Elements())
                {
                    var attribute = child.Attribute(upnmti.vjwmtr(upnrhr.qvqupl("", 62793), upnrho.qvqupb(1265)));
                    var list = child.Attributes().ToList();
                    // Replaces the plain name attribute in place with a namespace-qualified one
                    // holding the same value, keeping every other attribute in its original order.
                    list[0] = new XAttribute(prefixNamespace + upnmti.vjwmtr(upnrhr.qvqupl("", 62793), upnrho.qvqupb(1265)), attribute.Value);
                    child.ReplaceAttributes(list);
                }
                data.Add(attributesElement);
            }
            // Parameters with a blank name are skipped, and the container is added only if at
            // least one child survives.
            if (pi.woagwj.Count > 0)
            {
                var parameters = pi.woagwj;
                XElement parametersElement = new XElement(upnmti.vjwmtr(upnrhr.qvqupl("", 62947), upnrho.qvqupb(1282)));
                foreach (var param in parameters)
                {
                    // A parameter with a whitespace name is dropped together with all its values.
                    if (!string.IsNullOrWhiteSpace(param.Name))
                    {
                        XElement child = new XElement(upnmti.vjwmtr(upnrhr.qvqupl("", 60108), upnrho.qvqupb(1283)));
                        if (!string.IsNullOrWhiteSpace(param.xdxcwl))
                            child.Add(new XAttribute(upnmti.vjwmtr(upnrhr.qvqupl("", 59936), upnrho.qvqupb(1261)), param.xdxcwl));
                        child.Add(new XAttribute(upnmti.vjwmtr(upnrhr.qvqupl("", 61962), upnrho.qvqupb(1267)), param.Name));
                        if (param.xdxcwm.HasValue)
                            child.Add(new XAttribute(upnmti.vjwmtr(upnrhr.qvqupl("", 60242), upnrho.qvqupb(1263)), upnmio.cjyftn(param.xdxcwm.Value)));
                        if (!string.IsNullOrWhiteSpace(param.xdxcwn))
                            child.Add(new XElement(upnmti.vjwmtr(upnrhr.qvqupl("", 59625), upnrho.qvqupb(1278)), param.xdxcwn));
                        if (!upnmio.cjyfsv<byte>(param.xdxcwp))
                            child.Add(new XElement(upnmti.vjwmtr(upnrhr.qvqupl("", 57933), upnrho.qvqupb(1284)), Convert.ToBase64String(param.xdxcwp)));
                        if (!upnmio.cjyfsv<byte>(param.xdxcwo))
                            child.Add(new XElement(upnmti.vjwmtr(upnrhr.qvqupl("", 62066), upnrho.qvqupb(1275)), Convert.ToBase64String(param.xdxcwo)));
                        parametersElement.Add(child);
                    }
                }
                // Prevents an empty container when every parameter was skipped.
                if (parametersElement.Elements().Count() > 0)
                    data.Add(parametersElement);
            }
            // Same skip-blank-names and drop-empty-container rules as the group above, but each
            // child holds plain text.
            if (pi.woagwk.Count > 0)
            {
                var parameters = pi.woagwk;
                XElement parametersElement = new XElement(upnmti.vjwmtr(upnrhr.qvqupl("", 60325), upnrho.qvqupb(1285)));
                foreach (var param in parameters)
                {
                    if (!string.IsNullOrWhiteSpace(param.Name))
                    {
                        XElement child = new XElement(upnmti.vjwmtr(upnrhr.qvqupl("", 62788), upnrho.qvqupb(1286)));
                        if (!string.IsNullOrWhiteSpace(param.xdxcwl))
                            child.Add(new XAttribute(upnmti.vjwmtr(upnrhr.qvqupl("", 59936), upnrho.qvqupb(1261)), param.xdxcwl));
                        child.Add(new XAttribute(upnmti.vjwmtr(upnrhr.qvqupl("", 61962), upnrho.qvqupb(1267)), param.Name));
                        // The text is set only when non-empty, so an empty mcisez yields a child
                        // with no text.
                        if (!string.IsNullOrEmpty(param.mcisez))
                            child.Value = param.mcisez;
                        parametersElement.Add(child);
                    }
                }
                if (parametersElement.Elements().Count() > 0)
                    data.Add(parametersElement);
            }
            return data;
        }

        /// <summary>
        /// An attribute that is not itself upnmjv is offered to upnmja.rvgfxk; if that yields null,
        /// the child keeps only the attributes written before it.
        /// </summary>
        private void WriteAttributeContent(upnmhj attribute, XmlWriter writer)
        {
            var writable = attribute as upnmjv;
            if (writable == null)
                writable = upnmja.rvgfxk(attribute);
            if (writable != null)
                writable.wdjmjt(writer);
        }

        /// <summary>
        /// Shared by every load method; it replaces the entries, document and signature but keeps
        /// an existing root.
        /// </summary>
        private void Load(string source)
        {
            // The handler routes the parser's lookups to this instance's events, so subscribers
            // must be attached before loading.
            var parser = new upnmiz(new ParserHandler(this));
            parser.xlooly(source);
            // Copies the parsed entries into a new list, so later edits change neither the
            // parser's collection nor it ours.
            this.instructions = new List<upnmju>(parser.vxqbre);
            this.document = parser.vxqbrd;
            // The root given to the constructor takes precedence over the parsed one.
            if (this.root == null)
                this.root = parser.vxqbrb;
            // Assigned even when the parser returns null, which clears any signature from an
            // earlier load.
            this.signature = parser.vxqbrc;
        }

        /// <summary>
        /// Finds an entry first by the list's default equality and then by an ordinal match on
        /// woagwa; returns -1 for null, or when no match is found.
        /// </summary>
        private int IndexOfInstruction(upnmju pi)
        {
            if (pi == null)
                return -1;
            int index = this.instructions.IndexOf(pi);
            // An entry with a null woagwa is matched only by equality, never by key.
            if (index != -1 || pi.woagwa == null)
                return index;
            // Linear scan that returns the first entry whose woagwa equals the argument's; string
            // == compares ordinally and is case-sensitive.
            for (int i = 0; i < this.instructions.Count; i++)
            {
                if (this.instructions[i].woagwa == pi.woagwa)
                    return i;
            }
            return index;
        }

        /// <summary>
        /// Throws InvalidOperationException when no root was given and none has been loaded.
        /// </summary>
        private upnmfe GetRoot()
        {
            if (this.root == null) throw new InvalidOperationException(upnmti.vjwmtr(upnrhr.qvqupl("", 60561), upnrho.qvqupb(1287)));
            return this.root;
        }

        /// <summary>
        /// Throws unless grpwcn is true, so callers receive only a non-null, non-empty array.
        /// </summary>
        private byte[] GetSignature()
        {
            if (!this.grpwcn) throw new InvalidOperationException(upnmti.vjwmtr(upnrhr.qvqupl("", 57896), upnrho.qvqupb(1288)));
            return this.signature;
        }

        /// <summary>
        /// Throws until a load or a rebuild has set the document.
        /// </summary>
        private XDocument GetDocument()
        {
            if (this.document == null) throw new InvalidOperationException(upnmti.vjwmtr(upnrhr.qvqupl("", 61916), upnrho.qvqupb(1289)));
            return this.document;
        }

        /// <summary>
        /// Represents a TextWriter for a specified encoding.
        /// </summary>
        private sealed class StringWriterWithEncoding : StringWriter
        {
            /// <summary>
            /// Encoding reported to XmlWriter; a StringWriter otherwise reports UTF-16.
            /// </summary>
            private readonly System.Text.Encoding encoding;

            /// <summary>
            /// Constructs a new writer with its string buffer represented by the specified 
            /// <see cref="StringBuilder"/> and using the encoding specified.
            /// </summary>
            /// <param name="builder">the string buffer to use.</param>
            /// <param name="encoding">the encoding to be reported by the writer.</param>
            public StringWriterWithEncoding(StringBuilder builder, System.Text.Encoding encoding) : base(builder)
            {
                // The builder receives all output; the encoding only changes what the writer
                // reports, not how the string is stored.
                this.encoding = encoding;
            }

            /// <summary>
            /// Gets the <see cref="Encoding"/> in which the output is written.
            /// </summary>
            public override System.Text.Encoding Encoding { get { return this.encoding; } }
        }

        /// <summary>
        /// Adapter that the parser calls back into; each lookup becomes an event on the owning
        /// instance, and the handler's answer is returned to the parser.
        /// </summary>
        private sealed class ParserHandler : upnmhk, upnmiy, upnmfc, upnmfb, upnmfa
        {
            private upnmiu owner;

            /// <summary>
            /// Rejects a null owner, since every callback dereferences it.
            /// </summary>
            public ParserHandler(upnmiu serializer)
            {
                if (serializer == null)
                {
                    throw new ArgumentNullException(upnmti.vjwmtr(upnrhr.qvqupl("", 60499), upnrho.qvqupb(1290)));
                }
                this.owner = serializer;
            }

            /// <summary>
            /// The namespace argument is ignored; the lookup is forwarded to the one-argument
            /// overload with only the name.
            /// </summary>
            public upnmhj uyhagp(string name, string ns)
            {
                return uyhagp(name);
            }

            public override upnmhj uyhagt(string name)
            {
                // Each lookup creates a new request object, and the event is raised synchronously
                // before the answer is read.
                upnmdq request = new upnmdq(name);
                this.owner.RaiseResourceRequested(request);
                return request.vdcfjl;
            }

            /// <summary>
            /// Returns the element that a vaixdq handler stored on the request for this location.
            /// </summary>
            public override upnmfe uyhagu(string location)
            {
                upnmdr request = new upnmdr(location);
                this.owner.RaiseDocumentAccessing(request);
                return request.vnwwbr;
            }
        }
    }
}
