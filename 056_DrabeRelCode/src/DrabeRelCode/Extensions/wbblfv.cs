/*
 * Turns a license XML string into a list of ILicense objects and an optional signature. It exposes
 * the parsed document, the signature bytes and the signature provider through read-only
 * properties. twqptq parses the text, stores the XDocument and calls ReadLicenses, which rebuilds
 * the list from matching descendant elements and then looks for a signature element under the
 * root. ReadLicense builds each license from licensee, product, assembly, component, restriction,
 * field and feature children, and the wbblfu factory creates restrictions, fields, features and
 * signature providers. A signature in the XML-DSig namespace goes to XmlDigitalSignature; other
 * signature elements name a provider type that reads its own settings.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Linq;

namespace DrabeRelCode.Extensions
{
    using DrabeRelCode.Extensions;
    using Torsavex.Licensing;

    /// <summary>
    /// twqptq writes all state. The license list is cleared at the start of each parse, but the
    /// signature fields are only written when a signature is read.
    /// </summary>
    internal sealed class wbblfv : wbbldn
    {
        /// <summary>
        /// Assigned only when a signature element is found and its provider is built; null before
        /// that.
        /// </summary>
        private ISignatureProvider signatureProvider;
        private wbblfu licenseFactory;
        private List<ILicense> licenses;
        /// <summary>
        /// Raw signature bytes, taken either from base64 text in the custom format or from
        /// XmlDigitalSignature.SignatureValue.
        /// </summary>
        private byte[] signature;
        /// <summary>
        /// Assigned right after a successful parse and before licenses are read, so it holds the
        /// new document even if ReadLicenses later throws.
        /// </summary>
        private XDocument document;

        #region Public Properties

        public ISignatureProvider doagym
        {
            get { return signatureProvider; }
        }

        public byte[] doagyn
        {
            get { return signature; }
        }

        public XDocument doagyo
        {
            get { return document; }
        }

        #endregion

        /// <summary>
        /// The factory is required because restrictions, fields, features and providers are all
        /// created through it; a null argument fails here instead of midway through a parse.
        /// </summary>
        public wbblfv(wbblfu factory)
        {
            if (factory == null)
            {
                throw new ArgumentNullException(wbblpp.rdcboz("$%@`A4l(%k`@~llt&`ll|e~~e`~$aa$L4"
            , wbbqdx.ivdtqr(493)));
            }

            licenses = new List<ILicense>();
            licenseFactory = factory;
        }

        #region Public Methods

        /// <summary>
        /// Returns the live list, so changes made through it also show up in the explicit
        /// wbbldn.juqoqn view.
        /// </summary>
        public IList<ILicense> doagyp
        {
            get { return licenses; }
        }

        IEnumerable<ILicense> wbbldn.juqoqn
        {
            get { return licenses; }
        }

        /// <summary>
        /// Null input throws ArgumentNullException before any parsing. TorsavexLicenseException is
        /// rethrown with its stack intact. Any other exception, such as malformed XML, a missing
        /// field or feature id, NotSupportedException or bad base64, goes to wbblgg.kisevu.jlvxxz,
        /// and whatever that returns is thrown.
        /// </summary>
        public void twqptq(String licenseXml)
        {
            if (licenseXml == null)
            {
                throw new ArgumentNullException(wbblpp.rdcboz("b@llpll``````aa$L4"
            , wbbqdx.ivdtqr(1295)));
            }

            try
            {
                // PreserveWhitespace keeps the whitespace as written, so later ToString output of
                // the document stays close to the signed text.
                var pl = XDocument.Parse(licenseXml, LoadOptions.PreserveWhitespace);
                document = pl;
                ReadLicenses(pl, licenseXml);
            }
            catch (Exception ex)
            {
                if (ex is TorsavexLicenseException)
                {
                    throw;
                }

                throw wbblgg.kisevu.jlvxxz(ex);
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Clearing first keeps repeated calls from piling up licenses. Each descendant with the
        /// matching name becomes one XmlLicense, at any depth. The signature is looked up only
        /// after all licenses are read. With no signature element, the method returns and leaves
        /// signatureProvider and signature as they were.
        /// </summary>
        private void ReadLicenses(XDocument licenseDocument, String licenseXml)
        {
            licenses.Clear();

            foreach (var licenseNode in licenseDocument.Descendants(wbblpp
            .rdcboz("=@III=@HA]`ZUV\\7GwySGM'K{m&Ai{ANi^Ji{l\\i^ZA{nAv",
             wbbqdx.ivdtqr(1296))))
            {
                XmlLicense license = ReadLicense(licenseNode, licenseXml);
                licenses.Add(license);
            }

            XElement signatureNode = klonrm(licenseDocument.Root);

            if (signatureNode == null) return;

            // The signature element's namespace picks the path: an XML-DSig signature is read from
            // the whole document, and anything else is read as a custom provider element.
            if (signatureNode.Name.NamespaceName == XmlDigitalSignature
            .XmlDSigNamespace)
            {
                ReadXmlSignature(licenseDocument);
            }
            else
            {
                ReadSignature(signatureNode);
            }
        }

        /// <summary>
        /// Each license receives the complete source XML, not just its own element. The readers run
        /// in order, and the first one that throws aborts the whole parse, for example on a
        /// restriction without a type attribute or a field without an id.
        /// </summary>
        private XmlLicense ReadLicense(XElement licenseNode, String licenseXml)
        {
            var license = new XmlLicense(licenseXml);
            ReadLicensee(licenseNode, license);
            ReadProduct(licenseNode, license);
            // These collections belong to the license, so the readers add to them in place.
            ReadAssemblies(licenseNode, license.Assemblies);
            ReadComponents(licenseNode, license.Components);
            ReadRestrictions(licenseNode, license.Restrictions);
            ReadFields(licenseNode, license.Fields);
            ReadFeatures(licenseNode, license.Features);
            // Id, dates and Type are set after the child readers run; a null date result leaves
            // the nullable property unset.
            license.Id = wbblfn.glwcny(licenseNode, wbblpp
            .rdcboz(">G;;G>FNV\\TW^h",
             wbbqdx.ivdtqr(1301)));
            license.SupportExpireDate = ReadDate(licenseNode
            , wbblpp.rdcboz("8Y[qo]XNWgkiln/Qjmq(rx|~d\npp\\e~is`d}|", wbbqdx.ivdtqr(1298)));
            license.ExpireDate = ReadDate(licenseNode
            , wbblpp.rdcboz("=AGDBUDNWhDC`@KhFKh@Jh@D?Ihu|~@bpg`ONefe`RZ1.I*-e,4*F15",
             wbbqdx.ivdtqr(1299)));
            license.IssueDate = ReadDate(licenseNode
            , wbblpp.rdcboz("D@@qL\\qK^LYqL]WX`aeflBjkmn@ra7no7mlfE`lfkda\\lh`f6",
             wbbqdx.ivdtqr(1297)));
            license.Type = wbblfn.glwcny(licenseNode, wbblpp
            .rdcboz("ILOMFWHViL``Fo`jKiaM|IY^I59ZHL<_YZ?FW@IGh",
             wbbqdx.ivdtqr(1300)));

            return license;
        }

        /// <summary>
        /// If the child element is missing, license.Licensee is left untouched rather than set to
        /// an empty Licensee.
        /// </summary>
        private void ReadLicensee(XElement licenseNode, XmlLicense license)
        {
            var node = licenseNode.Element(wbblpp.rdcboz(">?GFED4XVXKLEURdfd\\](wgyrowywv",
             wbbqdx.ivdtqr(1302)));
            if (node == null) return;

            var nodeLicensee = new Licensee();

            nodeLicensee.Name = wbblfn.glwcny(node, wbblpp.rdcboz(">DG@\";tefc~kpewSau{TPwpuwppv~be",
             wbbqdx.ivdtqr(1147)));

            nodeLicensee.Company = wbblfn.glwcny(node
            , wbblpp.rdcboz("9Ss`dfg`hch,gg&.ng$+b&5.Tpml!zpmz~9|z",
             wbbqdx.ivdtqr(1304)));

            nodeLicensee.ContactInfo = wbblfn.glwcny(node
            , wbblpp.rdcboz("9Sn`dhfgh;h&g&.ng$+b:5.Tvre+j",
             wbbqdx.ivdtqr(1010)));

            nodeLicensee.Url = wbblfn.glwcny(node, wbblpp
            .rdcboz("8G>::KIJN=x?wIIwyPOP1+r5\\1;[5",
             wbbqdx.ivdtqr(1303)));
            nodeLicensee.Data = wbblfn.glwcnw(node, wbblpp
            .rdcboz("GGDTF*GEGj]Xo`i_f|^id+DV}{z~0@p04p",
             wbbqdx.ivdtqr(1306)));
            nodeLicensee.Id = wbblfn.glwcny(node, wbblpp
            .rdcboz("Gj${mll.tqu|\\whwh",
             wbbqdx.ivdtqr(1305)));

            license.Licensee = nodeLicensee;
        }

        /// <summary>
        /// Same pattern as ReadLicensee: with no matching child element, license.Product is not
        /// assigned.
        /// </summary>
        private void ReadProduct(XElement licenseNode, XmlLicense license)
        {
            var node = licenseNode.Element(wbblpp.rdcboz(">?FG4TQSSH?slzY{pywqc~ew~xuv",
             wbbqdx.ivdtqr(1307)));
            if (node == null) return;

            var nodeProduct = new Product();

            nodeProduct.Name = wbblfn.glwcny(node, wbblpp
            .rdcboz("<.	--(7f+.@+.+*",
             wbbqdx.ivdtqr(1309)));
            nodeProduct.Copyright = wbblfn.glwcny(node
            , wbblpp.rdcboz("6C@ABPQVWZmpbld~]muf}Irdfn1oxjt",
             wbbqdx.ivdtqr(1312)));

            nodeProduct.Id = wbblfn.glwcny(node, wbblpp
            .rdcboz("<wwyh7`rwldqhwbhwl@pfpbh",
             wbbqdx.ivdtqr(1310)));

            nodeProduct.Version = wbblfn.glwcny(node
            , wbblpp.rdcboz("GlgG1dwl]r@6)Hnu;~ll`Ibu",
             wbbqdx.ivdtqr(1308)));

            nodeProduct.Description = wbblfn.glwcnv(node
            , wbblpp.rdcboz("0s}Rwph{o}dp~hl.Ky|Qt#r>|\\lzB~~C",
             wbbqdx.ivdtqr(1311)));

            nodeProduct.Url = wbblfn.glwcny(node
            , wbblpp.rdcboz("?X|ontdo|w<|h.T~~.*)!((h6(]{t9%\"-%",
             wbbqdx.ivdtqr(1313)));

            license.Product = nodeProduct;
        }

        /// <summary>
        /// Thin wrapper over wbblfn.glwcnz; the nullable result lets absent dates stay unset.
        /// </summary>
        private DateTime? ReadDate(XElement node, String name)
        {
            return wbblfn.glwcnz(node, name);
        }

        /// <summary>
        /// Searches all descendants of the license, not only direct children. Each entry fills four
        /// members of a wbblgk and stores its ToString result, so the stored form of an assembly
        /// depends entirely on that method.
        /// </summary>
        private void ReadAssemblies(XElement licenseNode, ICollection<String> assemblies)
        {
            foreach (var assemblyNode in licenseNode.Descendants(wbblpp
            .rdcboz("Aj~qw3jd$xrs{urn!miIl`g~^kl{ssGnybm",
             wbbqdx.ivdtqr(1314))))
            {
                var assembly = new wbblgk();
                assembly.thgier = wbblfn.glwcny(assemblyNode,
                wbblpp.rdcboz("Nmsa{${mll.tqu|~",
                 wbbqdx.ivdtqr(1315)));
                assembly.thgieq = wbblfn.glwcny(assemblyNode,
                wbblpp.rdcboz("Cwxrd\\srgqOlsrwNwf",
                 wbbqdx.ivdtqr(1316)));
                assembly.thgiep = wbblfn.glwcny(assemblyNode,
                wbblpp.rdcboz("]atapoPoibj`me~Qlxx",
                 wbbqdx.ivdtqr(1317)));
                assembly.thgies = wbblfn.glwcny(assemblyNode,
                wbblpp.rdcboz("Aaj'g?j',b)c:g,Adhhp~{",
                 wbbqdx.ivdtqr(1318)));
                assemblies.Add(assembly.ToString());
            }
        }

        /// <summary>
        /// Takes the text of each direct child of the components element. XElement.Value joins the
        /// text of nested elements too, so a child with markup inside yields one concatenated
        /// string.
        /// </summary>
        private void ReadComponents(XElement licenseNode, ICollection<String> components)
        {
            var node = licenseNode.Element(wbblpp.rdcboz("1eg((Fee@FgmpjU`{{o~\\mvrm",
             wbbqdx.ivdtqr(1319)));
            if (node == null) return;

            foreach (var componentNode in node.Elements())
            {
                if (componentNode.Value == null) continue;

                components.Add(componentNode.Value);
            }
        }

        /// <summary>
        /// Restriction elements are found at any depth under the restrictions element. Id and
        /// ExpireDate are assigned after CreateRestriction has run the restriction's own Read, so
        /// these values replace anything that Read set.
        /// </summary>
        private void ReadRestrictions(XElement licenseNode, ICollection<Restriction> restrictions)
        {
            var node = licenseNode.Element(wbblpp
            .rdcboz("Ypstllst``at~lj{Udqwosz}phn",
             wbbqdx.ivdtqr(1320)));

            if (node == null) return;

            foreach (var restrictionNode in node
            .Descendants(wbblpp.rdcboz("?x|PonpqzGqvy}my",
             wbbqdx.ivdtqr(1321))))
            {
                Restriction restriction = CreateRestriction(restrictionNode);
                if (restriction == null) continue;

                restriction.Id = wbblfn.glwcny(restrictionNode
                , wbblpp.rdcboz("/M[KHK>>NJJ",
                 wbbqdx.ivdtqr(1322)));

                restriction.ExpireDate = wbblfn
                .glwcnz(restrictionNode, wbblpp
                .rdcboz("FXH:XElF0G*GZ)[P^Z4LL]bYWc8,'(NHS;N-*-- (() )N",
                 wbbqdx.ivdtqr(1323)));

                restrictions.Add(restriction);
            }
        }

        /// <summary>
        /// Every direct child must yield a non-empty id, or InvalidOperationException ends the
        /// parse. The factory picks the concrete Field from that id. The Value is the element's
        /// full text. Id is then set from a second name read through wbblfn.glwcny.
        /// </summary>
        private void ReadFields(XElement licenseNode, ICollection<Field> fields)
        {
            var node = licenseNode.Element(wbblpp
            .rdcboz("Gryxpwuv@mmzlEfvyvTa~kl",
             wbbqdx.ivdtqr(1324)));
            if (node == null) return;

            foreach (var fieldNode in node.Elements())
            {
                var id = wbblfn.glwcny(fieldNode, wbblpp
                .rdcboz("\\VVH\\XVdbdSaz~?ob|UJ$)&'hlv*$",
                 wbbqdx.ivdtqr(1325)));
                if (string.IsNullOrEmpty(id))
                {
                    throw new InvalidOperationException(wbblpp
                    .rdcboz("55:?lHDHIIK13LfzGt(nzm}nssLatjp^untynxwy"
                    , wbbqdx.ivdtqr(1326)));
                }

                // The id chooses the Field created by the factory; a child with the same id as an
                // earlier one is still added, giving duplicates.
                var field = licenseFactory.CreateField(id);
                field.Value = fieldNode.Value;
                field.Id = wbblfn.glwcny(fieldNode, wbblpp
                .rdcboz("WUSUMCAgkgln/2hcr-pylzlx",
                 wbbqdx.ivdtqr(1327)));
                fields.Add(field);
            }
        }

        /// <summary>
        /// Mirrors ReadFields: a missing id throws, the factory builds the Feature from the id, and
        /// its Data, Key, ExpireDate, Description and Id are then filled from the element.
        /// </summary>
        private void ReadFeatures(XElement licenseNode, ICollection<Feature> features)
        {
            var node = licenseNode.Element(wbblpp
            .rdcboz("IpeB{5|#ssbOky+z||XLnjjo`d",
             wbbqdx.ivdtqr(1328)));
            if (node == null) return;

            foreach (var featureNode in node.Elements())
            {
                var id = wbblfn.glwcny(featureNode, wbblpp
                .rdcboz("/)==.0..03240000?B$BB-A@",
                 wbbqdx.ivdtqr(1329)));
                if (string.IsNullOrEmpty(id))
                {
                    throw new InvalidOperationException(wbblpp
                    .rdcboz("LQW_SWao~rA0$..-..3773",
                     wbbqdx.ivdtqr(1330)));
                }

                var feature = licenseFactory.CreateFeature(id);

                feature.Data = wbblfn.glwcnw(featureNode, wbblpp
                .rdcboz("(LxJ11.AQBIA5Y,=/[Yxcb[e`]Z]",
                 wbbqdx.ivdtqr(557)));

                feature.Key = wbblfn.glwcnw(featureNode, wbblpp
                .rdcboz("%b\\[ZMILfslm|ruv{",
                 wbbqdx.ivdtqr(1331)));

                feature.ExpireDate = wbblfn.glwcnz(featureNode, wbblpp
                .rdcboz("7zq}wr[[ww]x|xz\\}l,~x%K0/$zo(x++,",
                 wbbqdx.ivdtqr(1332)));

                feature.Description = wbblfn.glwcnv(featureNode, wbblpp
                .rdcboz("\\cZRdezb~ZZ/#*+\\", wbbqdx.ivdtqr(1333)));

                feature.Id = wbblfn.glwcny(featureNode, wbblpp
                .rdcboz("mmnkm9`blr}0iow^ux{Z",
                 wbbqdx.ivdtqr(1334)));

                features.Add(feature);
            }
        }

        /// <summary>
        /// The type attribute is looked up by a namespace-qualified XName; if it is missing, the
        /// method throws with LicenseStatus.LCT4B. The factory receives the type name and the
        /// element's full XML; a null result throws a license exception naming the type. The method
        /// never returns null.
        /// </summary>
        private Restriction CreateRestriction(XElement restrictionNode)
        {
            var typeAttribute = restrictionNode.Attribute(XName.Get(wbblpp
            .rdcboz("Si~tx-r+Ibyiu~x{yt~>wtxp{?u~tv}r@v~tu,|tzo~x}Q",
             wbbqdx.ivdtqr(1335))
            , wbblpp.rdcboz("bvphxrnA!",
             wbbqdx.ivdtqr(1336))));

            if (typeAttribute == null)
            {
                throw new TorsavexLicenseException(LicenseStatus.LCT4B);
            }

            var typeName = typeAttribute.Value;
            var restriction = licenseFactory.CreateRestriction(typeName, restrictionNode.ToString());

            if (restriction == null)
            {
                throw new TorsavexLicenseException(string.Format(wbblpp
                .rdcboz("*z2.8<65,Z|p^6+87x>ih47ߎߠ2.*x>ih47ߎߠx7/21o+137:o<2873b:8~_61-8$`<-09<dm87!x>tq47d<7>,x>ib9242",
                 wbbqdx.ivdtqr(1337)), typeName));
            }

            // A restriction that does not implement ILicenseSerializable gets a second chance
            // through wbblfw.potutj; if that also yields null, the restriction is returned as
            // created, with nothing read from XML.
            var serializable = restriction as ILicenseSerializable;
            if (serializable == null)
            {
                serializable = wbblfw.potutj(restriction);
            }

            if (serializable == null) return restriction;

            // The reader covers only this restriction element. It is closed in finally, so it is
            // released even when Read throws.
            var reader = restrictionNode.CreateReader();
            try
            {
                serializable.Read(reader);
            }
            finally
            {
                reader.Close();
            }

            return restriction;
        }

        /// <summary>
        /// Looks first for an unqualified signature element and then for one in the XML-DSig
        /// namespace, only among the root's direct children. A null root or no match returns null.
        /// </summary>
        public static System.Xml.Linq.XElement klonrm(System.Xml.Linq.XElement root)
        {
            if (root == null) return null;
            var node = root.Element(wbblpp
            .rdcboz(";ii8=7-;<5?5/@dnugs\\ilg^lfge\\XVc",
             wbbqdx.ivdtqr(1338)));
            if (node == null)
            {
                node = root.Element(XName.Get(wbblpp
                .rdcboz(";ii8=7-;<5?5/@dnugs\\ilg^lfge\\XVc",
                 wbbqdx.ivdtqr(1338))
                , XmlDigitalSignature.XmlDSigNamespace));
            }
            return node;
        }

        /// <summary>
        /// XmlDigitalSignature gets the re-serialized document from ToString rather than the
        /// caller's original string. The resulting object serves as both the provider and the
        /// source of the signature bytes.
        /// </summary>
        private void ReadXmlSignature(XDocument licenseDocument)
        {
            var xmlSignature = XmlDigitalSignature.CreateFromSignedXml(licenseDocument.ToString());

            signatureProvider = xmlSignature;
            signature = xmlSignature.SignatureValue;
        }

        /// <summary>
        /// If the inner provider element is missing, the method returns with no provider or
        /// signature set. A null type name throws a license exception. An empty type name still
        /// reaches the factory. A factory null result throws NotSupportedException, which twqptq
        /// passes through wbblgg.
        /// </summary>
        private void ReadSignature(XElement signatureNode)
        {
            var node = signatureNode.Element(wbblpp.rdcboz("Eg{m{yeeC|n`vg~m}h",
             wbbqdx.ivdtqr(1339)));
            if (node == null) return;

            var providerTypeName = wbblfn.glwcny(node, wbblpp
            .rdcboz("eSg~GSClQwJrO}><J{|Mw}}n$LxI|%~$)L^opmw'QwQDzRS~DLG|~",
             wbbqdx.ivdtqr(1340)));

            if (providerTypeName == null)
            {
                throw new TorsavexLicenseException(wbblpp
                .rdcboz("GSD=w=A@>w777Y993:gcxv|wsv!vuw}6vtupgqxpgw1ay{b}Uz}%k}{dLv{z+xyp{",
                 wbbqdx.ivdtqr(1341)));
            }

            ISignatureProvider provider = CreateSignatureProvider(providerTypeName);

            if (provider == null)
            {
                throw new System.NotSupportedException(string.Format(wbblpp
                .rdcboz("gFF~^^H6-x,*#wwr!+xw)'.,p.spw2}ᗀ",
                 wbbqdx.ivdtqr(1342)), providerTypeName));
            }

            // The provider reads from the whole signature element, not just the inner element that
            // named its type. The using block disposes the reader afterwards.
            using (var reader = signatureNode.CreateReader())
            {
                ReadProvider(provider, reader);
            }

            // The provider is stored before the value element is checked, so a signature element
            // with a provider but no value leaves signature unchanged.
            signatureProvider = provider;

            node = signatureNode.Element(wbblpp.rdcboz("Fkq}smjjDu!sxyt{z",
             wbbqdx.ivdtqr(771)));
            if (node == null) return;

            // Convert.FromBase64String throws FormatException on text that is not valid base64;
            // twqptq's catch then wraps that exception.
            signature = System.Convert.FromBase64String(node.Value);
        }

        /// <summary>
        /// Returns exactly what the factory gives; a null result is handled by ReadSignature as an
        /// unsupported type.
        /// </summary>
        private ISignatureProvider CreateSignatureProvider(String typeName)
        {
            var provider = licenseFactory.CreateSignatureProvider(typeName);
            if (provider != null) return provider;

            return null;
        }

        /// <summary>
        /// A provider that does not implement ILicenseSerializable is used as created, with no
        /// settings read from the element.
        /// </summary>
        private static void ReadProvider(ISignatureProvider provider, System.Xml
        .XmlReader reader)
        {
            var serializable = provider as ILicenseSerializable;
            if (serializable != null)
            {
                serializable.Read(reader);
            }
        }

        #endregion
    }
}
