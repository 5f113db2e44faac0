/*
 * Builds a cost center statement report that lists each selected cost center's postings for a date
 * range, with debit, credit and a running balance. CreateFilter and GetFilter prepare the single
 * filter row in m_reportFilter, and GetDataMember reads it back, so the columns added there must
 * exist before GetDataMember runs. GetDataMember loads cost centers, their allocation method rows
 * and the period postings. It then walks the cost centers and copies each one's postings, or
 * per-account sums of them, into a second table. Finally it links that table to m_dataMember
 * through a relation on costCenterRel.
 */
using System;
using System.Collections.Generic;
using System.Data;


using IxtaVik;

namespace JalraRex
{
	class TzCostCenterStatementReport : TzGLReport
	{

		internal override TzReportType Type
		{
			get
			{
				return TzReportType.Kostencenterstatement;
			}
		}


		/// <summary>
		/// Extends the base filter with the period, layout switches and cost center selection; the
		/// defaults select all cost centers, detailed lines and one page per cost center, with
		/// empty cost centers and invisible postings left out.
		/// </summary>
		internal override TzCommandError CreateFilter(TzNetClient TZ_CI)
		{
			TzCommandError tzResult = base.CreateFilter(TZ_CI);
			if (tzResult != 0)
				return tzResult;
			// GetDates overwrites both values on success, so the Now values only matter if it
			// fails, and then the method returns early.
			DateTime dFrom = DateTime.Now, dUntil = DateTime.Now;
			tzResult = SQLTransaction.GetDates(TZ_CI, ref dFrom, ref dUntil);
			if (tzResult != 0)
				return tzResult;

			m_reportFilter.Columns.Add("dateFrom", typeof (DateTime));
			m_reportFilter.Columns.Add("dateUntil", typeof (DateTime));
			m_reportFilter.Columns.Add("newPagePerCostCenter", typeof (bool));
			m_reportFilter.Columns.Add("includeEmpty", typeof (bool));
			m_reportFilter.Columns.Add("withDetail", typeof (bool));
			m_reportFilter.Columns.Add("suppressInvisible", typeof(bool));
			m_reportFilter.Columns.Add("costCenterFIDs", typeof(int[]));
			m_reportFilter.Columns.Add("allCostCenters", typeof (bool));
			DataRow drFilter = m_reportFilter.Rows[0];
			drFilter["dateFrom"] = dFrom;
			drFilter["dateUntil"] = dUntil;
			drFilter["newPagePerCostCenter"] = true;
			drFilter["includeEmpty"] = false;
			drFilter["withDetail"] = true;
			drFilter["suppressInvisible"] = true;
			drFilter["costCenterFIDs"] = new int[] { };
			drFilter["allCostCenters"] = true;


			return TzCommandError.eNone;
		}


		/// <summary>
		/// Makes sure both cost center selection columns exist, so the casts in GetDataMember don't
		/// fail on a filter row that lacks them, and publishes the cost center table for the
		/// selection list.
		/// </summary>
		internal override TzCommandError GetFilter(TzNetClient TZ_CI, DataTable dtFilter)
		{
			TzCommandError tzResult = base.GetFilter(TZ_CI, dtFilter);
			if (tzResult != 0)
				return tzResult;

			if (!m_reportFilter.Columns.Contains("allCostCenters"))
			{
				m_reportFilter.Columns.Add("allCostCenters", typeof (bool));
				m_reportFilter.Rows[0]["allCostCenters"] = true;
			}
			if (!m_reportFilter.Columns.Contains("costCenterFIDs"))
			{
				m_reportFilter.Columns.Add("costCenterFIDs", typeof (int[]));
				m_reportFilter.Rows[0]["costCenterFIDs"] = new int[] { };
			}
			TzDBManager dbManager = new TzDBManager(TZ_CI, false);

			DataTable dtCostCenters = null;
			tzResult = TZ_CI.GetCostCenterTable(true, IsProject, true, true, ref dtCostCenters);
			if (tzResult != 0)
				return tzResult;
			TzReportBase.AddOutReportFilterTable(TZ_CI, dtCostCenters);

			return TzCommandError.eNone;
		}


		/// <summary>
		/// Subclasses override this to report on project cost centers; it also removes the
		/// year-begin lower bound from the prior postings query.
		/// </summary>
		protected virtual bool IsProject
		{
			get
			{
				return false;
			}
		}

