/*
 * Builds a go-to action aimed at a named destination in the same document. Create stores the name,
 * the constructors set two fixed name entries through Initialize, and WriteObject adds the name as
 * a string entry just before the base class writes the dictionary.
 */
namespace DrabeRelCode.Extensions
{
    /// <summary>Go-to action whose destination lies in the current document.</summary>
    internal sealed class PdfGoToAction : PdfAction
    {
        private string _destinationName;

        public PdfGoToAction()
        {
            Initialize();
        }

        public PdfGoToAction(PdfDocument document) : base(document)
        {
            Initialize();
        }

        private void Initialize()
        {
            Elements.SetName(StringDecoder.Decode("", 61462), StringDecoder.Decode("", 59964));
            Elements.SetName(StringDecoder.Decode("", 59256), StringDecoder.Decode("", 61758));
        }

        internal override void WriteObject(PdfWriter writer)
        {
            // The name is copied into the dictionary only at write time, so it reflects whatever
            // Create stored.
            Elements.SetString(StringDecoder.Decode("", 60403), _destinationName);
            base.WriteObject(writer);
        }

        public static PdfGoToAction Create(string destinationName)
        {
            // Built through the parameterless constructor, so no document is attached.
            return new PdfGoToAction { _destinationName = destinationName };
        }

        /// <summary>
        /// Hides the base Keys class and declares D as the one required entry.
        /// </summary>
        internal new class Keys : PdfAction.Keys
        {
            [KeyInfo(KeyType.Name | KeyType.String | KeyType.Integer | KeyType.Array | KeyType.Required)]
            public const string D = "/D";

            public Keys()
            {
            }
        }
    }
}
