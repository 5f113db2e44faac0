/*
 * Turns an XML string into a list of wcrikg entries, plus an optional wcrigr template and raw byte
 * data. Components, dependencies, plugins and templates are all built through the wcrikl object
 * given to the constructor. wjmkzv is the single entry point: it parses the text, keeps the
 * XDocument, and then LoadEntries refills the shared entries list by passing each matching
 * descendant element through the Read* helpers. After the entries are read, adjbbd finds a
 * template element under the root. LoadTemplate then resolves it by name and deserializes it, or
 * LoadTemplateDocument hands the whole document to wcrifr. wjmkzv rewraps exceptions other than
 * wcriei, so loading failures reach callers as wcriei or as the exception that
 * wcrila.qommfk.nsrnio produces.
 */
namespace DrabeRelCode.Extensions
{
    using System;
    using System.Collections.Generic;
    using System.Xml;
    using System.Xml.Linq;
    /// <summary>
    /// An instance can be reused: each wjmkzv call clears the entries and reloads them from the new
    /// text.
    /// </summary>
    internal sealed class wcrikm : wcrigh
    {
        /// <summary>
        /// Set only by LoadTemplate or LoadTemplateDocument, so it is null until a load finds a
        /// template element.
        /// </summary>
        private wcrigr template;
        /// <summary>
        /// The non-null object from the constructor; every component, dependency, plugin and
        /// template instance is obtained through its methods.
        /// </summary>
        private wcrikl sandbox;
        /// <summary>
        /// Created once in the constructor and only cleared afterwards, so ydhnbx and wcrigh.ydhnby
        /// return the same list object across loads.
        /// </summary>
        private List<wcrilh> entries;
        /// <summary>
        /// Filled from base64 text in LoadTemplate or from wcrifr.hncbof in LoadTemplateDocument;
        /// otherwise null.
        /// </summary>
        private byte[] rawData;
        /// <summary>
        /// Assigned before the entries are read, so it holds the parsed tree even when reading the
        /// entries then throws.
        /// </summary>
        private XDocument document;

        /// <summary>
        /// Получает значение, указывающее шаблон, по которому созданы данные журнала изменений.
        /// </summary>
        public wcrigr ydhnbu
        {
            get
            {
                return template;
            }
        }

        /// <summary>
        /// Получает значение, указывающее массив исходных данных журнала изменений.
        /// </summary>
        public byte[] ydhnbv
        {
            get
            {
                return rawData;
            }
        }

        /// <summary>
        /// Получает значение, указывающее исходный XML-документ журнала изменений.
        /// </summary>
        public XDocument ydhnbw
        {
            get
            {
                return document;
            }
        }

        /// <summary>
        /// Инициализирует новый экземпляр класса <see cref="wcrikm"/> с заданными параметрами.
        /// </summary>
        /// <param name="restrictions">
        /// Значение, предоставляющее средства ограничения полномочий расширения.
        /// </param>
        public wcrikm(wcrikl restrictions)
        {
            if (restrictions == null)
            {
                throw new ArgumentNullException(wcriuv.qibeqg(wcrmyh.sqfrgm("", 61473), wcrmye.sqfrgc(1118)));
            }

            // The list is created here and never replaced, because both list properties return
            // this exact object.
            this.entries = new List<wcrilh>();
            this.sandbox = restrictions;
        }

        /// <summary>
        /// Получает значение, указывающее коллекцию записей журнала изменений.
        /// </summary>
        public IList<wcrilh> ydhnbx
        {
            get
            {
                // Returns the live list rather than a copy, so changes made by callers show
                // through wcrigh.ydhnby until the next load clears them.
                return entries;
            }
        }

        IEnumerable<wcrilh> wcrigh.ydhnby
        {
            get
            {
                return entries;
            }
        }

        /// <summary>
        /// The null check sits outside the try, so ArgumentNullException reaches the caller
        /// unwrapped; XmlException from Parse and every other non-wcriei failure is passed to
        /// wcrila.qommfk.nsrnio and the result is thrown.
        /// </summary>
        public void wjmkzv(string xml)
        {
            if (xml == null)
            {
                throw new ArgumentNullException(wcriuv.qibeqg(wcrmyh.sqfrgm("", 62858), wcrmye.sqfrgc(1119)));
            }

            try
            {
                XDocument parsed = XDocument.Parse(xml, LoadOptions.None);
                this.document = parsed;
                this.LoadEntries(parsed, xml);
            }
            catch (Exception ex)
            {
                if (ex is wcriei)
                {
                    // The bare throw rethrows wcriei with its original stack, so errors raised in
                    // CreatePlugin and LoadTemplate are not wrapped twice.
                    throw;
                }

                throw wcrila.qommfk.nsrnio(ex);
            }
        }

