/*
 * Signs and verifies whole XML documents with an RSA key using .NET's SignedXml, keeping the
 * loaded document, the last signature element and its raw signature bytes as shared state. The
 * usual order is to construct with a key, call LoadXml to set the document, then SignDocument, and
 * read SignatureXml, SignatureValue or Save the result. FromXml instead parses an already signed
 * document in one step, taking the key from the embedded KeyInfo, so VerifyDocument can run at
 * once. Every signing and verifying path goes through GetRequiredKey and GetDocumentElement, which
 * throw InvalidOperationException when the key or document is absent.
 */
using System;
using System.Xml;
using System.IO;
using System.Security.Cryptography;
using System.Security.Cryptography.Xml;

namespace DrabeRelCode.Extensions
{
	internal sealed partial class XmlDigitalSignature : ISignatureAlgorithm, ISignatureStorage, IKeyProperties, ISignatureXml
	{
		private System.Security.Cryptography.RSA key;
		private System.Xml.XmlDocument document;
		private System.Xml.XmlElement signatureElement;
		/// <summary>
		/// Raw signature bytes from the last AppendSignature call or from FromXml; the public
		/// constructors set it to an empty array so the getter never returns null before signing.
		/// </summary>
		private byte[] signatureValue;
		/// <summary>
		/// When true, AppendSignature embeds the public RSA key as an RSAKeyValue clause so a
		/// reader can recover it with ExtractRsaKey.
		/// </summary>
		private bool includeKeyInfo;
		public static readonly string SignatureName = "Signature";

		public System.Security.Cryptography.RSA Key
		{
			get
			{
				return this.key;
			}
			set
			{
				this.key = value;
			}
		}

		public bool IncludeKeyInfo
		{
			get
			{
				return this.includeKeyInfo;
			}
			set
			{
				this.includeKeyInfo = value;
			}
		}

		public byte[] SignatureValue
		{
			get
			{
				return this.signatureValue;
			}
		}

		internal string SignatureXml
		{
			get
			{
				// Empty until SignDocument runs, unless the object came from FromXml.
				if (this.signatureElement == null)
				{
					return string.Empty;
				}
				return this.signatureElement.OuterXml;
			}
		}

		public XmlDigitalSignature(System.Security.Cryptography.RSA key)
		{
			if (key == null)
			{
				throw new System.ArgumentNullException("key");
			}
			this.key = key;
			// The public constructors leave document null, so LoadXml must succeed before
			// SignDocument, VerifyDocument or WriteTo will work.
			this.signatureValue = new byte[0];
		}

		public XmlDigitalSignature(System.Security.Cryptography.RSA key, bool includeKeyInfo)
		{
			if (key == null)
			{
				throw new System.ArgumentNullException("key");
			}
			this.key = key;
			this.IncludeKeyInfo = includeKeyInfo;
			this.signatureValue = new byte[0];
		}

		/// <summary>
		/// Used by FromXml; key may be null here when the parsed KeyInfo held no RSA key, and
		/// includeKeyInfo stays false.
		/// </summary>
		internal XmlDigitalSignature(System.Xml.XmlDocument document, System.Xml.XmlElement signatureElement, System.Security.Cryptography.RSA key, byte[] signatureValue)
		{
			this.document = document;
			this.key = key;
			this.signatureElement = signatureElement;
			this.signatureValue = signatureValue;
		}

		public string Name
		{
			get
			{
				return SignatureName;
			}
		}

		byte[] ISignatureAlgorithm.Sign(byte[] data)
		{
			throw new System.NotSupportedException();
		}

		/// <summary>
		/// Ignores both arguments and checks the signature inside the loaded document instead.
		/// </summary>
		bool ISignatureAlgorithm.Verify(byte[] data, byte[] signature)
		{
			return this.VerifyDocument();
		}

