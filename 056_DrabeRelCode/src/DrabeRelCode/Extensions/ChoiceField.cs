/*
 * Base for list and combo box fields, converting between a value string and its position in the
 * field's option array. Option entries may be plain strings or arrays whose first item is the
 * value. Subclasses call IndexInOptArray to turn the stored value into a selected index and
 * ValueInOptArray to turn an index back into text.
 */
using System;

namespace DrabeRelCode.Extensions {
    /// <summary>
    /// Base class for fields that choose from a list of options
    /// </summary>
    internal abstract class ChoiceField : Field {
        protected ChoiceField(PdfDocument document) : base(document) {
        }

        protected ChoiceField(PdfDictionary dict) : base(dict) {
        }

        /// <summary>
        /// Returns the position of the given value in the option list, or -1
        /// </summary>
        protected int IndexInOptArray(string value) {
            PdfArray options = Elements.GetArray(StringConstants.Get("", 58592));
            // When the field has no option array, the lookup falls through to -1.
            if (options != null) {
                int count = options.Items.Count;
                // Both the start and the stride come from IntConstants, so only positions on that
                // stride are examined.
                for (int index = IntConstants.Get(3); index < count; index += IntConstants.Get(2)) {
                    PdfItem item = options.Items[index];
                    if (item is PdfString) {
                        // Entries are compared through ToString, and the first match wins, so
                        // duplicate values resolve to the earliest position; entries that are
                        // neither strings nor arrays are skipped.
                        if (item.ToString() == value)
                            return index;
                    } else if (item is PdfArray) {
                        PdfArray pair = (PdfArray)item;
                        // An empty pair array is skipped, and only its first item is compared.
                        if (pair.Items.Count != 0 && pair.Items[IntConstants.Get(3)].ToString() == value)
                            return index;
                    }
                }
            }
            return -1;
        }

        /// <summary>
        /// Returns the value at the given position of the option list
        /// </summary>
        protected string ValueInOptArray(int index) {
            PdfArray options = Elements.GetArray(StringConstants.Get("", 62010));
            if (options != null) {
                int count = options.Items.Count;
                // Range checking happens only when an option array exists; without one, any index,
                // even a negative one, yields the empty string.
                if (index < IntConstants.Get(3) || index >= count)
                    throw new ArgumentOutOfRangeException(StringConstants.Get("", 58874));
                PdfItem item = options.Items[index];
                if (item is PdfString)
                    return item.ToString();
                // An entry that is neither a string nor a non-empty array also yields the empty
                // string.
                if (item is PdfArray) {
                    PdfArray pair = (PdfArray)item;
                    if (pair.Items.Count != 0)
                        return pair.Items[IntConstants.Get(3)].ToString();
                }
            }
            return string.Empty;
        }

        internal override DictionaryMeta Meta {
            get {
                return Keys.Meta;
            }
        }

        /// <summary>
        /// Keys of a choice field
        /// </summary>
        public new class Keys : Field.Keys {
            /// <summary>
            /// These declarations record the selected-indices array, the option array and the
            /// top-index integer together with their types for the metadata built below.
            /// </summary>
            [KeyInfo(KeyType.Array | KeyType.Optional)]
            public const string I = "/I";

            [KeyInfo(KeyType.Array | KeyType.Optional)]
            public const string Opt = "/Opt";

            [KeyInfo(KeyType.Integer | KeyType.Optional)]
            public const string TI = "/TI";

            private static DictionaryMeta meta;

            internal static DictionaryMeta Meta {
                get {
                    if (meta == null)
                        meta = KeysBase.CreateMeta(typeof(ChoiceField.Keys));
                    return meta;
                }
            }
        }
    }
}
