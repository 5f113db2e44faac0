using System;
using System.IO;
using System.Xml;

using System.Security.Cryptography.Xml;
using System.Security.Cryptography;

namespace DrabeRelCode.Extensions
{
    ///<summary>A helper class used to read or create an RSA signature.</summary>
    internal sealed partial class shycin : shycjn, shycjo, shycil, shycjm
    {
        /// <summary>XML namespace used in RSA XML signatures.</summary>
        public static readonly string flwalc = "http://www.w3.org/2000/09/xmldsig#";

        private RSA rsaOperator;                 // RSA operator.
        private XmlDocument signatureDocument;   // Document containing the signature.
        private XmlElement signatureElement;     // Signature element.
        private byte[] signatureBytes;           // Signature value.
        private bool includeKey;                 // True = include key, False = don't.

        public RSA qwfdrx
        {
            // Getter.
            get
            {
                return rsaOperator;
            }

            // Setter.
            set
            {
                rsaOperator = value;
            }
        }

        public bool rlkqeg
        {
            // Getter.
            get
            {
                return includeKey;
            }

            // Setter.
            set
            {
                includeKey = value;
            }
        }

        public byte[] qwfdro
        {
            // Getter.
            get
            {
                return signatureBytes;
            }
        }

        internal string qwfdrp
        {
            // Getter.
            get
            {
                if (signatureElement != null)
                    return signatureElement.OuterXml;
                return string.Empty;
            }
        }

        ///<summary>Instantiates this helper class using the specified RSA operator.</summary>
        ///<param name="rsa">RSA operator.</param>
        public shycin(RSA rsa)
        {
            if (rsa == null)
                throw new ArgumentNullException("rsa");

            rsaOperator = rsa;
            signatureBytes = new byte[0];
        }

        /// <summary>Instantiates this helper class using the given RSA operator.</summary>
        /// <param name="rsa">RSA operator.</param>
        /// <param name="includeKey">True = include key, False = don't.</param>
        public shycin(RSA rsa, bool includeKey)
        {
            if (rsa == null)
                throw new ArgumentNullException("rsa");

            rsaOperator = rsa;
            signatureBytes = new byte[0];
            rlkqeg = includeKey;
        }

        ///<summary>Copy constructor-like method used when we're parsing an incoming signature.</summary>
        internal shycin(XmlDocument document, XmlElement signature, RSA rsa, byte[] signatureValue)
        {
            signatureDocument = document;
            signatureElement = signature;
            signatureBytes = signatureValue;
            rsaOperator = rsa;
        }

        ///<summary>Gets the XML signature namespace.</summary>
        public string rlkqel => flwalc;

        ///<summary>Gets the corresponding flag of the key wrapper, or false when no RSA operator is set.</summary>
        public bool rlkqej => qwfdrx != null ? new shycim(qwfdrx).rlkqej : false;

        ///<summary>Gets the corresponding flag of the key wrapper, or false when no RSA operator is set.</summary>
        public bool rlkqek => qwfdrx != null ? new shycim(qwfdrx).rlkqek : false;

        ///<summary>Gets or sets the RSA key as a byte blob.</summary>
        public byte[] qwfdrw
        {
            // Getter.
            get
            {
                // Get XML.
                var RsaKeyValue = (qwfdrx != null) ? new shycim(qwfdrx) : null;
                if (RsaKeyValue == null)
                    return null;
                else
                    return RsaKeyValue.qwfdrw;
            }

            // Setter.
            set
            {
                if (value == null)
                    throw new ArgumentNullException("value");

                // Create it.
                var overrideKey = new shycim();

                // Reconstitute it.
                overrideKey.qwfdrw = value;

                // Save it.
                rsaOperator = overrideKey.vkilgl();
            }
        }

        ///<summary>Gets whether an RSA operator is set.</summary>
        public bool rlkqeh
        {
            // Getter.
            get
            {
                // Return it.
                return rsaOperator != null;
            }
        }

        ///<summary>Gets the signer's key size.</summary>
        public int rlkqei
        {
            // Getter.
            get
            {
                return rsaOperator == null ? 0 : rsaOperator.KeySize;
            }
        }

        ///<summary>Loads a signature XML string.</summary>
        ///<param name="s">XML string.</param>
        ///<returns>New RSA signature helper.</returns>
        public static shycin gdnvis(string s)
        {
            if (s == null)
                throw new ArgumentNullException("s");

            // Create document and load signature.
            var document = new XmlDocument();
            document.LoadXml(s);

            // Find signature.
            var signature = FindSignature(document.DocumentElement);
            if (signature == null)
                throw new ArgumentException("s");

            // Load signer.
            var signerImpl = new SignedXml();
            signerImpl.LoadXml(signature);

            // Get signing key.
            var rsa = GetRsaFromKeyInfo(signerImpl);

            // Create and return signature participant.
            return new shycin(
              document,
              signature,
              rsa,
              signerImpl.SignatureValue);
        }

