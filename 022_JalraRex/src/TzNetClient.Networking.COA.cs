/*
 * Builds an in-memory chart of accounts from three tables (charts, account areas and tree-view
 * rows) and keeps it editable. LoadData must run first: it indexes rows by ID and key, puts each
 * tree row in its chart's root list or its group's child list, then turns stored IDs into object
 * links. Within a child list, items form a chain in which Parent is the preceding item and Next
 * the following one. DeleteItem, InsertItem and MoveItem keep that chain, the lists and both
 * lookup dictionaries in step. GetAccountType infers a missing type from an item's group.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using IxtaVik;

namespace JalraRex;

public partial class TzNetClient : INetClient
{
	#region COABuilder
	public class COABuilder
	{
		private readonly List<COA> coaList = new();
		private readonly List<AccountArea> accAreaList = new();
		private readonly Dictionary<int, COA> dictCOAs = new();
		private readonly Dictionary<int, AccountArea> dictAccAreas = new();
		/// <summary>
		/// Tree rows by ID and by Key. LoadData fills both, and DeleteItem and InsertItem remove
		/// and add entries so they follow the current tree.
		/// </summary>
		private readonly Dictionary<int, COATreeView> dictCOATreeViews = new();
		private readonly Dictionary<string, COATreeView> dictItemsByKey = new();

		public IEnumerable<COATreeView> COATreeView => dictCOATreeViews.Values;

		#region PUBLIC METHODS
		public COATreeView FindItemByKey(string key)
		{
			if (key == null)
				return null;
			if (dictItemsByKey.ContainsKey(key))
				return dictItemsByKey[key];
			else
				return null;
		}

		public void LoadData(TzDataTable dt_COA, TzDataTable dt_AccArea, TzDataTable dt_COATreeView)
		{
			coaList.Clear();
			dictCOAs.Clear();

			foreach (TzDataRow dr in dt_COA.Rows)
			{
				COA item = new COA();
				item.Import(dr);
				coaList.Add(item);
				// Add throws on a repeated chart ID, so IDs in dt_COA must be unique; the same
				// holds for account areas below.
				dictCOAs.Add(item.ID, item);
			}

			accAreaList.Clear();
			dictAccAreas.Clear();

			foreach (TzDataRow dr in dt_AccArea.Rows)
			{
				AccountArea item = new AccountArea();
				item.Import(dr);
				accAreaList.Add(item);
				dictAccAreas.Add(item.ID, item);
			}

			dictCOATreeViews.Clear();
			dictItemsByKey.Clear();

			foreach (TzDataRow dr in dt_COATreeView.Rows)
			{
				COATreeView item = new COATreeView();
				item.Import(dr);

				// Only the first row with a given Key can be found through FindItemByKey; later
				// duplicates are still placed in the tree.
				if (!dictItemsByKey.ContainsKey(item.Key))
					dictItemsByKey.Add(item.Key, item);

				// Throws KeyNotFoundException if the row names a chart that is not in dt_COA.
				COA coa = dictCOAs[item.CoaFID];
				Dictionary<int, List<COATreeView>> dictNodes = coa.DictNodes;
				coa.TreeItems.Add(item);
				dictCOATreeViews.Add(item.ID, item);
				List<COATreeView> list = null;

				// DictNodes caches, per group ID, the list that group's children go into. GroupID
				// 0 means the chart's root list; any other value means the group item's own Nodes.
				// The group row must come earlier in dt_COATreeView, or the lookup below throws.
				if (dictNodes.ContainsKey(item.GroupID))
					list = dictNodes[item.GroupID];
				else
				{
					//add root list
					if (item.GroupID == 0)
						list = coa.Nodes;
					else
						list = dictCOATreeViews[item.GroupID].Nodes;
					dictNodes.Add(item.GroupID, list);
				}
				list.Add(item);
			}

			//This knots relations between tree view items
			foreach (var coa in coaList)
			{
				// This second pass runs after all rows are indexed, so a reference may point to a
				// row loaded later. Parent, group and compare IDs above zero must exist or the
				// lookup throws; a missing chart or area ID just leaves null.
				foreach (COATreeView item in coa.TreeItems)
				{
					if (item.ParentID > 0)
						item.parent = dictCOATreeViews[item.ParentID];
					else
						item.parent = null;

					if (item.GroupID > 0)
						item.group = dictCOATreeViews[item.GroupID];
					else
						item.group = null;

					if (item.CompareFID > 0)
						item.compare = dictCOATreeViews[item.CompareFID];
					else
						item.compare = null;

					if (dictCOAs.ContainsKey(item.CoaFID))
						item.coa = dictCOAs[item.CoaFID];
					else
						item.coa = null;

					if (dictAccAreas.ContainsKey(item.AccAreaFID))
						item.accArea = dictAccAreas[item.AccAreaFID];
					else
						item.accArea = null;
				}
				// Adds the forward links: each item that has a predecessor becomes that
				// predecessor's Next, so the chain can be walked both ways.
				foreach (COATreeView item in coa.TreeItems)
				{
					if (item.Parent != null)
					{
						item.Parent.Next = item;
					}
				}
			}
		}

		/// <summary>
		/// Deleting first keeps InsertItem's dictionary Adds from hitting the item's own existing
		/// key and ID.
		/// </summary>
		public void MoveItem(COATreeView item, string group, string parent)
		{
			DeleteItem(item);
			InsertItem(item, group, parent);
		}

		/// <summary>
		/// Unlinks the item by joining its predecessor to its successor. For example, the chain
		/// A→X→B becomes A→B, with B.ParentID set to A's ID. An item without a group is removed
		/// from the first chart's root list.
		/// </summary>
		public void DeleteItem(COATreeView item)
		{
			if (item.Next != null)
			{
				item.Next.ParentID = item.ParentID;
				item.Next.Parent = item.Parent;
			}
			if (item.Parent != null)
			{
				item.Parent.Next = item.Next;
			}

			if (item.Group != null)
			{
				item.group.Nodes.Remove(item);
			}
			else
			{
				coaList[0].Nodes.Remove(item);
			}

			item.Next = null;
			item.Parent = null;
			item.Group = null;
			item.ParentID = 0;
			dictItemsByKey.Remove(item.Key);
			dictCOATreeViews.Remove(item.ID);
		}

		/// <summary>
		/// Places the item in the group found by key, or in the first chart's root list if there is
		/// none. It goes directly after the parent found by key, or at the front of the list when
		/// no parent in the same group is given. Example: with list [A, B] and parent A, nextItem
		/// is B, so the item goes in at B's index, giving [A, item, B] with A.Next = item and
		/// B.Parent = item. AccAreaFID is copied from the group, then the parent, then the
		/// following item, so the last one that applies wins.
		/// </summary>
		public void InsertItem(COATreeView item, string group, string parent)
		{
			item.Next = null;
			item.Parent = null;
			item.ParentID = 0;

			List<COATreeView> list = coaList[0].Nodes;
			COATreeView groupItem = null;

			if (group == null)
			{
				item.Group = null;
				item.GroupID = 0;
			}
			else
			{
				groupItem = FindItemByKey(group);
			}

			if (groupItem != null)
			{
				list = groupItem.Nodes;
				item.Group = groupItem;
				item.GroupID = groupItem.ID;
				item.AccAreaFID = groupItem.AccAreaFID;
			}

			COATreeView nextItem = list.Count > 0 ? list[0] : null;

			COATreeView parentItem = null;
			if (parent == null)
			{
				item.Parent = null;
				item.ParentID = 0;
			}
			else
			{
				parentItem = FindItemByKey(parent);
			}

			// A parent from another group is ignored, which keeps the chain within one list.
			if (parentItem != null && parentItem.Group == groupItem)
			{
				nextItem = parentItem.Next;
				parentItem.Next = item;
				item.Parent = parentItem;
				item.ParentID = parentItem.ID;
				item.AccAreaFID = parentItem.AccAreaFID;
			}

			if (nextItem != null)
			{
				int index = list.IndexOf(nextItem);
				if (index != -1)
				{
					list.Insert(index, item);
				}
				else
				{
					list.Add(item);
				}
				item.AccAreaFID = nextItem.AccAreaFID;
				item.Next = nextItem;
				nextItem.Parent = item;
				nextItem.ParentID = item.ID;
			}
			else
			{
				list.Add(item);
			}

			// Add throws if the key or ID is already registered.
			dictItemsByKey.Add(item.Key, item);
			dictCOATreeViews.Add(item.ID, item);
		}

		/// <summary>
		/// The item's own AccTypeFID wins unless it is -1. Otherwise the type is inferred from the
		/// group named by key, and -1 means nothing was found.
		/// </summary>
		public int GetAccountType(COATreeView item, string group)
		{
			if (item.AccTypeFID != -1)
				return item.AccTypeFID;

			COATreeView groupItem = FindItemByKey(group);

			if (groupItem == null)
				return -1;

			return GetAccountType(groupItem, new List<int>());
		}

		/// <summary>
		/// Returns the first explicit account type among groupItem's children, recursing into
		/// children of Type 2, then climbs to the enclosing group. checkedItem records visited IDs
		/// so that cycles end: a group already visited returns its own AccTypeFID. A recursive
		/// result, even -1, is written back into that child's AccTypeFID.
		/// </summary>
		public int GetAccountType(COATreeView groupItem, List<int> checkedItem)
		{
			if (checkedItem.Contains(groupItem.ID))
				return groupItem.AccTypeFID;

			checkedItem.Add(groupItem.ID);
			foreach (var item in groupItem.Nodes)
			{
				if (!checkedItem.Contains(item.ID))
				{
					if (item.AccTypeFID != -1)
						return item.AccTypeFID;
					else if (item.Type == 2)
					{
						int accType = GetAccountType(item, checkedItem);
						item.AccTypeFID = accType;
						if (accType == -1)
							continue;
						else
							return accType;
					}
					else
						checkedItem.Add(item.ID);
				}
			}
			if (groupItem.Group != null)
				return GetAccountType(groupItem.Group, checkedItem);
			else
				return -1;
		}
		#endregion
	}
	#endregion

	#region COA
	/// <summary>
	/// A chart row that also owns the tree LoadData builds for it: every item of the chart, the
	/// root items, and the per-group child lists.
	/// </summary>
	public class COA : TzDataRow
	{
		#region PRIVATE MEMBERS
		private readonly List<COATreeView> treeItemList = new();
		private readonly List<COATreeView> nodeList = new();
		private readonly Dictionary<int, List<COATreeView>> dictNodes = new();
		#endregion

		#region CONSTRUCTOR
		public COA() : base(TzTable.Coa) { }

		public override void Reset()
		{
			base.Reset();
			treeItemList.Clear();
			nodeList.Clear();
		}
		#endregion

		public override string ToString()
		{
			return Name;
		}

		#region PROPERTIES
		public string Name
		{
			get { return base[TzCOAFilter.Name].StringTrimValue; }
			set { base[TzCOAFilter.Name].Value = value; }
		}
		public bool IsMaster
		{
			get { return base[TzCOAFilter.IsMaster].BooleanValue; }
			set { base[TzCOAFilter.IsMaster].Value = value; }
		}
		public List<COATreeView> TreeItems => treeItemList;
		public List<COATreeView> Nodes => nodeList;
		public Dictionary<int, List<COATreeView>> DictNodes => dictNodes;
		#endregion
	}
	#endregion

	#region AccountArea
	public partial class AccountArea : TzDataRow
	{
		#region CONSTRUCTOR
		public AccountArea() : base(TzTable.Accountarea) { }
		#endregion

		public override string ToString()
		{
			return Name;
		}

		#region PROPERTIES
		public bool BalanceOrNominal
		{
			get { return base[TzAccountAreaFilter.BalanceOrNominal].BooleanValue; }
			set { base[TzAccountAreaFilter.BalanceOrNominal].Value = value; }
		}
		#endregion
	}
	#endregion
}