		public void Save(string fileName, bool formatted)
		{
			if (fileName == null)
			{
				throw new System.ArgumentNullException("fileName");
			}
			if (fileName.Length == 0)
			{
				// An empty name gives a message of just two quotes.
				throw new System.ArgumentException("'" + fileName + "'");
			}
			using (System.IO.StreamWriter streamWriter = new System.IO.StreamWriter(fileName))
			{
				this.Write(streamWriter, formatted);
			}
		}

		public void Save(System.IO.Stream stream, bool formatted)
		{
			if (stream == null)
			{
				throw new System.ArgumentNullException("stream");
			}
			// Disposing the StreamWriter also closes the caller's stream.
			using (System.IO.StreamWriter streamWriter = new System.IO.StreamWriter(stream))
			{
				this.Write(streamWriter, formatted);
			}
		}

		public bool CanSign
		{
			get
			{
				System.Security.Cryptography.RSA rSAKey = this.Key;
				if (rSAKey != null)
				{
					return new RsaKeyDescriptor(rSAKey).CanSign;
				}
				return false;
			}
		}

		public bool CanVerify
		{
			get
			{
				System.Security.Cryptography.RSA rSAKey = this.Key;
				if (rSAKey != null)
				{
					return new RsaKeyDescriptor(rSAKey).CanVerify;
				}
				return false;
			}
		}

		public byte[] PublicKeyData
		{
			get
			{
				System.Security.Cryptography.RSA rSAKey = this.Key;
				if (rSAKey != null)
				{
					return new RsaKeyDescriptor(rSAKey).PublicKeyData;
				}
				return null;
			}
		}

		public bool HasKey
		{
			get
			{
				return this.key != null;
			}
		}

		/// <summary>
		/// Returns 0 when the key has been cleared through the Key setter.
		/// </summary>
		public int KeySize
		{
			get
			{
				if (this.key == null)
				{
					return 0;
				}
				return this.key.KeySize;
			}
		}

		public static XmlDigitalSignature FromXml(string xmlDigitalSignature)
		{
			if (xmlDigitalSignature == null)
			{
				throw new System.ArgumentNullException("xmlDigitalSignature");
			}
			System.Xml.XmlDocument xmlDocument = new System.Xml.XmlDocument();
			// A null resolver stops LoadXml from fetching external DTDs or entities.
			xmlDocument.XmlResolver = null;
			xmlDocument.LoadXml(xmlDigitalSignature);
			System.Xml.XmlElement xmlElement = XmlDigitalSignature.FindSignatureElement(xmlDocument.DocumentElement);
			if (xmlElement == null)
			{
				// Thrown when the text parses but holds no element named Signature in the XML-DSig
				// namespace.
				throw new System.ArgumentException();
			}
			System.Security.Cryptography.Xml.SignedXml signedXml = new System.Security.Cryptography.Xml.SignedXml();
			signedXml.LoadXml(xmlElement);
			// Only the first RSAKeyValue clause counts; with none the new object has no key and
			// VerifyDocument will throw until Key is set.
			System.Security.Cryptography.RSA key = XmlDigitalSignature.ExtractRsaKey(signedXml);
			return new XmlDigitalSignature(xmlDocument, xmlElement, key, signedXml.SignatureValue);
		}

		public static XmlDigitalSignature FromCertificateFile(string certificateFilename, string password = null)
		{
			if (certificateFilename == null)
			{
				throw new System.ArgumentNullException("certificateFilename");
			}
			return new XmlDigitalSignature(SigningCertificate.FromFile(certificateFilename, password).GetRsaKey());
		}

		public static XmlDigitalSignature FromCertificateStore(string store)
		{
			if (store == null)
			{
				throw new System.ArgumentNullException("store");
			}
			SigningCertificate certificate = SigningCertificate.FromStore(store, null, null);
			if (certificate != null)
			{
				return new XmlDigitalSignature(certificate.GetRsaKey());
			}
			// Null, not an exception, when no certificate comes back from the store lookup.
			return null;
		}