        private void LoadEntries(XDocument source, string xml)
        {
            List<wcrilh> list = this.entries;
            // Clearing first makes a second load replace the earlier entries instead of appending
            // to them.
            list.Clear();
            // Descendants matches at any depth, not only children of the root, and the entries are
            // added in document order.
            foreach (XElement item in source.Descendants(wcriuv.qibeqg(wcrmyh.sqfrgm("", 62605), wcrmye.sqfrgc(1120))))
            {
                wcrikg entry = this.ReadEntry(item, xml);
                list.Add(entry);
            }

            // The template is looked up only after all entries are read, so a failing entry aborts
            // the load before any template is touched.
            XElement templateElement = adjbbd(source.Root);
            if (templateElement == null)
            {
                return;
            }

            // An element outside the wcrifr.lurmrh namespace is resolved by name through the
            // sandbox; one inside that namespace makes the whole document go to wcrifr.
            if (templateElement.Name.NamespaceName != wcrifr.lurmrh)
            {
                this.LoadTemplate(templateElement);
            }
            else
            {
                this.LoadTemplateDocument(source);
            }
        }

        /// <summary>
        /// Each entry receives the full source text, not just its own element; components and
        /// dependencies are read first, so a missing identifier throws before the other fields are
        /// filled.
        /// </summary>
        private wcrikg ReadEntry(XElement element, string xml)
        {
            wcrikg entry = new wcrikg(xml);
            this.ReadComponents(element, entry.uetskj);
            this.ReadDependencies(element, entry.uetski);
            entry.uetskb = this.ReadDate(element, wcriuv.qibeqg(wcrmyh.sqfrgm("", 59409), wcrmye.sqfrgc(1121)));
            entry.uetskc = this.ReadDate(element, wcriuv.qibeqg(wcrmyh.sqfrgm("", 59701), wcrmye.sqfrgc(1122)));
            this.ReadItems(element, entry.uetskh);
            entry.uetsjz = wcrikb.xbocpq(element, wcriuv.qibeqg(wcrmyh.sqfrgm("", 58110), wcrmye.sqfrgc(1123)));
            this.ReadOrganization(element, entry);
            entry.uetskd = this.ReadDate(element, wcriuv.qibeqg(wcrmyh.sqfrgm("", 61052), wcrmye.sqfrgc(1124)));
            this.ReadValues(element, entry.uetskg);
            this.ReadPlugins(element, entry.uetskk);
            this.ReadContact(element, entry);
            entry.uetska = wcrikb.xbocpq(element, wcriuv.qibeqg(wcrmyh.sqfrgm("", 61899), wcrmye.sqfrgc(764)));
            return entry;
        }

        /// <summary>
        /// Optional child element; when it is absent, uetske keeps whatever value wcrikg gives it,
        /// and no contact object is created.
        /// </summary>
        private void ReadContact(XElement element, wcrikg entry)
        {
            XElement xElement = element.Element(wcriuv.qibeqg(wcrmyh.sqfrgm("", 62484), wcrmye.sqfrgc(1125)));
            if (xElement == null)
            {
                return;
            }

            wcrilj contact = new wcrilj();
            contact.ldqyot = wcrikb.xbocpq(xElement, wcriuv.qibeqg(wcrmyh.sqfrgm("", 58376), wcrmye.sqfrgc(1126)));
            contact.ldqyov = wcrikb.xbocpo(xElement, wcriuv.qibeqg(wcrmyh.sqfrgm("", 63570), wcrmye.sqfrgc(1127)));
            contact.ldqyor = wcrikb.xbocpq(xElement, wcriuv.qibeqg(wcrmyh.sqfrgm("", 61239), wcrmye.sqfrgc(1128)));
            contact.ldqyos = wcrikb.xbocpq(xElement, wcriuv.qibeqg(wcrmyh.sqfrgm("", 58120), wcrmye.sqfrgc(1129)));
            contact.Name = wcrikb.xbocpq(xElement, wcriuv.qibeqg(wcrmyh.sqfrgm("", 58218), wcrmye.sqfrgc(1130)));
            contact.ldqyou = wcrikb.xbocpq(xElement, wcriuv.qibeqg(wcrmyh.sqfrgm("", 61367), wcrmye.sqfrgc(1131)));

            entry.uetske = contact;
        }

