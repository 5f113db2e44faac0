/*
 * Describes a document type by its type, transaction type, scan ID and folder, plus a list of
 * DocTypeFields.
 */
using System.Collections.Generic;

namespace Fusion.Inscribe.Printing.Model
{
    public class DocTypes
    {
        private string _documentType;
        private string _transactionType;
        private string _scanID;
        private string _folder;
        /// <summary>
        /// The list starts null and nothing here creates it, so readers must check for null before
        /// iterating.
        /// </summary>
        private List<DocTypeFields> _fields;

        public string DocumentType { get => _documentType; set => _documentType = value; }
        public string TransactionType { get => _transactionType; set => _transactionType = value; }
        public string ScanID { get => _scanID; set => _scanID = value; }
        public string Folder { get => _folder; set => _folder = value; }
        public List<DocTypeFields> Fields { get => _fields; set => _fields = value; }
    }
}