		public RsaKeyDescriptor GetKeyDescriptor()
		{
			return new RsaKeyDescriptor(this.GetRequiredKey());
		}

		public void LoadXml(string xmlString)
		{
			if (xmlString == null)
			{
				throw new System.ArgumentNullException("xmlString");
			}
			System.Xml.XmlDocument xmlDocument = new System.Xml.XmlDocument();
			xmlDocument.XmlResolver = null;
			xmlDocument.LoadXml(xmlString);
			System.Xml.XmlElement xmlElement = XmlDigitalSignature.FindSignatureElement(xmlDocument.DocumentElement);
			// When no signature is found, nothing changes, not even the document.
			if (xmlElement != null)
			{
				this.document = xmlDocument;
				System.Security.Cryptography.Xml.SignedXml signedXml = new System.Security.Cryptography.Xml.SignedXml();
				signedXml.LoadXml(xmlElement);
				// A key already supplied is kept, so the embedded key only fills in a missing one.
				if (this.key == null)
				{
					this.key = XmlDigitalSignature.ExtractRsaKey(signedXml);
				}
			}
		}

		public void SignDocument()
		{
			System.Xml.XmlElement xmlElement = this.GetDocumentElement();
			// An empty XPath means no XPath transform, so the whole document is signed.
			this.signatureElement = this.ReplaceSignature(xmlElement, string.Empty);
		}

		public bool VerifyDocument()
		{
			System.Security.Cryptography.RSA rSAKey = this.GetRequiredKey();
			System.Xml.XmlElement node = this.GetDocumentElement();
			System.Xml.XmlElement xmlElement = XmlDigitalSignature.FindSignatureElement(node);
			if (xmlElement == null)
			{
				return false;
			}
			// Building SignedXml on the document element lets the empty reference URI resolve to
			// that whole document.
			System.Security.Cryptography.Xml.SignedXml signedXml = new System.Security.Cryptography.Xml.SignedXml(node);
			signedXml.LoadXml(xmlElement);
			// Checks against the held key rather than any key in KeyInfo, so an embedded key only
			// matters when it became this.key.
			return signedXml.CheckSignature(rSAKey);
		}

		public void WriteTo(System.Xml.XmlWriter xmlWriter)
		{
			if (xmlWriter == null)
			{
				throw new System.ArgumentNullException("xmlWriter");
			}
			this.GetDocumentElement().WriteTo(xmlWriter);
		}

		private System.Security.Cryptography.RSA GetRequiredKey()
		{
			System.Security.Cryptography.RSA rSAKey = this.Key;
			if (rSAKey == null)
			{
				throw new System.InvalidOperationException("Cannot verify a parameter-less signature. Did you use the correct overloaded Load() method?");
			}
			return rSAKey;
		}

		private System.Xml.XmlElement GetDocumentElement()
		{
			if (this.document == null)
			{
				throw new System.InvalidOperationException("Signature XML has not been Loaded or Created.");
			}
			return this.document.DocumentElement;
		}

		/// <summary>
		/// Removes any earlier signature first so the new one is not nested beside a stale one.
		/// </summary>
		private System.Xml.XmlElement ReplaceSignature(System.Xml.XmlElement element, string xPath)
		{
			System.Xml.XmlElement xmlElement = XmlDigitalSignature.FindSignatureElement(element);
			if (xmlElement != null)
			{
				element.RemoveChild(xmlElement);
			}
			return this.AppendSignature(element, xPath);
		}

