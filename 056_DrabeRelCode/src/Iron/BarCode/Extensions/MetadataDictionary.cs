namespace Iron.BarCode.Extensions
{
	using System;
	using System.ComponentModel;
	using Ninject;
	using IronSoftware.Abstractions.Pdf;

    /// <summary>
    /// Dictionary-like interface for reading and writing metadata. 
    /// </summary>
    internal class MetadataDictionary
    {
        /// <summary>
        /// Set by Ninject property injection; until it is assigned, every indexer, SetValue and
        /// Remove call throws a NullReferenceException.
        /// </summary>
        private cntifl metadataEngine;

        private readonly IronSoftware.Abstractions.Pdf.IDocumentId documentId;

        /// <summary>
        /// Gets or sets the service that reads and writes the document's metadata.
        /// </summary>
        [Browsable(false)]
        [Bindable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Inject]
        public cntifl MetadataEngine
        {
            get
            {
                return this.metadataEngine;
            }

            set
            {
                this.metadataEngine = value;
            }
        }

        [Browsable(false)]
        [Bindable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public MetadataDictionary(IronSoftware.Abstractions.Pdf.IDocumentId DocumentId)
        {
            // A null document id is rejected here, since every engine call depends on it.
            if (DocumentId == null)
            {
                throw new ArgumentNullException(cntiij.hvdwhf(8924), cntiij.hvdwhf(8879));
            }

            this.documentId = DocumentId;
        }

        /// <summary>
        /// Gets or sets metadata of the PDF document.
        /// </summary>
        public string this[string key]
        {
            get
            {
                // Nothing is cached here; every read and write goes straight to the engine for
                // this document.
                return this.MetadataEngine.GetMetadata(this.documentId, key);
            }

            set
            {
                this.MetadataEngine.SetMetadata(this.documentId, key, value);
            }
        }

        /// <summary>
        /// Adds or replaces a metadata key-value pair.
        /// </summary>
        public void SetValue(string key, string value)
        {
            this.MetadataEngine.SetMetadata(this.documentId, key, value);
        }

        /// <summary>
        /// Deletes a metadata key.
        /// </summary>
        public bool Remove(string key)
        {
            this.MetadataEngine.RemoveMetadataKey(this.documentId, key);
            // The return value comes from the shared constant, not from anything the engine
            // reports.
            return cntiik.hvdwhi(0) != 0;
        }
    }
}
