/*
 * Handles a graphics config section that holds default back and fore color strings and an
 * AlternateNames flag. When the handler is not linked, the flag lives in its own entries. When
 * linked, it is read and written through the parent's item list, which must hold exactly
 * ConstantTable.Get(9) references to OutputNodes. The setter uses FindStateName to choose a state
 * name for each of two referenced nodes and ApplyStateName to write it.
 */
namespace DrabeRelCode.Extensions
{
    internal sealed class GraphicsConfigSectionHandler : DefaultConfigSectionHandler
    {
        /// <summary>
        /// These initial values are kept by the ValueNode constructor, which also sets Tree; the
        /// OutputNode constructor overwrites both with other decoded resources.
        /// </summary>
        private string _defaultBackColor = StringResources.Decode("", 63521);
        private string _defaultForeColor = StringResources.Decode("", 59517);

        internal GraphicsConfigSectionHandler(ValueNode pNode) : base(pNode)
        {
            Tree = pNode;
        }

        internal GraphicsConfigSectionHandler(OutputNode pNode) : base(pNode)
        {
            _defaultBackColor = StringResources.Decode("", 62487);
            _defaultForeColor = StringResources.Decode("", 62068);
        }

        internal override SchemaEntry Schema { get { return Schemas.schema; } }

        public string DefaultBackColor { get { return _defaultBackColor; } set { _defaultBackColor = value; } }
        public string DefaultForeColor { get { return _defaultForeColor; } set { _defaultForeColor = value; } }

        /// <summary>
        /// When unlinked and the name entry is empty, the getter returns ConstantTable.Get(3) != 0.
        /// Any other name is true unless it equals one decoded value.
        /// </summary>
        public bool AlternateNames
        {
            get
            {
                if (!IsLinked)
                {
                    var tName = Entries.GetString(StringResources.Decode("", 58329));
                    if (tName.Length == 0)
                        return ConstantTable.Get(3) != 0;
                    return tName != StringResources.Decode("", 61575);
                }

                // A parent item count other than ConstantTable.Get(9) gives the same fallback
                // result. The casts below throw if an item is not a NodeReference or its target is
                // not an OutputNode.
                if (Parent.Items.RawItems.Length != ConstantTable.Get(9))
                    return ConstantTable.Get(3) != 0;

                var tFirst = (OutputNode)((NodeReference)Parent.Items.RawItems[ConstantTable.Get(3)]).Target;
                var tLinkedName = tFirst.Entries.GetString(StringResources.Decode("", 58329));
                // An empty name on the first linked node, or the same "off" value checked in the
                // unlinked branch, both give the fallback. Otherwise the result is true unless the
                // name equals a second decoded value.
                if (tLinkedName.Length == 0 || tLinkedName == StringResources.Decode("", 61575))
                    return ConstantTable.Get(3) != 0;
                return tLinkedName != StringResources.Decode("", 59915);
            }
            set
            {
                if (!IsLinked)
                {
                    // True writes GetDefaultName(), and false writes a fixed decoded name. The
                    // same string goes under two keys, so both stay in step.
                    var tName = value ? GetDefaultName() : StringResources.Decode("", 60653);
                    Entries.SetValue(StringResources.Decode("", 57500), tName);
                    Entries.SetValue(StringResources.Decode("", 58848), tName);
                    return;
                }

                // A mismatched item count makes the set a silent no-op, with nothing written.
                if (Parent.Items.RawItems.Length != ConstantTable.Get(9))
                    return;

                var tFirst = (OutputNode)((NodeReference)Parent.Items.RawItems[ConstantTable.Get(3)]).Target;
                var tSecond = (OutputNode)((NodeReference)Parent.Items.RawItems[ConstantTable.Get(2)]).Target;

                // The value decides which referenced node is treated as "on". For example, false
                // makes the second node "on" and the first "off".
                var tOn = value ? tFirst : tSecond;
                var tOff = value ? tSecond : tFirst;

                // The "on" node gets its first state key that differs from the disabled key. The
                // "off" node gets its first key equal to it, or, failing that, the "on" node's
                // name. Empty results are not written.
                var tStateName = FindStateName(tOn, false, string.Empty);
                if (tStateName.Length != 0)
                    ApplyStateName(tOn, tStateName);

                tStateName = FindStateName(tOff, true, tStateName);
                if (tStateName.Length != 0)
                    ApplyStateName(tOff, tStateName);
            }
        }

        /// <summary>
        /// This walks two nested entry nodes and returns pFallback if either is missing or no key
        /// qualifies. With pDisabled true it picks the first key equal to a fixed decoded value;
        /// with false, the first key that differs. The result depends on the enumeration order of
        /// Entries.Keys.
        /// </summary>
        private static string FindStateName(OutputNode pNode, bool pDisabled, string pFallback)
        {
            var tStates = pNode.Entries[StringResources.Decode("", 57528)] as OutputNode;
            if (tStates == null)
                return pFallback;

            var tNames = tStates.Entries[StringResources.Decode("", 62905)] as OutputNode;
            if (tNames == null)
                return pFallback;

            foreach (var tKey in tNames.Entries.Keys)
            {
                if ((tKey == StringResources.Decode("", 60653)) == pDisabled)
                    return tKey;
            }
            return pFallback;
        }

        /// <summary>
        /// This writes the name under the same two keys as the unlinked setter, so linked and
        /// unlinked nodes are shaped alike.
        /// </summary>
        private static void ApplyStateName(OutputNode pNode, string pName)
        {
            pNode.Entries.SetValue(StringResources.Decode("", 57500), pName);
            pNode.Entries.SetValue(StringResources.Decode("", 58848), pName);
        }

        public new class Schemas : DefaultConfigSectionHandler.Schemas
        {
            [Skip(Handling.DefaultModify | Handling.AdvancedModify | Handling.AdvancedCreate | Handling.AdvancedRetrieve)]
            public const string OPT_PATH = "/Opt";

            private static SchemaEntry _schema;
            internal static SchemaEntry schema
            {
                get
                {
                    // The schema is parsed lazily on first access and then reused from the static
                    // field.
                    var n = _schema;
                    if (n == null)
                        _schema = SchemaParser.Parse(typeof(Schemas));
                    return _schema;
                }
            }
        }
    }
}
