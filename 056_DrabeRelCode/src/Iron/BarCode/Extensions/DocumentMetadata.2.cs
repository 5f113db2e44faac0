namespace Iron.BarCode.Extensions
{
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using Ninject;
	using IronSoftware.Abstractions.Pdf;

    /// <summary>
    /// Represents the metadata of a PDF document.
    /// </summary>
    internal class DocumentMetadata
    {
        private cntifl metadataEngine;

        private readonly IronSoftware.Abstractions.Pdf.IDocumentId documentId;

        private readonly MetadataDictionary metadata;

        /// <summary>
        /// Each instance has its own converter; it is used both to write and to read the date keys.
        /// </summary>
        private readonly cntifj dateConverter = new cntifj();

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
                this.metadata.MetadataEngine = value;
            }
        }

        [Browsable(false)]
        [Bindable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public DocumentMetadata(IronSoftware.Abstractions.Pdf.IDocumentId DocumentId)
        {
            // A null document id is rejected before the nested dictionary is built.
            if (DocumentId == null)
            {
                throw new ArgumentNullException(cntiij.hvdwhf(9573), cntiij.hvdwhf(9580));
            }

            this.documentId = DocumentId;
            // The nested dictionary is created with new and receives its MetadataEngine whenever
            // this object's MetadataEngine is set.
            this.metadata = new MetadataDictionary(DocumentId);
        }

        /// <summary>
        /// Gets or sets the author of the PDF document.
        /// </summary>
        public string Author
        {
            get
            {
                // The getter and the setter look up their key strings separately; both lookups
                // must name the same metadata key, or values written here will not be read back.
                // The same holds for every property below.
                return this.MetadataEngine.GetMetadata(this.documentId, cntiij.hvdwhf(9565));
            }

            set
            {
                this.MetadataEngine.SetMetadata(this.documentId, cntiij.hvdwhf(9512), value);
            }
        }

        /// <summary>
        /// Gets or sets the creation date of the PDF document.
        /// </summary>
        public DateTime CreationDate
        {
            get
            {
                return this.GetDate(cntiij.hvdwhf(9527));
            }

            set
            {
                // Dates are stored as the converter's string form, and GetDate parses that form
                // back when the value is read.
                string dateStr = this.dateConverter.mxautc(value);
                this.MetadataEngine.SetMetadata(this.documentId, cntiij.hvdwhf(9480), dateStr);
            }
        }

        /// <summary>
        /// Gets or sets the modify date of the PDF document.
        /// </summary>
        public DateTime ModifiedDate
        {
            get
            {
                return this.GetDate(cntiij.hvdwhf(9501));
            }

            set
            {
                string dateStr = this.dateConverter.mxautc(value);
                this.MetadataEngine.SetMetadata(this.documentId, cntiij.hvdwhf(9707), dateStr);
            }
        }

        /// <summary>
        /// Gets or sets the keywords of the PDF document.
        /// </summary>
        public string Keywords
        {
            get
            {
                return this.MetadataEngine.GetMetadata(this.documentId, cntiij.hvdwhf(9721));
            }

            set
            {
                this.MetadataEngine.SetMetadata(this.documentId, cntiij.hvdwhf(9671), value);
            }
        }

        /// <summary>
        /// Gets low-level access to the PDF document's metadata, allowing key-values to be added, removed, and edited.
        /// Documents may contain additional metadata custom to the PDF authoring software.
        /// </summary>
        public MetadataDictionary Metadata
        {
            get
            {
                return this.metadata;
            }
        }

        /// <summary>
        /// Gets or sets the producer of the PDF document.
        /// </summary>
        public string Producer
        {
            get
            {
                return this.MetadataEngine.GetMetadata(this.documentId, cntiij.hvdwhf(9685));
            }

            set
            {
                this.MetadataEngine.SetMetadata(this.documentId, cntiij.hvdwhf(9692), value);
            }
        }

        /// <summary>
        /// Gets or sets the subject of the PDF document.
        /// </summary>
        public string Subject
        {
            get
            {
                return this.MetadataEngine.GetMetadata(this.documentId, cntiij.hvdwhf(9645));
            }

            set
            {
                this.MetadataEngine.SetMetadata(this.documentId, cntiij.hvdwhf(9658), value);
            }
        }

        /// <summary>
        /// Gets or sets the title of the PDF document.
        /// </summary>
        public string Title
        {
            get
            {
                return this.MetadataEngine.GetMetadata(this.documentId, cntiij.hvdwhf(9611));
            }

            set
            {
                this.MetadataEngine.SetMetadata(this.documentId, cntiij.hvdwhf(9625), value);
            }
        }

        /// <summary>
        /// Gets or sets the trapped state of the PDF document.
        /// </summary>
        public string Trapped
        {
            get
            {
                return this.MetadataEngine.GetMetadata(this.documentId, cntiij.hvdwhf(9319));
            }

            set
            {
                this.MetadataEngine.SetMetadata(this.documentId, cntiij.hvdwhf(9331), value);
            }
        }

        /// <summary>
        /// Returns a PDF metadata date as a <see cref="DateTime"/> object.
        /// </summary>
        private DateTime GetDate(string Key)
        {
            // A missing key is also handed to the parser. Any parse failure is logged with the
            // key, the raw value and the document id, and the result is DateTime.MinValue.
            var unparsedDate = this.MetadataEngine.GetMetadata(this.documentId, Key);
            try
            {
                DateTime datetTime = this.dateConverter.mxautd(unparsedDate);
                // The parsed value is returned in local time; ToLocalTime treats an Unspecified
                // result as UTC, so a date written and then read back may differ in Kind and clock
                // hour from the value set.
                return datetTime.ToLocalTime();
            }
            catch (Exception ex)
            {
                IronSoftware.Logger.Log(string.Format(cntiij.hvdwhf(9343), Key, unparsedDate, this.documentId), ex, ConsoleColor.DarkRed);
                return DateTime.MinValue;
            }
        }

        /// <summary>
        /// Output a list of metadata keys currently set in this PDF document.
        /// </summary>
        public List<string> GetMetadataKeys()
        {
            // The key list comes straight from the engine, so it reflects keys added through
            // Metadata or SetMetadataDictionary as well.
            return this.MetadataEngine.GetMetadataKeys(this.documentId);
        }

        /// <summary>
        /// Deletes a metadata key.
        /// </summary>
        public void RemoveMetadataKey(string key)
        {
            this.MetadataEngine.RemoveMetadataKey(this.documentId, key);
        }

        /// <summary>
        /// Returns all the metadata key-value pairs of the PDF document.
        /// </summary>
        public Dictionary<string, string> GetMetadataDictionary()
        {
            return this.MetadataEngine.GetMetadataDict(this.documentId);
        }

        /// <summary>
        /// Replaces all the metadata keys in PDF document.
        /// </summary>
        public void SetMetadataDictionary(Dictionary<string, string> value)
        {
            this.MetadataEngine.SetMetadataDict(this.documentId, value);
        }
    }
}
