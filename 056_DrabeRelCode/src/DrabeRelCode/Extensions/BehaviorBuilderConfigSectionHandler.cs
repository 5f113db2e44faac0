/*
 * Supplies the schema for a behavior-builder config section; the handler can be built over either
 * a ValueNode or an OutputNode and adds no members of its own beyond the schema.
 */
namespace DrabeRelCode.Extensions
{
    internal sealed class BehaviorBuilderConfigSectionHandler : ConfigSectionHandler
    {
        internal BehaviorBuilderConfigSectionHandler(ValueNode pNode) : base(pNode)
        {
        }

        internal BehaviorBuilderConfigSectionHandler(OutputNode pNode) : base(pNode)
        {
        }

        internal override SchemaEntry Schema { get { return Schemas.schema; } }

        public new class Schemas : ConfigSectionHandler.Schemas
        {
            private static SchemaEntry _schema;
            internal static SchemaEntry schema
            {
                get
                {
                    // The schema is parsed from the nested Schemas type on the first read, kept in
                    // the static field, and returned from that field on every later read.
                    var n = _schema;
                    if (n == null)
                        _schema = SchemaParser.Parse(typeof(Schemas));
                    return _schema;
                }
            }
        }
    }
}