        /// <summary>
        /// Same pattern as ReadContact: an absent child leaves uetskf untouched, and one field is
        /// read with xbocpn instead of xbocpq.
        /// </summary>
        private void ReadOrganization(XElement element, wcrikg entry)
        {
            XElement xElement = element.Element(wcriuv.qibeqg(wcrmyh.sqfrgm("", 59701), wcrmye.sqfrgc(1132)));
            if (xElement == null)
            {
                return;
            }

            wcriln organization = new wcriln();
            organization.nsqdxg = wcrikb.xbocpq(xElement, wcriuv.qibeqg(wcrmyh.sqfrgm("", 58933), wcrmye.sqfrgc(1133)));
            organization.nsqdxh = wcrikb.xbocpq(xElement, wcriuv.qibeqg(wcrmyh.sqfrgm("", 58165), wcrmye.sqfrgc(1134)));
            organization.Name = wcrikb.xbocpq(xElement, wcriuv.qibeqg(wcrmyh.sqfrgm("", 59524), wcrmye.sqfrgc(1135)));
            organization.nsqdxk = wcrikb.xbocpn(xElement, wcriuv.qibeqg(wcrmyh.sqfrgm("", 59898), wcrmye.sqfrgc(1136)));
            organization.nsqdxi = wcrikb.xbocpq(xElement, wcriuv.qibeqg(wcrmyh.sqfrgm("", 61965), wcrmye.sqfrgc(1137)));
            organization.nsqdxj = wcrikb.xbocpq(xElement, wcriuv.qibeqg(wcrmyh.sqfrgm("", 62262), wcrmye.sqfrgc(1138)));

            entry.uetskf = organization;
        }

        private DateTime? ReadDate(XElement element, string name)
        {
            return wcrikb.xbocpr(element, name);
        }

        /// <summary>
        /// Descendants also picks up nested matches; each match becomes a fresh wcrilq whose
        /// ToString() text is stored, so the collection receives strings, not the objects.
        /// </summary>
        private void ReadValues(XElement element, ICollection<string> values)
        {
            wcrilq value = default(wcrilq);
            foreach (XElement item in element.Descendants(wcriuv.qibeqg(wcrmyh.sqfrgm("", 63072), wcrmye.sqfrgc(1139))))
            {
                value = new wcrilq();
                value.tvrtvg = wcrikb.xbocpq(item, wcriuv.qibeqg(wcrmyh.sqfrgm("", 63328), wcrmye.sqfrgc(1140)));
                value.tvrtvd = wcrikb.xbocpq(item, wcriuv.qibeqg(wcrmyh.sqfrgm("", 61110), wcrmye.sqfrgc(1141)));
                value.tvrtvf = wcrikb.xbocpq(item, wcriuv.qibeqg(wcrmyh.sqfrgm("", 57471), wcrmye.sqfrgc(1142)));
                value.tvrtve = wcrikb.xbocpq(item, wcriuv.qibeqg(wcrmyh.sqfrgm("", 59448), wcrmye.sqfrgc(1143)));
                values.Add(value.ToString());
            }
        }

        private void ReadItems(XElement element, ICollection<string> items)
        {
            XElement xElement = element.Element(wcriuv.qibeqg(wcrmyh.sqfrgm("", 59384), wcrmye.sqfrgc(1144)));
            if (xElement == null)
            {
                return;
            }

            // Only direct children count; each one contributes its concatenated descendant text,
            // which is an empty string for a child with no text.
            foreach (XElement item in xElement.Elements())
            {
                string value = item.Value;
                if (value != null)
                {
                    items.Add(item.Value);
                }
            }
        }

        /// <summary>
        /// An absent container adds nothing, but a present plugin element with a bad type attribute
        /// aborts the whole load, because CreatePlugin throws wcriei.
        /// </summary>
        private void ReadPlugins(XElement element, ICollection<wcriiw> plugins)
        {
            XElement xElement = element.Element(wcriuv.qibeqg(wcrmyh.sqfrgm("", 62568), wcrmye.sqfrgc(1145)));
            if (xElement == null)
            {
                return;
            }

            foreach (XElement item in xElement.Descendants(wcriuv.qibeqg(wcrmyh.sqfrgm("", 60042), wcrmye.sqfrgc(314))))
            {
                wcriiw plugin = this.CreatePlugin(item);
                if (plugin == null)
                {
                    continue;
                }

                // These two values are assigned after CreatePlugin has run any qqrfjk
                // deserialization on the plugin.
                plugin.tudxvw = wcrikb.xbocpq(item, wcriuv.qibeqg(wcrmyh.sqfrgm("", 62214), wcrmye.sqfrgc(1146)));
                plugin.tudxvx = wcrikb.xbocpr(item, wcriuv.qibeqg(wcrmyh.sqfrgm("", 62411), wcrmye.sqfrgc(1147)));
                plugins.Add(plugin);
            }
        }