        /// <summary>Loads a PFX file from a structure encoded in a base-64 string.</summary>
        /// <param name="base64EncodedData">Base-64 encoded PFX.</param>
        /// <param name="password">Password, if any.</param>
        /// <returns>New RSA signature helper.</returns>
        public static shycin gdnvit(
          string base64EncodedData,
          string password = null)
        {
            if (base64EncodedData == null)
                throw new ArgumentNullException("base64EncodedData");

            // Create p-file provider.
            return new shycin(
              shycmw.iqpniy(
                base64EncodedData, 
                password).iqpnjd());
        }

        /// <summary>Creates a new helper from a key located by the given identifier.</summary>
        /// <param name="identifier">Key identifier.</param>
        /// <returns>Null or new RSA signature helper.</returns>
        public static shycin gdnviu(string identifier)
        {
            if (identifier == null)
                throw new ArgumentNullException("identifier");

            // Look up key provider.
            shycmw ProviderForComplexKey =
              shycmw.iqpnix(
                identifier, null, null);

            // Create new helper using key.
            return ProviderForComplexKey == null ? null :
              new shycin(ProviderForComplexKey.iqpnjd());
        }

        ///<summary>Gets a key wrapper around the signing RSA operator.</summary>
        public shycim gdnviv()
        {
            return new shycim(GetRsaOperator());
        }

        ///<summary>Loads a new signature from an XML string.</summary>
        public void gdnviw(string s)
        {
            // Make sure we have something.
            if (s == null)
                throw new ArgumentNullException("s");

            // Create and load document.
            var document = new XmlDocument();
            document.LoadXml(s);
            signatureDocument = document;

            // Find signature.
            var signature = FindSignature(document.DocumentElement);
            if (signature == null)
                return;

            // Load an implementation.
            var signerImpl = new SignedXml();
            signerImpl.LoadXml(signature);

            // Look for RSA key.
            rsaOperator = GetRsaFromKeyInfo(signerImpl);
        }

        ///<summary>Generates the actual signature value in preparation to write it to XML.</summary>
        public void gdnvix()
        {
            // Get current signature.
            var signature = GetDocumentElement();

            // Save it.
            signatureElement = ReplaceSignature(
              signature, string.Empty);
        }

        ///<summary>Verifies the loaded signature.</summary>
        ///<returns>True = good signature, False = bad or missing signature. Exception arises due to a syntax error in the signature.</returns>
        public bool gdnviy()
        {
            // Get RSA operator.
            var rsa = GetRsaOperator();

            // Get document element.
            var x509Signature = GetDocumentElement();

            // Find signature element.
            var signature = FindSignature(x509Signature);
            if (signature == null)
                return false;

            // Create signer on the document and load it
            // with the signature.
            var signerImpl = new SignedXml(x509Signature);
            signerImpl.LoadXml(signature);

            // Verify signature with RSA operator.
            return signerImpl.CheckSignature(rsa);
        }

        ///<summary>Writes the signature XML out to an XML writer.</summary>
        ///<param name="writer">Writer.</param>
        public void gdnviz(XmlWriter writer)
        {
            // Check writer.
            if (writer == null)
                throw new ArgumentNullException("writer");

            // Write out signature.
            GetDocumentElement().WriteTo(writer);
        }

        ///<summary>Saves the signature XML to a file.</summary>
        ///<param name="fileName">Output filename.</param>
        ///<param name="flag">Option passed on to the writer method.</param>
        public void gdnviq(string fileName, bool flag)
        {
            // Check filename.
            if (fileName == null)
                throw new ArgumentNullException("fileName");
            if (fileName.Length == 0)
                throw new ArgumentException("fileName");

            // Write data out.
            using (var writer = new StreamWriter(fileName))
                gdnvir(writer, flag);
        }


        ///<summary>Saves the signature XML to a stream.</summary>
        ///<param name="stream">Stream.</param>
        ///<param name="flag">Option passed on to the writer method.</param>
        public void vkilgy(
            Stream stream,
            bool flag)
        {
            // Check stream.
            if (stream == null)
                throw new ArgumentNullException("stream");

            // Write data out.
            using (var writer = new StreamWriter(stream))
                gdnvir(writer, flag);
        }

        #region Interface members
        byte[] shycjn.vkilgu(byte[] aqqd)
        {
            throw new NotSupportedException();
        }
        bool shycjn.vkilgv(byte[] aqqj, byte[] aqqk)
        {
            return this.gdnviy();
        }
        #endregion

        #region Private methods

        /// <summary>Gets signing RSA operator.</summary>
        /// <returns>RSA operator.</returns>
        /// <exception cref="System.InvalidOperationException">Thrown if RSA setter was never called.</exception>
        private RSA GetRsaOperator()
        {
            // Check operator.
            if (qwfdrx == null)
                throw new InvalidOperationException("projck");

            // Return operator.
            return qwfdrx;
        }