		/// <summary>
		/// When true, the detail query has no date bounds, and the visibility group has no date
		/// alternative.
		/// </summary>
		protected virtual bool IsProjectWhole
		{
			get
			{
				return false;
			}
		}


		/// <summary>
		/// The filter row must hold every column added in CreateFilter, since each is cast without
		/// a null check.
		/// </summary>
		internal override TzCommandError GetDataMember(TzNetClient TZ_CI)
		{
			TzCommandError tzResult = TzCommandError.eNone;

			DateTime dFrom = (DateTime)m_reportFilter.Rows[0]["dateFrom"];
			DateTime dUntil = (DateTime)m_reportFilter.Rows[0]["dateUntil"];
			bool bIncludeEmpty = (bool)m_reportFilter.Rows[0]["includeEmpty"];
			bool bSuppressInvisible = (bool)m_reportFilter.Rows[0]["suppressInvisible"];
			bool bWithDetail = (bool)m_reportFilter.Rows[0]["withDetail"];
			// These fiscal year bounds are separate from the report period; only the year begin is
			// used, as the lower bound for non-project prior postings.
			DateTime dwYearBegin = DateTime.Now, dwYearEnd = DateTime.Now;
			tzResult = SQLTransaction.GetDates(TZ_CI, ref dwYearBegin, ref dwYearEnd);
			if (tzResult != 0)
				return tzResult;
			string sNoDataText = TZ_CI.LocalizeString(this.LocLanguage, 35068);
			TzDBManager dbManager = new TzDBManager(TZ_CI, false);

			bool bAllCostCenters = (bool)m_reportFilter.Rows[0]["allCostCenters"];
			int[] cCostCenterIDs = TzReportBase.ConvertToIntArray(m_reportFilter.Rows[0]["costCenterFIDs"]);

			// Festlegen der Kostenstellen, für welchen der Report generiert werden soll
			dbManager.Table = TzTable.CostCenter;
			dbManager.SelFlt = dbManager.SelFlt.All;
			// The IsSharedCostCenter foreign column is needed later to drop shared cost centers
			// from the output.
			dbManager.FrnFlt = dbManager.FrnFlt.Empty | TzCostCenterFrnFilter.IsSharedCostCenter;
			dbManager.Criteria.Add(TzCostCenterFilter.IsProject, TzSQLOperator.Equal, IsProject, true);
			dbManager.Criteria.Add(TzCostCenterFilter.PartnerFID, TzSQLOperator.Equal, TZ_CI.ClientID, true);
			tzResult = dbManager.dbSelect(out m_dataMember);
			if (tzResult != 0)
				return tzResult;

			if (!bAllCostCenters)
			{
				if (cCostCenterIDs.Length > 0)
				{
					// Keeps only rows whose costCenterID is in the tree IDs for the selection; the
					// i-- revisits the row that shifts into index i after RemoveAt.
					IList<int> subCostCentersIDs = TzReportHelper.GetCostCenterdsOfCostCenterTree(new TzDataTable(m_dataMember), cCostCenterIDs);
					for (int i = 0; i < m_dataMember.Rows.Count; i++)
						if (!subCostCentersIDs.Contains((int)m_dataMember.Rows[i]["costCenterID"]))
							m_dataMember.Rows.RemoveAt(i--);
				}
				else
				{
					// With allCostCenters off and no IDs chosen, no cost centers remain, so the
					// report ends up empty.
					m_dataMember.Rows.Clear();
				}
			}

			// Shared CostCenters einlesen
			dbManager.Table = TzTable.CostCenterMethod;
			DataTable dtCostCenterMethods = null;
			dbManager.SelFlt = dbManager.SelFlt.All;
			// Each method row links a master cost center to a child with a percentage; both
			// GetSelectPostingString and GetCostCenterAmount look up this table.
			dbManager.Criteria.Add(TzCostCenterMethodFrnFilter.ClientFID, TzSQLOperator.Equal, TZ_CI.ClientID, true);
			tzResult = dbManager.dbSelect(out dtCostCenterMethods);
			if (tzResult != 0)
				return tzResult;

			// Buchungsdaten für die einzelnen Kostenstellen einlesen
			DataTable dtCostCenterPostings = null;
			dbManager.Table = TzTable.Posting;
			// Sums amount and fcAmount per account and cost center for postings dated before
			// dFrom.
			dbManager.SumFlt = dbManager.SumFlt.Empty | TzPostingFilter.Amount | TzPostingFilter.FCAmount;
			dbManager.GrpFlt = dbManager.GrpFlt.Empty | TzPostingFilter.AccountFID | TzPostingFilter.CostCenterFID;
			dbManager.SelFlt = dbManager.SelFlt.Empty | TzPostingFilter.AccountFID | TzPostingFilter.CostCenterFID;
			if (!IsProjectWhole)
				dbManager.Criteria.Add(TzPostingFilter.CostCenterFID, TzSQLOperator.In, SQLTransaction.TableColumnToArray(m_dataMember, TzCostCenterFilter.CostCenterID), true);
			else
				dbManager.Criteria.Add(TzPostingFilter.CostCenterFID, TzSQLOperator.In, new object[] { }, true);
			dbManager.Criteria.Add(TzPostingFrnFilter.DocDate, TzSQLOperator.Less, dFrom, true);
			if (!IsProject)
			{
				dbManager.Criteria.Add(TzPostingFrnFilter.DocDate, TzSQLOperator.GreaterEqual, dwYearBegin, true);
			}
			dbManager.Criteria.Add(TzPostingFrnFilter.FilPartnerFID, TzSQLOperator.Equal, TZ_CI.ClientID, true);
			dbManager.Criteria.Add(TzPostingFrnFilter.FilIsSimulationPosting, TzSQLOperator.Equal, false, true);
			tzResult = dbManager.dbSelect(out dtCostCenterPostings);
			if (tzResult != 0)
				return tzResult;

			// Einzelbuchungsdaten für die anzusprechenden Kostenstellen einlesen
			DataTable dtPostings = null;
			dbManager.Table = TzTable.Posting;
			dbManager.SelFlt = dbManager.SelFlt.All;
			dbManager.FrnFlt = dbManager.FrnFlt.Empty | TzPostingFrnFilter.AccountNumber | TzPostingFrnFilter.AccountName |
				TzPostingFrnFilter.DocDate | TzPostingFrnFilter.DocText | TzPostingFrnFilter.DocNum |
				TzPostingFrnFilter.CostCenterName | TzPostingFrnFilter.CostCenterNumber | TzPostingFrnFilter.OurReference |
				TzPostingFrnFilter.AccountAdditionalName | TzPostingFrnFilter.AccountType | TzPostingFrnFilter.CurrencyCode |
				TzPostingFrnFilter.Text;

			// Postings are fetched only for cost centers still in m_dataMember, so a master's
			// postings are found only if the master is among those rows.
			dbManager.Criteria.Add(TzPostingFilter.CostCenterFID, TzSQLOperator.In, SQLTransaction.TableColumnToArray(m_dataMember, TzCostCenterFilter.CostCenterID), true);
			if (!IsProjectWhole)
			{
				dbManager.Criteria.Add(TzPostingFrnFilter.DocDate, TzSQLOperator.GreaterEqual, dFrom, true);
				dbManager.Criteria.Add(TzPostingFrnFilter.DocDate, TzSQLOperator.LessEqual, dUntil, true);
			}
			// This keeps postings flagged visible, plus invisible ones dated exactly on the
			// first or the last day of the period.
			if (bSuppressInvisible)
			{
				// The criteria form visible OR (invisible AND (docDate = dUntil OR docDate =
				// dFrom)), with the inner date group added only when IsProjectWhole is false.
				dbManager.Criteria.BeginGroup();
				dbManager.Criteria.Add(TzPostingFilter.IsVisibleOnCostCenter, TzSQLOperator.Equal, true, true);
				dbManager.Criteria.GroupOperator(TzSQLGroupOperator.Or);

				dbManager.Criteria.BeginGroup();
				dbManager.Criteria.Add(TzPostingFilter.IsVisibleOnCostCenter, TzSQLOperator.Equal, false, true);

				dbManager.Criteria.GroupOperator(TzSQLGroupOperator.And);
				if (!IsProjectWhole)
				{
					dbManager.Criteria.BeginGroup();
					dbManager.Criteria.Add(TzPostingFrnFilter.DocDate, TzSQLOperator.Equal, dUntil, true);
					dbManager.Criteria.GroupOperator(TzSQLGroupOperator.Or);
					dbManager.Criteria.Add(TzPostingFrnFilter.DocDate, TzSQLOperator.Equal, dFrom, true);
					dbManager.Criteria.EndGroup();
				}
				dbManager.Criteria.EndGroup();

				dbManager.Criteria.EndGroup();
			}

			// Lesezugriff gemäß dem Berechtigungskonzept verändern
			TzDBDataViewManager dataView = null;
			tzResult = TzDBDataViewManager.GetInstance(TZ_CI, TzDataViewEnum.PostingSearchView, ref dataView);
			if (tzResult != 0)
				return tzResult;
			// The posting search view adds its own read criteria to the query, so postings outside
			// it never reach the report.
			dataView.FillDBManagerCriteria(dbManager);

			tzResult = dbManager.dbSelect(out dtPostings);
			if (tzResult != 0)
				return tzResult;

			// Spalten für den Report einfügen
			dtPostings.Columns.Add("currencyFID", typeof (int));
			dtPostings.Columns.Add("costCenterCode", typeof (string));
			dtPostings.Columns.Add("costCenterName", typeof (string));
			dtPostings.Columns.Add("balance", typeof (decimal));
			dtPostings.Columns.Add("debitAmount", typeof (decimal));
			dtPostings.Columns.Add("debitFcAmount", typeof (decimal));
			dtPostings.Columns.Add("creditAmount", typeof (decimal));
			dtPostings.Columns.Add("creditFcAmount", typeof (decimal));
			dtPostings.Columns.Add("isCFPosting", typeof (bool));
			dtPostings.Columns.Add("isKCAccount", typeof (bool));

			// Clonen des Berichtstabelle, um die einzelnen Buchungen pro Kostenstelle aggregieren zu können
			DataTable dtPostings2 = dtPostings.Clone();


			// Laufen über die anzusprechenden Kostenstellen
			for (int i = 0; i < m_dataMember.Rows.Count; i++)
			{
				TzDataRow drCostCenter = new TzDataRow(m_dataMember.Rows[i]);
				// Wenn es sich bei der aktullen Kostenstelle um eine shared CostCenter handelt, muss diese ignoriert werden
				if (drCostCenter[TzCostCenterFrnFilter.IsSharedCostCenter].BooleanValue)
				{
					// Shared cost centers get no section of their own, and i-- keeps the loop on
					// the row that moved into this index.
					m_dataMember.Rows.RemoveAt(i);
					i--;
				}
				else
				{
					DataRow[] drPostings = null;
					decimal totalBal;
					totalBal = decimal.Zero;
					// Sorting by accountCode keeps each account's postings next to each other,
					// which the summing branch below relies on.
					if (bWithDetail)
						drPostings = dtPostings.Select(GetSelectPostingString(drCostCenter, dtCostCenterMethods), "accountCode, docDate, postingIndex");
					else
						drPostings = dtPostings.Select(GetSelectPostingString(drCostCenter, dtCostCenterMethods), "accountCode");

					if (!bIncludeEmpty)
					{
						// totalBal is still zero here, so in effect a cost center with no matching
						// postings is dropped unless includeEmpty is set.
						if (drPostings.Length == 0 && totalBal == decimal.Zero)
						{
							m_dataMember.Rows.RemoveAt(i);
							i--;
							continue;
						}
					}

					foreach (DataRow drPosting in drPostings)
					{
						drPosting["isCFPosting"] = false;

						// The balance runs over all of the cost center's postings in sort order
						// and is not reset per account: debit 100 then credit 30 gives balances
						// 100 and 70.
						if ((bool)drPosting["isDebit"])
						{
							drPosting["debitAmount"] = GetCostCenterAmount(drCostCenter, dtCostCenterMethods, drPosting);
							drPosting["creditAmount"] = 0;
							totalBal += (decimal)drPosting["debitAmount"];
						}
						else
						{
							drPosting["creditAmount"] = GetCostCenterAmount(drCostCenter, dtCostCenterMethods, drPosting);
							drPosting["debitAmount"] = 0;
							totalBal -= (decimal)drPosting["creditAmount"];
						}
						drPosting["balance"] = totalBal;

						if (bWithDetail)
							dtPostings2.ImportRow(drPosting);
						else
						{
							// A new summary row starts when the table is empty or the last row
							// differs in cost center or account. Otherwise the amounts are added
							// into that row and its balance is set to the running total.
							if (dtPostings2.Rows.Count == 0 || (int)dtPostings2.Rows[dtPostings2.Rows.Count - 1]["costCenterFID"] != (int)drPosting["costCenterFID"] ||
								(int)dtPostings2.Rows[dtPostings2.Rows.Count - 1]["accountFID"] != (int)drPosting["accountFID"])
							{
								dtPostings2.ImportRow(drPosting);
							}
							else
							{
								dtPostings2.Rows[dtPostings2.Rows.Count - 1]["debitAmount"] = (decimal)dtPostings2.Rows[dtPostings2.Rows.Count - 1]["debitAmount"] + (decimal)drPosting["debitAmount"];
								dtPostings2.Rows[dtPostings2.Rows.Count - 1]["creditAmount"] = (decimal)dtPostings2.Rows[dtPostings2.Rows.Count - 1]["creditAmount"] + (decimal)drPosting["creditAmount"];
								dtPostings2.Rows[dtPostings2.Rows.Count - 1]["balance"] = totalBal;
							}
						}
						// The output row takes the current cost center's key, so a share taken
						// from a master cost center is listed under the child.
						dtPostings2.Rows[dtPostings2.Rows.Count - 1]["costCenterFID"] = drCostCenter.PKey.IntValue;
					}
				}
			}

			// Both key columns get the same name so that AddRelation can pair each cost center row
			// with its posting rows.
			m_dataMember.Columns["costCenterID"].ColumnName = "costCenterRel";
			dtPostings2.Columns["costCenterFID"].ColumnName = "costCenterRel";
			AddRelation(m_dataMember.Columns["costCenterRel"], dtPostings2.Columns["costCenterRel"]);

			TzReportBase.AddOutReportTable(TZ_CI, dtPostings2);
			return TzCommandError.eNone;
		}