        /// <summary>
        /// Every direct child must yield a non-empty identifier; a child without one throws
        /// InvalidOperationException, which wjmkzv then rewraps.
        /// </summary>
        private void ReadComponents(XElement element, ICollection<wcrilc> components)
        {
            XElement xElement = element.Element(wcriuv.qibeqg(wcrmyh.sqfrgm("", 62371), wcrmye.sqfrgc(1148)));
            if (xElement == null)
            {
                return;
            }

            foreach (XElement item in xElement.Elements())
            {
                string text = wcrikb.xbocpq(item, wcriuv.qibeqg(wcrmyh.sqfrgm("", 57996), wcrmye.sqfrgc(1149)));
                if (string.IsNullOrEmpty(text))
                {
                    throw new InvalidOperationException(wcriuv.qibeqg(wcrmyh.sqfrgm("", 58717), wcrmye.sqfrgc(1150)));
                }

                // The sandbox builds the component from the identifier; its gisugk then takes the
                // element's concatenated text.
                wcrilc component = this.sandbox.wtgpsk(text);
                component.tudxvw = wcrikb.xbocpq(item, wcriuv.qibeqg(wcrmyh.sqfrgm("", 58616), wcrmye.sqfrgc(1151)));
                component.gisugk = item.Value;
                components.Add(component);
            }
        }

        /// <summary>
        /// Same rule as ReadComponents: a missing or empty identifier throws
        /// InvalidOperationException, and the other values go through the xbocpo, xbocpr and xbocpn
        /// converters of wcrikb.
        /// </summary>
        private void ReadDependencies(XElement element, ICollection<wcrilb> dependencies)
        {
            XElement xElement = element.Element(wcriuv.qibeqg(wcrmyh.sqfrgm("", 59346), wcrmye.sqfrgc(1078)));
            if (xElement == null)
            {
                return;
            }

            foreach (XElement item in xElement.Elements())
            {
                string text = wcrikb.xbocpq(item, wcriuv.qibeqg(wcrmyh.sqfrgm("", 57427), wcrmye.sqfrgc(1152)));
                if (string.IsNullOrEmpty(text))
                {
                    throw new InvalidOperationException(wcriuv.qibeqg(wcrmyh.sqfrgm("", 62944), wcrmye.sqfrgc(1153)));
                }

                wcrilb dependency = this.sandbox.wtgpsj(text);
                dependency.tudxvw = wcrikb.xbocpq(item, wcriuv.qibeqg(wcrmyh.sqfrgm("", 57927), wcrmye.sqfrgc(1154)));
                dependency.tudxvz = wcrikb.xbocpo(item, wcriuv.qibeqg(wcrmyh.sqfrgm("", 57963), wcrmye.sqfrgc(1155)));
                dependency.tudxvx = wcrikb.xbocpr(item, wcriuv.qibeqg(wcrmyh.sqfrgm("", 57744), wcrmye.sqfrgc(1156)));
                dependency.tudxvy = wcrikb.xbocpn(item, wcriuv.qibeqg(wcrmyh.sqfrgm("", 61735), wcrmye.sqfrgc(1157)));
                dependency.tudxwa = wcrikb.xbocpo(item, wcriuv.qibeqg(wcrmyh.sqfrgm("", 62614), wcrmye.sqfrgc(1158)));
                dependencies.Add(dependency);
            }
        }