        /// <summary>Gets signing document element.</summary>
        /// <returns>The document element.</returns>
        /// <exception cref="System.InvalidOperationException">Thrown when the document element is required but
        /// no document was loaded.</exception>
        private XmlElement GetDocumentElement()
        {
            // Check document.
            if (signatureDocument == null)
                throw new InvalidOperationException("resyuf");

            // Return document.
            return signatureDocument.DocumentElement;
        }

        /// <summary>Removes an existing signature from an element and adds a new one.</summary>
        /// <param name="root">Element to remove from.</param>
        /// <param name="xpathFilter">Optional XPath filter.</param>
        private XmlElement ReplaceSignature(
            XmlElement root,
            string xpathFilter)
        {
            // Find existing signature.
            var signature = FindSignature(root);

            // Found one; remove it.
            if (signature != null)
                root.RemoveChild(signature);

            // Add signature.
            return AppendSignature(root, xpathFilter);
        }

        /// <summary>Adds a signature to the specified document using the specified RSA operator.</summary>
        /// <param name="root">Document root.</param>
        /// <param name="xpathFilter">Optional XPath filter.</param>
        private XmlElement AppendSignature(
            XmlElement root,
            string xpathFilter)
        {
            // Get RSA operator.
            var rsa = GetRsaOperator();

            // Create signer.
            var signer = new SignedXml(root);

            // Set RSA into signer.
            signer.SigningKey = rsa;

            // Set canonicalization and signature methods.
            signer.SignedInfo.CanonicalizationMethod = "http://www.w3.org/TR/2001/REC-xml-c14n-20010315";
            signer.SignedInfo.SignatureMethod = "http://www.w3.org/2001/04/xmldsig-more#rsa-sha256";

            // Create reference.
            var reference = new Reference();
            reference.Uri = string.Empty;

            // Create XPath filter if specified.
            if (xpathFilter != null && xpathFilter.Length > 0)
            {
                // Convert filter.
                var cidTransform = CreateXPathTransform(xpathFilter);

                // Add it.
                reference.AddTransform(cidTransform);
            }

            // Add signature xform.
            reference.AddTransform(
              new XmlDsigEnvelopedSignatureTransform(false));

            // Add reference.
            signer.AddReference(reference);

            // Include RSA key in signature?
            if (rlkqeg == true)
            {
                // Create key info.
                var keyInfo = new KeyInfo();

                // Add RSA key to it.
                keyInfo.AddClause(
                  new RSAKeyValue(rsa));

                // Add key info to signer.
                signer.KeyInfo = keyInfo;
            }

            // Generate signature.
            signer.ComputeSignature();

            // Update local copy of XML signature.
            signatureBytes = signer.SignatureValue;

            // Get signature XML.
            var signature = signer.GetXml();

            // Set it into specified element.
            root.AppendChild(signature);

            // Return signature to caller.
            return signature;
        }

        /// <summary>Finds and returns a signature element.</summary>
        /// <param name="root">Root element to locate signature from.</param>
        /// <returns>Null or signature XML element found from the root.</returns>
        private static XmlElement FindSignature(XmlElement root)
        {
            // Create and configure XML manager.
            var xmlManager = new XmlNamespaceManager(root.OwnerDocument.NameTable);
            xmlManager.AddNamespace("ds", flwalc);

            // Attempt to find signature using XPath query.
            return root.SelectSingleNode("//ds:Signature", xmlManager) as XmlElement;
        }

        /// <summary>Converts an XPath filter to an XPath transform node.</summary>
        /// <param name="xpathFilter">XPath filter.</param>
        /// <returns>Transform node.</returns>
        private static XmlDsigXPathTransform CreateXPathTransform(string xpathFilter)
        {
            // Create document.
            var xmlDoc = new XmlDocument();

            // Create node.
            var transformsElement = xmlDoc.CreateElement("Transforms");
            transformsElement.InnerText = xpathFilter;

            // Create signature transform.
            var signatureTransform = new XmlDsigXPathTransform();
            signatureTransform.LoadInnerXml(
                transformsElement.SelectNodes("//Transforms"));

            // Return it.
            return signatureTransform;
        }

        /// <summary>Gets an RSA operator from a signed signature document.</summary>
        /// <param name="signerImpl">Document.</param>
        /// <returns>Null or RSA operator.</returns>
        private static RSA GetRsaFromKeyInfo(SignedXml signerImpl)
        {
            // Define RSA, assume we fail.
            RSA rsa = null;

            // Do we have a key?
            if (signerImpl.KeyInfo != null)
            {
                // Check all key info clauses until
                // we find a matching one.
                foreach (var clause in signerImpl.KeyInfo)
                    if (clause is RSAKeyValue)
                    {
                        rsa = ((RSAKeyValue)clause).Key;
                        break;
                    }
            }

            // Return operator.
            return rsa;
        }
        #endregion
    }
}
