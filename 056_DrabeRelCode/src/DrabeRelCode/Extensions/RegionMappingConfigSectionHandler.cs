/*
 * Maps a region section's selection to a stored query, using the lookups inherited from
 * RegionConfigSectionHandler. SelectedIndex turns the stored query into an array position and
 * writes query and index back. The Value setter stores a name or string node and then re-syncs
 * SelectedIndex. If the value is not found, it tries to append it to an array and syncs again.
 */
using System;

namespace DrabeRelCode.Extensions
{
    internal sealed class RegionMappingConfigSectionHandler : RegionConfigSectionHandler
    {
        internal RegionMappingConfigSectionHandler(ValueNode pNode) : base(pNode)
        {
        }

        internal RegionMappingConfigSectionHandler(OutputNode pNode) : base(pNode)
        {
        }

        internal override SchemaEntry Schema { get { return Schemas.schema; } }

        public int SelectedIndex
        {
            get
            {
                // The getter returns -1 whenever the stored query is not found by GetQueryNdx.
                string tquery = Entries.GetString(StringResources.Decode("", 58304));
                return GetQueryNdx(tquery);
            }
            set
            {
                // Assigning -1 changes nothing. Any other index writes that position's query text
                // and the index itself, and an index outside the array throws from GetSchemeQuery.
                if (value != -1)
                {
                    string tquery = GetSchemeQuery(value);
                    Entries.SetString(StringResources.Decode("", 59669), tquery);
                    Entries.SetInteger(StringResources.Decode("", 62780), value);
                }
            }
        }

        public override Node Value
        {
            get
            {
                return Entries[StringResources.Decode("", 63095)];
            }
            set
            {
                // Read-only handlers throw. Only NameNode and StringNode values are accepted.
                if (IsReadOnly)
                    throw new InvalidOperationException(StringResources.Decode("", 59548));

                if (!(value is NameNode) && !(value is StringNode))
                    throw new NotImplementedException(StringResources.Decode("", 61466));

                Entries[StringResources.Decode("", 62529)] = value;
                // Assigning SelectedIndex to itself re-runs the setter, rewriting the query and
                // index from the current lookup.
                SelectedIndex = SelectedIndex;
                // When the value is still unmatched, it is appended to the entry at position
                // ConstantTable.Get(9) of Entries.Values, which depends on entry order. Any
                // exception there is caught and ignored, so the stored value remains even if the
                // append fails.
                if (SelectedIndex == -1)
                {
                    try
                    {
                        ((ArrayNode)Entries.Values[ConstantTable.Get(9)]).Items.Add(Value);
                        SelectedIndex = SelectedIndex;
                    }
                    catch
                    {
                    }
                }
            }
        }

        public new class Schemas : ConfigSectionHandler.Schemas
        {
            private static SchemaEntry _schema;
            /// <summary>
            /// The schema is built lazily from the nested Schemas type and cached for later reads.
            /// </summary>
            internal static SchemaEntry schema
            {
                get
                {
                    var n = _schema;
                    if (n == null)
                        _schema = SchemaParser.Parse(typeof(Schemas));
                    return _schema;
                }
            }
        }
    }
}