        /// <summary>
        /// The plugin type comes from a namespace-qualified attribute, which is required. The
        /// sandbox receives that value together with the element's full XML text. A missing
        /// attribute throws wcriei with wcrilm.InvalidData, and a null result from wtgpsi throws
        /// wcriei with the value formatted into the message.
        /// </summary>
        private wcriiw CreatePlugin(XElement element)
        {
            XAttribute xAttribute = element.Attribute(XName.Get(wcriuv.qibeqg(wcrmyh.sqfrgm("", 63694), wcrmye.sqfrgc(1159)), wcriuv.qibeqg(wcrmyh.sqfrgm("", 63602), wcrmye.sqfrgc(332))));
            if (xAttribute == null)
            {
                throw new wcriei(wcrilm.InvalidData);
            }

            string value = xAttribute.Value;
            wcriiw plugin = sandbox.wtgpsi(value, element.ToString());
            if (plugin == null)
            {
                throw new wcriei(string.Format(wcriuv.qibeqg(wcrmyh.sqfrgm("", 62694), wcrmye.sqfrgc(346)), value));
            }

            // A plugin that does not implement wcrili can still be read through an object from
            // wcrikn.nwnglx; if both are null, the plugin is returned without any XML reading.
            wcrili serializable = plugin as wcrili;
            if (serializable == null)
            {
                serializable = wcrikn.nwnglx(plugin);
            }

            if (serializable != null)
            {
                // The reader spans the plugin element itself, attributes included, and the finally
                // block disposes it even when qqrfjk throws.
                XmlReader reader = element.CreateReader();
                try
                {
                    serializable.qqrfjk(reader);
                }
                finally
                {
                    if (reader != null)
                    {
                        ((IDisposable)reader).Dispose();
                    }
                }
            }

            return plugin;
        }

        /// <summary>
        /// Returns null for a null root; the name without a namespace is tried first, so it wins
        /// when a child with the same local name in wcrifr.lurmrh also exists.
        /// </summary>
        public static XElement adjbbd(XElement root)
        {
            if (root == null)
            {
                return null;
            }

            XElement xElement = root.Element(wcriuv.qibeqg(wcrmyh.sqfrgm("", 61055), wcrmye.sqfrgc(998)));
            if (xElement == null)
            {
                xElement = root.Element(XName.Get(wcriuv.qibeqg(wcrmyh.sqfrgm("", 61055), wcrmye.sqfrgc(998)), wcrifr.lurmrh));
            }

            return xElement;
        }

        private void LoadTemplateDocument(XDocument source)
        {
            // The document is re-serialized with ToString and parsed by wcrifr.yybohf; rawData is
            // taken from the result's hncbof.
            wcrifr loaded = wcrifr.yybohf(source.ToString());
            rawData = loaded.hncbof;
            template = loaded;
        }

        /// <summary>
        /// An absent name child returns without setting a template. A null name throws wcriei,
        /// while an empty one is still passed to ResolveTemplate. An unresolved name throws
        /// NotSupportedException with the name formatted in.
        /// </summary>
        private void LoadTemplate(XElement element)
        {
            XElement xElement = element.Element(wcriuv.qibeqg(wcrmyh.sqfrgm("", 62455), wcrmye.sqfrgc(1160)));
            if (xElement == null)
            {
                return;
            }

            string text = wcrikb.xbocpq(xElement, wcriuv.qibeqg(wcrmyh.sqfrgm("", 59587), wcrmye.sqfrgc(1161)));
            if (text == null)
            {
                throw new wcriei(wcriuv.qibeqg(wcrmyh.sqfrgm("", 59597), wcrmye.sqfrgc(1162)));
            }

            wcrigr resolved = this.ResolveTemplate(text);
            if (resolved == null)
            {
                throw new NotSupportedException(string.Format(wcriuv.qibeqg(wcrmyh.sqfrgm("", 62773), wcrmye.sqfrgc(1163)), text));
            }

            XmlReader reader = element.CreateReader();
            try
            {
                // The reader covers the whole template element, not only the child element that
                // held the name.
                ReadTemplate(resolved, reader);
            }
            finally
            {
                if (reader != null)
                {
                    ((IDisposable)reader).Dispose();
                }
            }

            // The template is stored only after ReadTemplate succeeds; rawData is decoded
            // afterwards, so invalid base64 throws FormatException with the template already set.
            this.template = resolved;

            XElement xElement2 = element.Element(wcriuv.qibeqg(wcrmyh.sqfrgm("", 63032), wcrmye.sqfrgc(1164)));
            if (xElement2 != null)
            {
                this.rawData = Convert.FromBase64String(xElement2.Value);
            }
        }

        private wcrigr ResolveTemplate(string name)
        {
            return this.sandbox.rxcwjh(name);
        }

        /// <summary>
        /// Only wcrili instances are read from the XML; any other resolved object is kept exactly
        /// as rxcwjh returned it.
        /// </summary>
        private static void ReadTemplate(wcrigr value, XmlReader reader)
        {
            wcrili serializable = value as wcrili;
            if (serializable != null)
            {
                serializable.qqrfjk(reader);
            }
        }
    }
}
