/*
 * Reports a run's outcome as a message plus counts of documents and pages uploaded; both counts
 * start at zero and accept any int, including negatives.
 */
namespace Fusion.Inscribe.Printing.Model
{
    public class DocumentWorkerThreadResponse
    {
        private string _message;
        private int _documentsUploaded;
        private int _pagesUploaded;
        public string Message { get => _message; set => _message = value; }
        public int DocumentsUploaded { get => _documentsUploaded; set => _documentsUploaded = value; }
        public int PagesUploaded { get => _pagesUploaded; set => _pagesUploaded = value; }
    }
}