		/// <summary>
		/// For cost center 12 with method rows (master 5, child 12) and (master 12, child 12), this
		/// returns " costCenterFID = 12 OR  costCenterFID = 5", which selects its own postings plus
		/// those of masters it takes a share from.
		/// </summary>
		string GetSelectPostingString(TzDataRow drCostCenter, DataTable dtCostCenterMethods)
		{
			string sFilter = string.Empty;
			DataTable dtScMeth = dtCostCenterMethods;
			DataRow[] drChildRows = dtScMeth.Select("costCenterChildFID = " + drCostCenter.PKey.IntValue);
			sFilter = sFilter + " costCenterFID = " + drCostCenter.PKey.IntValue;
			foreach (DataRow dr in drChildRows)
				if ((int)dr["costCenterMasterFID"] != drCostCenter.PKey.IntValue)
					sFilter = sFilter + " OR  costCenterFID = " + (int)dr["costCenterMasterFID"];
			return sFilter;
		}


		decimal GetCostCenterAmount(TzDataRow drCostCenter, DataTable dtCostCenterMethods, DataRow drPosting)
		{
			return GetCostCenterAmount(drCostCenter, true, dtCostCenterMethods, drPosting);
		}


		/// <summary>
		/// A posting on the cost center itself counts in full. Otherwise the method row that links
		/// the posting's master to this child gives the percentage: amount 200 at 25 gives 200 /
		/// 100 * 25 = 50. That row exists for every posting picked by GetSelectPostingString,
		/// because the master was taken from such a row.
		/// </summary>
		decimal GetCostCenterAmount(TzDataRow drCostCenter, bool isKC, DataTable dtCostCenterMethods, DataRow drPosting)
		{
			if ((int)drPosting["costCenterFID"] == drCostCenter.PKey.IntValue)
				return (decimal)drPosting[isKC ? "amount" : "fcAmount"];
			else
			{
				// Zuordnungmethoden einlesen
				DataRow[] drCCDef = dtCostCenterMethods.Select("costCenterMasterFID = " + (int)drPosting["costCenterFID"] + " AND costCenterChildFID = " + drCostCenter.PKey.IntValue);
				return (((decimal)drPosting[isKC ? "amount" : "fcAmount"]) / 100) * (decimal)drCCDef[0]["percentage"];
			}
		}
	}
}
