/*
 * List box field whose selected index comes from its stored value through ChoiceField's option
 * lookup, and whose setter writes back only the option text.
 */
namespace DrabeRelCode.Extensions {
    /// <summary>
    /// A list box form field
    /// </summary>
    internal sealed class ListBoxField : ChoiceField {
        internal ListBoxField(PdfDocument document) : base(document) {
        }

        internal ListBoxField(PdfDictionary dict) : base(dict) {
        }

        internal override DictionaryMeta Meta {
            get {
                return Keys.Meta;
            }
        }

        public int SelectedIndex {
            get {
                string value = Elements.GetString(StringConstants.Get("", 62983));
                // Gives -1 when the stored value matches no option or the field has no options.
                return IndexInOptArray(value);
            }
            set {
                // Unlike the combo box, -1 gets no special handling: it throws when options exist,
                // and otherwise writes an empty string.
                string text = ValueInOptArray(value);
                Elements.SetString(StringConstants.Get("", 57537), text);
            }
        }

        /// <summary>
        /// Keys of a list box field
        /// </summary>
        public new class Keys : Field.Keys {
            private static DictionaryMeta meta;

            internal static DictionaryMeta Meta {
                get {
                    if (meta == null)
                        meta = KeysBase.CreateMeta(typeof(ListBoxField.Keys));
                    return meta;
                }
            }
        }
    }
}
