/*
 * Defines three kinds of chart item that differ in which tree rows they take as children and in
 * how they total them. Each OnGetInnerItems either queries the database through dbm's criteria or,
 * when a preloaded table is given, copies the matching rows from it into a new table. The result
 * item inverts the base totals for reporting. The counter item first reads and keeps its detail
 * rows, then uses each row's status as a plus or minus sign when summing its children in
 * OnCalculateBalance.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using IxtaVik;

namespace JalraRex;

public partial class TzNetClient
{
	#region COAAccountGroupItem
	public class COAAccountGroupItem : COAItem
	{
		public COAAccountGroupItem(COAItemManager manager, TzDataRow itemRow)
			: base(manager, itemRow)
		{
		}

		internal override TzTreeItemType Type
		{
			get { return TzTreeItemType.Account; }
		}

		/// <summary>
		/// Children are rows whose GroupID is this item's ID, excluding base type 3; both paths
		/// apply the same test.
		/// </summary>
		protected override TzCommandError OnGetInnerItems(TzDBManager dbm, TzDataTable dtSelectedCOAItems, ref TzDataTable dtCOAItems)
		{
			TzCommandError retval = TzCommandError.Ok;

			if (dtSelectedCOAItems == null)
			{
				dbm.Criteria.Add(TzCOATreeViewFilter.GroupID, TzSQLOperator.Equal, ID);
				dbm.Criteria.Add(TzCOATreeViewFilter.BaseType, TzSQLOperator.NotEqual, 3);
				if ((retval = dbm.dbSelect(out dtCOAItems)) != TzCommandError.Ok)
					return retval;
			}
			else
			{
				dtCOAItems = new TzDataTable(TzTable.COATreeView);
				foreach (TzDataRow dr in dtSelectedCOAItems.Rows)
				{
					if (dr[TzCOATreeViewFilter.GroupID].IntValue == ID && dr[TzCOATreeViewFilter.BaseType].IntValue != 3)
					{
						TzDataRow drNewRow = dtCOAItems.NewRow();
						dr.CopyTo(drNewRow);
						dtCOAItems.Rows.Add(drNewRow);
					}
				}
			}

			return TzCommandError.Ok;
		}
	}
	#endregion

	#region COAResultItem
	public class COAResultItem : COAItem
	{
		public COAResultItem(COAItemManager manager, TzDataRow itemRow)
			: base(manager, itemRow)
		{
		}

		internal override TzTreeItemType Type
		{
			get { return TzTreeItemType.Result; }
		}

		/// <summary>
		/// Takes the base totals, then flips the sign of both report balances, so 120 becomes -120.
		/// The report items are rebuilt into a fresh table through AddBalanceItems with the false
		/// flag, the same flag the counter item uses for children with a negative sign.
		/// </summary>
		public override void OnCalculateBalance(Hashtable accountHash, COAItem[] innerItems, ref decimal balance, ref decimal balancePY, ref decimal reportBalance, ref decimal reportBalancePY, ref System.Collections.Hashtable balanceItems, ref System.Collections.Hashtable reportBalanceItems, ref System.Collections.Hashtable plainBalanceItems, ref TzAccountTypeEnum accType)
		{
			base.OnCalculateBalance(accountHash, innerItems, ref balance, ref balancePY, ref reportBalance, ref reportBalancePY, ref balanceItems, ref reportBalanceItems, ref plainBalanceItems, ref accType);
			reportBalance = -1 * reportBalance;
			reportBalancePY = -1 * reportBalancePY;
			System.Collections.Hashtable hash = GetBalanceItems();

			AddBalanceItems(hash, reportBalanceItems, false);
			reportBalanceItems = hash;
		}

		/// <summary>
		/// Children are all rows in the same account area and chart with base type Account, Value
		/// or Summary, not rows under this item's group.
		/// </summary>
		protected override TzCommandError OnGetInnerItems(TzDBManager dbm, TzDataTable dtSelectedCOAItems, ref TzDataTable dtCOAItems)
		{
			if (dtSelectedCOAItems == null)
			{
				ArrayList baseTypes = new ArrayList();
				baseTypes.Add((int)TzCOATreeViewBaseType.Account);
				baseTypes.Add((int)TzCOATreeViewBaseType.Value);
				baseTypes.Add((int)TzCOATreeViewBaseType.Summary);
				TzCommandError retval = TzCommandError.Ok;
				dbm.Criteria.Add(TzCOATreeViewFilter.AccAreaFID, TzSQLOperator.Equal, this.AccountAreaFID);
				dbm.Criteria.Add(TzCOATreeViewFilter.COA_FID, TzSQLOperator.Equal, this.COAFID);
				dbm.Criteria.Add(TzCOATreeViewFilter.BaseType, TzSQLOperator.In, baseTypes);
				if ((retval = dbm.dbSelect(out dtCOAItems)) != TzCommandError.Ok)
					return retval;
			}
			else
			{
				dtCOAItems = new TzDataTable(TzTable.COATreeView);
				foreach (TzDataRow dr in dtSelectedCOAItems.Rows)
				{
					if (dr[TzCOATreeViewFilter.AccAreaFID].IntValue == this.AccountAreaFID && dr[TzCOATreeViewFilter.COA_FID].IntValue == this.COAFID)
					{
						if (dr[TzCOATreeViewFilter.BaseType].IntValue == (int)TzCOATreeViewBaseType.Account ||
							dr[TzCOATreeViewFilter.BaseType].IntValue == (int)TzCOATreeViewBaseType.Value ||
							dr[TzCOATreeViewFilter.BaseType].IntValue == (int)TzCOATreeViewBaseType.Summary)
						{
							TzDataRow drNewRow = dtCOAItems.NewRow();
							dr.CopyTo(drNewRow);
							dtCOAItems.Rows.Add(drNewRow);
						}
					}
				}
			}

			return TzCommandError.Ok;
		}
	}
	#endregion

	#region COACounterItem
	public class COACounterItem : COAItem
	{
		/// <summary>
		/// Detail rows for this counter, each naming a child tree row and a status. OnGetInnerItems
		/// sets them and GetState reads them, so OnGetInnerItems must run before
		/// OnCalculateBalance.
		/// </summary>
		private TzDataTable m_detailTable;

		public COACounterItem(COAItemManager manager, TzDataRow itemRow)
			: base(manager, itemRow)
		{
		}

		internal override TzTreeItemType Type
		{
			get { return TzTreeItemType.Group; }
		}

		public override decimal GetSignedAmount(decimal amount)
		{
			return amount;
		}

		protected override TzCommandError OnGetInnerItems(TzDBManager dbm, TzDataTable dtSelectedCOAItems, ref TzDataTable dtCOAItems)
		{
			TzCommandError retval = TzCommandError.Ok;
			m_detailTable = null;

			// A separate manager reads the detail rows, leaving dbm's criteria for the tree-row
			// query.
			TzDBManager counterDetailDBM = new TzDBManager(dbm.DBInfo, false, null);
			counterDetailDBM.Table = TzTable.Counterdetail;
			counterDetailDBM.SelFlt = counterDetailDBM.SelFlt.Empty | TzCounterDetailFilter.CoaTreeViewID | TzCounterDetailFilter.Status;
			counterDetailDBM.Criteria.Add(TzCounterDetailFilter.CounterID, TzSQLOperator.Equal, ID);

			if ((retval = counterDetailDBM.dbSelect(out m_detailTable)) != TzCommandError.Ok)
				return retval;

			if (dtSelectedCOAItems == null)
			{
				// With no detail rows, an equality test on ID -1 is used in place of an empty IN
				// list.
				if (m_detailTable.Rows.Count > 0)
					dbm.Criteria.Add(TzCOATreeViewFilter.ID, TzSQLOperator.In, m_detailTable.GetValuesList(TzCounterDetailFilter.CoaTreeViewID));
				else
					dbm.Criteria.Add(TzCOATreeViewFilter.ID, TzSQLOperator.Equal, -1);

				if ((retval = dbm.dbSelect(out dtCOAItems)) != TzCommandError.Ok)
					return retval;
			}
			else
			{
				// When there are no detail rows, the result stays an empty table.
				dtCOAItems = new TzDataTable(TzTable.COATreeView);
				if (m_detailTable.Rows.Count > 0)
				{
					IList ids = m_detailTable.GetValuesList(TzCounterDetailFilter.CoaTreeViewID);
					foreach (TzDataRow dr in dtSelectedCOAItems.Rows)
					{
						if (ids.Contains(dr[TzCOATreeViewFilter.ID].IntValue))
						{
							TzDataRow drNewRow = dtCOAItems.NewRow();
							dr.CopyTo(drNewRow);
							dtCOAItems.Rows.Add(drNewRow);
						}
					}
				}
			}

			return TzCommandError.Ok;
		}

		/// <summary>
		/// Adds the children into balance and balancePY, which start from the values passed in.
		/// Each child is calculated first, then its report figures are added with the sign from its
		/// detail status.
		/// </summary>
		public override void OnCalculateBalance(Hashtable accountHash, COAItem[] innerItems, ref decimal balance, ref decimal balancePY, ref decimal reportBalance, ref decimal reportBalancePY, ref System.Collections.Hashtable balanceItems, ref System.Collections.Hashtable reportBalanceItems, ref System.Collections.Hashtable plainBalanceItems, ref TzAccountTypeEnum accType)
		{
			balanceItems = GetBalanceItems();
			reportBalanceItems = GetBalanceItems();

			foreach (var innerItem in innerItems)
			{
				innerItem.CalculateBlance(accountHash);
				int sign = 1;

				// A false status subtracts the child. GetState throws if the child has no detail
				// row.
				if (GetState(innerItem.ID) == false)
					sign = -1;

				decimal drBalance = innerItem.ReportBalance;
				decimal drBalancePY = innerItem.ReportBalancePY;

				System.Collections.Hashtable hash = GetBalanceItems();

				AddBalanceItems(hash, innerItem.ReportBalanceItems, true);

				// For children that are not groups, the sign comes from the child's side. A credit
				// child with a positive value, or a debit child with a negative one, counts as
				// negative; anything else counts as positive. Examples: credit 50 gives -50,
				// credit -30 gives 30, debit -20 gives -20, debit 50 gives 50. Group children keep
				// the sign they report.
				if (innerItem.Type != TzTreeItemType.Group)
				{
					if ((innerItem.IsCredit && drBalance > 0) || (!innerItem.IsCredit && drBalance < 0))
						drBalance = -Math.Abs(drBalance);
					else
						drBalance = Math.Abs(drBalance);

					foreach (object key in balanceItems.Keys)
					{
						if ((innerItem.IsCredit && (decimal)hash[key] > 0) || (!innerItem.IsCredit && (decimal)hash[key] < 0))
							hash[key] = -Math.Abs((decimal)hash[key]);
						else
							hash[key] = Math.Abs((decimal)hash[key]);
					}

					if ((innerItem.IsCredit && drBalancePY > 0) || (!innerItem.IsCredit && drBalancePY < 0))
						drBalancePY = -Math.Abs(drBalancePY);
					else
						drBalancePY = Math.Abs(drBalancePY);
				}

				balance = balance + sign * drBalance;
				balancePY = balancePY + sign * drBalancePY;

				// Report totals follow the running sum after every child, with no extra inversion.
				reportBalance = balance;
				reportBalancePY = balancePY;
				AddBalanceItems(balanceItems, hash, sign > 0);
				AddBalanceItems(reportBalanceItems, hash, sign > 0);
				// Plain items are taken from the child as reported, without the side-based sign
				// change above.
				AddBalanceItems(plainBalanceItems, innerItem.PlainBalanceItems, sign > 0);
			}
		}

		/// <summary>
		/// Scans the detail rows in order and returns the status of the first row for the child.
		/// </summary>
		private bool GetState(int itemID)
		{
			foreach (TzDataRow dataRow in m_detailTable.Rows)
			{
				if (dataRow[TzCounterDetailFilter.CoaTreeViewID].IntValue == itemID)
					return dataRow[TzCounterDetailFilter.Status].BooleanValue;
			}
			throw (new Exception("There is no such item in Detail"));
		}
	}
	#endregion
}
