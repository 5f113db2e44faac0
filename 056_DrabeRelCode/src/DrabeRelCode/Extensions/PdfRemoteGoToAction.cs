/*
 * Builds a go-to action whose destination is a named spot in another document file. Create stores
 * the document path, destination name and optional window flag, and the constructors set two fixed
 * name entries through Initialize. WriteObject then adds the converted path, the name and, when
 * given, the boolean entry, and only after that lets the base class write the dictionary.
 */
namespace DrabeRelCode.Extensions
{
    /// <summary>Go-to action whose destination lies in another document.</summary>
    internal sealed class PdfRemoteGoToAction : PdfAction
    {
        private string _destinationName;
        private string _documentPath;
        /// <summary>
        /// Null leaves the boolean entry out.
        /// </summary>
        private bool? _newWindow;

        public PdfRemoteGoToAction()
        {
            Initialize();
        }

        public PdfRemoteGoToAction(PdfDocument document) : base(document)
        {
            Initialize();
        }

        /// <summary>
        /// Swaps every occurrence of one fixed string in the path for another before storing it.
        /// </summary>
        private string ConvertPath(string path)
        {
            return path.Replace(StringDecoder.Decode("", 58522), StringDecoder.Decode("", 63562));
        }

        private void Initialize()
        {
            Elements.SetName(StringDecoder.Decode("", 60386), StringDecoder.Decode("", 63159));
            Elements.SetName(StringDecoder.Decode("", 60429), StringDecoder.Decode("", 62628));
        }

        internal override void WriteObject(PdfWriter writer)
        {
            // The document path must be non-null because it is converted unconditionally. Unlike
            // the embedded action, there is no empty-path check.
            string path = ConvertPath(_documentPath);
            Elements.SetString(StringDecoder.Decode("", 60939), path);
            Elements.SetString(StringDecoder.Decode("", 58535), _destinationName);
            if (_newWindow.HasValue)
                Elements.SetBoolean(StringDecoder.Decode("", 61013), _newWindow.Value);
            base.WriteObject(writer);
        }

        public static PdfRemoteGoToAction Create(string documentPath, string destinationName, bool? newWindow = null)
        {
            // Uses the parameterless constructor, so the action is not bound to a document.
            return new PdfRemoteGoToAction
            {
                _documentPath = documentPath,
                _destinationName = destinationName,
                _newWindow = newWindow
            };
        }

        /// <summary>
        /// Hides the base Keys class. Here both D and F are required, and only NewWindow is
        /// optional.
        /// </summary>
        internal new class Keys : PdfAction.Keys
        {
            [KeyInfo(KeyType.Name | KeyType.String | KeyType.Integer | KeyType.Array | KeyType.Required)]
            public const string D = "/D";

            [KeyInfo(KeyType.Name | KeyType.String | KeyType.Array | KeyType.Required)]
            public const string F = "/F";

            [KeyInfo("1.2", KeyType.Name | KeyType.String | KeyType.Optional)]
            public const string NewWindow = "/NewWindow";

            public Keys()
            {
            }
        }
    }
}
