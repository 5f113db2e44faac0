/*
 * Sets out the contract for rows kept in a tree: each node has its own ID, its parent's ID and an
 * order among its siblings, plus enum-keyed summary and parent fields.
 */
using System;

namespace IxtaVik
{
    public delegate string ToStringDelegate(TzDataRow row);

    /// <summary>
    /// None is 0, so a TreeItemPosition that was never set means no position.
    /// </summary>
    public enum TreeItemPosition
    {
        None = 0,
        Up = 1,
        In = 2,
        Down = 3,
    }

    public interface ITzDBTreeNode
    {
        int ItemID { get; set; }
        int ParentItemFID { get; set; }
        int ItemOrder { get; set; }
        TzDataRow GetDataRow();
        Enum[] GetSummaryFields();
        void AddSummary(Enum field, object value);
        Enum[] GetParentFields();
    }
}
