/*
 * Builds, writes, reads, signs and checks an XML document made of a root object and an ordered
 * list of wcrilh data objects. Every write path (string, stream, file) calls BuildDocument, which
 * makes a fresh XDocument: a root element declaring a namespace prefix, one element per data
 * object in list order, and, when asked, a signature element at the end. Every read path goes
 * through LoadFromString, which hands the text to a wcrikm reader. During a read, the reader's
 * requests for resource streams and objects come back through ResourceResolver, which raises the
 * two public events. Signing with tqypyh and checking with tqypyi use the stored root object and
 * the most recently built or loaded document, so one of those must happen first.
 */
namespace DrabeRelCode.Extensions
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Text;
    using System.Xml;
    using System.Xml.Linq;

    /// <summary>
    /// Xml processing utilities.
    /// </summary>
    internal sealed class wcrikh
        : wcrige
        , wcrifx
        , wcrify
        , wcrigm
    {
        /// <summary>
        /// Comes from the constructor, or from the loaded XML only while still null. Signing,
        /// checking and the signature element all depend on it.
        /// </summary>
        private wcrigr rootObject;

        /// <summary>
        /// Order is kept and becomes the element order in the output. A load replaces this list
        /// with a new one.
        /// </summary>
        private List<wcrilh> dataObjects;

        /// <summary>
        /// Written by tqypyh and overwritten by every load, which may set it to null.
        /// </summary>
        private byte[] signature;

        /// <summary>
        /// The last document built by a write or sign call, or produced by a load. tqypyi reads
        /// this field, so it must be set before checking.
        /// </summary>
        private XDocument document;

        /// <summary>
        /// Raised through ResourceResolver.wtgpsl while loading. A handler answers by setting
        /// coaydo on the wcrifd it receives.
        /// </summary>
        public event EventHandler<wcrifd> xxapio;

        /// <summary>
        /// Raised through ResourceResolver.wtgpsm while loading. A handler answers by setting
        /// odhplv on the wcrife it receives.
        /// </summary>
        public event EventHandler<wcrife> xxapip;

        /// <summary>
        /// Gets or sets the root object of the document.
        /// </summary>
        public wcrigr mwjetw
        {
            get { return this.rootObject; }
            set { this.rootObject = value; }
        }

        /// <summary>
        /// Gets a value indicating whether a signature exists in this instance.
        /// </summary>
        public bool iewmuj
        {
            get
            {
                // A null array and a zero-length array both count as no signature. GetSignature
                // relies on this test.
                return (this.signature != null) && (this.signature.Length > 0);
            }
        }

        /// <summary>
        /// Gets or sets the encoding used when the document is written.
        /// </summary>
        public Encoding iewmuk
        {
            get;

            set;
        }

        /// <summary>
        /// Gets or sets a value indicating whether the XML declaration is written.
        /// </summary>
        public bool iewmul
        {
            get;

            set;
        }

        /// <summary>
        /// Gets or sets a value indicating whether the result document is indented when written.
        /// </summary>
        public bool iewmum
        {
            get;

            set;
        }

        /// <summary>
        /// A root given here is never replaced by a later load, because LoadFromString only fills
        /// rootObject when it is null.
        /// </summary>
        public wcrikh(wcrigr root)
        {
            if (root == null)
            {
                throw new ArgumentNullException(wcriuv.qibeqg(wcrmyh.sqfrgm("ŹĦŔĊĢ啦懂戇匥嵡匥", 59846), wcrmye.sqfrgc(631)));
            }

            this.mwjetw = root;
            this.Initialize();
        }

        /// <summary>
        /// Leaves the root null. tqypyh and tqypyi throw until a load supplies a root.
        /// </summary>
        public wcrikh()
        {
            this.Initialize();
        }

        private void Initialize()
        {
            this.dataObjects = new List<wcrilh>();
            // Indenting is on by default. iewmul is left false, so no XML declaration is written
            // unless a caller turns it on.
            this.iewmum = true;
            // UTF-16 by default. This value is used for the writers and for the declaration's
            // encoding name.
            this.iewmuk = Encoding.Unicode;
        }

        public string tqypyj(string format)
        {
            if (format == null)
            {
                throw new ArgumentNullException(wcriuv.qibeqg(wcrmyh.sqfrgm("", 60250), wcrmye.sqfrgc(1066)));
            }

            // Indents only when iewmum is true and format differs from the given string under the
            // chosen comparison. For example, with iewmum false the output is never indented,
            // whatever format is passed.
            bool indent = this.iewmum
                && !string.Equals(format, wcriuv.qibeqg(wcrmyh.sqfrgm("", 63104), wcrmye.sqfrgc(1067)), (StringComparison)wcrmye.sqfrgc(29));
            return this.nkrrqd(indent);
        }

        /// <summary>
        /// Loads in the same way as nkrrqe. The current data objects are replaced, not merged.
        /// </summary>
        public void tqypyk(string value)
        {
            if (value == null)
            {
                throw new ArgumentNullException(wcriuv.qibeqg(wcrmyh.sqfrgm("ŹĦŔĊ収行在収行在寴主儌夦慉尣", 63559), wcrmye.sqfrgc(1068)));
            }

            this.LoadFromString(value);
        }

        private void OnResourceStreamRequested(wcrifd args)
        {
            // Copying the delegate into a local first means a handler removed on another thread
            // between the null test and the call cannot cause a null invocation.
            EventHandler<wcrifd> handler = this.xxapio;
            if (handler != null)
            {
                handler(this, args);
            }
        }

        /// <summary>
        /// Entry point for the nested ResourceResolver, which cannot raise this class's event
        /// directly.
        /// </summary>
        internal void nkrrqa(wcrifd args)
        {
            this.OnResourceStreamRequested(args);
        }

        private void OnObjectRequested(wcrife args)
        {
            EventHandler<wcrife> handler = this.xxapip;
            if (handler != null)
            {
                handler(this, args);
            }
        }

        internal void nkrrqc(wcrife args)
        {
            this.OnObjectRequested(args);
        }

        /// <summary>
        /// Returns the XML representation of the document, including its signature.
        /// </summary>
        /// <param name="indent">Whether the result is indented.</param>
        public string nkrrqd(bool indent = true)
        {
            // Rebuilds the document with its signature element on every call and stores it, so a
            // later tqypyi works on this rebuilt document.
            this.document = this.BuildDocument(true);
            XmlWriterSettings settings = new XmlWriterSettings();
            // The declaration is controlled in two places: here and in BuildDocument, which only
            // sets one when iewmul is true.
            settings.OmitXmlDeclaration = !this.iewmul;
            settings.Encoding = this.iewmuk;
            StringBuilder output = new StringBuilder();
            // Uses the indent argument, not iewmum, so the caller decides. tqypyj passes a value
            // already combined with iewmum.
            settings.Indent = indent;
            // An XmlWriter over a TextWriter takes its encoding from the TextWriter. A plain
            // StringWriter would always report UTF-16, so the wrapper makes any written
            // declaration name iewmuk instead.
            using (XmlWriter writer = XmlWriter.Create(new EncodingStringWriter(output, this.iewmuk), settings))
            {
                this.document.Save(writer);
            }

            return output.ToString();
        }

        public IEnumerable<wcrilh> tqypyg()
        {
            // Returns the internal list itself. tqypye and tqypyf changes show through it, but
            // after a load it still points to the old list.
            return this.dataObjects;
        }

        public void nkrrqe(string xml)
        {
            if (xml == null)
            {
                throw new ArgumentNullException(wcriuv.qibeqg(wcrmyh.sqfrgm("", 58997), wcrmye.sqfrgc(152)));
            }

            this.LoadFromString(xml);
        }

        public void tqypyc(Stream stream)
        {
            if (stream == null)
            {
                throw new ArgumentNullException(wcriuv.qibeqg(wcrmyh.sqfrgm("", 59806), wcrmye.sqfrgc(1069)));
            }

            // Disposing the StreamReader also closes the caller's stream, so the stream cannot be
            // used after this call.
            using (StreamReader reader = new StreamReader(stream))
            {
                string xml = reader.ReadToEnd();
                this.LoadFromString(xml);
            }
        }

        public void nkrrqf(string path)
        {
            if (path == null)
            {
                throw new ArgumentNullException(wcriuv.qibeqg(wcrmyh.sqfrgm("", 63207), wcrmye.sqfrgc(1070)));
            }

            // Opens the file for reading only and closes it once the whole text is read. A missing
            // file throws from the StreamReader constructor.
            using (StreamReader reader = new StreamReader(path))
            {
                string xml = reader.ReadToEnd();
                this.LoadFromString(xml);
            }
        }

        public void tqypyd(Stream stream)
        {
            if (stream == null)
            {
                throw new ArgumentNullException(wcriuv.qibeqg(wcrmyh.sqfrgm("", 62880), wcrmye.sqfrgc(1071)));
            }

            // Builds with the signature element, like the other write paths.
            this.document = this.BuildDocument(true);
            XmlWriterSettings settings = new XmlWriterSettings();
            settings.Encoding = this.iewmuk;
            // Leaves the caller's stream open after the writer is disposed. This differs from
            // tqypyc, which closes the stream it reads.
            settings.CloseOutput = false;
            settings.Indent = this.iewmum;
            settings.OmitXmlDeclaration = !this.iewmul;
            using (XmlWriter writer = XmlWriter.Create(stream, settings))
            {
                this.document.WriteTo(writer);
            }
        }

        public void nkrrqg(string path)
        {
            if (path == null)
            {
                throw new ArgumentNullException(wcriuv.qibeqg(wcrmyh.sqfrgm("", 62995), wcrmye.sqfrgc(1072)));
            }

            this.document = this.BuildDocument(true);
            XmlWriterSettings settings = new XmlWriterSettings();
            settings.OmitXmlDeclaration = !this.iewmul;
            settings.Encoding = this.iewmuk;
            settings.Indent = this.iewmum;
            // Creates the file, or overwrites it if it exists, using the encoding and indenting
            // from the settings.
            using (XmlWriter writer = XmlWriter.Create(path, settings))
            {
                this.document.Save(writer);
            }
        }

        /// <summary>
        /// Adds a data object or replaces a matching one. The match is removed and the new object
        /// is appended, so a replaced object moves to the end. For example, with [A, B, C], adding
        /// B2 with B's uetsjz gives [A, C, B2].
        /// </summary>
        public void tqypye(wcrilh dataObject)
        {
            if (dataObject == null)
            {
                throw new ArgumentNullException(wcriuv.qibeqg(wcrmyh.sqfrgm("", 61799), wcrmye.sqfrgc(1073)));
            }

            int index = this.FindDataObject(dataObject);
            if (index != -1)
            {
                this.dataObjects.RemoveAt(index);
            }

            this.dataObjects.Add(dataObject);
        }

        /// <summary>
        /// Removes at most one match, found the same way as in tqypye. Returns false when nothing
        /// matched.
        /// </summary>
        public bool tqypyf(wcrilh dataObject)
        {
            if (dataObject == null)
            {
                throw new ArgumentNullException(wcriuv.qibeqg(wcrmyh.sqfrgm("", 63379), wcrmye.sqfrgc(1074)));
            }

            int index = this.FindDataObject(dataObject);
            if (index != -1)
            {
                this.dataObjects.RemoveAt(index);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Computes the signature. The root must exist or GetRootObject throws.
        /// </summary>
        public void tqypyh()
        {
            wcrigr root = this.GetRootObject();
            // Built without the signature element, so an existing signature is not part of the
            // signed content. The stored document therefore lacks the signature until the next
            // write.
            this.document = this.BuildDocument(false);
            wcrifr externalSigner = root as wcrifr;
            if (externalSigner != null)
            {
                // XDocument.ToString gives indented text without the declaration. That text is
                // what a wcrifr root receives.
                externalSigner.yybohj(this.document.ToString());
                externalSigner.yybohk();
                // A wcrifr root keeps its own result: the value comes from hncbof after yybohk,
                // and the canonical path below is skipped.
                this.signature = externalSigner.hncbof;
                return;
            }

            wcriko canonicalizer = new wcriko();
            // Any other root gets the canonical form of the document from wcriko and returns the
            // bytes stored here.
            this.signature = root.yybohu(canonicalizer.ebmlan(this.document));
        }

        public bool tqypyi()
        {
            wcrigr root = this.GetRootObject();
            // The document is fetched before the root type is tested, so even a wcrifr root needs
            // a prior build or load, or this throws.
            XDocument currentDocument = this.GetDocument();
            if (root is wcrifr)
            {
                return ((wcrifr)root).yybohl();
            }

            // Throws when the signature is null or empty. A wcrifr root never reaches this point.
            byte[] currentSignature = this.GetSignature();
            wcriko canonicalizer = new wcriko();
            // Canonicalizes whatever document is currently stored (built or loaded) and gives it,
            // with the stored bytes, to the root's yybohv.
            return root.yybohv(canonicalizer.ebmlan(currentDocument), currentSignature);
        }

        /// <summary>
        /// Returns null when there is no root, when a wcrifr root has no hncbog text, or when no
        /// signature bytes exist. In those cases BuildDocument adds nothing.
        /// </summary>
        private XElement BuildSignatureElement()
        {
            if (this.rootObject == null)
            {
                return null;
            }

            wcrifr externalSigner = this.rootObject as wcrifr;
            if (externalSigner != null)
            {
                if (string.IsNullOrEmpty(externalSigner.hncbog))
                {
                    return null;
                }

                // The wcrifr root supplies the whole element as text. Malformed text makes
                // XElement.Parse throw an XmlException.
                return XElement.Parse(externalSigner.hncbog);
            }

            // Only null is tested here. A zero-length array still produces the element, with empty
            // Base64 text.
            if (this.signature == null)
            {
                return null;
            }

            XElement signatureElement = new XElement(wcriuv.qibeqg(wcrmyh.sqfrgm("", 62826), wcrmye.sqfrgc(1075)));
            XElement infoElement = new XElement(
                wcriuv.qibeqg(wcrmyh.sqfrgm("", 62220), wcrmye.sqfrgc(1076)),
                new XAttribute(wcriuv.qibeqg(wcrmyh.sqfrgm("", 60105), wcrmye.sqfrgc(1077)), this.rootObject.yhdqcu));
            signatureElement.Add(infoElement);
            using (XmlWriter writer = signatureElement.CreateWriter())
            {
                // Writes the root's own XML after the info element and before the Base64 value
                // element. The writer flushes into signatureElement when disposed.
                WriteRootObject(this.rootObject, writer);
            }

            signatureElement.Add(new XElement(wcriuv.qibeqg(wcrmyh.sqfrgm("", 57910), wcrmye.sqfrgc(1078)), Convert.ToBase64String(this.signature)));
            return signatureElement;
        }

        /// <summary>
        /// Writes nothing when the root is not a wcrili.
        /// </summary>
        private static void WriteRootObject(wcrigr root, XmlWriter writer)
        {
            wcrili serializable = root as wcrili;
            if (serializable != null)
            {
                serializable.qqrfjl(writer);
            }
        }

        private XDocument BuildDocument(bool includeSignature)
        {
            XNamespace documentNamespace = XNamespace.Get(wcriuv.qibeqg(wcrmyh.sqfrgm("", 61549), wcrmye.sqfrgc(1079)));
            // The root element name is a plain string, so it is in no namespace. Only the xmlns
            // prefix attribute declares documentNamespace, which the item fix-up in
            // BuildDataObjectElement looks up later.
            XDocument result = new XDocument(new object[]
            {
                new XElement(
                    wcriuv.qibeqg(wcrmyh.sqfrgm("", 58083), wcrmye.sqfrgc(1080)),
                    new XAttribute(XNamespace.Xmlns + wcriuv.qibeqg(wcrmyh.sqfrgm("", 58169), wcrmye.sqfrgc(1081)), documentNamespace)),
            });

            if (this.iewmul)
            {
                string version = wcriuv.qibeqg(wcrmyh.sqfrgm("", 58066), wcrmye.sqfrgc(1082));
                Encoding encoding = this.iewmuk;
                // WebName gives the standard name, for example "utf-16" for Encoding.Unicode. A
                // null encoding leads to an empty encoding name.
                string encodingName = encoding == null ? null : encoding.WebName;
                if (encodingName == null)
                {
                    encodingName = string.Empty;
                }

                result.Declaration = new XDeclaration(version, encodingName, string.Empty);
            }

            foreach (wcrilh dataObject in this.dataObjects)
            {
                XElement dataObjectElement = this.BuildDataObjectElement(result, dataObject);
                result.Root.Add(dataObjectElement);
            }

            // tqypyh passes false so the signature is left out of the signed content. The write
            // paths pass true.
            if (includeSignature)
            {
                XElement signatureElement = this.BuildSignatureElement();
                if (signatureElement != null)
                {
                    result.Root.Add(signatureElement);
                }
            }

            return result;
        }

        /// <summary>
        /// Maps one data object to an element. Most optional parts are left out when null or blank;
        /// the exceptions are noted below.
        /// </summary>
        private XElement BuildDataObjectElement(XDocument ownerDocument, wcrilh dataObject)
        {
            XElement element = new XElement(wcriuv.qibeqg(wcrmyh.sqfrgm("", 58756), wcrmye.sqfrgc(1083)));
            // IsNullOrWhiteSpace means a value of only spaces is left out as if it were missing.
            if (!string.IsNullOrWhiteSpace(dataObject.uetsjz))
            {
                element.Add(new XAttribute(wcriuv.qibeqg(wcrmyh.sqfrgm("", 62739), wcrmye.sqfrgc(1084)), dataObject.uetsjz));
            }

            if (dataObject.uetskb.HasValue)
            {
                // Nullable values are turned into text by wcrikb.xbocps. These three attributes
                // appear only when HasValue is true.
                element.Add(new XAttribute(wcriuv.qibeqg(wcrmyh.sqfrgm("", 57360), wcrmye.sqfrgc(1085)), wcrikb.xbocps(dataObject.uetskb.Value)));
            }

            if (dataObject.uetskc.HasValue)
            {
                element.Add(new XAttribute(wcriuv.qibeqg(wcrmyh.sqfrgm("", 61597), wcrmye.sqfrgc(1086)), wcrikb.xbocps(dataObject.uetskc.Value)));
            }

            if (dataObject.uetskd.HasValue)
            {
                element.Add(new XAttribute(wcriuv.qibeqg(wcrmyh.sqfrgm("", 60907), wcrmye.sqfrgc(1087)), wcrikb.xbocps(dataObject.uetskd.Value)));
            }

            if (!string.IsNullOrWhiteSpace(dataObject.uetska))
            {
                element.Add(new XAttribute(wcriuv.qibeqg(wcrmyh.sqfrgm("", 58143), wcrmye.sqfrgc(1088)), dataObject.uetska));
            }

            // Each string is parsed by wcrilq.qimrlk into a separate element. tvrtvd is always
            // added, and XAttribute throws on a null value, so it must be non-null.
            foreach (string value in dataObject.uetskg)
            {
                wcrilq parsed = wcrilq.qimrlk(value);
                XElement parsedElement = new XElement(wcriuv.qibeqg(wcrmyh.sqfrgm("", 57513), wcrmye.sqfrgc(1089)));
                parsedElement.Add(new XAttribute(wcriuv.qibeqg(wcrmyh.sqfrgm("", 57668), wcrmye.sqfrgc(980)), parsed.tvrtvd));
                if (parsed.tvrtvf != null)
                {
                    parsedElement.Add(new XAttribute(wcriuv.qibeqg(wcrmyh.sqfrgm("", 62285), wcrmye.sqfrgc(1090)), parsed.tvrtvf));
                }

                if (parsed.tvrtve != null)
                {
                    parsedElement.Add(new XAttribute(wcriuv.qibeqg(wcrmyh.sqfrgm("", 61332), wcrmye.sqfrgc(1091)), parsed.tvrtve));
                }

                if (parsed.tvrtvg != null)
                {
                    parsedElement.Add(new XAttribute(wcriuv.qibeqg(wcrmyh.sqfrgm("", 61404), wcrmye.sqfrgc(1092)), parsed.tvrtvg));
                }

                element.Add(parsedElement);
            }

            // The same attribute-name arguments as the data object's own uetsjz attribute are
            // reused here for ldqyor.
            if (dataObject.uetske != null)
            {
                wcrilj source = dataObject.uetske;
                XElement sourceElement = new XElement(wcriuv.qibeqg(wcrmyh.sqfrgm("", 59834), wcrmye.sqfrgc(1093)));
                if (!string.IsNullOrWhiteSpace(source.ldqyor))
                {
                    sourceElement.Add(new XAttribute(wcriuv.qibeqg(wcrmyh.sqfrgm("", 62739), wcrmye.sqfrgc(1084)), source.ldqyor));
                }

                if (!string.IsNullOrWhiteSpace(source.Name))
                {
                    sourceElement.Add(new XAttribute(wcriuv.qibeqg(wcrmyh.sqfrgm("", 57668), wcrmye.sqfrgc(980)), source.Name));
                }

                if (!string.IsNullOrWhiteSpace(source.ldqyot))
                {
                    sourceElement.Add(new XAttribute(wcriuv.qibeqg(wcrmyh.sqfrgm("", 62932), wcrmye.sqfrgc(1094)), source.ldqyot));
                }

                if (!string.IsNullOrWhiteSpace(source.ldqyos))
                {
                    sourceElement.Add(new XAttribute(wcriuv.qibeqg(wcrmyh.sqfrgm("", 58029), wcrmye.sqfrgc(1095)), source.ldqyos));
                }

                if (!string.IsNullOrWhiteSpace(source.ldqyou))
                {
                    sourceElement.Add(new XAttribute(wcriuv.qibeqg(wcrmyh.sqfrgm("", 62676), wcrmye.sqfrgc(1096)), source.ldqyou));
                }

                // The bytes are written as Base64 text unless wcrikb.xbocpa reports true for the
                // array.
                if (!wcrikb.xbocpa<byte>(source.ldqyov))
                {
                    sourceElement.Add(new XElement(wcriuv.qibeqg(wcrmyh.sqfrgm("", 62027), wcrmye.sqfrgc(1097)), Convert.ToBase64String(source.ldqyov)));
                }

                element.Add(sourceElement);
            }

            // Follows the same pattern as the source element. nsqdxk becomes child element text,
            // not an attribute.
            if (dataObject.uetskf != null)
            {
                wcriln publisher = dataObject.uetskf;
                XElement publisherElement = new XElement(wcriuv.qibeqg(wcrmyh.sqfrgm("", 61942), wcrmye.sqfrgc(1098)));
                if (!string.IsNullOrWhiteSpace(publisher.nsqdxg))
                {
                    publisherElement.Add(new XAttribute(wcriuv.qibeqg(wcrmyh.sqfrgm("", 62739), wcrmye.sqfrgc(1084)), publisher.nsqdxg));
                }

                if (!string.IsNullOrWhiteSpace(publisher.Name))
                {
                    publisherElement.Add(new XAttribute(wcriuv.qibeqg(wcrmyh.sqfrgm("", 57668), wcrmye.sqfrgc(980)), publisher.Name));
                }

                if (!string.IsNullOrWhiteSpace(publisher.nsqdxh))
                {
                    publisherElement.Add(new XAttribute(wcriuv.qibeqg(wcrmyh.sqfrgm("", 62285), wcrmye.sqfrgc(1090)), publisher.nsqdxh));
                }

                if (!string.IsNullOrWhiteSpace(publisher.nsqdxj))
                {
                    publisherElement.Add(new XAttribute(wcriuv.qibeqg(wcrmyh.sqfrgm("", 62932), wcrmye.sqfrgc(1094)), publisher.nsqdxj));
                }

                if (!string.IsNullOrWhiteSpace(publisher.nsqdxi))
                {
                    publisherElement.Add(new XAttribute(wcriuv.qibeqg(wcrmyh.sqfrgm("", 58380), wcrmye.sqfrgc(1099)), publisher.nsqdxi));
                }

                if (!string.IsNullOrWhiteSpace(publisher.nsqdxk))
                {
                    publisherElement.Add(new XElement(wcriuv.qibeqg(wcrmyh.sqfrgm("", 62346), wcrmye.sqfrgc(609)), publisher.nsqdxk));
                }

                element.Add(publisherElement);
            }

            if (dataObject.uetskh.Count > 0)
            {
                XElement listElement = new XElement(wcriuv.qibeqg(wcrmyh.sqfrgm("", 60828), wcrmye.sqfrgc(1100)));
                // Attached before any entry is checked, so a list of only blank entries still
                // gives an empty element. The resources and properties elements are attached only
                // if they got children.
                element.Add(listElement);
                foreach (string entry in dataObject.uetskh)
                {
                    if (!string.IsNullOrWhiteSpace(entry))
                    {
                        listElement.Add(new XElement(wcriuv.qibeqg(wcrmyh.sqfrgm("", 58303), wcrmye.sqfrgc(1101)), entry));
                    }
                }
            }

            if (dataObject.uetskk.Count > 0)
            {
                ICollection<wcriiw> items = dataObject.uetskk;
                XElement itemsElement = new XElement(wcriuv.qibeqg(wcrmyh.sqfrgm("", 60109), wcrmye.sqfrgc(1102)));
                // Written through an XmlWriter so each wcriiw can write its own XML through
                // wcrili.qqrfjl inside the element.
                using (XmlWriter writer = itemsElement.CreateWriter())
                {
                    foreach (wcriiw item in items)
                    {
                        writer.WriteStartElement(wcriuv.qibeqg(wcrmyh.sqfrgm("", 63115), wcrmye.sqfrgc(1103)));
                        // Written first on purpose: the fix-up loop below assumes the name
                        // attribute is at index 0.
                        writer.WriteAttributeString(wcriuv.qibeqg(wcrmyh.sqfrgm("", 58143), wcrmye.sqfrgc(1088)), item.Name);
                        if (!string.IsNullOrWhiteSpace(item.tudxvw))
                        {
                            writer.WriteAttributeString(wcriuv.qibeqg(wcrmyh.sqfrgm("", 62739), wcrmye.sqfrgc(1084)), item.tudxvw);
                        }

                        if (item.tudxvx.HasValue)
                        {
                            writer.WriteAttributeString(wcriuv.qibeqg(wcrmyh.sqfrgm("", 61597), wcrmye.sqfrgc(1086)), wcrikb.xbocps(item.tudxvx.Value));
                        }

                        // Item content comes after the attributes, since attributes must precede
                        // child content in the writer.
                        this.WriteItem(item, writer);
                        writer.WriteEndElement();
                    }
                }

                // Runs after the using block, once the writer has flushed its output into
                // itemsElement. It depends on the document root declaring this prefix.
                XNamespace prefixNamespace = ownerDocument.Root.GetNamespaceOfPrefix(wcriuv.qibeqg(wcrmyh.sqfrgm("", 58613), wcrmye.sqfrgc(1104)));
                foreach (XElement child in itemsElement.Elements())
                {
                    XAttribute nameAttribute = child.Attribute(wcriuv.qibeqg(wcrmyh.sqfrgm("", 58143), wcrmye.sqfrgc(1088)));
                    List<XAttribute> attributes = child.Attributes().ToList();
                    // Replaces the first attribute with a namespaced copy of the name.
                    // ReplaceAttributes keeps the other attributes in their order.
                    attributes[0] = new XAttribute(prefixNamespace + wcriuv.qibeqg(wcrmyh.sqfrgm("", 58143), wcrmye.sqfrgc(1088)), nameAttribute.Value);
                    child.ReplaceAttributes(attributes);
                }

                element.Add(itemsElement);
            }

            if (dataObject.uetski.Count > 0)
            {
                ICollection<wcrilb> resources = dataObject.uetski;
                XElement resourcesElement = new XElement(wcriuv.qibeqg(wcrmyh.sqfrgm("", 59684), wcrmye.sqfrgc(1105)));
                foreach (wcrilb resource in resources)
                {
                    // Resources without a name are skipped completely, including their bytes.
                    if (!string.IsNullOrWhiteSpace(resource.Name))
                    {
                        XElement resourceElement = new XElement(wcriuv.qibeqg(wcrmyh.sqfrgm("", 61578), wcrmye.sqfrgc(1106)));
                        if (!string.IsNullOrWhiteSpace(resource.tudxvw))
                        {
                            resourceElement.Add(new XAttribute(wcriuv.qibeqg(wcrmyh.sqfrgm("", 62739), wcrmye.sqfrgc(1084)), resource.tudxvw));
                        }

                        resourceElement.Add(new XAttribute(wcriuv.qibeqg(wcrmyh.sqfrgm("", 57668), wcrmye.sqfrgc(980)), resource.Name));
                        if (resource.tudxvx.HasValue)
                        {
                            resourceElement.Add(new XAttribute(wcriuv.qibeqg(wcrmyh.sqfrgm("", 61597), wcrmye.sqfrgc(1086)), wcrikb.xbocps(resource.tudxvx.Value)));
                        }

                        if (!string.IsNullOrWhiteSpace(resource.tudxvy))
                        {
                            resourceElement.Add(new XElement(wcriuv.qibeqg(wcrmyh.sqfrgm("", 62346), wcrmye.sqfrgc(609)), resource.tudxvy));
                        }

                        if (!wcrikb.xbocpa<byte>(resource.tudxwa))
                        {
                            resourceElement.Add(new XElement(wcriuv.qibeqg(wcrmyh.sqfrgm("", 59623), wcrmye.sqfrgc(1107)), Convert.ToBase64String(resource.tudxwa)));
                        }

                        if (!wcrikb.xbocpa<byte>(resource.tudxvz))
                        {
                            resourceElement.Add(new XElement(wcriuv.qibeqg(wcrmyh.sqfrgm("", 62027), wcrmye.sqfrgc(1097)), Convert.ToBase64String(resource.tudxvz)));
                        }

                        resourcesElement.Add(resourceElement);
                    }
                }

                // Attached only if at least one named resource was written.
                if (resourcesElement.Elements().Count() > 0)
                {
                    element.Add(resourcesElement);
                }
            }

            if (dataObject.uetskj.Count > 0)
            {
                ICollection<wcrilc> properties = dataObject.uetskj;
                XElement propertiesElement = new XElement(wcriuv.qibeqg(wcrmyh.sqfrgm("", 58156), wcrmye.sqfrgc(1108)));
                foreach (wcrilc property in properties)
                {
                    if (!string.IsNullOrWhiteSpace(property.Name))
                    {
                        XElement propertyElement = new XElement(wcriuv.qibeqg(wcrmyh.sqfrgm("", 61241), wcrmye.sqfrgc(1109)));
                        if (!string.IsNullOrWhiteSpace(property.tudxvw))
                        {
                            propertyElement.Add(new XAttribute(wcriuv.qibeqg(wcrmyh.sqfrgm("", 62739), wcrmye.sqfrgc(1084)), property.tudxvw));
                        }

                        propertyElement.Add(new XAttribute(wcriuv.qibeqg(wcrmyh.sqfrgm("", 57668), wcrmye.sqfrgc(980)), property.Name));
                        // Uses IsNullOrEmpty, not IsNullOrWhiteSpace, so a value of only spaces is
                        // still stored as element text.
                        if (!string.IsNullOrEmpty(property.gisugk))
                        {
                            propertyElement.Value = property.gisugk;
                        }

                        propertiesElement.Add(propertyElement);
                    }
                }

                // Attached only if at least one named property was written.
                if (propertiesElement.Elements().Count() > 0)
                {
                    element.Add(propertiesElement);
                }
            }

            return element;
        }

        private void WriteItem(wcriiw item, XmlWriter writer)
        {
            // Uses the item directly if it is a wcrili; otherwise wcrikn.nwnglx is asked for one.
            // If both give null, the item element has no content.
            wcrili serializable = item as wcrili;
            if (serializable == null)
            {
                serializable = wcrikn.nwnglx(item);
            }

            if (serializable != null)
            {
                serializable.qqrfjl(writer);
            }
        }

        private void LoadFromString(string xml)
        {
            // The resolver passes the reader's requests back to this instance's events, so
            // subscribe handlers before loading.
            wcrikm reader = new wcrikm(new ResourceResolver(this));
            reader.wjmkzv(xml);
            this.document = reader.ydhnbw;
            // Copied into a new list. Lists returned earlier by tqypyg keep the old objects.
            this.dataObjects = new List<wcrilh>(reader.ydhnbx);
            // A root already set, by the constructor or an earlier load, takes precedence over the
            // one read from the XML.
            if (this.rootObject == null)
            {
                this.rootObject = reader.ydhnbu;
            }

            // Always overwritten, even with null, so loading a document without a signature clears
            // the previous one.
            this.signature = reader.ydhnbv;
        }

        /// <summary>
        /// Finds a match first by List.IndexOf (Equals), then by the first entry whose uetsjz
        /// equals the argument's. Returns -1 when neither matches.
        /// </summary>
        private int FindDataObject(wcrilh dataObject)
        {
            if (dataObject == null)
            {
                return -1;
            }

            int index = this.dataObjects.IndexOf(dataObject);
            if (index != -1)
            {
                return index;
            }

            // A null key can only match by equality; the key scan is skipped.
            if (dataObject.uetsjz == null)
            {
                return index;
            }

            for (int i = 0; i < this.dataObjects.Count; i++)
            {
                // String == compares ordinally and is case-sensitive. Only the first of several
                // entries with the same key is found.
                if (this.dataObjects[i].uetsjz == dataObject.uetsjz)
                {
                    return i;
                }
            }

            return index;
        }

        private wcrigr GetRootObject()
        {
            if (this.rootObject == null)
            {
                // Thrown by tqypyh and tqypyi when neither the constructor nor a load set a root.
                throw new InvalidOperationException(wcriuv.qibeqg(wcrmyh.sqfrgm("", 60328), wcrmye.sqfrgc(1110)));
            }

            return this.rootObject;
        }

        private byte[] GetSignature()
        {
            if (!this.iewmuj)
            {
                // Thrown when the signature is null or zero-length, as tested by iewmuj.
                throw new InvalidOperationException(wcriuv.qibeqg(wcrmyh.sqfrgm("", 58865), wcrmye.sqfrgc(1111)));
            }

            return this.signature;
        }

        private XDocument GetDocument()
        {
            if (this.document == null)
            {
                // Thrown by tqypyi when no write, sign or load has set the document yet.
                throw new InvalidOperationException(wcriuv.qibeqg(wcrmyh.sqfrgm("", 63471), wcrmye.sqfrgc(1112)));
            }

            return this.document;
        }

        /// <summary>
        /// A StringWriter whose reported Encoding is the one given, so nkrrqd's XmlWriter names
        /// that encoding.
        /// </summary>
        private sealed class EncodingStringWriter : StringWriter
        {
            private readonly Encoding encoding;

            public EncodingStringWriter(StringBuilder builder, Encoding encoding)
                : base(builder)
            {
                this.encoding = encoding;
            }

            public override Encoding Encoding
            {
                get { return this.encoding; }
            }
        }

        /// <summary>
        /// Passed to the wcrikm reader. It turns the reader's lookups into raised owner events and
        /// returns what the handlers set.
        /// </summary>
        private sealed class ResourceResolver : wcriix, wcrikl, wcrigp, wcrigo, wcrign
        {
            private wcrikh owner;

            public ResourceResolver(wcrikh owner)
            {
                if (owner == null)
                {
                    throw new ArgumentNullException(wcriuv.qibeqg(wcrmyh.sqfrgm("", 59200), wcrmye.sqfrgc(1113)));
                }

                this.owner = owner;
            }

            public wcriiw wtgpsi(string name, string type)
            {
                // Drops the type argument and answers by name alone through the one-argument
                // overload.
                return this.wtgpsi(name);
            }

            public override wcriiw wtgpsl(string name)
            {
                // A fresh wcrifd per request. The result is whatever a handler stored in coaydo;
                // with no subscriber it stays as the wcrifd constructor left it.
                wcrifd args = new wcrifd(name);
                this.owner.nkrrqa(args);
                return args.coaydo;
            }

            public override wcrigr wtgpsm(string name)
            {
                // Same pattern for objects: the reader gets odhplv, as set by any xxapip handler.
                wcrife args = new wcrife(name);
                this.owner.nkrrqc(args);
                return args.odhplv;
            }
        }
    }
}
