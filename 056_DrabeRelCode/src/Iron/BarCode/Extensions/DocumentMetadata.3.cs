using System;

using System.Collections.Generic;

using System.ComponentModel;




using IronSoftware.Drawing;

using Ninject;

namespace Iron.BarCode.Extensions
{
    /// <summary>
    /// Metadata for a document.
    /// </summary>
    internal class DocumentMetadata
    {
        private readonly IronSoftware.hpb documentId;

        /// <summary>
        /// Each instance gets its own converter, used to format dates on write and parse them on
        /// read.
        /// </summary>
        private dobujc dateConverter = new dobujc();

        [Browsable(false)]
        [Bindable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Ninject.ffz]
        public dobujd Backend { get => backend; set { backend = value; customProperties.Backend = value; } }

        private dobujd backend;

        private readonly CustomMetadata customProperties;

        [Browsable(false)]
        [Bindable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public DocumentMetadata(IronSoftware.hpb documentId)
        {
            if (documentId == null)
            {
                throw new ArgumentNullException(dobulm.cqlxam(939), dobulm.cqlxam(952));
            }

            this.documentId = documentId;
            customProperties = new CustomMetadata(documentId);
        }

        /// <summary>
        /// The getter and setter look up their keys separately, so a change to one key must be
        /// matched in the other.
        /// </summary>
        public string Author
        { get => Backend.GetMetadata(documentId, dobulm.cqlxam(961)); set => Backend.SetMetadata(documentId, dobulm.cqlxam(972), value); }

        /// <summary>
        /// Created date.
        /// </summary>
        public DateTime CreationDate
        { get => ParseDate(dobulm.cqlxam(987)); set { var text = dateConverter.wdtmqo(value); Backend.SetMetadata(documentId, dobulm.cqlxam(594), text); } }

        /// <summary>
        /// Modified date.
        /// </summary>
        public DateTime ModifiedDate
        { get => ParseDate(dobulm.cqlxam(679)); set { var text = dateConverter.wdtmqo(value); Backend.SetMetadata(documentId, dobulm.cqlxam(693), text); } }

        /// <summary>
        /// AltText
        /// </summary>
        public string AltText
        { get => Backend.GetMetadata(documentId, dobulm.cqlxam(655)); set => Backend.SetMetadata(documentId, dobulm.cqlxam(669), value); }

        /// <summary>
        /// Gets the custom properties associated with this document.
        /// </summary>
        public CustomMetadata CustomProperties { get => customProperties; }

        /// <summary>
        /// Subject
        /// </summary>
        public string Subject
        { get => Backend.GetMetadata(documentId, dobulm.cqlxam(747)); set => Backend.SetMetadata(documentId, dobulm.cqlxam(708), value); }

        /// <summary>
        /// Title.
        /// </summary>
        public string Title
        { get => Backend.GetMetadata(documentId, dobulm.cqlxam(725)); set => Backend.SetMetadata(documentId, dobulm.cqlxam(3362), value); }

        /// <summary>
        /// Who last modified.
        /// </summary>
        public string LastModifiedBy
        { get => Backend.GetMetadata(documentId, dobulm.cqlxam(3379)); set => Backend.SetMetadata(documentId, dobulm.cqlxam(3329), value); }

        /// <summary>
        /// Gets the producer, being the application that created the original document.
        /// </summary>
        public string Producer
        { get => Backend.GetMetadata(documentId, dobulm.cqlxam(3343)); set => Backend.SetMetadata(documentId, dobulm.cqlxam(3355), value); }

        /// <summary>
        /// Never throws on a bad or missing value; it logs the key, raw text and document and
        /// returns DateTime.MinValue, so callers must treat MinValue as "no date".
        /// </summary>
        private DateTime ParseDate(string key)
        {
            var text = Backend.GetMetadata(documentId, key);
            try
            {
                var date = dateConverter.wdtmqp(text);
                // The parsed value is converted to local time, so it can differ from what was
                // written if the converter returns UTC.
                return date.ToLocalTime();
            }
            catch (Exception exception)
            {
                IronSoftware.Logger.Log(string.Format(dobulm.cqlxam(3431), key, text, documentId), exception, (ConsoleColor)dobuln.cqlxap(3));
                return DateTime.MinValue;
            }
        }

        /// <summary>
        /// Gets the entire list of metadata keys.
        /// </summary>
        public List<string> GetMetadataKeys() => Backend.GetMetadataKeys(documentId);

        /// <summary>
        /// Removes a metadata.
        /// </summary>
        /// <param name="key">メタデータのキー</param>
        public void RemoveMetadata(string key)
        {
            Backend.RemoveMetadataKey(documentId, key);
        }

        /// <summary>
        /// Gets all metadata as a <see cref="Dictionary{TKey, TValue}"/>.
        /// </summary>
        /// <returns>一覧</returns>
        public Dictionary<string, string> GetMetadataDictionary() => Backend.GetMetadataDict(documentId);

        /// <summary>
        /// Replace all existing metadata with the contents of <paramref name="metadata"/>.
        /// </summary>
        public void SetMetadataDictionary(Dictionary<string, string> metadata)
        {
            // Replaces the whole set, so any key not present in the dictionary is lost.
            Backend.SetMetadataDict(documentId, metadata);
        }
    }
}
