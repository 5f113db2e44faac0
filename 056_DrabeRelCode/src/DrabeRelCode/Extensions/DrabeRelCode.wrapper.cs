/*
 * Keeps an ordered list of document elements together with a salt, an optional signer, a cached
 * hash and a signature, and serializes, parses, signs and verifies that content. Changing elements
 * through SetElement or RemoveElement clears the hash and signature, so the next Sign or Verify
 * rebuilds the hash from salt, signer and elements through a DocumentBuilder. Export, ToString and
 * Save run the same builder, with the signature included, and pass its bytes to one of two
 * encoders. Load and LoadText hand the text to a DocumentParser whose nested resolver forwards
 * definition and signer lookups to this document's two events, then adopt the parsed elements,
 * hash, signature and, when none is set, signer.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace DrabeRelCode.Extensions
{
    internal sealed class SignedDocument : SignedDocumentBase, IDocumentExporter, IDocumentLoader, ISignedDocument
    {
        /// <summary>
        /// Order matters: SetElement replaces in place and appends new elements at the end, and the
        /// builder receives the list in this order.
        /// </summary>
        private List<DocumentElement> elements;
        private DocumentSigner signer;
        private DocumentFormat format;
        /// <summary>
        /// Created at construction with the default length; its length tells the parser how many
        /// salt bytes to expect.
        /// </summary>
        private byte[] salt;
        private byte[] signature;
        /// <summary>
        /// Cache for GetHash; it is cleared together with signature by ResetSignature.
        /// </summary>
        private byte[] hash;

        public DocumentFormat Format
        {
            get
            {
                return this.format;
            }
            set
            {
                this.format = value;
            }
        }

        /// <summary>
        /// Raised while parsing when the resolver needs a definition for an element name; a handler
        /// answers by setting Definition on the event args.
        /// </summary>
        public event EventHandler<ElementDefinitionRequestEventArgs> ElementDefinitionRequested;

        /// <summary>
        /// Raised while parsing when the resolver needs a signer for a name; a handler answers by
        /// setting Signer on the event args.
        /// </summary>
        public event EventHandler<SignerRequestEventArgs> SignerRequested;

        /// <summary>
        /// Starts without a signer, so Sign and Verify throw until Signer is assigned or a loaded
        /// document supplies one.
        /// </summary>
        public SignedDocument()
        {
            this.Initialize(null);
        }

        public SignedDocument(DocumentSigner signer)
        {
            if (signer == null)
            {
                throw new ArgumentNullException(StringTable.Decode(EncodedStrings.Get("", 57812), ConstantTable.Get(882)));
            }
            this.Initialize(signer);
        }

        /// <summary>
        /// Shared by both constructors; the format defaults to Primary and a fresh salt is
        /// generated each time.
        /// </summary>
        private void Initialize(DocumentSigner documentSigner)
        {
            this.elements = new List<DocumentElement>();
            this.signer = documentSigner;
            this.format = DocumentFormat.Primary;
            this.salt = SaltGenerator.Generate(SaltDefaults.Length);
        }

        /// <summary>
        /// Forwards to Export, so null throws and an empty string falls back to the Format
        /// property.
        /// </summary>
        public string ToString(string format)
        {
            return this.Export(format);
        }

        private void OnElementDefinitionRequested(ElementDefinitionRequestEventArgs args)
        {
            // Copying the delegate to a local first means a handler that unsubscribes between the
            // null check and the call cannot cause a null invocation.
            EventHandler<ElementDefinitionRequestEventArgs> handler = this.ElementDefinitionRequested;
            if (handler != null)
            {
                handler(this, args);
            }
        }

        internal void RaiseElementDefinitionRequested(ElementDefinitionRequestEventArgs args)
        {
            this.OnElementDefinitionRequested(args);
        }

        private void OnSignerRequested(SignerRequestEventArgs args)
        {
            EventHandler<SignerRequestEventArgs> handler = this.SignerRequested;
            if (handler != null)
            {
                handler(this, args);
            }
        }

        internal void RaiseSignerRequested(SignerRequestEventArgs args)
        {
            this.OnSignerRequested(args);
        }

        public string Export(string format)
        {
            if (format == null)
            {
                throw new ArgumentNullException(StringTable.Decode(EncodedStrings.Get("", 57579), ConstantTable.Get(883)));
            }
            if (format == string.Empty)
            {
                return this.ToString();
            }
            DocumentEncoder encoder;
            // Lowercasing makes the match case-insensitive against the two recognized encoder
            // names; any other non-empty name throws ArgumentException.
            string key = format.ToLowerInvariant();
            if (key == StringTable.Decode(EncodedStrings.Get("", 62046), ConstantTable.Get(884)))
            {
                encoder = new PrimaryDocumentEncoder();
            }
            else if (key == StringTable.Decode(EncodedStrings.Get("", 62756), ConstantTable.Get(885)))
            {
                encoder = new SecondaryDocumentEncoder();
            }
            else
            {
                throw new ArgumentException(StringTable.Decode(EncodedStrings.Get("", 63677), ConstantTable.Get(886)));
            }
            // The bytes are rebuilt on every export, which also refreshes the cached hash.
            byte[] data = this.GetBytes();
            return encoder.Encode(data);
        }

        /// <summary>
        /// Any Format other than Secondary falls through to the primary encoder.
        /// </summary>
        public override string ToString()
        {
            byte[] data = this.GetBytes();
            if (this.Format == DocumentFormat.Secondary)
            {
                return new SecondaryDocumentEncoder().Encode(data);
            }
            return new PrimaryDocumentEncoder().Encode(data);
        }

        public DocumentSigner Signer
        {
            get
            {
                return this.signer;
            }
            set
            {
                this.signer = value;
            }
        }

        public IEnumerable<DocumentElement> GetElements()
        {
            return this.elements;
        }

        public void Load(Stream stream)
        {
            if (stream == null)
            {
                throw new ArgumentNullException(StringTable.Decode(EncodedStrings.Get("", 60652), ConstantTable.Get(887)));
            }
            // Disposing the StreamReader also closes the passed stream, because StreamReader
            // closes its base stream by default.
            using (StreamReader reader = new StreamReader(stream))
            {
                this.Load(reader);
            }
        }

        public void Load(TextReader reader)
        {
            if (reader == null)
            {
                throw new ArgumentNullException(StringTable.Decode(EncodedStrings.Get("", 61334), ConstantTable.Get(888)));
            }
            string text = reader.ReadToEnd();
            DocumentParser parser = new DocumentParser(new SignedDocument.DocumentResolver(this));
            // The salt length in effect at load time governs parsing, so GenerateSalt or SetSalt
            // must come before Load when a different length is expected.
            parser.SaltLength = this.salt.Length;
            parser.Parse(text);
            // The parsed elements replace the whole list rather than merging with it.
            this.elements = new List<DocumentElement>(parser.Elements);
            // A signer given to the constructor or to Signer takes precedence over one found in
            // the text.
            if (this.signer == null)
            {
                this.signer = parser.Signer;
            }
            // Because hash is now set, GetHash returns this parsed value instead of rebuilding it,
            // until an element change clears it.
            this.hash = parser.Hash;
            this.signature = parser.Signature;
        }

        /// <summary>
        /// Does the same as Load(TextReader) for text already in memory.
        /// </summary>
        public void LoadText(string text)
        {
            DocumentParser parser = new DocumentParser(new SignedDocument.DocumentResolver(this));
            parser.SaltLength = this.salt.Length;
            parser.Parse(text);
            this.elements = new List<DocumentElement>(parser.Elements);
            if (this.signer == null)
            {
                this.signer = parser.Signer;
            }
            this.hash = parser.Hash;
            this.signature = parser.Signature;
        }

        public void Save(Stream stream)
        {
            if (stream == null)
            {
                throw new ArgumentNullException(StringTable.Decode(EncodedStrings.Get("", 62456), ConstantTable.Get(889)));
            }
            // The writer is flushed but not disposed, so the caller's stream stays open after
            // saving.
            StreamWriter writer = new StreamWriter(stream, Encoding.UTF8);
            this.Save(writer);
            writer.Flush();
        }

        public void Save(TextWriter writer)
        {
            if (writer == null)
            {
                throw new ArgumentNullException(StringTable.Decode(EncodedStrings.Get("", 57735), ConstantTable.Get(890)));
            }
            // Writes the encoded form chosen by Format, signature included.
            writer.Write(this.ToString());
        }

        /// <summary>
        /// Zero is accepted and passed to the generator; only negative lengths throw.
        /// </summary>
        public void GenerateSalt(int length)
        {
            if (length < 0)
            {
                throw new ArgumentOutOfRangeException(StringTable.Decode(EncodedStrings.Get("", 58033), ConstantTable.Get(891)));
            }
            this.salt = SaltGenerator.Generate(length);
        }

        /// <summary>
        /// Keeps the caller's array reference, so later changes to that array change the salt.
        /// </summary>
        public void SetSalt(byte[] value)
        {
            if (value == null)
            {
                throw new ArgumentNullException(StringTable.Decode(EncodedStrings.Get("", 57609), ConstantTable.Get(892)));
            }
            this.salt = value;
        }

        /// <summary>
        /// Works as an upsert: an existing match, by equality or by name, is overwritten at its
        /// position, otherwise the element is appended; either way the hash and signature are
        /// cleared.
        /// </summary>
        public void SetElement(DocumentElement element)
        {
            if (element == null)
            {
                throw new ArgumentNullException(StringTable.Decode(EncodedStrings.Get("", 58416), ConstantTable.Get(893)));
            }
            int index = this.IndexOfElement(element);
            if (index != -1)
            {
                this.elements[index] = element;
            }
            else
            {
                this.elements.Add(element);
            }
            this.ResetSignature();
        }

        /// <summary>
        /// Returns false without clearing the signature when nothing matches.
        /// </summary>
        public bool RemoveElement(DocumentElement element)
        {
            if (element == null)
            {
                throw new ArgumentNullException(StringTable.Decode(EncodedStrings.Get("", 59883), ConstantTable.Get(894)));
            }
            int index = this.IndexOfElement(element);
            if (index == -1)
            {
                return false;
            }
            this.elements.RemoveAt(index);
            this.ResetSignature();
            return true;
        }

        /// <summary>
        /// Signs the cached or rebuilt hash; any exception from the signer is rethrown as
        /// InvalidOperationException with the original as inner exception.
        /// </summary>
        public void Sign()
        {
            DocumentSigner documentSigner = this.GetRequiredSigner();
            byte[] data = this.GetHash();
            try
            {
                this.signature = documentSigner.Sign(data);
            }
            catch (Exception ex)
            {
                throw new InvalidOperationException(StringTable.Decode(EncodedStrings.Get("", 57804), ConstantTable.Get(895)), ex);
            }
        }

        public bool Verify()
        {
            DocumentSigner documentSigner = this.GetRequiredSigner();
            byte[] data = this.GetHash();
            // Checks against the stored signature field, which is null after any element change
            // until Sign runs again.
            return documentSigner.Verify(data, this.signature);
        }

        private DocumentSigner GetRequiredSigner()
        {
            if (this.signer == null)
            {
                throw new InvalidOperationException(StringTable.Decode(EncodedStrings.Get("", 61941), ConstantTable.Get(896)));
            }
            return this.signer;
        }

        private void ResetSignature()
        {
            this.hash = null;
            this.signature = null;
        }

        /// <summary>
        /// First tries List.IndexOf, which uses Equals; if that fails and the element has a name,
        /// returns the first element with the same name. Example: with [A named "x", B named "y"],
        /// an unequal C named "y" gives 1; an unnamed unequal element gives -1.
        /// </summary>
        private int IndexOfElement(DocumentElement element)
        {
            if (element == null)
            {
                return -1;
            }
            int index = this.elements.IndexOf(element);
            if (index != -1 || element.Name == null)
            {
                return index;
            }
            for (int i = 0; i < this.elements.Count; i++)
            {
                if (this.elements[i].Name == element.Name)
                {
                    return i;
                }
            }
            return index;
        }

        private byte[] GetHash()
        {
            // Built from salt, signer and elements only; the signature is not part of the hash
            // input.
            if (this.hash == null)
            {
                DocumentBuilder builder = new DocumentBuilder { Salt = this.salt, Signer = this.Signer };
                builder.AddElements(this.elements);
                this.hash = builder.Hash;
            }
            return this.hash;
        }

        private byte[] GetBytes()
        {
            DocumentBuilder builder = new DocumentBuilder { Salt = this.salt, Signature = this.signature, Signer = this.Signer };
            builder.AddElements(this.elements);
            // Overwrites the cached hash with the builder's hash as a side effect.
            this.hash = builder.Hash;
            return builder.Data;
        }

        /// <summary>
        /// Given to the parser so that its callbacks reach this document's events; it holds the
        /// document passed at construction.
        /// </summary>
        private sealed class DocumentResolver : DocumentResolverBase, IElementDefinitionProvider, IDocumentResolver, ISignerProvider, IElementResolver
        {
            private SignedDocument document;

            public DocumentResolver(SignedDocument document)
            {
                if (document == null)
                {
                    throw new ArgumentNullException(StringTable.Decode(EncodedStrings.Get("", 61522), ConstantTable.Get(897)));
                }
                this.document = document;
            }

            /// <summary>
            /// The namespace is dropped, so elements are resolved by name alone.
            /// </summary>
            public ElementDefinition ResolveElement(string name, string namespaceName)
            {
                return this.ResolveElement(name);
            }

            /// <summary>
            /// Returns whatever the handlers left in args.Definition.
            /// </summary>
            public override ElementDefinition CreateElementDefinition(string name)
            {
                ElementDefinitionRequestEventArgs args = new ElementDefinitionRequestEventArgs(name);
                this.document.RaiseElementDefinitionRequested(args);
                return args.Definition;
            }

            /// <summary>
            /// Returns whatever the handlers left in args.Signer.
            /// </summary>
            public override DocumentSigner CreateSigner(string name)
            {
                SignerRequestEventArgs args = new SignerRequestEventArgs(name);
                this.document.RaiseSignerRequested(args);
                return args.Signer;
            }
        }
    }
}