		private System.Xml.XmlElement AppendSignature(System.Xml.XmlElement element, string xPath)
		{
			System.Security.Cryptography.RSA rSAKey = this.GetRequiredKey();
			System.Security.Cryptography.Xml.SignedXml signedXml = new System.Security.Cryptography.Xml.SignedXml(element);
			signedXml.SigningKey = rSAKey;
			// Inclusive XML canonicalization without comments.
			signedXml.SignedInfo.CanonicalizationMethod = "http://www.w3.org/TR/2001/REC-xml-c14n-20010315";
			System.Security.Cryptography.Xml.Reference reference = new System.Security.Cryptography.Xml.Reference();
			// An empty URI makes the reference cover the whole containing document.
			reference.Uri = "";
			if (xPath != null && xPath.Length > 0)
			{
				// The XPath transform runs before the enveloped-signature transform because
				// transforms apply in the order added.
				System.Security.Cryptography.Xml.XmlDsigXPathTransform transform = XmlDigitalSignature.CreateXPathTransform(xPath);
				reference.AddTransform(transform);
			}
			// Without this transform the digest would include the Signature element appended
			// below, which would alter the digest once it was added.
			reference.AddTransform(new System.Security.Cryptography.Xml.XmlDsigEnvelopedSignatureTransform());
			signedXml.AddReference(reference);
			if (this.IncludeKeyInfo)
			{
				System.Security.Cryptography.Xml.KeyInfo keyInfo = new System.Security.Cryptography.Xml.KeyInfo();
				keyInfo.AddClause(new System.Security.Cryptography.Xml.RSAKeyValue(rSAKey));
				signedXml.KeyInfo = keyInfo;
			}
			// RSA with SHA-1 as the signature method.
			signedXml.SignedInfo.SignatureMethod = "http://www.w3.org/2000/09/xmldsig#rsa-sha1";
			signedXml.ComputeSignature();
			System.Xml.XmlElement xml = signedXml.GetXml();
			// The value is saved before the element is appended, so SignatureValue and
			// SignatureXml describe the same signature.
			this.signatureValue = signedXml.SignatureValue;
			// Appended as the last child of the signed element, so later lookups find it through
			// FindSignatureElement.
			element.AppendChild(xml);
			return xml;
		}

		private static System.Xml.XmlElement FindSignatureElement(System.Xml.XmlElement element)
		{
			System.Xml.XmlNamespaceManager xmlNamespaceManager = new System.Xml.XmlNamespaceManager(element.OwnerDocument.NameTable);
			xmlNamespaceManager.AddNamespace("nsSignedXML", "http://www.w3.org/2000/09/xmldsig#");
			// The leading // searches the entire owner document rather than only this element's
			// children, and matches by namespace, so any prefix in the source is found; the first
			// match in document order wins, or null if none.
			return (System.Xml.XmlElement)element.SelectSingleNode("//nsSignedXML:Signature", xmlNamespaceManager);
		}

		private static System.Security.Cryptography.Xml.XmlDsigXPathTransform CreateXPathTransform(string xPath)
		{
			System.Xml.XmlDocument xmlDocument = new System.Xml.XmlDocument();
			System.Xml.XmlElement xmlElement = xmlDocument.CreateElement("XPath");
			xmlElement.InnerText = xPath;
			System.Security.Cryptography.Xml.XmlDsigXPathTransform xmlDsigXPathTransform = new System.Security.Cryptography.Xml.XmlDsigXPathTransform();
			// The transform reads its expression from a node list holding one XPath element whose
			// text is the expression.
			xmlDsigXPathTransform.LoadInnerXml(xmlElement.SelectNodes("."));
			return xmlDsigXPathTransform;
		}

		private static System.Security.Cryptography.RSA ExtractRsaKey(System.Security.Cryptography.Xml.SignedXml signedXml)
		{
			System.Security.Cryptography.RSA rSA = null;
			// Signatures without KeyInfo yield no key.
			if (signedXml.KeyInfo == null)
			{
				return null;
			}
			foreach (object obj in signedXml.KeyInfo)
			{
				if (obj is System.Security.Cryptography.Xml.RSAKeyValue)
				{
					rSA = ((System.Security.Cryptography.Xml.RSAKeyValue)obj).Key;
					break;
				}
			}
			return rSA;
		}
	}
}
