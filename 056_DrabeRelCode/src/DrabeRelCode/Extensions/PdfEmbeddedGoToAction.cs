/*
 * Builds a go-to action whose target sits inside an embedded file, reached by a
 * backslash-separated destination path. Create or CreateInCurrentDocument only stores the paths
 * and the window flag, while the constructors fill two fixed name entries through Initialize.
 * Everything else is written late, in WriteObject: the optional file entry, then the nested target
 * chain and destination name from WriteTargets, then the optional boolean, and finally the base
 * class output. The nested TargetDictionary class builds each link of that chain.
 */
namespace DrabeRelCode.Extensions
{
    /// <summary>Go-to action whose destination lies in an embedded file.</summary>
    internal sealed class PdfEmbeddedGoToAction : PdfAction
    {
        public const string Parent = "..";
        /// <summary>
        /// Split character for the destination path in WriteTargets; every segment but the last
        /// becomes one target dictionary.
        /// </summary>
        public const char Separator = '\\';

        private string _destinationPath;
        private string _externalFilePath;
        /// <summary>
        /// Null means the boolean entry is left out of the dictionary entirely.
        /// </summary>
        private bool? _newWindow;

        public PdfEmbeddedGoToAction()
        {
            Initialize();
        }

        public PdfEmbeddedGoToAction(PdfDocument document) : base(document)
        {
            Initialize();
        }

        /// <summary>
        /// Replaces every occurrence of one fixed string in the path with another before the path
        /// is stored as a string entry.
        /// </summary>
        private string ConvertPath(string path)
        {
            return path.Replace(StringDecoder.Decode("", 61523), StringDecoder.Decode("", 60471));
        }

        private void Initialize()
        {
            Elements.SetName(StringDecoder.Decode("", 63675), StringDecoder.Decode("", 61732));
            Elements.SetName(StringDecoder.Decode("", 60507), StringDecoder.Decode("", 60993));
        }

        /// <summary>Writes the chain of target dictionaries and the destination name.</summary>
        private void WriteTargets()
        {
            // The destination path must be non-null here. An empty path gives one empty segment,
            // so no targets and an empty destination name.
            string[] segments = _destinationPath.Split(new char[] { Separator });
            PdfDictionary.DictionaryElements current = Elements;
            // Example: "a\b\dest" gives three segments. If neither "a" nor "b" matches the parent
            // marker, "a" and "b" become nested child targets and "dest" becomes the name.
            for (int i = 0; i < segments.Length - 1; i++)
            {
                string segment = segments[i];
                TargetDictionary target = segment == StringDecoder.Decode("", 62946)
                    ? TargetDictionary.CreateParentTarget()
                    : TargetDictionary.CreateChildTarget(segment);
                current.SetValue(StringDecoder.Decode("", 60832), target);
                // Moving the cursor to the new target's elements makes the next target nest inside
                // it rather than beside it.
                current = target.Elements;
            }
            string destinationName = segments[segments.Length - 1];
            // The name is stored on the action's own elements, not on the innermost target.
            Elements.SetString(StringDecoder.Decode("", 61027), destinationName);
        }

        internal override void WriteObject(PdfWriter writer)
        {
            // A null or empty external path, as from CreateInCurrentDocument, skips the file
            // entry.
            if (!string.IsNullOrEmpty(_externalFilePath))
            {
                string path = ConvertPath(_externalFilePath);
                Elements.SetString(StringDecoder.Decode("", 62087), path);
            }
            WriteTargets();
            if (_newWindow.HasValue)
                Elements.SetBoolean(StringDecoder.Decode("", 58731), _newWindow.Value);
            base.WriteObject(writer);
        }

        public static PdfEmbeddedGoToAction CreateInCurrentDocument(string destinationPath, bool? newWindow = null)
        {
            return Create(null, destinationPath, newWindow);
        }

        public static PdfEmbeddedGoToAction Create(string externalFilePath, string destinationPath, bool? newWindow = null)
        {
            // Uses the parameterless constructor, so the action is not tied to any document when
            // created.
            return new PdfEmbeddedGoToAction
            {
                _externalFilePath = externalFilePath,
                _destinationPath = destinationPath,
                _newWindow = newWindow
            };
        }

        /// <summary>
        /// Hides the base Keys class with the action's own entries: D is required, while F,
        /// NewWindow and T are optional.
        /// </summary>
        internal new class Keys : PdfAction.Keys
        {
            [KeyInfo(KeyType.Name | KeyType.String | KeyType.Integer | KeyType.Array | KeyType.Required)]
            public const string D = "/D";

            [KeyInfo(KeyType.FileSpecification | KeyType.Optional)]
            public const string F = "/F";

            [KeyInfo(KeyType.Name | KeyType.String | KeyType.Optional)]
            public const string NewWindow = "/NewWindow";

            [KeyInfo(KeyType.Name | KeyType.Array | KeyType.Optional)]
            public const string T = "/T";

            public Keys()
            {
            }
        }

        /// <summary>Target dictionary pointing to a parent or a child document.</summary>
        internal class TargetDictionary : PdfDictionary
        {
            /// <summary>
            /// A private constructor means targets come only from the two factories below.
            /// </summary>
            private TargetDictionary()
            {
            }

            public static TargetDictionary CreateChildTarget(string name)
            {
                TargetDictionary target = new TargetDictionary();
                // A child target gets a fixed name entry plus the segment as a string entry.
                target.Elements.SetName(StringDecoder.Decode("", 63688), StringDecoder.Decode("", 57467));
                target.Elements.SetString(StringDecoder.Decode("", 60150), name);
                return target;
            }

            public static TargetDictionary CreateParentTarget()
            {
                TargetDictionary target = new TargetDictionary();
                // A parent target carries only its fixed name entry and no name string.
                target.Elements.SetName(StringDecoder.Decode("", 62306), StringDecoder.Decode("", 60456));
                return target;
            }

            internal class Keys : KeysBase
            {
                [KeyInfo(KeyType.String | KeyType.Integer | KeyType.Array | KeyType.Optional)]
                public const string N = "/N";

                [KeyInfo(KeyType.Name | KeyType.Required)]
                public const string R = "/R";

                [KeyInfo(KeyType.Name | KeyType.Array | KeyType.Optional)]
                public const string T = "/T";

                public Keys()
                {
                }
            }
        }
    }
}
