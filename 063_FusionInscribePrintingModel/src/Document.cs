/*
 * Carries one document's identifying and transaction details as thirteen string properties with
 * plain get/set access and no validation.
 */
namespace Fusion.Inscribe.Printing.Model
{
    public class Document
    {
        /// <summary>
        /// Every field starts null, not empty, until its setter is called.
        /// </summary>
        private string _BPNumber;
        private string _BPCNumber;
        private string _BPSNumber;
        private string _DocumentRef;
        private string _DocumentType;
        private string _Folder;
        private string _TransactionType;
        /// <summary>
        /// The date is kept as a string, so no format or parsing is applied here; whatever text is
        /// assigned is returned unchanged.
        /// </summary>
        private string _TransactionDate;
        private string _TransactionNumber;
        /// <summary>
        /// The value is likewise a string rather than a number, so comparing or summing values
        /// needs the caller to parse them first.
        /// </summary>
        private string _TransactionValue;
        private string _Site;
        private string _Company;
        private string _Customer;

        public string BPNumber { get => _BPNumber; set => _BPNumber = value; }
        public string BPCNumber { get => _BPCNumber; set => _BPCNumber = value; }
        public string BPSNumber { get => _BPSNumber; set => _BPSNumber = value; }
        public string DocumentRef { get => _DocumentRef; set => _DocumentRef = value; }
        public string DocumentType { get => _DocumentType; set => _DocumentType = value; }
        public string Folder { get => _Folder; set => _Folder = value; }
        public string TransactionType { get => _TransactionType; set => _TransactionType = value; }
        public string TransactionDate { get => _TransactionDate; set => _TransactionDate = value; }
        public string TransactionNumber { get => _TransactionNumber; set => _TransactionNumber = value; }
        public string TransactionValue { get => _TransactionValue; set => _TransactionValue = value; }
        public string Site { get => _Site; set => _Site = value; }
        public string Company { get => _Company; set => _Company = value; }
        public string Customer { get => _Customer; set => _Customer = value; }
    }
}
