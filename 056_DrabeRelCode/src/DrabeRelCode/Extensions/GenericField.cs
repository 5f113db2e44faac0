namespace DrabeRelCode.Extensions {
    /// <summary>
    /// A form field without a more specific type
    /// </summary>
    internal sealed class GenericField : Field {
        internal GenericField(PdfDocument document) : base(document) {
        }

        internal GenericField(PdfDictionary dict) : base(dict) {
        }

        internal override DictionaryMeta Meta {
            get {
                return Keys.Meta;
            }
        }

        /// <summary>
        /// Keys of a generic field
        /// </summary>
        public new class Keys : Field.Keys {
            private static DictionaryMeta meta;

            internal static DictionaryMeta Meta {
                get {
                    if (meta == null)
                        meta = KeysBase.CreateMeta(typeof(GenericField.Keys));
                    return meta;
                }
            }
        }
    }
}
