/*
 * Gathers chart items under one numeric group type, and each subclass names the filter field that
 * its group type belongs to. The base class holds the top-level items and answers queries by
 * passing them to each item in list order, so nested items are reached through COAItem's own
 * search methods.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using IxtaVik;

namespace JalraRex;

public partial class TzNetClient
{
	#region COAAssignmentGroup
	public abstract class COAAssignmentGroup
	{
		private int m_groupType;
		private List<COAItem> m_innerCOAItems = new List<COAItem>();

		public COAAssignmentGroup(int type)
		{
			this.m_groupType = type;
			m_innerCOAItems = new List<COAItem>();
		}

		public int GroupType => m_groupType;
		public List<COAItem> InnerCOAItems => m_innerCOAItems;
		public abstract Enum AssignmentGroupFilter { get; }

		/// <summary>
		/// True if any top-level item reports, through ContainsItem, that it contains the item.
		/// </summary>
		public bool ExistsInChild(COAItem item)
		{
			for (int i = 0; i < m_innerCOAItems.Count; i++)
			{
				if (m_innerCOAItems[i].ContainsItem(item))
				{
					return true;
				}
			}

			return false;
		}
		/// <summary>
		/// Removes only the first top-level item with a matching ID; nested items are left alone.
		/// </summary>
		public bool RemoveFromRootLevel(COAItem item)
		{
			for (int i = 0; i < m_innerCOAItems.Count; i++)
			{
				if (m_innerCOAItems[i].ID == item.ID)
				{
					m_innerCOAItems.RemoveAt(i);
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Joins each top-level item's accounts in list order; duplicates across items are kept.
		/// </summary>
		public ArrayList GetAssignmentAccounts()
		{
			ArrayList retval = new ArrayList();
			foreach (var item in m_innerCOAItems)
			{
				retval.AddRange(item.GetAssignmentAccounts());
			}

			return retval;
		}

		/// <summary>
		/// An account ID of -1 returns null at once. Otherwise the first top-level item whose
		/// search finds a match wins.
		/// </summary>
		public COAItem GetCOAItemByAccount(int accountID)
		{
			if (accountID == -1)
			{
				return null;
			}

			foreach (var item in m_innerCOAItems)
			{
				var retval = item.GetCOAItemByAccount(accountID);
				if (retval != null)
				{
					return retval;
				}
			}

			return null;
		}

		public ArrayList GetAssignmentItems()
		{
			ArrayList retval = new ArrayList();
			foreach (var item in m_innerCOAItems)
			{
				retval.AddRange(item.GetAssignmentItems());
			}

			return retval;
		}
	}
	#endregion

	#region LiquidityCOAGroup
	public class LiquidityCOAGroup : COAAssignmentGroup
	{
		public LiquidityCOAGroup(TzLiquidityGroup group)
			: base((int)group)
		{
		}
		public override Enum AssignmentGroupFilter => TzCOATreeViewFrnFilter.LiquidityGroup;
		public TzLiquidityGroup LiquidityGroupType => (TzLiquidityGroup)this.GroupType;
		/// <summary>
		/// The localization ID comes from the attribute on the liquidity group enum value.
		/// </summary>
		public int StringID
		{
			get
			{
				return TzAttributProvider.GetLocalizationAttribute(LiquidityGroupType).LocalizationID;
			}
		}
	}
	#endregion

	#region DepreciationCOAGroup
	public class DepreciationCOAGroup : COAAssignmentGroup
	{
		public DepreciationCOAGroup(int group)
			: base(group)
		{
		}

		public override Enum AssignmentGroupFilter => TzCOATreeViewFrnFilter.DepreciationGroup;
	}
	#endregion

	#region InterestCOAGroup
	public class InterestCOAGroup : COAAssignmentGroup
	{
		public InterestCOAGroup(int group)
			: base(group)
		{
		}

		public override Enum AssignmentGroupFilter => TzCOATreeViewFrnFilter.InterestGroup;
	}
	#endregion

	#region CapitalPartnerCOAGroup
	public class CapitalPartnerCOAGroup : COAAssignmentGroup
	{
		public CapitalPartnerCOAGroup(int group)
			: base(group)
		{
		}

		public override Enum AssignmentGroupFilter => TzCOATreeViewFrnFilter.CapitalPartnerGroupType;
	}
	#endregion

	#region PrivatePartnerCOAGroup
	public class PrivatePartnerCOAGroup : COAAssignmentGroup
	{
		public PrivatePartnerCOAGroup(int group)
			: base(group)
		{
		}

		public override Enum AssignmentGroupFilter => TzCOATreeViewFrnFilter.PrivatePartnerGroupType;
	}
	#endregion
}
