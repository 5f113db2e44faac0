/*
 * Builds and evaluates a chart-of-accounts tree for balance reporting. COAItemManager loads item
 * rows through the shared m_dbm and turns them into COAItem objects with GetCOAItem. It expands
 * them recursively: COAItem.GetInnerItems asks the subclass for child rows and hands them back to
 * FillItems, which caches each item by ID in m_coaItemHash, checks reference items for cycles and
 * collects account IDs. BuildCOA loads current and prior-year account rows into m_accountHash and
 * calls CalculateBlance on each top-level item, which calculates children first and sums their
 * balances upward. COAAccountItem leaves take their figures from m_accountHash and apply sign and
 * mirror rules, while GetAssignmentItems sorts expanded items into assignment groups.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using IxtaVik;

namespace JalraRex {
	public partial class TzNetClient : INetClient {
		#region Subclasses of COAItemManager

		public partial class COAItemManager {
			/// <summary>
			/// Builds m_TopLevelItems from the charts whose IDs are in coaIDs and calculates their
			/// balances. Both account tables need an accountID column. Returns the first error from
			/// any query or expansion, leaving the top-level list partly filled.
			/// </summary>
			public TzCommandError BuildCOA(int[] coaIDs, DataTable dtCurrAccount, DataTable dtPrevAccount) {
				TzCommandError err = TzCommandError.None;
				m_TopLevelItems = new List<COAItem>();

				TzDataTable dtTopLevelCOA = null;

				FillDBManagerForCOAItem();

				// dtTopLevelCOA holds every item of the selected charts, not only roots, and is
				// later passed to each expansion as the table of selected items.
				m_dbm.Criteria.Add(TzCOATreeViewFilter.itemcoaFID, TzSQLOperator.In, coaIDs, true);

				err = m_dbm.dbSelect(out dtTopLevelCOA);
				if (err != TzCommandError.None) {
					return err;
				}

				// CheckAccounts switches m_dbm to the account table, so FillDBManagerForCOAItem
				// must run again before the next item query, as the loop below does.
				err = CheckAccounts(dtCurrAccount);
				if (err != TzCommandError.None) {
					return err;
				}

				err = CheckAccounts(dtPrevAccount);
				if (err != TzCommandError.None) {
					return err;
				}


				// Accounts already in m_accountHash are skipped, so a repeated ID keeps its first
				// entry. The prior-year row is taken as rows[0], so dtPrevAccount must hold a row
				// for each account added here.
				foreach (DataRow row in dtCurrAccount.Rows) {
					if (!m_accountHash.ContainsKey((int)row["accountID"])) {
						string aufzufinden = "accountID = " + row["accountID"].ToString();
						DataRow[] rows = dtPrevAccount.Select(aufzufinden);

						// Der PY Saldo wird auf den Start-Saldo gesetzt, wenn der
						// PY und der CY gleich sind.
						if (TZ_CI.PreviousFiscalYearID == TZ_CI.FiscalYearID) {
							rows[0]["balance"] = rows[0]["startingBalance"];
						}

						m_accountHash.Add((int)row["accountID"], new TzBalanceAccountItem(row, rows[0], BalanceItems));
					}
				}


				// Entry points are roots (parent ID 0) and reference items; because a reference
				// with a nonzero parent also passes, the condition amounts to parent 0 or type
				// Reference.
				foreach (TzDataRow row in dtTopLevelCOA.Rows) {
					if (row[TzCOATreeViewFilter.itemParentID].IntValue == 0 ||
						(row[TzCOATreeViewFilter.itemParentID].IntValue != 0 && row[TzCOATreeViewFilter.itemType].IntValue == (int)TzTreeItemType.Reference)) {


						COAItem item = GetCOAItem(row);

						if (item != null) {
							// Prepared again before each expansion, since every query in this
							// class adds criteria to the one shared m_dbm.
							FillDBManagerForCOAItem();

							err = item.GetInnerItems(m_dbm, null, dtTopLevelCOA);
							if(err != TzCommandError.None) {
								return err;
							}

							m_TopLevelItems.Add(item);
						}
					}
				}

				// Each tree is calculated bottom-up. Items shared through m_coaItemHash are
				// calculated once, because CalculateBlance returns early when already done.
				foreach (COAItem item in this.TopLevelItems) {
					item.CalculateBlance(m_accountHash);
				}



				return TzCommandError.None;
			}

			/// <summary>
			/// Flags accounts marked noAccBalance in the database by filling a noAccBalance column
			/// in dtAccount, then hands the table to OnAT.CheckAccountBalance. In a newly added
			/// column, rows the query does not return stay DBNull. Leaves m_dbm set to the account
			/// table.
			/// </summary>
			TzCommandError CheckAccounts(DataTable dtAccount) {
				TzCommandError err = TzCommandError.None;
				TzDataTable dtAccountCheck = null;

				m_dbm.Table = TzTable.tzAccount;

				m_dbm.SelFlt = m_dbm.SelFlt.Empty | TzAccountFilter.accountID;
				m_dbm.FrnFlt = m_dbm.FrnFlt.Empty | TzAccountFrnFilter.noAccBalance;
				// The IN list is built from dtAccount's own IDs, so every returned row has a match
				// and the Select(...)[0] below finds one.
				m_dbm.Criteria.Add(TzAccountFilter.accountID, TzSQLOperator.In, TZ_CI.TableColumnToArray(dtAccount, TzAccountFilter.accountID), true);
				m_dbm.Criteria.Add(TzAccountFrnFilter.noAccBalance, TzSQLOperator.Equal, true, true);

				err = m_dbm.dbSelect(out dtAccountCheck);
				if (err != TzCommandError.None) {
					return err;
				}

				// The column is added only if absent, so a table checked before keeps its earlier
				// values.
				if (!dtAccount.Columns.Contains("noAccBalance")) dtAccount.Columns.Add("noAccBalance", typeof(bool));

				foreach (TzDataRow dr in dtAccountCheck.Rows) {
					dtAccount.Select("accountID =" + dr.ID.ToString())[0]["noAccBalance"] = dr[TzAccountFrnFilter.noAccBalance].BooleanValue;
				}

				OnAT.CheckAccountBalance(TZ_CI, dtAccount, BalanceItems);

				return TzCommandError.None;
			}

			/// <summary>
			/// Expands the chart item with ID itemID and returns a copy of m_accountIDList. This
			/// method does not clear that list first, so the copy also holds IDs collected by
			/// earlier expansions on this manager. An unknown itemID gives
			/// BalanceSheetAssignment_NotIncludedInChart.
			/// </summary>
			public TzCommandError GetAccountIDList(int itemID, out IList accountIDList) {
				accountIDList = new ArrayList();

				TzCommandError err = TzCommandError.None;
				FillDBManagerForCOAItem();
				TzDataTable dtItems = null;
				m_dbm.Criteria.Add(TzCOATreeViewFilter.itemCOAID, TzSQLOperator.Equal, itemID, true);
				err = m_dbm.dbSelect(out dtItems);
				if (err != TzCommandError.None) {
					return err;
				}

				if (dtItems.Rows.Count == 0) {
					return TzCommandError.BalanceSheetAssignment_NotIncludedInChart;
				}

				COAItem coaItem = GetCOAItem(dtItems.Rows[0]);

				FillDBManagerForCOAItem();
				err = coaItem.GetInnerItems(m_dbm, null, null);
				if (err != TzCommandError.None) {
					return err;
				}

				// Copied, so later expansions that add to m_accountIDList do not change the
				// caller's list.
				accountIDList = new ArrayList(m_accountIDList);

				return TzCommandError.None;
			}

			/// <summary>
			/// Expands the chart items in coaItemList, places each into the assignment groups it
			/// belongs to, and returns the distinct account IDs of all groups in allAccounts. With
			/// no groups it returns after the query, with allAccounts empty.
			/// </summary>
			public TzCommandError GetAssignmentItems(IList coaItemList, List<COAAssignmentGroup> assignmentGroups, out ArrayList allAccounts) {
				allAccounts = new ArrayList();
				TzCommandError err = TzCommandError.None;

				FillDBManagerForCOAItem();
				TzDataTable dt = null;
				m_dbm.Criteria.Add(TzCOATreeViewFilter.itemCOAID, TzSQLOperator.In, coaItemList, true);
				err = m_dbm.dbSelect(out dt);
				if (err != TzCommandError.None) {
					return err;
				}

				if (assignmentGroups.Count == 0) {
					return TzCommandError.None;
				}

				foreach (TzDataRow row in dt) {
					COAItem item = GetCOAItem(row);
					FillDBManagerForCOAItem();
					err = item.GetInnerItems(m_dbm, null, null);
					if (err != TzCommandError.None) {
						return err;
					}


					// Pushes the item's own value in the first group's filter column down its
					// whole subtree (-1 keeps the item's value), so every descendant matches
					// groups the way the item does in IsWithinAssignmentGroup.
					item.SetAssignmentGroup(assignmentGroups[0].AssignmentGroupFilter, -1);

					bool foundInAssignment = false;
					// The scan stops at the first group that removes the item from its root level
					// or already holds it below a root. Only the second case counts as found, so
					// an item taken off a root level is still synchronised and re-added below.
					foreach (COAAssignmentGroup assignmentGroup in assignmentGroups) {
						if (assignmentGroup.RemoveFromRootLevel(item)) {
							break;
						}

						if (foundInAssignment = assignmentGroup.ExistsInChild(item)) {
							break;
						}
					}

					if (!foundInAssignment) {

						// Calls RemoveFromRootLevel for every descendant of the item, in each
						// group.
						foreach (COAAssignmentGroup assignmentGroup in assignmentGroups) {
							item.Synchronize(assignmentGroup);
						}


						foreach (COAAssignmentGroup assignmentGroup in assignmentGroups) {
							if (item.IsWithinAssignmentGroup(assignmentGroup)) {
								// Membership is checked by Code, so a second item with the same
								// code is not added even if its ID differs.
								if (!assignmentGroup.InnerCOAItems.Any(i => i.Code == item.Code)) {
									assignmentGroup.InnerCOAItems.Add(item);
								}
							}
						}
					}
				}

				// Merges the account IDs of all groups; the Contains check keeps each ID once, in
				// order of first appearance.
				foreach (COAAssignmentGroup assignmentGroup in assignmentGroups) {
					foreach (int acc in assignmentGroup.GetAssignmentAccounts()) {
						if (!allAccounts.Contains(acc)) {
							allAccounts.Add(acc);
						}
					}
				}

				return TzCommandError.None;
			}


			/// <summary>
			/// Turns the rows of sourceTable into items, appends them to itemsToFill and expands
			/// each new one recursively. usedItems holds the IDs of reference items on the current
			/// path; meeting one again writes an error log table and returns
			/// BalanceSheet_CycleDetected. Example: reference 7 containing reference 9 containing 7
			/// is expanded with paths [7] and then [7, 9], and the third visit finds 7 in the path.
			/// </summary>
			public TzCommandError FillItems(ref COAItem[] itemsToFill, List<int> usedItems, TzDataTable sourceTable, TzDataTable dtSelectedCOA) {
				TzCommandError err = TzCommandError.None;

				// Top-level callers such as BuildCOA pass null, which starts an empty path.
				if (usedItems == null) {
					usedItems = new List<int>();
				}

				foreach (TzDataRow row in sourceTable) {
					COAItem item = GetCOAItem(row);

					if (item != null) {
						if (item.Type == TzTreeItemType.Reference && usedItems.Contains(item.ID)) {
							TzErrorProtocol ep = new TzErrorProtocol(TzTable.tzReportErrorLog);
							ep.Add(new TzErrorItem(TzCommandError.BalanceSheet_CycleDetected, row));
							TZ_CI.AddOutTable(ep.ToDataTable(), (DataSet)null, true);
							return TzCommandError.BalanceSheet_CycleDetected;
						}

						// One slot per non-null item, filled below with either the new or the
						// cached instance.
						Array.Resize(ref itemsToFill, itemsToFill.Length + 1);
						// Each ID is expanded once per manager. Later occurrences reuse the cached
						// instance, so one COAItem object can sit under several parents and share
						// its calculated balance.
						if (!m_coaItemHash.Contains(item.ID)) {
							// The path is copied per item, so one sibling's reference ID never
							// counts as an ancestor of another.
							List<int> usedInnerItems = new List<int>(usedItems);

							FillDBManagerForCOAItem();
							if (item.Type == TzTreeItemType.Reference) {
								usedInnerItems.Add(item.ID);
							}
							err = item.GetInnerItems(m_dbm, usedInnerItems, dtSelectedCOA);
							if (err != TzCommandError.None) {
								return err;
							}


							// Cached only after expansion succeeds, so a reference still being
							// expanded is not yet in m_coaItemHash and is caught by the usedItems
							// check above.
							m_coaItemHash.Add(item.ID, item);
						}
						else {
							item = m_coaItemHash[item.ID] as COAItem;
						}

						itemsToFill[itemsToFill.Length - 1] = item;

						// AccountID -1 is treated as no account, here and in GetCOAItemByAccount.
						if (item.AccountID != -1) {
							if (!m_accountIDList.Contains(item.AccountID)) {
								m_accountIDList.Add(item.AccountID);
							}
						}
					}
				}

				return TzCommandError.None;
			}

			/// <summary>
			/// Records the account ID of an account-type item; GetInnerItems calls it in place of
			/// FillItems. -1 and duplicates are ignored.
			/// </summary>
			public void AddAccount(COAItem item) {
				if (item.AccountID != -1) {
					if (!m_accountIDList.Contains(item.AccountID)) {
						m_accountIDList.Add(item.AccountID);
					}
				}
			}


		}

		/// <summary>
		/// Node of the chart tree backed by one item row. Subclasses supply the child rows and the
		/// item type, and CalculateBlance fills the balance fields; every guarded getter throws
		/// until that has run.
		/// </summary>
		public abstract class COAItem : IComparable {
			/// <summary>
			/// Children, filled by COAItemManager.FillItems through GetInnerItems; empty until
			/// then, and for account-type items.
			/// </summary>
			COAItem[] m_innerItems;
			COAItemManager m_manager;
			TzDataRow m_itemRow;

			/// <summary>
			/// Set when the first CalculateBlance starts; guards the balance getters and stops
			/// repeat calculation.
			/// </summary>
			bool m_calculated;
			decimal m_balance;
			decimal m_balancePY;
			/// <summary>
			/// Report values carry the liability sign flip and mirror rules of COAAccountItem;
			/// containers only sum them.
			/// </summary>
			decimal m_reportBalance;
			decimal m_reportPYBalance;


			TzAccountTypeEnum m_accountType;

			/// <summary>
			/// Each table maps every name in the manager's BalanceItems to a decimal;
			/// AddBalanceItems relies on all keys being present.
			/// </summary>
			Hashtable m_balanceItems;
			Hashtable m_reportBalanceItems;
			Hashtable m_plainBalanceItems;

			protected abstract TzCommandError OnGetInnerItems(TzDBManager dbm, TzDataTable dtSelectedCOAItems, ref TzDataTable dtCOAItems);

			internal abstract TzTreeItemType Type { get; }

			/// <summary>
			/// m_manager is assigned before GetBalanceItems runs, because that method reads the
			/// manager's BalanceItems names.
			/// </summary>
			public COAItem(COAItemManager manager, TzDataRow itemRow) {
				m_innerItems = new COAItem[0];
				m_manager = manager;

				m_itemRow = itemRow;

				m_calculated = false;

				m_balanceItems = GetBalanceItems();
				m_reportBalanceItems = GetBalanceItems();
				m_plainBalanceItems = GetBalanceItems();

			}

			public int ID {
				get {
					return m_itemRow.PKey.IntValue;
				}
			}

			public int AccountID {
				get {
					return m_itemRow[TzCOATreeViewFilter.itemAccountID].IntValue;
				}
			}

			public int AccountAreaFID {
				get {
					return m_itemRow[TzCOATreeViewFilter.itemAccAreaFID].IntValue;
				}
			}

			public int COAFID {
				get {
					return m_itemRow[TzCOATreeViewFilter.itemcoaFID].IntValue;
				}
			}

			/// <summary>
			/// WithoutMirrors on the manager turns mirror handling off for every item, whatever the
			/// row says.
			/// </summary>
			public bool HasMirror {
				get {
					if (m_manager.WithoutMirrors) {
						return false;
					}

					return m_itemRow[TzCOATreeViewFrnFilter.itemHasMirror].BooleanValue;
				}
			}

			public string Code {
				get {
					return m_itemRow[TzCOATreeViewFilter.itemCode].StringTrimValue;
				}
			}

			public string Name {
				get {
					return m_itemRow[TzCOATreeViewFilter.itemName].StringTrimValue;
				}
			}

			public string Name2 {
				get {
					return m_itemRow[TzCOATreeViewFilter.itemName2].StringTrimValue;
				}
			}

			public bool IsCredit {
				get {
					return m_itemRow[TzCOATreeViewFilter.coaCredit].BooleanValue;
				}
			}

			protected TzDataRow ItemRow {
				get { return m_itemRow; }
			}

			public bool BalanceOrNominal {
				get {
					return m_itemRow[TzCOATreeViewFrnFilter.coaIsBalance].BooleanValue;
				}
			}

			/// <summary>
			/// Like the other calculated getters, throws until CalculateBlance has been called on
			/// this item.
			/// </summary>
			public decimal Balance {
				get {
					if (!m_calculated) {
						throw new Exception("Balance not yet calculated");
					}

					return m_balance;
				}
			}

			public decimal ReportBalance {
				get {
					if (!m_calculated) {
						throw new Exception("Balance not yet calculated");
					}

					return m_reportBalance;
				}
			}

			public decimal ReportBalancePY {
				get {
					if (!m_calculated) {
						throw new Exception("Balance not yet calculated");
					}

					return m_reportPYBalance;
				}
			}

			/// <summary>
			/// Signed by GetSignedAmount, which negates the value for credit items.
			/// </summary>
			public decimal SignedReportBalance {
				get {
					if (!m_calculated) {
						throw new Exception("Balance not yet calculated");
					}

					return GetSignedAmount(m_reportBalance);
				}
			}

			public decimal SignedReportBalancePY {
				get {
					if (!m_calculated) {
						throw new Exception("Balance not yet calculated");
					}

					return GetSignedAmount(m_reportPYBalance);
				}
			}

			public COAItem[] Items {
				get { return m_innerItems; }
			}

			public TzAccountTypeEnum AccountType {
				get {
					if (!m_calculated) {
						throw new Exception("Balance not yet calculated");
					}

					return m_accountType;
				}
			}

			/// <summary>
			/// The type stored on the row, unlike AccountType, which is derived during calculation.
			/// </summary>
			public TzAccountTypeEnum DBAccountType {
				get {
					return (TzAccountTypeEnum)m_itemRow[TzCOATreeViewFrnFilter.accMgmtType].IntValue;
				}
			}

			/// <summary>
			/// LiquidityGroup, InterestGroup and DepreciationGroup all read the same accGroupFID
			/// column.
			/// </summary>
			public TzLiquidityGroup LiquidityGroup {
				get {
					return (TzLiquidityGroup)this.ItemRow[TzCOATreeViewFrnFilter.accGroupFID].IntValue;
				}
			}

			public int InterestGroup {
				get {
					return this.ItemRow[TzCOATreeViewFrnFilter.accGroupFID].IntValue;
				}
			}

			public int DepreciationGroup {
				get {
					return this.ItemRow[TzCOATreeViewFrnFilter.accGroupFID].IntValue;
				}

			}

			public decimal BalancePY {
				get {
					if (!m_calculated) {
						throw new Exception("Balance not yet calculated");
					}

					return m_balancePY;
				}
			}

			public Hashtable BalanceItems {
				get {
					if (!m_calculated) {
						throw new Exception("Balance not yet calculated");
					}

					return m_balanceItems;
				}
			}

			public Hashtable ReportBalanceItems {
				get {
					if (!m_calculated) {
						throw new Exception("Balance not yet calculated");
					}

					return m_reportBalanceItems;
				}
			}

			public Hashtable PlainBalanceItems {
				get {
					if (!m_calculated) {
						throw new Exception("Balance not yet calculated");
					}

					return m_plainBalanceItems;
				}
			}

			public string[] BalanceItemsNames {
				get {
					return m_manager.BalanceItems;
				}
			}

			protected bool Calculated {
				get { return m_calculated; }
			}

			/// <summary>
			/// Negates amount for credit items and keeps it for debit items: credit 50 gives -50,
			/// credit -50 gives 50, debit -50 stays -50.
			/// </summary>
			public virtual decimal GetSignedAmount(decimal amount) {
				if (this.IsCredit && amount > 0.0m || !this.IsCredit && amount < 0.0m) {
					return -Math.Abs(amount);
				}

				return Math.Abs(amount);
			}

			/// <summary>
			/// With a mirror, Asset and UndeterminedPositive amounts of 0 or more become 0, and
			/// Liability and UndeterminedNegative amounts of 0 or less become 0. Reads AccountType,
			/// so it works only after calculation.
			/// </summary>
			protected virtual decimal RecognizeMirrorAmount(decimal amount) {
				if (this.HasMirror) {
					if (amount >= 0.0m && (this.AccountType == TzAccountTypeEnum.Asset || this.AccountType == TzAccountTypeEnum.UndeterminedPositive)) {
						return 0.0m;
					}

					if (amount <= 0.0m && (this.AccountType == TzAccountTypeEnum.Liability || this.AccountType == TzAccountTypeEnum.UndeterminedNegative)) {
						return 0.0m;
					}
				}

				return amount;
			}

			protected void AddBalanceItems(Hashtable htBalanceItems, Hashtable addedBalanceItems, bool addAmount) {
				this.AddBalanceItems(htBalanceItems, addedBalanceItems, addAmount, false);
			}

			/// <summary>
			/// Adds or subtracts each named entry of addedBalanceItems into htBalanceItems,
			/// optionally as absolute values: target 10, added -3, addAmount false and Abs true
			/// give 10 - 3 = 7. Both tables must hold every name as a decimal.
			/// </summary>
			protected void AddBalanceItems(Hashtable htBalanceItems, Hashtable addedBalanceItems, bool addAmount, bool Abs) {
				foreach (string item in m_manager.BalanceItems) {
					htBalanceItems[item] = (decimal)htBalanceItems[item] + (decimal)((addAmount ? 1 : -1) * (Abs ? Math.Abs((decimal)addedBalanceItems[item]) : (decimal)addedBalanceItems[item]));
				}
			}

			protected Hashtable GetBalanceItems() {
				Hashtable htBal = new Hashtable();
				foreach (string balItem in m_manager.BalanceItems) {
					htBal.Add(balItem, decimal.Zero);
				}

				return htBal;
			}

			/// <summary>
			/// value -1 keeps this item's own column value; either way, the value now on this row
			/// is pushed to all descendants. Calling it with -1 on an item whose column holds 2
			/// sets 2 on the whole subtree.
			/// </summary>
			public void SetAssignmentGroup(Enum filter, int value) {
				if (value != -1) {
					ItemRow[filter].Value = value;
				}

				foreach (COAItem item in m_innerItems) {
					item.SetAssignmentGroup(filter, ItemRow[filter].IntValue);
				}
			}

			public bool IsWithinAssignmentGroup(COAAssignmentGroup group) {
				return ItemRow[group.AssignmentGroupFilter].IntValue == group.GroupType;
			}


			/// <summary>
			/// Gets child rows from the subclass and builds child items through FillItems. Account,
			/// mirror and copy items instead register their account ID and get no children.
			/// usedItems is the reference path for cycle detection, and dtCOAItems is passed on as
			/// the selected-item table.
			/// </summary>
			public TzCommandError GetInnerItems(TzDBManager dbm, List<int> usedItems, TzDataTable dtCOAItems) {
				TzDataTable innerItems = null;
				TzCommandError err = TzCommandError.None;

				err = OnGetInnerItems(dbm, dtCOAItems, ref innerItems);
				if (err != TzCommandError.None) {
					return err;
				}

				if (this.Type != TzTreeItemType.Account && this.Type != TzTreeItemType.AccountMirror && this.Type != TzTreeItemType.AccountCopy) {
					err = m_manager.FillItems(ref m_innerItems, usedItems, innerItems, dtCOAItems);

					if (err != TzCommandError.None) {
						return err;
					}
				}
				else {
					m_manager.AddAccount(this);
				}

				return TzCommandError.None;
			}

			/// <summary>
			/// The flag is set before calculating, so a later call, such as on an item reached
			/// through a second parent, returns without recomputing.
			/// </summary>
			public void CalculateBlance(Hashtable accountHash) {
				if (m_calculated) {
					return;
				}

				m_calculated = true;
				OnCalculateBalance(accountHash, m_innerItems, ref m_balance, ref m_balancePY, ref m_reportBalance, ref m_reportPYBalance, ref m_balanceItems, ref m_reportBalanceItems, ref m_plainBalanceItems, ref m_accountType);
			}


			/// <summary>
			/// Default container calculation; the ref parameters are this item's own fields.
			/// Children are calculated first. Balance-type children are held aside, and the rest
			/// are summed as debit (Asset, UndeterminedNegative, Undetermined) or credit (any other
			/// type). Report values and plain items are summed from every child, whatever its side.
			/// </summary>
			public virtual void OnCalculateBalance(Hashtable accountHash, COAItem[] innerItems, ref decimal balance, ref decimal balancePY, ref decimal reportBalance, ref decimal reportBalancePY, ref Hashtable balanceItems, ref Hashtable reportBalanceItems, ref Hashtable plainBalanceItems, ref TzAccountTypeEnum accType) {
				decimal debitAmount = 0;
				decimal debitAmountPY = 0;
				decimal creditAmount = 0;
				decimal creditAmountPY = 0;

				Hashtable htDebitBalanceItems = this.GetBalanceItems();
				Hashtable htCreditBalanceItems = this.GetBalanceItems();


				// Only reportBalanceItems is reset here. reportBalance, reportBalancePY and
				// plainBalanceItems are added to, and rely on the zero start that the single
				// guarded run provides.
				reportBalanceItems = GetBalanceItems();

				bool hasDebit = false;
				bool hasCredit = false;
				COAItem balanceItem = null;
				foreach (COAItem item in innerItems) {
					item.CalculateBlance(accountHash);

					if (item.Type == TzTreeItemType.Balance) {
						// If several Balance-type children exist, only the last one is used below.
						balanceItem = item;
					}
					else {
						if (item.AccountType == TzAccountTypeEnum.Asset || item.AccountType == TzAccountTypeEnum.UndeterminedNegative || item.AccountType == TzAccountTypeEnum.Undetermined) {
							debitAmount += item.Balance;
							debitAmountPY += item.BalancePY;
							AddBalanceItems(htDebitBalanceItems, item.BalanceItems, true);

							hasDebit = true;
						}
						else {
							creditAmount += item.Balance;
							creditAmountPY += item.BalancePY;
							AddBalanceItems(htCreditBalanceItems, item.BalanceItems, true);

							hasCredit = true;
						}

						// An Undetermined child marks both sides, so the container ends as neither
						// Asset nor Liability.
						if (item.AccountType == TzAccountTypeEnum.Undetermined) {
							hasDebit = true;
							hasCredit = true;
						}
					}

					reportBalance += item.m_reportBalance;
					reportBalancePY += item.m_reportPYBalance;
					AddBalanceItems(reportBalanceItems, item.m_reportBalanceItems, true);

					AddBalanceItems(plainBalanceItems, item.PlainBalanceItems, true);
				}

				balance = 0;
				balancePY = 0;
				accType = TzAccountTypeEnum.Undetermined;
				balanceItems = GetBalanceItems();
				// The Balance-type child joins the debit side when any debit child exists,
				// otherwise the credit side.
				if (balanceItem != null) {
					if (hasDebit) {
						debitAmount += balanceItem.Balance;
						debitAmountPY += balanceItem.BalancePY;
						this.AddBalanceItems(htDebitBalanceItems, balanceItem.BalanceItems, true);
					}
					else {
						creditAmount += balanceItem.Balance;
						creditAmountPY += balanceItem.BalancePY;
						this.AddBalanceItems(htCreditBalanceItems, balanceItem.BalanceItems, true);
					}
				}

				// Example: an asset child of 100 and a liability child of 40 give balance 60 and
				// type Undetermined; only when all children are on the debit side is the type
				// Asset.
				if (hasDebit) {
					balance = debitAmount - creditAmount;
					balancePY = debitAmountPY - creditAmountPY;
					AddBalanceItems(balanceItems, htDebitBalanceItems, true);
					AddBalanceItems(balanceItems, htCreditBalanceItems, false);

					if (!hasCredit) {
						accType = TzAccountTypeEnum.Asset;
					}
				}
				else {
					// Reached only without debit children, so the type becomes Liability and the
					// balance is the credit sum: liability children of 40 and 10 give 50. A
					// container with no children also lands here, with balance 0.
					if (!hasDebit) {
						accType = TzAccountTypeEnum.Liability;
					}

					balance = creditAmount;
					balancePY = creditAmountPY;
					AddBalanceItems(balanceItems, htCreditBalanceItems, true);
				}
			}

			/// <summary>
			/// Depth-first search by ID through all descendants; this item itself is not compared.
			/// </summary>
			public bool ContainsItem(COAItem item) {
				foreach (COAItem innerItem in m_innerItems) {
					if (innerItem.ID == item.ID) {
						return true;
					}
					else if (innerItem.ContainsItem(item)) {
						return true;
					}
				}

				return false;
			}

			/// <summary>
			/// Calls RemoveFromRootLevel for every descendant, depth-first, but not for this item.
			/// </summary>
			public void Synchronize(COAAssignmentGroup group) {
				foreach (COAItem item in m_innerItems) {
					group.RemoveFromRootLevel(item);
					item.Synchronize(group);
				}
			}

			/// <summary>
			/// Account and AccountMirror items yield their account ID, and Element items recurse.
			/// Every other type, AccountCopy included, yields nothing, and its subtree is not
			/// searched.
			/// </summary>
			public IList GetAssignmentAccounts() {
				ArrayList list = new ArrayList();
				switch (this.Type) {
					case TzTreeItemType.Account:
					case TzTreeItemType.AccountMirror:
					list.Add(this.AccountID);
					break;
					case TzTreeItemType.Element:
					foreach (COAItem item in m_innerItems) {
						list.AddRange(item.GetAssignmentAccounts());
					}
					break;
				}


				return list;
			}

			/// <summary>
			/// Same walk as GetAssignmentAccounts, returning the items instead of their IDs.
			/// </summary>
			public ArrayList GetAssignmentItems() {
				ArrayList list = new ArrayList();
				switch (this.Type) {
					case TzTreeItemType.Account:
					case TzTreeItemType.AccountMirror:
					list.Add(this);
					break;
					case TzTreeItemType.Element:
					foreach (COAItem item in m_innerItems) {
						list.AddRange(item.GetAssignmentItems());
					}
					break;
				}


				return list;
			}

			/// <summary>
			/// Pre-order search returning the first item with that account ID; -1 never matches.
			/// </summary>
			public COAItem GetCOAItemByAccount(int accountID) {
				if (accountID == -1) {
					return null;
				}


				if (this.AccountID == accountID) {
					return this;
				}


				foreach (COAItem item in m_innerItems) {
					COAItem searchedItem = item.GetCOAItemByAccount(accountID);
					if (searchedItem != null) {
						return searchedItem;
					}
				}

				return null;
			}

			/// <summary>
			/// Orders by Code using string.CompareTo; obj must be a COAItem.
			/// </summary>
			int IComparable.CompareTo(object obj) {
				return this.Code.CompareTo((obj as COAItem).Code);
			}
		}

		/// <summary>
		/// Leaf for one account; its figures come from the account hash built in BuildCOA rather
		/// than from children.
		/// </summary>
		public class COAAccountItem : COAItem {
			Hashtable m_notMirroredBalanceItems;

			/// <summary>
			/// The account's balance items as loaded, before any mirror clipping or sign change.
			/// </summary>
			public Hashtable NotMirroredBalanceItems {
				get {
					if (!this.Calculated) {
						throw new Exception("Balance not yet calculated");
					}

					return m_notMirroredBalanceItems;
				}
			}

			public COAAccountItem(COAItemManager manager, TzDataRow itemRow) : base(manager, itemRow) {
			}

			internal override TzTreeItemType Type {
				get { return TzTreeItemType.Account; }
			}

			/// <summary>
			/// Returns a table holding only the item's own row; as an account type, GetInnerItems
			/// does not expand it.
			/// </summary>
			protected override TzCommandError OnGetInnerItems(TzDBManager dbm, TzDataTable dtSelectedCOAItems, ref TzDataTable dtCOAItems) {
				dtCOAItems = new TzDataTable(ItemRow.TableEnum);
				dtCOAItems.Rows.Add(ItemRow);

				return TzCommandError.None;
			}

			/// <summary>
			/// Looks the account up in accountHash and throws if it is missing. Without a mirror,
			/// the balances are copied, and report values are negated for Liability and
			/// UndeterminedNegative. With a mirror, balance, prior-year balance and each balance
			/// item keep only positive values, and report values pass through GetAmount.
			/// </summary>
			public override void OnCalculateBalance(Hashtable accountHash, COAItem[] innerItems, ref decimal balance, ref decimal balancePY, ref decimal reportBalance, ref decimal reportBalancePY, ref Hashtable balanceItems, ref Hashtable reportBalanceItems, ref Hashtable plainBalanceItems, ref TzAccountTypeEnum accType) {
				TzBalanceAccountItem accItem = accountHash[this.AccountID] as TzBalanceAccountItem;

				if (accItem == null) {
					throw new Exception("There is no account in the hash");
				}

				balance = accItem.balance;
				balancePY = accItem.balancePY;
				balanceItems = GetBalanceItems();
				reportBalanceItems = GetBalanceItems();

				AddBalanceItems(balanceItems, accItem.BalanceItems, true);

				// Mirror example: an account balance of -30 gives balance 0, while 80 stays 80.
				if (this.HasMirror) {
					if (accItem.balance <= 0.0m) {
						balance = 0;
					}
					else {
						balance = accItem.balance;
						balanceItems = GetBalanceItems();
					}

					foreach (string key in this.BalanceItemsNames) {
						if ((decimal)accItem.BalanceItems[key] <= 0.0m) {
							balanceItems[key] = decimal.Zero;
						}
						else {
							balanceItems[key] = (decimal)accItem.BalanceItems[key];
						}
					}

					if (accItem.balancePY <= 0.0m) {
						balancePY = 0;
					}
					else {
						balancePY = accItem.balancePY;
					}
				}

				accType = accItem.accountType;
				if (!this.HasMirror) {
					if (accType == TzAccountTypeEnum.Liability || accType == TzAccountTypeEnum.UndeterminedNegative) {
						// invert amounts for account type liability
						reportBalance = -balance;
						reportBalancePY = -balancePY;

						AddBalanceItems(reportBalanceItems, balanceItems, false);
						AddBalanceItems(plainBalanceItems, balanceItems, false);
					}
					else {
						reportBalance = balance;
						reportBalancePY = balancePY;
						AddBalanceItems(reportBalanceItems, balanceItems, true);
						AddBalanceItems(plainBalanceItems, balanceItems, true);
					}
				}
				else {
					// Report values use the unclipped account figures: a liability with balance 80
					// reports -80, and one with -30 reports 0 through GetAmount.
					if (accType == TzAccountTypeEnum.Liability || accType == TzAccountTypeEnum.UndeterminedNegative) {
						reportBalance = GetAmount(-accItem.balance, accType);
						reportBalancePY = GetAmount(-accItem.balancePY, accType);

						foreach (string key in this.BalanceItemsNames) {
							reportBalanceItems[key] = GetAmount(-(decimal)accItem.BalanceItems[key], accType);
							plainBalanceItems[key] = GetAmount(-(decimal)accItem.BalanceItems[key], accType);
						}
					}
					else {
						reportBalance = GetAmount(accItem.balance, accType);
						reportBalancePY = GetAmount(accItem.balancePY, accType);

						foreach (string key in this.BalanceItemsNames) {
							reportBalanceItems[key] = GetAmount((decimal)accItem.BalanceItems[key], accType);
							plainBalanceItems[key] = GetAmount((decimal)accItem.BalanceItems[key], accType);
						}
					}
				}

				m_notMirroredBalanceItems = this.GetBalanceItems();
				this.AddBalanceItems(m_notMirroredBalanceItems, accItem.BalanceItems, true);
			}

			/// <summary>
			/// Zeroes amounts of 0 or less for Asset and UndeterminedPositive, and of 0 or more for
			/// Liability and UndeterminedNegative; other types pass unchanged.
			/// </summary>
			decimal GetAmount(decimal amount, TzAccountTypeEnum accType) {
				if (amount <= decimal.Zero && (accType == TzAccountTypeEnum.Asset || accType == TzAccountTypeEnum.UndeterminedPositive) || (amount >= decimal.Zero && (accType == TzAccountTypeEnum.Liability || accType == TzAccountTypeEnum.UndeterminedNegative))) {
					return 0.0m;
				}

				return amount;
			}
		}

		/// <summary>
		/// Calculates like COAAccountItem but reports type AccountCopy, which GetAssignmentAccounts
		/// and GetAssignmentItems skip.
		/// </summary>
		public class COAAccountCopyItem : COAAccountItem {
			public COAAccountCopyItem(COAItemManager manager, TzDataRow itemRow) : base(manager, itemRow) {
			}

			internal override TzTreeItemType Type {
				get { return TzTreeItemType.AccountCopy; }
			}
		}

		public partial class COAAccountMirrorItem : COAAccountItem {
			bool m_withoutMirrors;

			/// <summary>
			/// Reads the manager's WithoutMirrors value once, at construction.
			/// </summary>
			public COAAccountMirrorItem(COAItemManager manager, TzDataRow itemRow) : base(manager, itemRow) {
				m_withoutMirrors = manager.WithoutMirrors;
			}

			/// <summary>
			/// AccountMirror items count in GetAssignmentAccounts and GetAssignmentItems like plain
			/// accounts.
			/// </summary>
			internal override TzTreeItemType Type {
				get { return TzTreeItemType.AccountMirror; }
			}
		}
		#endregion //Subclasses of COAItemManager
	}
}
