/*
 * Holds an RSA key and an XML document, signs the document's root with an enveloped XML-DSig
 * signature, and verifies that signature. A document comes in through xpvwhd or xpvwhh, which may
 * also take the key from an RSAKeyValue in the signature's KeyInfo; a key can also come from a
 * constructor, a file via upnmin, or the wukgpe setter. Signing (xpvwhi), verifying (xpvwhj) and
 * writing (xpvwhk) all read the shared document field and throw InvalidOperationException if no
 * document is loaded. Signing and verifying also need a key. Signing records the new signature
 * element and value in the instance.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Security.Cryptography.Xml;
using System.Xml;


namespace DrabeRelCode.Extensions
{
	internal sealed class upnmee : upnmfe, upnmff, upnmec, upnmfd
	{
		public upnmee(RSA key)
		{
			if (key == null)
			{
				// Both public constructors reject a null key. Only the internal constructor
				// accepts one, because a parsed signature may carry no RSAKeyValue.
				throw new ArgumentNullException(upnmti.vjwmtr(upnrhr.qvqupl("", 63398), upnrho.qvqupb(429)));
			}
			rsaKey = key;
			signatureValue = new byte[upnrho.qvqupb(3)];
		}

		public upnmee(RSA key, bool includeKeyInfo)
		{
			if (key == null)
			{
				throw new ArgumentNullException(upnmti.vjwmtr(upnrhr.qvqupl("", 62901), upnrho.qvqupb(430)));
			}
			rsaKey = key;
			signatureValue = new byte[upnrho.qvqupb(3)];
			// Goes through the property. The flag decides whether SignElement embeds the public
			// key in KeyInfo.
			vqpnfg = includeKeyInfo;
		}

		/// <summary>
		/// Used by xpvwhd to keep the parsed document, its signature element, the key found in it
		/// (possibly null) and the signature bytes that SignedXml read.
		/// </summary>
		internal upnmee(XmlDocument document, XmlElement signature, RSA key, byte[] value)
		{
			this.document = document;
			signatureElement = signature;
			rsaKey = key;
			signatureValue = value;
		}

		public RSA wukgpf
		{
			get
			{
				return rsaKey;
			}
			set
			{
				rsaKey = value;
			}
		}

		public bool vqpnfg
		{
			get
			{
				return includeKeyInfo;
			}
			set
			{
				includeKeyInfo = value;
			}
		}

		public byte[] migttp
		{
			get
			{
				return signatureValue;
			}
		}

		internal string migttq
		{
			get
			{
				// Gives an empty string until a signature has been parsed or created.
				if (signatureElement == null)
				{
					return string.Empty;
				}
				return signatureElement.OuterXml;
			}
		}

		public string vqpnfl
		{
			get
			{
				return xjrtoi;
			}
		}

		byte[] upnmfe.xpvwhs(byte[] data)
		{
			// Signing raw bytes is refused; only whole XML documents are signed.
			throw new NotSupportedException(upnmti.vjwmtr(upnrhr.qvqupl("", 58655), upnrho.qvqupb(431)));
		}

		bool upnmfe.xpvwht(byte[] data, byte[] signature)
		{
			// Both arguments go unused. The result comes from checking the stored document against
			// the current key.
			return xpvwhj();
		}

		public void xpvwhb(string path, bool exportPublicOnly)
		{
			if (path == null)
			{
				throw new ArgumentNullException(upnmti.vjwmtr(upnrhr.qvqupl("", 61336), upnrho.qvqupb(432)));
			}
			if (path.Length == 0)
			{
				throw new ArgumentException(upnmti.vjwmtr(upnrhr.qvqupl("", 60926), upnrho.qvqupb(433)));
			}
			// The path is handed to StreamWriter, which creates or overwrites the file there.
			StreamWriter streamWriter = new StreamWriter(path);
			try
			{
				WriteKey(streamWriter, exportPublicOnly);
			}
			finally
			{
				if (streamWriter != null)
				{
					((IDisposable)streamWriter).Dispose();
				}
			}
		}

		public void xpvwhu(Stream stream, bool exportPublicOnly)
		{
			if (stream == null)
			{
				throw new ArgumentNullException(upnmti.vjwmtr(upnrhr.qvqupl("", 63561), upnrho.qvqupb(434)));
			}
			StreamWriter streamWriter = new StreamWriter(stream);
			try
			{
				// Disposing the StreamWriter afterwards also closes the caller's stream.
				WriteKey(streamWriter, exportPublicOnly);
			}
			finally
			{
				if (streamWriter != null)
				{
					((IDisposable)streamWriter).Dispose();
				}
			}
		}

		private void WriteKey(TextWriter writer, bool exportPublicOnly)
		{
			RSA key = wukgpf;
			if (key == null)
			{
				throw new InvalidOperationException(upnmti.vjwmtr(upnrhr.qvqupl("", 60231), upnrho.qvqupb(435)));
			}
			upnmmf keyWriter = new upnmmf(writer);
			// Public-only export writes upnmmr.jdgonk's result; otherwise the cjbtwu member of
			// upnmmr.jdgoni's result is written.
			if (exportPublicOnly)
			{
				keyWriter.deyyfh(new upnmfm(upnmmr.jdgonk(key)));
				return;
			}
			keyWriter.deyyfh(new upnmfm(upnmmr.jdgoni(key).cjbtwu));
		}

		public bool wukgpc
		{
			get
			{
				RSA key = wukgpf;
				if (key != null)
				{
					// Each read wraps the current key in a new upnmed. Without a key these
					// properties give false or null instead of throwing.
					return new upnmed(key).wukgpc;
				}
				return false;
			}
		}

		public bool wukgpd
		{
			get
			{
				RSA key = wukgpf;
				if (key != null)
				{
					return new upnmed(key).wukgpd;
				}
				return false;
			}
		}

		public byte[] wukgpe
		{
			get
			{
				RSA key = wukgpf;
				if (key != null)
				{
					return new upnmed(key).wukgpe;
				}
				return null;
			}
			set
			{
				if (value == null)
				{
					throw new ArgumentNullException(upnmti.vjwmtr(upnrhr.qvqupl("", 58789), upnrho.qvqupb(436)));
				}
				// Replaces the key with one built by upnmed from the given bytes. The loaded
				// document and any stored signature are left as they are.
				upnmed upnmed = new upnmed();
				upnmed.wukgpe = value;
				rsaKey = upnmed.hwcksb();
			}
		}

		public bool vqpnfh
		{
			get
			{
				return rsaKey != null;
			}
		}

		public int vqpnfi
		{
			get
			{
				if (rsaKey == null)
				{
					return 0;
				}
				return rsaKey.KeySize;
			}
		}

		public static upnmee xpvwhd(string xml)
		{
			if (xml == null)
			{
				throw new ArgumentNullException(upnmti.vjwmtr(upnrhr.qvqupl("", 60710), upnrho.qvqupb(437)));
			}
			XmlDocument xmlDocument = new XmlDocument();
			// With no resolver, external DTDs and entities named in the input are not fetched
			// while parsing.
			xmlDocument.XmlResolver = null;
			xmlDocument.LoadXml(xml);
			// Returns the first node the namespaced query matches, or null, which is rejected here
			// as invalid input.
			XmlElement xmlElement = upnmee.FindSignatureElement(xmlDocument.DocumentElement);
			if (xmlElement == null)
			{
				throw new ArgumentException(upnmti.vjwmtr(upnrhr.qvqupl("", 59491), upnrho.qvqupb(438)));
			}
			SignedXml signedXml = new SignedXml();
			signedXml.LoadXml(xmlElement);
			RSA rsa = upnmee.ExtractRsaKey(signedXml);
			return new upnmee(xmlDocument, xmlElement, rsa, signedXml.SignatureValue);
		}

		public static upnmee xpvwhe(string path, string password = null)
		{
			if (path == null)
			{
				throw new ArgumentNullException(upnmti.vjwmtr(upnrhr.qvqupl("", 59642), upnrho.qvqupb(439)));
			}
			// The optional password is passed through to upnmin.fclvpp, whose result supplies the
			// key.
			return new upnmee(upnmin.fclvpp(path, password).fclvpu());
		}

		public static upnmee xpvwhf(string path)
		{
			if (path == null)
			{
				throw new ArgumentNullException(upnmti.vjwmtr(upnrhr.qvqupl("", 57877), upnrho.qvqupb(440)));
			}
			upnmin upnmin = upnmin.fclvpo(path, null, null);
			// Unlike xpvwhe, a null from upnmin.fclvpo gives a null result instead of an
			// exception.
			if (upnmin != null)
			{
				return new upnmee(upnmin.fclvpu());
			}
			return null;
		}

		public upnmed xpvwhg()
		{
			return new upnmed(GetRequiredKey());
		}

		public void xpvwhh(string xml)
		{
			if (xml == null)
			{
				throw new ArgumentNullException(upnmti.vjwmtr(upnrhr.qvqupl("", 61509), upnrho.qvqupb(441)));
			}
			XmlDocument xmlDocument = new XmlDocument();
			xmlDocument.XmlResolver = null;
			xmlDocument.LoadXml(xml);
			XmlElement xmlElement = upnmee.FindSignatureElement(xmlDocument.DocumentElement);
			// If the XML has no signature element, the call changes nothing and reports nothing.
			if (xmlElement != null)
			{
				document = xmlDocument;
				// A key already held wins over the one embedded in the signature.
				if (rsaKey == null)
				{
					SignedXml signedXml = new SignedXml();
					signedXml.LoadXml(xmlElement);
					rsaKey = upnmee.ExtractRsaKey(signedXml);
				}
			}
		}

		public void xpvwhi()
		{
			XmlElement documentElement = GetDocumentElement();
			// Signs the whole root element of the loaded document and stores the new signature
			// element.
			signatureElement = ResignElement(documentElement, string.Empty);
		}

		public bool xpvwhj()
		{
			RSA rsa = GetRequiredKey();
			XmlElement documentElement = GetDocumentElement();
			XmlElement signature = upnmee.FindSignatureElement(documentElement);
			if (signature == null)
			{
				// An unsigned document reports false, but a missing key or document throws first.
				return false;
			}
			// Binding SignedXml to the root lets the empty-URI reference resolve to that document
			// during the check.
			SignedXml signedXml = new SignedXml(documentElement);
			signedXml.LoadXml(signature);
			return signedXml.CheckSignature(rsa);
		}

		public void xpvwhk(XmlWriter writer)
		{
			if (writer == null)
			{
				throw new ArgumentNullException(upnmti.vjwmtr(upnrhr.qvqupl("", 58818), upnrho.qvqupb(442)));
			}
			// Writes only the root element, so any XML declaration or prolog nodes are not
			// included.
			GetDocumentElement().WriteTo(writer);
		}

		private RSA GetRequiredKey()
		{
			RSA rsa = wukgpf;
			if (rsa == null)
			{
				throw new InvalidOperationException(upnmti.vjwmtr(upnrhr.qvqupl("", 62327), upnrho.qvqupb(443)));
			}
			return rsa;
		}

		private XmlElement GetDocumentElement()
		{
			if (document == null)
			{
				throw new InvalidOperationException(upnmti.vjwmtr(upnrhr.qvqupl("", 61149), upnrho.qvqupb(444)));
			}
			return document.DocumentElement;
		}

		private XmlElement ResignElement(XmlElement element, string xpath)
		{
			XmlElement xmlElement = upnmee.FindSignatureElement(element);
			if (xmlElement != null)
			{
				// The old signature is removed first. Otherwise it would stay ahead of the new
				// one, and FindSignatureElement, which takes the first match, would keep returning
				// it.
				element.RemoveChild(xmlElement);
			}
			return this.SignElement(element, xpath);
		}

		private XmlElement SignElement(XmlElement element, string xpath)
		{
			RSA rsa = GetRequiredKey();
			SignedXml signedXml = new SignedXml(element);
			signedXml.SigningKey = rsa;
			SignedInfo signedInfo = signedXml.SignedInfo;
			signedInfo.CanonicalizationMethod = upnmti.vjwmtr(upnrhr.qvqupl("", 60506), upnrho.qvqupb(445));
			signedInfo.SignatureMethod = upnmti.vjwmtr(upnrhr.qvqupl("", 62731), upnrho.qvqupb(446));
			Reference reference = new Reference();
			// An empty URI makes the reference cover the whole document that holds the signature.
			reference.Uri = string.Empty;
			if (xpath != null && xpath.Length > upnrho.qvqupb(3))
			{
				XmlDsigXPathTransform xmlDsigXPathTransform = upnmee.CreateXPathTransform(xpath);
				reference.AddTransform(xmlDsigXPathTransform);
			}
			// The enveloped-signature transform keeps the Signature element out of the digest, so
			// appending it to the signed element does not break the signature.
			reference.AddTransform(new XmlDsigEnvelopedSignatureTransform(upnrho.qvqupb(3) != 0));
			signedXml.AddReference(reference);
			if (this.vqpnfg)
			{
				KeyInfo keyInfo = new KeyInfo();
				// Embedding the public key as RSAKeyValue is what lets ExtractRsaKey recover it
				// later from the signed XML.
				keyInfo.AddClause(new RSAKeyValue(rsa));
				signedXml.KeyInfo = keyInfo;
			}
			signedXml.ComputeSignature();
			// Overwrites the bytes exposed through migttp with those of this signing.
			this.signatureValue = signedXml.SignatureValue;
			XmlElement signatureXml = signedXml.GetXml();
			element.AppendChild(signatureXml);
			return signatureXml;
		}

		private static XmlElement FindSignatureElement(XmlElement element)
		{
			XmlNamespaceManager xmlNamespaceManager = new XmlNamespaceManager(element.OwnerDocument.NameTable);
			xmlNamespaceManager.AddNamespace(upnmti.vjwmtr(upnrhr.qvqupl("", 60037), upnrho.qvqupb(447)), upnmti.vjwmtr(upnrhr.qvqupl("", 60378), upnrho.qvqupb(448)));
			return (XmlElement)element.SelectSingleNode(upnmti.vjwmtr(upnrhr.qvqupl("", 57538), upnrho.qvqupb(449)), xmlNamespaceManager);
		}

		private static XmlDsigXPathTransform CreateXPathTransform(string xpath)
		{
			XmlDocument xmlDocument = new XmlDocument();
			// Builds a throwaway element holding the expression as text, and loads the node list
			// selected from it into the transform.
			XmlElement xmlElement = xmlDocument.CreateElement(upnmti.vjwmtr(upnrhr.qvqupl("", 61301), upnrho.qvqupb(450)));
			xmlElement.InnerText = xpath;
			XmlDsigXPathTransform xmlDsigXPathTransform = new XmlDsigXPathTransform();
			xmlDsigXPathTransform.LoadInnerXml(xmlElement.SelectNodes(upnmti.vjwmtr(upnrhr.qvqupl("", 63520), upnrho.qvqupb(451))));
			return xmlDsigXPathTransform;
		}

		private static RSA ExtractRsaKey(SignedXml signedXml)
		{
			RSA rsa = null;
			if (signedXml.KeyInfo != null)
			{
				// Takes the first RSAKeyValue clause and skips the rest. Without one, the result
				// is null.
				foreach (object clause in signedXml.KeyInfo)
				{
					RSAKeyValue keyValue = clause as RSAKeyValue;
					if (keyValue != null)
					{
						rsa = keyValue.Key;
						break;
					}
				}
			}
			return rsa;
		}

		private RSA rsaKey;

		private XmlDocument document;

		private XmlElement signatureElement;

		private byte[] signatureValue;

		private bool includeKeyInfo;

		/// <summary>
		/// Returned by the vqpnfl property.
		/// </summary>
		public static readonly string xjrtoi = upnmti.vjwmtr(upnrhr.qvqupl("", 60177), upnrho.qvqupb(452));
	}
}
