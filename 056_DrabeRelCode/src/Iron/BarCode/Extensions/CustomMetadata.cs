/*
 * Gives string access to the free-form metadata of one document. Each read, write or removal
 * passes the stored document id and the key to Backend. Backend is not set by the constructor, so
 * it must be assigned before any other member is used; DocumentMetadata does this when its own
 * Backend is set.
 */
using System;

using System.ComponentModel;

using IronSoftware.Drawing;

using Ninject;

namespace Iron.BarCode.Extensions
{
    /// <summary>
    /// Custom properties facility for a document.
    /// </summary>
    internal class CustomMetadata
    {
        [Browsable(false)]
        [Bindable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Ninject.ffz]
        public dobujd Backend { get => backend; set => backend = value; }

        /// <summary>
        /// Set once in the constructor and never null after it, so every backend call is scoped to
        /// the same document.
        /// </summary>
        private readonly IronSoftware.hpb documentId;

        private dobujd backend;

        [Browsable(false)]
        [Bindable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public CustomMetadata(IronSoftware.hpb documentId)
        {
            // A null id is rejected here so that no later backend call can receive a null document
            // id.
            if (documentId == null)
            {
                throw new ArgumentNullException(dobulm.cqlxam(796), dobulm.cqlxam(879));
            }

            this.documentId = documentId;
        }

        /// <summary>
        /// The getter and setter go straight to Backend; the setter does the same thing as Set.
        /// </summary>
        [System.Runtime.CompilerServices.IndexerName("lasspo")]
        public string this[string key]
        { get => this.Backend.GetMetadata(this.documentId, key); set => this.Backend.SetMetadata(this.documentId, key, value); }

        public void Set(string key, string value)
        {
            Backend.SetMetadata(documentId, key, value);
        }

        /// <summary>
        /// Removes a custom metadata.
        /// </summary>
        /// <param name="key">メタデータのキー</param>
        /// <returns>処理結果</returns>
        public bool Remove(string key)
        {
            Backend.RemoveMetadataKey(documentId, key);
            // The returned value comes from dobuln.cqlxap(0) compared with zero, not from anything
            // RemoveMetadataKey reports.
            return dobuln.cqlxap(0) != 0;
        }
    }
}
