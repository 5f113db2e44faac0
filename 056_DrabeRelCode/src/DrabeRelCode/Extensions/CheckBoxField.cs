/*
 * Wraps a check box field dictionary, holding a pair of state names and a Checked property that
 * reads and writes the field's state entries. A field without kids keeps its state in its own
 * entries. A field with kids is handled only when it has exactly the expected number of kids, and
 * each kid's state name is chosen from the keys of that kid's normal appearance dictionary through
 * FindAppearanceState. Changes go straight into the underlying dictionaries, so nothing has to be
 * flushed afterwards.
 */
namespace DrabeRelCode.Extensions {
    /// <summary>
    /// A check box form field
    /// </summary>
    internal sealed class CheckBoxField : ButtonField {
        /// <summary>
        /// These defaults apply to fields built for a new document; the constructor that wraps an
        /// existing dictionary replaces both with other names.
        /// </summary>
        private string checkedName = StringConstants.Get("", 62470);
        private string uncheckedName = StringConstants.Get("", 59893);

        internal CheckBoxField(PdfDocument document) : base(document) {
            // The base constructor has already run, so this assignment sets the owner on a fully
            // built field.
            OwnerDocument = document;
        }

        internal CheckBoxField(PdfDictionary dict) : base(dict) {
            checkedName = StringConstants.Get("", 59027);
            uncheckedName = StringConstants.Get("", 60232);
        }

        internal override DictionaryMeta Meta {
            get {
                return Keys.Meta;
            }
        }

        public string CheckedName {
            get {
                return checkedName;
            }
            set {
                checkedName = value;
            }
        }

        public string UncheckedName {
            get {
                return uncheckedName;
            }
            set {
                uncheckedName = value;
            }
        }

        public bool Checked {
            get {
                // Without kids, an empty or missing state entry gives one fixed result; any other
                // state counts as checked unless it equals one specific name.
                if (!HasKids) {
                    string state = Elements.GetString(StringConstants.Get("", 62349));
                    if (state.Length == 0)
                        return IntConstants.Get(3) != 0;
                    return state != StringConstants.Get("", 62093);
                }
                // With any other number of kids the getter gives the same fixed result and
                // inspects nothing; otherwise only the kid at one fixed position is read.
                if (Kids.Items.Array.Length != IntConstants.Get(9))
                    return IntConstants.Get(3) != 0;
                // The kid entry must be an indirect reference to a dictionary, or the casts throw
                // InvalidCastException.
                PdfDictionary first = (PdfDictionary)((PdfReference)Kids.Items.Array[IntConstants.Get(3)]).Value;
                string kidState = first.Elements.GetString(StringConstants.Get("", 62349));
                if (kidState.Length == 0 || kidState == StringConstants.Get("", 62093))
                    return IntConstants.Get(3) != 0;
                return kidState != StringConstants.Get("", 61840);
            }
            set {
                if (!HasKids) {
                    string state = value ? GetOnStateName() : StringConstants.Get("", 62175);
                    // The same state name goes under both keys so the two entries never disagree
                    // after a write.
                    Elements.SetName(StringConstants.Get("", 59405), state);
                    Elements.SetName(StringConstants.Get("", 58108), state);
                    return;
                }
                // With an unexpected kid count the setter returns silently and leaves every kid
                // unchanged.
                if (Kids.Items.Array.Length != IntConstants.Get(9))
                    return;
                PdfDictionary first = (PdfDictionary)((PdfReference)Kids.Items.Array[IntConstants.Get(3)]).Value;
                PdfDictionary second = (PdfDictionary)((PdfReference)Kids.Items.Array[IntConstants.Get(2)]).Value;
                // The name carries over between lookups. For example, if the first kid yields an
                // on-state name and the second kid has no normal appearance dictionary, the second
                // lookup returns that same name and the second kid is set to it.
                string name = string.Empty;
                // Checking gives the first kid a non-off state and the second the off state;
                // unchecking reverses which kid gets which.
                if (value) {
                    name = FindAppearanceState(first, false, name);
                    if (name.Length != 0) {
                        first.Elements.SetName(StringConstants.Get("", 58108), name);
                        first.Elements.SetName(StringConstants.Get("", 59405), name);
                    }
                    name = FindAppearanceState(second, true, name);
                    if (name.Length != 0) {
                        second.Elements.SetName(StringConstants.Get("", 58108), name);
                        second.Elements.SetName(StringConstants.Get("", 59405), name);
                    }
                } else {
                    name = FindAppearanceState(second, false, name);
                    if (name.Length != 0) {
                        second.Elements.SetName(StringConstants.Get("", 58108), name);
                        second.Elements.SetName(StringConstants.Get("", 59405), name);
                    }
                    name = FindAppearanceState(first, true, name);
                    if (name.Length != 0) {
                        first.Elements.SetName(StringConstants.Get("", 58108), name);
                        first.Elements.SetName(StringConstants.Get("", 59405), name);
                    }
                }
            }
        }

        /// <summary>
        /// Returns the first normal appearance state that is (or is not) the off state,
        /// or the given current name when none is found
        /// </summary>
        private static string FindAppearanceState(PdfDictionary field, bool offState, string current) {
            // A kid with no appearance dictionary, or none for the normal appearance, keeps the
            // caller's current name.
            PdfDictionary appearance = field.Elements[StringConstants.Get("", 61306)] as PdfDictionary;
            if (appearance == null)
                return current;
            PdfDictionary normal = appearance.Elements[StringConstants.Get("", 60340)] as PdfDictionary;
            if (normal == null)
                return current;
            // Returns the first key in enumeration order whose match against the off name equals
            // offState. If the only key is the off name and offState is false, the current name
            // comes back.
            foreach (string key in normal.Elements.Keys) {
                if ((key == StringConstants.Get("", 62175)) == offState)
                    return key;
            }
            return current;
        }

        /// <summary>
        /// Keys of a check box field
        /// </summary>
        public new class Keys : ButtonField.Keys {
            [KeyInfo(KeyType.String | KeyType.Integer | KeyType.Array | KeyType.Optional)]
            public const string Opt = "/Opt";

            private static DictionaryMeta meta;

            /// <summary>
            /// Built on first access from typeof(CheckBoxField.Keys) and reused for every later
            /// access.
            /// </summary>
            internal static DictionaryMeta Meta {
                get {
                    if (meta == null)
                        meta = KeysBase.CreateMeta(typeof(CheckBoxField.Keys));
                    return meta;
                }
            }
        }
    }
}
