/*
 * Names the document to validate by reference and type, two strings stored as given with no
 * checks.
 */
namespace Fusion.Inscribe.Printing.Model
{
    public class ValidationRequest
    {
        private string _documentRef;
        private string _documentType;

        public string DocumentRef { get => _documentRef; set => _documentRef = value; }
        public string DocumentType { get => _documentType; set => _documentType = value; }
    }
}
