/*
 * Serves as the abstract base for region config sections and maps between a query string and its
 * position in an array entry. GetQueryNdx searches for a query and returns its index or -1.
 * GetSchemeQuery goes the other way, reading the query text at a given index. Either one accepts
 * an item that is a NameNode, or an ArrayNode whose item at ConstantTable.Get(3) holds the text.
 */
using System;

namespace DrabeRelCode.Extensions
{
    internal abstract class RegionConfigSectionHandler : ConfigSectionHandler
    {
        protected RegionConfigSectionHandler(ValueNode pNode) : base(pNode)
        {
        }

        protected RegionConfigSectionHandler(OutputNode pNode) : base(pNode)
        {
        }

        /// <summary>
        /// The search starts at index ConstantTable.Get(3) and steps by ConstantTable.Get(2), so
        /// only those positions are examined. A missing array or no match returns -1. Items that
        /// are neither a NameNode nor an ArrayNode are skipped.
        /// </summary>
        protected int GetQueryNdx(string pQuery)
        {
            var veNodes = Entries.GetArray(StringResources.Decode("", 58446));
            if (veNodes == null)
                return -1;

            var nCnt = veNodes.Items.Count;
            for (var nBegin = ConstantTable.Get(3); nBegin < nCnt; nBegin += ConstantTable.Get(2))
            {
                var tNode = veNodes.Items[nBegin];
                if (tNode is NameNode)
                {
                    if (tNode.ToString() == pQuery)
                        return nBegin;
                    // A NameNode that does not match moves straight to the next step and is never
                    // tested as an array.
                    continue;
                }

                var tArray = tNode as ArrayNode;
                if (tArray != null && tArray.Items.Count != 0 && tArray.Items[ConstantTable.Get(3)].ToString() == pQuery)
                    return nBegin;
            }
            return -1;
        }

        /// <summary>
        /// A missing array gives an empty string, while an out-of-range index throws. An empty
        /// ArrayNode or an item of any other kind also yields an empty string.
        /// </summary>
        protected string GetSchemeQuery(int pNdx)
        {
            var veNodes = Entries.GetArray(StringResources.Decode("", 62685));
            if (veNodes == null)
                return string.Empty;

            var nCnt = veNodes.Items.Count;
            if (pNdx < ConstantTable.Get(3) || pNdx >= nCnt)
                throw new ArgumentOutOfRangeException(StringResources.Decode("", 58839));

            var tNode = veNodes.Items[pNdx];
            if (tNode is NameNode)
                return tNode.ToString();

            var tArray = tNode as ArrayNode;
            if (tArray != null && tArray.Items.Count != 0)
                return tArray.Items[ConstantTable.Get(3)].ToString();
            return string.Empty;
        }

        internal override SchemaEntry Schema { get { return Schemas.schema; } }

        public new class Schemas : ConfigSectionHandler.Schemas
        {
            /// <summary>
            /// Each path constant carries Skip flags naming the handling modes it is marked with.
            /// </summary>
            [Skip(Handling.AdvancedCreate | Handling.AdvancedRetrieve)]
            public const string CODE_PATH = "/I";

            [Skip(Handling.AdvancedCreate | Handling.AdvancedRetrieve)]
            public const string OPT_PATH = "/Opt";

            [Skip(Handling.AdvancedModify | Handling.AdvancedRetrieve)]
            public const string TI_PATH = "/TI";

            private static SchemaEntry _schema;
            internal static SchemaEntry schema
            {
                get
                {
                    // The schema is parsed once on first access and cached in the static field.
                    var n = _schema;
                    if (n == null)
                        _schema = SchemaParser.Parse(typeof(Schemas));
                    return _schema;
                }
            }
        }
    }
}
