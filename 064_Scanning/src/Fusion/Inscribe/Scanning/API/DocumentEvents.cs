using Fusion.Inscribe.Scanning.Common;
using DrabeRelCode;

namespace Fusion.Inscribe.Scanning.API
{
    /// <summary>
    /// Base Class for the Document Worker. Used to process most Common Document Events.
    /// </summary>
    public class DocumentEvents
    {
        /// <summary>
        /// Event to fire when a document has been processed.
        /// </summary>
        public event System.EventHandler DocumentRecieved;

        protected void OnDocumentRecieved(DocumentRecievedEventArgs e)
        {
            DocumentRecieved?.Invoke(this, e);
        }
    }
}
