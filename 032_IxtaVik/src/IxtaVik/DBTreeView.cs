/*
 * Turns flat rows that each carry an item id, a parent id and an order into an in-memory tree, and
 * flattens the tree back into rows. Load copies every row, groups the copies by parent id, then
 * attaches children recursively, starting from parent id -1 and sorting siblings by order. While a
 * child is attached it copies the parent fields from its parent, and after its own subtree is
 * built its summary fields are added into the parent. Save walks the tree depth-first and writes
 * each node's id, its owner's id and its position among its siblings back into the row. Each node
 * keeps the collection it belongs to, and that collection's Owner is the parent node, or null at
 * the top.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;

namespace IxtaVik
{
	public class TzDBTree
	{
		/// <summary>
		/// Lets ArrayList.Sort order siblings by ItemOrder ascending; for orders 3 and 1 CompareTo
		/// returns 2, so the row with order 1 sorts first.
		/// </summary>
		private class NodeHelper : IComparable
		{
			public readonly TzDataRow DataRow = null;
			public NodeHelper(TzDataRow row)
			{
				this.DataRow = row;
			}
			public int CompareTo(object obj)
			{
				return (DataRow as ITzDBTreeNode).ItemOrder - ((obj as NodeHelper).DataRow as ITzDBTreeNode).ItemOrder;
			}
		}
		/// <summary>
		/// Top-level collection; its Owner is null, which is why top-level nodes report ParentID
		/// -1.
		/// </summary>
		private TzDBTreeNodes m_nodes;
		private ITzDBTreeNode m_nodeInterface;
		public TzDBTree(ITzDBTreeNode nodeInterface)
		{
			m_nodeInterface = nodeInterface;
			m_nodes = new TzDBTreeNodes(null, m_nodeInterface);
		}
		public TzDBTreeNodes Nodes
		{
			get{ return m_nodes; }
		}
		/// <summary>
		/// Copies the source row into a row from the node interface, so the tree holds rows of the
		/// type that implements ITzDBTreeNode.
		/// </summary>
		private TzDataRow GetNodeFrom(TzDataRow dr)
		{
			TzDataRow row = m_nodeInterface.GetDataRow();
			dr.CopyTo(row);
			return row;
		}
		/// <summary>
		/// Keys are parent ids and values are lists of NodeHelper in table order; rows (5, parent
		/// -1), (7, parent 5) and (8, parent 5) give -1 → [5] and 5 → [7, 8].
		/// </summary>
		private Hashtable GetLevelNodes(TzDataTable dtTreeView)
		{
			Hashtable nodesHash = new Hashtable();
			foreach(TzDataRow dr in dtTreeView.Rows)
			{
				TzDataRow nodeRow = GetNodeFrom(dr);
				ArrayList items;
				if(nodesHash.ContainsKey((nodeRow as ITzDBTreeNode).ParentItemFID))
					items = nodesHash[(nodeRow as ITzDBTreeNode).ParentItemFID] as ArrayList;
				else
				{
					items = new ArrayList();
					nodesHash.Add((nodeRow as ITzDBTreeNode).ParentItemFID, items);
				}
				items.Add(new NodeHelper(nodeRow));
			}
			return nodesHash;
		}
		/// <summary>
		/// level is the parent id used as the hashtable key, and the first call passes -1. A node's
		/// summary is added to its parent only after the recursive call, so the child's value
		/// already holds its own children's totals.
		/// </summary>
		private void LoadLevel(TzDBTreeNodes nodes, int level, Hashtable nodesHash, TzDBTreeNode parentNode)
		{
			if(nodesHash.ContainsKey(level))
			{
				ArrayList nodeList = (nodesHash[level] as ArrayList);
				nodeList.Sort();
				foreach(NodeHelper helper in nodeList)
				{
					TzDBTreeNode node;
					node = nodes.NewNode();
					node.ItemID = (helper.DataRow as ITzDBTreeNode).ItemID;
					// The DataRow setter copies the helper row into the node's own row instead of
					// keeping the reference.
					node.DataRow = helper.DataRow;
					nodes.Add(node);
					// Parent fields are set before recursing, so grandchildren inherit the values
					// the child has just received.
					if(parentNode != null)
						SetParentFields(parentNode, node);
					// Id -1 is the top-level key, so recursing on it would attach the top-level
					// rows again under this node.
					if(node.ItemID != -1)
						LoadLevel(node.Nodes, node.ItemID, nodesHash, node);
					if(parentNode != null)
						AddSummary(parentNode, node);
				}
			}
		}
		/// <summary>
		/// The row takes the node's current id, parent and 0-based position before it is added, so
		/// moved or reordered nodes save consistently. Parents are written before their children.
		/// </summary>
		private void SaveNode(TzDBTreeNode node, TzDataTable dtTreeView)
		{
			TzDataRow nodeRow = node.DataRow;
			(nodeRow as ITzDBTreeNode).ItemID = node.ItemID;
			(nodeRow as ITzDBTreeNode).ParentItemFID = node.ParentID;
			(nodeRow as ITzDBTreeNode).ItemOrder = node.Order;
			dtTreeView.Rows.Add(nodeRow);
			SaveNodes(node.Nodes, dtTreeView);
		}
		private void SaveNodes(TzDBTreeNodes nodes, TzDataTable dtTreeView)
		{
			foreach(TzDBTreeNode node in nodes)
				SaveNode(node, dtTreeView);
		}
		private void AddSummary(TzDBTreeNode parentNode, TzDBTreeNode childNode)
		{
			foreach(Enum field in (parentNode.DataRow as ITzDBTreeNode).GetSummaryFields())
				(parentNode.DataRow as ITzDBTreeNode).AddSummary(field, childNode.DataRow[field].Value);
		}
		private void SetParentFields(TzDBTreeNode parentNode, TzDBTreeNode childNode)
		{
			foreach(Enum field in (parentNode.DataRow as ITzDBTreeNode).GetParentFields())
				childNode[field].Value = parentNode[field].Value;
		}
		/// <summary>
		/// Collects ids in pre-order (each node, then its subtree) and leaves out the node the call
		/// started from.
		/// </summary>
		private List<int> GetSubID(TzDBTreeNodes nodes)
		{
			List<int> idList = new List<int>();
			foreach(TzDBTreeNode node in nodes)
			{
				idList.Add(node.ItemID);
				idList.AddRange(GetSubID(node.Nodes));
			}
			return idList;
		}
		public void Load(DataTable dtTreeView)
		{
			this.Load(new TzDataTable(dtTreeView));
		}
		public void Load(TzDataTable dtTreeView)
		{
			// Clearing first keeps a second Load from appending to the previous tree.
			Nodes.Clear();
			LoadLevel(m_nodes, -1, GetLevelNodes(dtTreeView), null);
		}
		public TzDataTable Save()
		{
			TzDataTable dt = new TzDataTable(m_nodeInterface.GetDataRow().TableEnum);
			dt.Rows.Clear();
			SaveNodes(m_nodes, dt);
			return dt;
		}
		/// <summary>
		/// A round trip renumbers ItemOrder to sibling positions (orders 10 and 20 become 0 and 1)
		/// and keeps only rows reachable from parent id -1.
		/// </summary>
		public TzDataTable BuildFixed(TzDataTable dtTreeView)
		{
			this.Load(dtTreeView);
			return this.Save();
		}
		public List<int> GetSubIDList(int parentItemID)
		{
			TzDBTreeNode node = FindNode(parentItemID, Nodes);
			if(node != null)
				return this.GetSubID(node.Nodes);
			// An unknown id gives an empty list instead of null.
			return new List<int>();
		}
		/// <summary>
		/// Depth-first search that returns the first match in pre-order, or null.
		/// </summary>
		public TzDBTreeNode FindNode(int ID, TzDBTreeNodes nodes)
		{
			foreach(TzDBTreeNode node in nodes)
			{
				if(node.ItemID == ID)
					return node;
				TzDBTreeNode foundNode = FindNode(ID, node.Nodes);
				if(foundNode != null)
					return foundNode;
			}
			return null;
		}
	}

	/// <summary>
	/// Tree node that owns its row and its child collection; it finds its parent through the
	/// collection it belongs to, whose Owner is the parent node.
	/// </summary>
	public class TzDBTreeNode
	{
		private TzDBTreeNodes m_nodes;
		private TzDBTreeNodes m_parentNodes;
		private ITzDBTreeNode m_nodeInterface;
		public int ItemID = 0;
		private TzDataRow m_dataRow;
		public TzDBTreeNode(TzDBTreeNodes parentCollection, ITzDBTreeNode nodeInterface)
		{
			m_nodeInterface = nodeInterface;
			m_dataRow = nodeInterface.GetDataRow();
			m_parentNodes = parentCollection;
			m_nodes = new TzDBTreeNodes(this, m_nodeInterface);
		}
		public TzDataCell this[string name]
		{
			get{ return DataRow[name]; }
		}
		public TzDataCell this[Enum enumValue]
		{
			get{ return DataRow[enumValue]; }
		}
		public TzDataRow DataRow
		{
			get{ return m_dataRow; }
			set{ value.CopyTo(m_dataRow); }
		}
		public TzDBTreeNodes Nodes
		{
			get{ return m_nodes; }
		}
		public TzDBTreeNode Owner
		{
			get{ return m_parentNodes.Owner; }
		}
		/// <summary>
		/// -1 for top-level nodes, the same key Load starts from.
		/// </summary>
		public int ParentID
		{
			get
			{
				if(Owner != null)
					return Owner.ItemID;
				else
				return -1;
			}
		}
		/// <summary>
		/// 0-based position in the sibling list; a node created but not yet added returns -1.
		/// </summary>
		public int Order
		{
			get{ return m_parentNodes.IndexOf(this); }
		}
	}

	/// <summary>
	/// NewNode only binds the node to this collection; the caller must still Add it before
	/// Owner-based ParentID and Order are meaningful.
	/// </summary>
	public class TzDBTreeNodes : List <TzDBTreeNode>
	{
		private TzDBTreeNode m_ownerNode;
		private ITzDBTreeNode m_nodeInterface;
		internal TzDBTreeNodes(TzDBTreeNode ownerNode, ITzDBTreeNode nodeInterface)
		{
			m_ownerNode = ownerNode;
			m_nodeInterface = nodeInterface;
		}
		public TzDBTreeNode Owner
		{
			get{ return m_ownerNode; }
		}
		public TzDBTreeNode NewNode()
		{
			return new TzDBTreeNode(this, m_nodeInterface);
		}
	}
}
