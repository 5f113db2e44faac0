/*
 * Answers client requests for a financial report tree, projects (cost centers), client lists and
 * database storage lists. Each handler reads its parameters from the ds_in tables, gets data
 * through TzDBManager queries or the sqlHelper client and user-client caches, and adds its result
 * tables to ds_out. Every TzCommandError-returning handler stops at the first result other than
 * zero or sqlNoError and returns it. In the report path, bllGetFRTreeViewData resolves the client
 * database, then GetMonthlyAccountBalances builds month-by-month running balances per account,
 * rolls them up through COAItemManager and flattens the tree with AddItem.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Net.Security;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using IxtaVik;
using JalraRex.SqlQueries;
using OPERATOR = IxtaVik.TzSQLOperator;

namespace JalraRex
{
	public partial class TzNetClient : IDisposable, INetClient, IQueryManager, IDBInfo, IObbenixInstanceQueryManager, IDBQueryManager, IDBInfoProvider, IErrorManager
	{
		/// <summary>
		/// Expects one "FrTree" input row with a client GUID and a date range, and adds the
		/// resulting chart-of-accounts balance table to the output.
		/// </summary>
		internal TzCommandError bllGetFRTreeViewData()
		{
			TzCommandError tzCommandError = CheckOnInputValues(this.ds_in, "FrTree", 1, new object[]
			{
				"clientGUID",
				"System.Guid",
				"dateFrom",
				"System.DateTime",
				"dateUntil",
				"System.DateTime"
			});
			TzCommandError result;
			if (tzCommandError != 0)
			{
				result = tzCommandError;
			}
			else
			{
                // Only row 0 is read, so any further input rows are ignored.
                Guid guid = (Guid)ds_in.Tables["FrTree"].Rows[0]["clientGUID"];
				DateTime dateFrom = (DateTime)ds_in.Tables["FrTree"].Rows[0]["dateFrom"];
				DateTime dateUntil = (DateTime)ds_in.Tables["FrTree"].Rows[0]["dateUntil"];
				int client_ID;
                // The client ID comes out of the database lookup, not the input. InitSQL is called
                // with that database before any balance query runs, and an error from it ends the
                // request.
                ObbenixDB obbenixDB = sqlHelper.FindDB(guid, out client_ID);
				tzCommandError = sqlHelper.InitSQL(obbenixDB, null, true, null, new bool?(false), false, true, null, true, false, null, false, null);
				if (tzCommandError != 0)
				{
					result = tzCommandError;
				}
				else
				{
					DataTable dataTable;
					tzCommandError = this.GetMonthlyAccountBalances(client_ID, dateFrom, dateUntil, false, out dataTable);
					if (tzCommandError != 0)
					{
						result = tzCommandError;
					}
					else
					{
						this.AddOutTable(dataTable, null, true);
						result = tzCommandError;
					}
				}
			}
			return result;
		}
        /// <summary>
        /// Returns a "COATreeView" table with one row per non-group chart item: running balances
        /// per month from dateFrom's month to dateUntil's month, plus an opening balance, a closing
        /// balance, an average and a difference. Per-account values are computed in dtAccounts
        /// first, then rolled up by COAItemManager, and the tree-level figures are then recomputed
        /// from the rolled-up month columns.
        /// </summary>
        public TzCommandError GetMonthlyAccountBalances(int clientID, DateTime dateFrom, DateTime dateUntil, bool useDataView, out DataTable dtCOATreeView)
        {
            TzCommandError tzCommandError;
            TzDBManager tzDBManager = new TzDBManager(this, false, null);
            // The month columns are appended later, one per month in the range, once the account
            // loop first reaches that month.
            dtCOATreeView = new DataTable("COATreeView");
            dtCOATreeView.Columns.Add("code", typeof(string));
            dtCOATreeView.Columns.Add("name", typeof(string));
            dtCOATreeView.Columns.Add("name2", typeof(string));
            dtCOATreeView.Columns.Add("balance", typeof(decimal));
            dtCOATreeView.Columns.Add("balanceCF", typeof(decimal));
            dtCOATreeView.Columns.Add("average", typeof(decimal));
            dtCOATreeView.Columns.Add("average2", typeof(decimal));
            dtCOATreeView.Columns.Add("difference", typeof(decimal));
            DataTable dtAccounts = null;
            tzDBManager.Table = TzTable.Account;
            // Reads each account's ID, type and code, with its starting balance, for this client
            // only.
            tzDBManager.SelFlt = tzDBManager.SelFlt.Empty | TzAccountFilter.ID | TzAccountFilter.AccTypeFID | TzAccountFilter.Code;
            tzDBManager.FrnFlt = tzDBManager.FrnFlt.Empty | TzAccountFrnFilter.StartingBalance;
            tzDBManager.Criteria.Add(TzAccountFrnFilter.ClientID, OPERATOR.equal, clientID, true);
            tzCommandError = tzDBManager.dbSelect(out dtAccounts);
            if (tzCommandError != TzCommandError.sqlNoError)
            {
                return tzCommandError;
            }
            DataTable dtMonthlyAmounts = null;
            // The posted amounts per account, year and month in the range come back as rows with
            // accountFID, year, month and amount.
            tzCommandError = Balance.dbGetMonthlyAccountBalances(this, ref dtMonthlyAmounts, this.TableRowsToList(dtAccounts, "accountID"), dateFrom, dateUntil);
            if (tzCommandError != TzCommandError.sqlNoError)
            {
                return tzCommandError;
            }
            // Of this result only the row count is used later, to tell whether any fiscal year of
            // the client starts on or before dateFrom.
            tzDBManager.Table = TzTable.FiscalYear;
            tzDBManager.SelFlt = tzDBManager.SelFlt.Empty | TzFiscalYearFilter.ID | TzFiscalYearFilter.FromDate | TzFiscalYearFilter.ToDate;
            tzDBManager.Criteria.Add(TzFiscalYearFilter.ClientID, OPERATOR.equal, clientID, true);
            tzDBManager.Criteria.Add(TzFiscalYearFilter.FromDate, OPERATOR.lessThanOrEqual, dateFrom, true);
            tzDBManager.Order.Add(TzFiscalYearFilter.FromDate);
            DataTable dtFiscalYears;
            tzCommandError = tzDBManager.dbSelect(out dtFiscalYears);
            if (tzCommandError != TzCommandError.sqlNoError)
            {
                return tzCommandError;
            }
            // The computed figures are written into the account rows, so they travel with
            // dtAccounts into BuildCOA.
            dtAccounts.Columns.Add("balance", typeof(decimal));
            dtAccounts.Columns.Add("balanceCF", typeof(decimal));
            dtAccounts.Columns.Add("average", typeof(decimal));
            dtAccounts.Columns.Add("average2", typeof(decimal));
            dtAccounts.Columns.Add("difference", typeof(decimal));
            DataTable dtBalancesCF = null;
            ArrayList balanceAccountIDs = new ArrayList();
            // Asset and liability accounts carry a balance from earlier periods; only their IDs
            // are passed on to the carry-forward query.
            foreach (object obj in dtAccounts.Rows)
            {
                DataRow dataRow = (DataRow)obj;
                if ((int)dataRow["accTypeFID"] == (int)TzAccountTypeEnum.Asset || (int)dataRow["accTypeFID"] == (int)TzAccountTypeEnum.Liability)
                {
                    balanceAccountIDs.Add((int)dataRow["accountID"]);
                }
            }
            // dateFrom is passed as both range ends, so the result gives each balance account's
            // carried-forward balance at the start of the report.
            tzCommandError = TzReportCalculator.GetAccountsBalance(this, clientID, balanceAccountIDs, dateFrom, dateFrom, true, false, useDataView, ref dtBalancesCF);
            if (tzCommandError != TzCommandError.sqlNoError)
            {
                return tzCommandError;
            }
            List<string> balanceColumns = new List<string>();
            balanceColumns.AddRange(new string[]
            {
                "balance",
                "balanceCF",
                "average",
                "average2",
                "difference"
            });
            List<string> monthColumns = new List<string>();
            // Inclusive count of calendar months; for Nov 2023 to Feb 2024 it is 1*12 + (2-11) + 1
            // = 4.
            int monthCount = (dateUntil.Year - dateFrom.Year) * 12 + (dateUntil.Month - dateFrom.Month) + 1;
            decimal balance;
            decimal balanceCF;
            decimal average;
            decimal difference;
            foreach (object obj2 in dtAccounts.Rows)
            {
                DataRow accountRow = (DataRow)obj2;
                TzDataRow tzDataRow = new TzDataRow(accountRow);
                // The rows are ordered by year and month so the month loop below can walk them
                // with a single forward index.
                DataRow[] monthRows = dtMonthlyAmounts.Select("accountFID = " + tzDataRow.PKey.IntValue.ToString(), "year, month");
                balance = 0.0m;
                balanceCF = 0.0m;
                average = 0.0m;
                decimal startBalance = 0.0m;
                // The opening balance of asset and liability accounts is their carry-forward row,
                // or 0 when there is none. Other account types get a seed from the resolver, which
                // is told whether no earlier fiscal year exists.
                if ((int)accountRow["accTypeFID"] == (int)TzAccountTypeEnum.Liability || (int)accountRow["accTypeFID"] == (int)TzAccountTypeEnum.Asset)
                {
                    DataRow[] balanceCFRows = dtBalancesCF.Select("accountID = " + tzDataRow.PKey.IntValue.ToString());
                    if (balanceCFRows.Length != 0)
                    {
                        balance = (decimal)balanceCFRows[0]["balanceCF"];
                    }
                }
                else
                {
                    balance = TzStartingBalanceResolver.ResolveNominalSeed(
                        (TzAccountTypeEnum)(int)accountRow["accTypeFID"],
                        (decimal)accountRow["startingBalance"],
                        dtFiscalYears.Rows.Count == 0);
                }
                // Liability and income balances are negated here and their amounts are subtracted
                // below, so these accounts show with the opposite sign to assets and expenses.
                if ((int)accountRow["accTypeFID"] == (int)TzAccountTypeEnum.Liability || (int)accountRow["accTypeFID"] == (int)TzAccountTypeEnum.Income)
                {
                    balance = -balance;
                }
                // balanceCF and startBalance both keep the signed opening value. balance then
                // becomes the running total.
                balanceCF = balance;
                startBalance = balance;
                // Both bounds are set to the first day of the month, so the loop runs exactly
                // monthCount times whatever the day parts of the dates are.
                DateTime month = new DateTime(dateFrom.Year, dateFrom.Month, 1);
                DateTime lastMonth = new DateTime(dateUntil.Year, dateUntil.Month, 1);
                int monthIndex = 0;
                average = 0.0m;
                DataRow monthRow = null;
                while (month <= lastMonth)
                {
                    // Column names are "year.month" without zero padding, e.g. "2024.2". The
                    // columns are added to both tables once, on the first account that reaches
                    // that month.
                    string monthColumn = string.Format("{0}.{1}", month.Year, month.Month);
                    if (!monthColumns.Contains(monthColumn))
                    {
                        monthColumns.Add(monthColumn);
                        dtAccounts.Columns.Add(monthColumn, typeof(decimal));
                        dtCOATreeView.Columns.Add(monthColumn, typeof(decimal));
                    }
                    monthRow = null;
                    // Merge step: the next unconsumed amount row is used only if it is for the
                    // current month. A month with no postings leaves the index where it is and
                    // carries the balance forward unchanged.
                    if (monthIndex < monthRows.Length)
                    {
                        monthRow = monthRows[monthIndex];
                        if ((int)monthRow["year"] == month.Year && (int)monthRow["month"] == month.Month)
                        {
                            monthIndex++;
                        }
                        else
                        {
                            monthRow = null;
                        }
                    }
                    if (monthRow != null)
                    {
                        if ((int)accountRow["accTypeFID"] == (int)TzAccountTypeEnum.Liability || (int)accountRow["accTypeFID"] == (int)TzAccountTypeEnum.Income)
                        {
                            balance -= (decimal)monthRow["amount"];
                        }
                        else
                        {
                            balance += (decimal)monthRow["amount"];
                        }
                    }
                    month = month.AddMonths(1);
                    // Each month's closing balance is added to the average after that month's
                    // posting is applied, and is stored as the month's column value.
                    average += balance;
                    accountRow[monthColumn] = balance;
                }
                // The opening balance counts as one extra point. With an opening of 100 and month
                // ends 110, 120, 130, the average is (360 + 100) / 4 = 115.
                average = (average + balanceCF) / (decimal)(monthCount + 1);
                difference = balance - startBalance;
                accountRow["balance"] = balance;
                accountRow["balanceCF"] = balanceCF;
                accountRow["average"] = average;
                // average2 is half of the change from the opening to the final month's closing
                // balance.
                accountRow["average2"] = difference / 2m;
                accountRow["difference"] = difference;
            }
            TzDataTable dtCOA = null;
            tzDBManager.Table = TzTable.COA;
            tzDBManager.SelFlt = tzDBManager.SelFlt.All;
            tzDBManager.Criteria.Add(TzCOAFilter.ClientID, OPERATOR.equal, clientID, true);
            // Selects the client's main chart of accounts. At least one row is needed, since the
            // tree is built from the ID in the first row only.
            tzDBManager.Criteria.Add(TzCOAFilter.MainYN, OPERATOR.equal, true, true);
            tzCommandError = tzDBManager.dbSelect(out dtCOA);
            if (tzCommandError != TzCommandError.sqlNoError)
            {
                return tzCommandError;
            }
            // The month names follow the five figure columns, and the same name list drives both
            // the rollup and the copy into the view.
            balanceColumns.AddRange(monthColumns);
            string[] columnNames = balanceColumns.ToArray();
            TzNetClient.COAItemManager coaitemManager = new TzNetClient.COAItemManager(this, columnNames);
            tzCommandError = coaitemManager.BuildCOA(new int[]
            {
                dtCOA.Rows[0][TzCOAFilter.ID].IntValue
            }, dtAccounts, dtAccounts.Copy());
            if (tzCommandError != TzCommandError.sqlNoError)
            {
                return tzCommandError;
            }
            Hashtable ht = new Hashtable();
            // Each top-level item is flattened depth-first into dtCOATreeView.
            foreach (TzNetClient.COAItem item in coaitemManager.TopLevelItems)
            {
                this.AddItem(item, ht, dtCOATreeView, columnNames);
            }
            // Row-level figures from the accounts are replaced by ones derived from the rolled-up
            // columns. difference becomes closing minus opening, and average uses the same
            // month-plus-opening formula as for accounts, applied to the summed month columns.
            foreach (object obj3 in dtCOATreeView.Rows)
            {
                DataRow viewRow = (DataRow)obj3;
                viewRow["difference"] = (decimal)viewRow["balance"] - (decimal)viewRow["balanceCF"];
                viewRow["average2"] = (decimal)viewRow["difference"] / 2m;
                decimal monthSum = 0.0m;
                foreach (string columnName in monthColumns)
                {
                    monthSum += (decimal)viewRow[columnName];
                }
                viewRow["average"] = (monthSum + (decimal)viewRow["balanceCF"]) / (decimal)(monthCount + 1);
            }
            return TzCommandError.sqlNoError;
        }
        /// <summary>
        /// Writes one row for the item, then recurses into its children, so each parent row comes
        /// before its descendants. Values come from the item's balance dictionaries, keyed by the
        /// given column names.
        /// </summary>
        private void AddItem(TzNetClient.COAItem item, Hashtable ht, DataTable dt, string[] columnNames)
		{
			DataRow dataRow = null;
			// A group item produces no row, and because the recursion sits inside this branch,
			// nothing beneath a group is written either.
			if (item.Type != TzTreeItemType.group)
			{
				dataRow = dt.NewRow();
				dt.Rows.Add(dataRow);
				dataRow["code"] = item.Code;
				dataRow["name"] = item.Name;
				dataRow["name2"] = item.Name2;
				foreach (string columnName in columnNames)
				{
					// Account items give their NotMirroredBalanceItems values; every other
					// non-group item gives BalanceItems.
					dataRow[columnName] = ((item.Type == TzTreeItemType.account) ? ((TzNetClient.COAAccountItem)item).NotMirroredBalanceItems[columnName] : item.BalanceItems[columnName]);
				}
				foreach (TzNetClient.COAItem item2 in item.Items)
				{
					this.AddItem(item2, ht, dt, columnNames);
				}
			}
		}
		/// <summary>
		/// Adds the cost center table returned by GetCostCenterTable to the output, or returns its
		/// error.
		/// </summary>
		internal TzCommandError bllGetProjectList()
		{
			TzCommandError tzCommandError;
			new TzDBManager(this, false, null);
			DataTable dataTable = null;
			tzCommandError = this.GetCostCenterTable(false, new bool?(true), true, ref dataTable);
			TzCommandError result;
			if (tzCommandError != TzCommandError.sqlNoError)
			{
				result = tzCommandError;
			}
			else
			{
				this.ds_out.Tables.Add(dataTable);
				result = TzCommandError.sqlNoError;
			}
			return result;
		}
		/// <summary>
		/// Saves one "CostCenter" input row: it inserts the row when its key is -1 and updates it
		/// otherwise, after checks for flags, code uniqueness and posting dates. On success it
		/// outputs the table returned by the insert or update.
		/// </summary>
		internal TzCommandError bllSaveProject()
		{
			TzCommandError tzCommandError = this.CheckOnInputValues(this.ds_in, "CostCenter", 1, new object[]
			{
				"costCenterID",
				"System.Int32",
				"code",
				"System.String",
				16,
				1,
				"name",
				"System.String",
				64,
				"comment",
				"System.String",
				128,
				"startDate",
				"System.DateTime",
				"endDate",
				"System.DateTime"
			});
			TzCommandError result;
			if (tzCommandError != TzCommandError.sqlNoError)
			{
				result = tzCommandError;
			}
			else
			{
				DataTable dataTable = this.ds_in.Tables["CostCenter"];
				TzDBManager tzDBManager = new TzDBManager(this, false, null);
				int num = 0;
				TzDataRow tzDataRow = new TzDataRow(TzTable.CostCenter);
				tzDataRow.Import(dataTable.Rows[0], false);
				// ReadOnlyYN is always forced to true, whatever the input holds.
				tzDataRow[TzCostCenterFilter.ReadOnlyYN].Value = true;
				// Rows with WorkHoursYN set are rejected before any query runs.
				if (tzDataRow[TzCostCenterFilter.WorkHoursYN].BooleanValue)
				{
					result = TzCommandError.costCenterTypeOfAccountNotSet;
				}
				else
				{
					tzDBManager.Table = TzTable.CostCenter;
					tzDBManager.SelFlt = tzDBManager.SelFlt.All;
					tzDBManager.Criteria.Add(TzCostCenterFilter.ClientID, OPERATOR.equal, this.ClientID, true);
					// Counts this client's cost centers that have the same trimmed code and a
					// different ID. For a new row the ID is -1, so all existing rows with that
					// code count.
					tzDBManager.Criteria.Add(TzCostCenterFilter.Code, OPERATOR.equal, tzDataRow[TzCostCenterFilter.Code].StringTrimValue, true);
					tzDBManager.Criteria.Add(TzCostCenterFilter.ID, OPERATOR.notEqual, tzDataRow[TzCostCenterFilter.ID].IntValue, true);
					tzCommandError = tzDBManager.dbCount(out num);
					if (tzCommandError != TzCommandError.sqlNoError)
					{
						result = tzCommandError;
					}
					else if (num > 0)
					{
						result = TzCommandError.costCenterIDNotUnique;
					}
					else
					{
						// Only an existing cost center can have postings, so the date check is
						// skipped for new rows.
						if (tzDataRow.PKey.IntValue != -1)
						{
							tzDBManager.Table = TzTable.Posting;
							tzDBManager.SelFlt = tzDBManager.SelFlt.All;
							tzDBManager.Criteria.Add(TzPostingFilter.CostCenterFID, OPERATOR.equal, tzDataRow.PKey.IntValue, true);
							tzDBManager.Criteria.BeginGroup();
							// The group makes the condition "cost center matches AND (date before
							// MinDate OR date after MaxDate) AND NotDeletedYN is false". Any such
							// posting blocks the save.
							tzDBManager.Criteria.Add(TzPostingFrnFilter.DocumentDate, OPERATOR.lessThan, tzDataRow[TzCostCenterFilter.MinDate].DateValue, true);
							tzDBManager.Criteria.GroupOperator(TzSQLGroupOperator.or);
							tzDBManager.Criteria.Add(TzPostingFrnFilter.DocumentDate, OPERATOR.greaterThan, tzDataRow[TzCostCenterFilter.MaxDate].DateValue, true);
							tzDBManager.Criteria.EndGroup();
							tzDBManager.Criteria.Add(TzPostingFrnFilter.NotDeletedYN, OPERATOR.equal, false, true);
							tzCommandError = tzDBManager.dbCount(out num);
							if (tzCommandError != TzCommandError.sqlNoError)
							{
								return tzCommandError;
							}
							if (num > 0)
							{
								return TzCommandError.costCenterDatesDontMatch;
							}
						}
						// The client is always taken from the session, not from the input row.
						tzDataRow[TzCostCenterFilter.ClientID].Value = this.ClientID;
						tzDBManager.Table = TzTable.CostCenter;
						tzDBManager.DataRow = tzDataRow;
						tzDBManager.SelFlt = tzDBManager.SelFlt.All;
						tzDBManager.FrnFlt = (tzDBManager.FrnFlt.Empty | TzCostCenterFrnFilter.DataString);
						if (tzDataRow.PKey.IntValue != -1)
						{
							// The access checks come after the validation queries, so a user
							// without rights still gets validation errors such as
							// costCenterIDNotUnique first.
							if (!this.Access(TzAccessMethod.saving))
							{
								return TzCommandError.accessDenied;
							}
							// XOR clears the ID and ClientID flags from the full update filter, so
							// the key and the owning client are never overwritten.
							tzDBManager.UpdFlt = tzDBManager.UpdFlt.All ^ TzCostCenterFilter.ID ^ TzCostCenterFilter.ClientID;
							tzDBManager.Criteria.Add(TzCostCenterFilter.ID, OPERATOR.equal, tzDataRow.PKey.IntValue, true);
							tzCommandError = tzDBManager.dbUpdate(out dataTable);
							if (tzCommandError != TzCommandError.sqlNoError)
							{
								return tzCommandError;
							}
						}
						else
						{
							if (!this.Access(TzAccessMethod.inserting))
							{
								return TzCommandError.accessDenied;
							}
							tzCommandError = tzDBManager.dbInsert(out dataTable);
							if (tzCommandError != TzCommandError.sqlNoError)
							{
								return tzCommandError;
							}
						}
						if (tzCommandError != TzCommandError.sqlNoError)
						{
							result = tzCommandError;
						}
						else
						{
							// Runs after the write succeeds. An error here is returned even though
							// the row is already stored.
							tzCommandError = this.CheckIsInactiveCostCenter(tzDataRow.ID);
							if (tzCommandError != TzCommandError.sqlNoError)
							{
								result = tzCommandError;
							}
							else
							{
								// dataTable now holds the table returned by dbUpdate or dbInsert,
								// not the input table.
								this.ds_out.Tables.Add(dataTable);
								result = TzCommandError.sqlNoError;
							}
						}
					}
				}
			}
			return result;
		}
		/// <summary>
		/// Removes the cost centers named in the "CostCenter" input rows through TzRemover, then
		/// echoes those rows back in the output.
		/// </summary>
		internal TzCommandError bllDeleteProject()
		{
			TzCommandError tzCommandError = this.CheckOnInputValues(this.ds_in, "CostCenter", -1, new object[]
			{
				"costCenterID",
				"System.Int32"
			});
			TzCommandError result;
			if (tzCommandError != TzCommandError.sqlNoError)
			{
				result = tzCommandError;
			}
			else
			{
				DataTable dataTable = this.ds_in.Tables["CostCenter"];
				TzRemover tzRemover = new TzRemover(dataTable);
				tzCommandError = tzRemover.Remove(this, this.ds_out);
				if (tzCommandError != TzCommandError.sqlNoError)
				{
					result = tzCommandError;
				}
				else
				{
					// A copy is added because the input table already belongs to ds_in, and a
					// DataTable cannot be in two DataSets at once.
					this.ds_out.Tables.Add(dataTable.Copy());
					result = TzCommandError.sqlNoError;
				}
			}
			return result;
		}
		/// <summary>
		/// A system login gets every cached client, with license usage counts per client. Any other
		/// login gets only its own clients, through GetUserClients. The result is this.err, not a
		/// value set here.
		/// </summary>
		internal TzCommandError bllGetClientList()
		{
			TzDataTable tzDataTable = null;
			if (this.IsSysLogin)
			{
				tzDataTable = TzDataTable.FromList(sqlHelper.ClientCache.Clients, "Client");
				// Exports only the listed client fields plus license permit fields. The five usage
				// counts are then set per row.
				DataTable dataTable = tzDataTable.Export(TzFilter.EmptyFilter | TzClientFilter.LastChangedAT | TzClientFilter.ClientName | TzClientFilter.LastChangedOnDevice | TzClientFilter.LastChangedBy | TzClientFrnFilter.DataString | TzClientFilter.ClientGUID | TzClientFrnFilter.LicPermitStartDateAT | TzClientFrnFilter.LicPermitEndDateAT | TzClientFrnFilter.LicPermitIntervalAT | TzClientFrnFilter.LicRecheckInDaysAT | TzClientFrnFilter.LicRecheckIntervalAT);
				foreach (object obj in dataTable.Rows)
				{
					DataRow dataRow = (DataRow)obj;
					// A row without a GUID falls back to Guid.Empty and so matches only links
					// whose client GUID is also empty.
					Guid clientGuid = dataRow.GetSafeValue(TzClientFilter.ClientGUID, Guid.Empty);
					IEnumerable<TzDataRow> userClients = from uc in sqlHelper.UserClientCache.UserClients
					where uc[TzUserClientFrnFilter.ClientGuid].GuidValue == clientGuid
					select uc;
					dataRow.SetField<int>("useDmsCount", this.GetLicenseItems(userClients, TzUserClientFilter.DmsLicAT));
					dataRow.SetField<int>("useObbenixScanCount", this.GetLicenseItems(userClients, TzUserClientFilter.ScanLicAT));
					dataRow.SetField<int>("useObbenixArchiveCount", this.GetLicenseItems(userClients, TzUserClientFilter.ArchiveLicAT));
					dataRow.SetField<int>("useDocuwareCount", this.GetLicenseItems(userClients, TzUserClientFilter.DocuwareAT));
					dataRow.SetField<int>("useEInvoiceCount", this.GetLicenseItems(userClients, TzUserClientFilter.EInvoiceLicAT));
				}
				this.AddOutTable(dataTable, null, true);
			}
			else
			{
				tzDataTable = this.GetUserClients();
				this.AddOutTable(tzDataTable);
			}
			return this.err;
		}
		/// <summary>
		/// Counts distinct trimmed device IDs among the links that have the given flag set. Flagged
		/// links with devices "A", "A " and "B" give 2. Distinct compares case-sensitively, so "a"
		/// and "A" count separately.
		/// </summary>
		private int GetLicenseItems(IEnumerable<TzDataRow> userClients, TzUserClientFilter field)
		{
			return userClients.Where((uc) => uc[field].BooleanValue).Select((uc) => uc[TzUserClientFrnFilter.DeviceID].StringTrimValue).Distinct().Count();
		}
		/// <summary>
		/// Builds the login's client list from the caches: one row per client linked to the login,
		/// with the link's license flags copied in and one client marked as the login default.
		/// </summary>
		internal TzDataTable GetUserClients()
		{
			IEnumerable<TzDataRow> source = from i in sqlHelper.UserClientCache.UserClients
			where i[TzUserClientFrnFilter.Login].StringTrimValue.EqualNoCase(this.Login, false)
			select i;
			HashSet<Guid> seenClientGuids = new HashSet<Guid>();
			List<TzDataRow> clients = new List<TzDataRow>();
			TzDataRow defaultClientRow = null;
			DateTime lastChanged = DateTime.MinValue;
			using (IEnumerator<TzDataRow> enumerator = source.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					TzDataRow userClient = enumerator.Current;
					Guid clientGuid = userClient[TzUserClientFrnFilter.ClientGuid].GuidValue;
					// Only the first link per client GUID is used; later links to the same client
					// are ignored.
					if (seenClientGuids.Add(clientGuid))
					{
						// The flags below are set on the row returned by Clone, not on the cached
						// row itself.
						TzDataRow clientRow = (TzDataRow)sqlHelper.ClientCache[clientGuid].Clone();
						// The default is the client whose first link has the latest LastChangedAT.
						// The null test makes the first client the default even if its date is
						// MinValue, and with strict "<" an equal date keeps the earlier one.
						if (defaultClientRow == null || lastChanged < userClient[TzUserClientFilter.LastChangedAT].DateTimeValue)
						{
							lastChanged = userClient[TzUserClientFilter.LastChangedAT].DateTimeValue;
							defaultClientRow = clientRow;
						}
						clientRow[TzClientFrnFilter.LoginAsDefaultYN].Value = false;
						clientRow[TzClientFrnFilter.ObbenixScanYN].Value = ((userClient == null) ? false : userClient[TzUserClientFilter.ScanLicAT].Value);
						clientRow[TzClientFrnFilter.EInvoiceLicYN].Value = ((userClient == null) ? false : userClient[TzUserClientFilter.EInvoiceLicAT].Value);
						clientRow[TzClientFrnFilter.ObbenixArchiveYN].Value = ((userClient == null) ? false : userClient[TzUserClientFilter.ArchiveLicAT].Value);
						clientRow[TzClientFrnFilter.DmsLicYN].Value = ((userClient == null) ? false : userClient[TzUserClientFilter.DmsLicAT].Value);
						clientRow[TzClientFrnFilter.DocuwareYN].Value = ((userClient == null) ? false : userClient[TzUserClientFilter.DocuwareAT].Value);
						// A client counts as ready to work if it has a license permit or the link
						// grants scanning or e-invoicing.
						clientRow[TzClientFrnFilter.DispensToWorkYN].Value = (clientRow[TzClientFilter.LicPermitYN].IntValue != 0 || clientRow[TzClientFrnFilter.ObbenixScanYN].BooleanValue || clientRow[TzClientFrnFilter.EInvoiceLicYN].BooleanValue);
						clients.Add(clientRow);
					}
				}
			}
			// LoginAsDefaultYN is cleared on every row in the loop and set on the winner only once
			// all links have been seen.
			if (defaultClientRow != null)
			{
				defaultClientRow[TzClientFrnFilter.LoginAsDefaultYN].Value = true;
			}
			// Sorted by trimmed client name with string.CompareTo, which is culture-sensitive.
			clients.Sort((x, y) => x[TzClientFilter.ClientName].StringTrimValue.CompareTo(y[TzClientFilter.ClientName].StringTrimValue));
			return TzDataTable.FromList(clients, "Client");
		}
		/// <summary>
		/// Adds the user table for the session's ClientID to the output, or returns the error from
		/// the lookup.
		/// </summary>
		internal TzCommandError GetClientUsers()
		{
			DataTable dataTable;
			TzCommandError clientUsers = this.GetClientUsers(this, this.ClientID, out dataTable);
			TzCommandError result;
			if (clientUsers != TzCommandError.sqlNoError)
			{
				result = clientUsers;
			}
			else
			{
				this.AddOutTable(dataTable, null, true);
				result = TzCommandError.sqlNoError;
			}
			return result;
		}
		/// <summary>
		/// Gathers for a login its linked clients sorted by name, a list of database storages and
		/// the sorted names of the SQL instances involved. Admins see every configured database;
		/// others see only the databases their clients' DataString values name.
		/// </summary>
		internal void GetDBStoragesAndClients(string login, out List<TzDataRow> clients, out List<ObbenixDB> dbStorages, out List<string> instances)
		{
			clients = new List<TzDataRow>();
			dbStorages = new List<ObbenixDB>();
			instances = new List<string>();
			HashSet<string> hashSet = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
			HashSet<string> seenDatabaseKeys = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
			bool isAdmin = sqlHelper.UserService.GetUser(login, false, true).IsAdmin;
			HashSet<Guid> userClientGuids = new HashSet<Guid>();
			foreach (TzDataRow tzDataRow in sqlHelper.UserClientCache.UserClients.FindAll((TzDataRow x) => x[TzUserClientFrnFilter.Login].StringTrimValue.EqualNoCase(login, false)))
			{
				userClientGuids.Add(tzDataRow[TzUserClientFrnFilter.ClientGuid].GuidValue);
			}
			foreach (TzDataRow clientRow in sqlHelper.ClientCache.Clients.OrderBy((TzDataRow c) => c[TzClientFrnFilter.DataString].StringTrimValue))
			{
				if (userClientGuids.Contains(clientRow[TzClientFilter.ClientGUID].GuidValue))
				{
					clients.Add(clientRow);
				}
			}
			// OrderBy is stable, so clients with equal names keep the DataString order from the
			// loop above.
			clients = clients.OrderBy((TzDataRow c) => c[TzClientFilter.ClientName].StringTrimValue).ToList();
			List<string> list;
			// For non-admins, the DataString values are used as database IDs, compared with
			// ObbenixDB.ID below.
			if (isAdmin)
			{
				list = InstanceSettings.GetDatabases(true, false, false).Select((ObbenixDB db) => db.ID).ToList();
			}
			else
			{
				list = (from s in (from c in clients select c[TzClientFrnFilter.DataString].StringTrimValue).OrderBy((string s) => s)
				select s).ToList();
			}
			foreach (string idA in list)
			{
				// Keys are de-duplicated without regard to case, but the database lookup below
				// compares IDs with ordinal ==, so only an exact-case ID matches.
				if (!seenDatabaseKeys.Contains(idA))
				{
					seenDatabaseKeys.Add(idA);
					ObbenixDB obbenixDB = InstanceSettings.DBSettings.Databases.Where((ObbenixDB x) => x.ID == idA).FirstOrDefault<ObbenixDB>();
					// The first database found on an instance is preceded by an instance-only
					// entry with an empty Database name. Later databases on that instance are
					// added without one.
					if (obbenixDB != null && !hashSet.Contains(obbenixDB.Instance))
					{
						hashSet.Add(obbenixDB.Instance);
						ObbenixDB item = new ObbenixDB(obbenixDB, false, false)
						{
							Database = string.Empty
						};
						dbStorages.Add(item);
					}
					if (obbenixDB != null)
					{
						dbStorages.Add(obbenixDB);
					}
				}
			}
			// An admin with no matching database gets one instance-only entry per configured
			// server instead, and those server names join the instance list.
			if (dbStorages.Count == 0 && isAdmin)
			{
				foreach (ObbenixSQLServer obbenixSQLServer in InstanceSettings.DBSettings.Servers)
				{
					ObbenixDB item2 = new ObbenixDB
					{
						Instance = obbenixSQLServer.Name,
						Login = obbenixSQLServer.Login,
						Password = obbenixSQLServer.Password,
						Database = string.Empty
					};
					dbStorages.Add(item2);
					hashSet.Add(obbenixSQLServer.Name);
				}
			}
			// The collected instance names are returned sorted.
			foreach (string item3 in from v in hashSet
			orderby v
			select v)
			{
				instances.Add(item3);
			}
		}
		/// <summary>
		/// Runs the lookup for the session login and writes three output tables: "DB" (instance and
		/// database per storage), "Instance" (names) and a client table limited to the filter's
		/// fields.
		/// </summary>
		internal TzCommandError GetDBStoragesAndClients()
		{
			List<TzDataRow> clients;
			List<ObbenixDB> dbStorages;
			List<string> instances;
			this.GetDBStoragesAndClients(Login, out clients, out dbStorages, out instances);
			DataTable dtDB = this.ds_out.Tables.Add("DB");
			dtDB.Columns.Add("instance", typeof(string));
			dtDB.Columns.Add("database", typeof(string));
			DataTable dtInstance = this.ds_out.Tables.Add("Instance");
			dtInstance.Columns.Add("name", typeof(string));
			TzFilter filter = TzFilter.EmptyFilter | TzClientFilter.ClientID | TzClientFilter.ClientName | TzClientFilter.BPSystemYN | TzClientFilter.ClientGUID | TzClientFrnFilter.DataString;
			// The client table is created empty from the filter, added to the output, and then
			// filled row by row from the client list.
			DataTable dtClient = new TzDataTable(TzTable.Client).Export(filter);
			this.AddOutTable(dtClient, null, true);
			foreach (TzDataRow clientRow in clients)
			{
				clientRow.ExportToDataRow(dtClient, filter, -1);
			}
			foreach (string instance in instances)
			{
				dtInstance.Rows.Add(new object[]
				{
					instance
				});
			}
			foreach (ObbenixDB obbenixDB in dbStorages)
			{
				dtDB.Rows.Add(new object[]
				{
					obbenixDB.Instance,
					obbenixDB.Database
				});
			}
			// Returns this.err; nothing in this method sets it.
			return this.err;
		}
	}
}
