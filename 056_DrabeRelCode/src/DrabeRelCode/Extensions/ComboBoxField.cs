/*
 * Combo box field whose selection lives in its value and is mapped to option positions through
 * ChoiceField. Setting Value stores the item, then reassigns SelectedIndex to itself, so the value
 * text and an integer entry are rewritten from the option list. If the value is not among the
 * options, the setter tries to append it to an array in the dictionary and resolve it again.
 */
using System;

namespace DrabeRelCode.Extensions {
    /// <summary>
    /// A combo box form field
    /// </summary>
    internal sealed class ComboBoxField : ChoiceField {
        internal ComboBoxField(PdfDocument document) : base(document) {
        }

        internal ComboBoxField(PdfDictionary dict) : base(dict) {
        }

        internal override DictionaryMeta Meta {
            get {
                return Keys.Meta;
            }
        }

        public int SelectedIndex {
            get {
                string value = Elements.GetString(StringConstants.Get("", 62988));
                return IndexInOptArray(value);
            }
            set {
                // An index of -1 means no match and leaves the dictionary unchanged; other
                // out-of-range indices throw from ValueInOptArray when options exist.
                if (value != -1) {
                    string text = ValueInOptArray(value);
                    Elements.SetString(StringConstants.Get("", 63153), text);
                    Elements.SetInteger(StringConstants.Get("", 59293), value);
                }
            }
        }

        public override PdfItem Value {
            get {
                return Elements[StringConstants.Get("", 61561)];
            }
            set {
                // Read-only fields reject the assignment, and only strings and names are accepted
                // as values.
                if (ReadOnly)
                    throw new InvalidOperationException(StringConstants.Get("", 62809));
                if (!(value is PdfString) && !(value is PdfName))
                    throw new NotImplementedException(StringConstants.Get("", 60203));
                Elements[StringConstants.Get("", 60590)] = value;
                // The getter finds the value's position, and the setter writes back the option's
                // own text and the index.
                SelectedIndex = SelectedIndex;
                if (SelectedIndex == -1) {
                    // The value is appended to whichever array sits at a fixed position in
                    // Elements.Values. Any failure, such as a wrong type or a missing position, is
                    // swallowed, so the value stays stored without a matching index.
                    try {
                        ((PdfArray)((PdfItem[])Elements.Values)[IntConstants.Get(9)]).Items.Add(Value);
                        SelectedIndex = SelectedIndex;
                    } catch {
                    }
                }
            }
        }

        /// <summary>
        /// Keys of a combo box field
        /// </summary>
        public new class Keys : Field.Keys {
            private static DictionaryMeta meta;

            internal static DictionaryMeta Meta {
                get {
                    if (meta == null)
                        meta = KeysBase.CreateMeta(typeof(ComboBoxField.Keys));
                    return meta;
                }
            }
        }
    }
}
