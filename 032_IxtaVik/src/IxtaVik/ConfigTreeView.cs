/*
 * Declares configuration data classes whose fields carry TzConfigItem markers. TzConfigTreeView
 * holds an array of TzConfigTreeNode values. Each node holds its own child array of the same type,
 * so trees can nest to any depth. TzReportTreeConfig is a flat set of string items. The only logic
 * is the node constructor's check that a filter id is given exactly when the node type is Filter.
 */
#region usings

using System;

#endregion

namespace IxtaVik {
    [TzCustomConfigClass]
    public class TzConfigTreeView {
        [TzConfigItem]
        public TzConfigArray Nodes = new TzConfigArray(typeof(TzConfigTreeNode));
    }

    [TzConfigClass]
    public class TzConfigTreeNode {
        [TzConfigItem]
        public string Name;

        [TzConfigItem]
        public Guid TagID;

        [TzConfigItem]
        public int FilterID;

        [TzConfigItem]
        public TzConfigNodeType ItemType;

        [TzConfigItem]
        public bool Expanded;

        /// <summary>
        /// Each node gets its own child array typed to TzConfigTreeNode, so nodes never share child
        /// lists.
        /// </summary>
        [TzConfigItem]
        public TzConfigArray Nodes = new TzConfigArray(typeof(TzConfigTreeNode));

        /// <summary>
        /// Sets FilterID to -1 together with type None, which matches the constructor rule without
        /// checking it.
        /// </summary>
        public TzConfigTreeNode() {
            Name     = string.Empty;
            TagID    = Guid.Empty;
            FilterID = -1;
            ItemType = TzConfigNodeType.None;
            Expanded = false;
        }

        /// <summary>
        /// Always passes -1 as the filter id, so calling this with type Filter throws.
        /// </summary>
        public TzConfigTreeNode(string name, Guid tagID, TzConfigNodeType itemType, bool expanded) : this(name, tagID, -1, itemType, expanded) {
        }

        public TzConfigTreeNode(string name, Guid tagID, int filterID, TzConfigNodeType itemType, bool expanded) {
            Name          = name;
            TagID         = tagID;
            FilterID      = filterID;
            ItemType      = itemType;
            Expanded      = expanded;

            // A filter id of -1 must go with a type other than Filter, and any other id must go
            // with Filter. For example, id 5 with None compares false to false and throws, and id
            // -1 with Filter compares true to true and also throws.
            if ((filterID == -1) == (itemType == TzConfigNodeType.Filter)) {
                throw new Exception("TzConfigTreeNode filterID="+filterID+", itermType="+itemType);
            }
        }

        /// <summary>
        /// Returns only the Name, so any display built from ToString shows the node name.
        /// </summary>
        public override string ToString() {
            return Name;
        }
    }

    [TzCustomConfigClass]
    public class TzReportTreeConfig {
        [TzConfigItem]
        public string str_Groups;

        [TzConfigItem]
        public string str_MasterData;

        [TzConfigItem]
        public string str_Client;

        [TzConfigItem]
        public string str_GL;

        [TzConfigItem]
        public string str_Debtor;

        [TzConfigItem]
        public string str_Creditor;

        [TzConfigItem]
        public string str_Party;

        [TzConfigItem]
        public string str_COA;

        [TzConfigItem]
        public string str_Budget;

        [TzConfigItem]
        public string str_Document;
    }
}
