/*
 * Builds the advice settlement report. Payments come either from the payables payment-run view or
 * from an explicit list of payment IDs in the filter. The code then loads their postings, the
 * parties on those postings and, for each document date, the referenced invoices, and calls
 * OnPayment.GetPaymentDetail once per payment. The result is a PaymentParty header table with one
 * row per run of a party within a payment. It is related by partyRel and paymentRel to a
 * PaymentPartyDetail table, which is added as a further report table. GetFilter gives stored
 * filters any missing text, salutation, paymentIDs and allPayments columns with defaults, and
 * GetDataMember reads paymentIDs and allPayments from that row.
 */
using System;
using System.Data;
using System.Collections;
using System.Linq;

using IxtaVik;

namespace JalraRex
{
	/// <summary>
	/// 
	/// </summary>
	internal class TzAdivceSettlementReport : TzOrderReportBase
	{
		#region Override

		/// <summary>
		/// Extends the single filter row built by the base class with this report's options; if the
		/// base call fails, its error is returned and no columns are added.
		/// </summary>
		internal override TzCommandError CreateFilter(TzNetClient TZ_CI)
		{
			TzCommandError Err = base.CreateFilter(TZ_CI);
			if (Err != 0)
				return Err;


			m_reportFilter.Columns.Add("combineRoterES", typeof(bool));
			m_reportFilter.Columns.Add("combineFremdwahrung", typeof(bool));
			m_reportFilter.Columns.Add("combineIBAN", typeof(bool));
			m_reportFilter.Columns.Add("isLeftPosition", typeof(bool));
			m_reportFilter.Columns.Add("text", typeof(string));
			m_reportFilter.Columns.Add("salutation", typeof(string));
			m_reportFilter.Columns.Add("paymentIDs", typeof(Guid[]));
			m_reportFilter.Columns.Add("allPayments", typeof(bool));

			// An empty paymentIDs array together with allPayments = true makes GetDataMember take
			// the whole payment run instead of a list of payments.
			m_reportFilter.Rows[0]["isLeftPosition"] = true;
			m_reportFilter.Rows[0]["combineRoterES"] = false;
			m_reportFilter.Rows[0]["combineFremdwahrung"] = false;
			m_reportFilter.Rows[0]["text"] = string.Empty;
			m_reportFilter.Rows[0]["salutation"] = string.Empty;
			m_reportFilter.Rows[0]["paymentIDs"] = new Guid[] {  };
			m_reportFilter.Rows[0]["allPayments"] = true;

			return Err;
		}

		internal override TzReportType Type { get { return TzReportType.AdviceSettlementReport; } }


		internal override TzCommandError GetDataMember(TzNetClient TZ_CI)
		{
			TzCommandError ret = TzCommandError.UndefinedError;

			// One manager is reused for every query in this method; Table, SelFlt, FrnFlt and
			// criteria are switched before each dbSelect.
			TzDBManager DBManM = new TzDBManager(TZ_CI, TzTable.toPayment);
      DBManM.Criteria.Add(TzPaymentFrnFilter.ClientId, TzSQLOperator.Equal, TZ_CI.ClientID);

			TzDBDataViewManager DVManM = null;
			ret = TzDBDataViewManager.GetInstance(TZ_CI, TzDataViewEnum.PayablesPaymentRuns, ref DVManM);
			if (ret != TzCommandError.NoError) return ret;
			// Confirmed is changed for the batch query below, so its earlier value is kept here
			// and written back once the payment table has been filled.
			object rememberConfirmed = (DVManM as TzPayablesPaymentRunsDVManager).Confirmed.SingleValue;

			Guid[] paymentIDs = SafeGetArray<Guid>(FilterRow["paymentIDs"]);
			bool hasPays = paymentIDs.Any();
			bool allPays = (bool)FilterRow["allPayments"];
			// With no IDs and allPayments false, the list becomes { Guid.Empty }, whose length is
			// 1, so the list branch runs with that single ID. With no IDs and allPayments true,
			// the length stays 0 and the batch branch runs. Any given IDs take the list branch
			// whatever allPayments says.
			if (!hasPays && !allPays)
				paymentIDs = new Guid[] { Guid.Empty };

			// The batch case is restricted to this fiscal year and undeleted payments, and the
			// payment-run view then adds its own criteria and settings.
			if (paymentIDs.Length == 0) // wenn paymentIDs nicht angegeben, den Stapel nehmen
			{

				DBManM.Criteria.Add(TzPaymentFrnFilter.FKFiscalyear, TzSQLOperator.Equal, TZ_CI.FiscalYearID);
				DBManM.Criteria.Add(TzPaymentFrnFilter.Deleted, TzSQLOperator.Equal, false);

				(DVManM as TzPayablesPaymentRunsDVManager).Confirmed.SingleValue = null;
				// With onlyNotConfirmed set, Confirmed becomes false for this query; otherwise it
				// stays null.
				if ((bool)FilterRow["onlyNotConfirmed"])
					(DVManM as TzPayablesPaymentRunsDVManager).Confirmed.SingleValue = false;


				ret = DVManM.FillDBManagerCriteria(DBManM);
				if (ret != TzCommandError.NoError) return ret;
				ret = DVManM.FillDBManager(DBManM);
				if (ret != TzCommandError.NoError) return ret;
			}
			else // Zahlungen aus der Liste
				DBManM.Criteria.Add(TzPaymentFilter.PaymentID, TzSQLOperator.In, paymentIDs, true);

			// All select and foreign fields of the payment table are loaded, because dtPayment is
			// handed to GetPaymentDetail and supplies paymentID, docDate and paymentNum below.
			DBManM.SelFlt = DBManM.SelFlt.All;
			DBManM.FrnFlt = DBManM.FrnFlt.All;

			DataTable dtPayment = null;
			ret = DVManM.FillDBTable(DBManM, ref dtPayment);
			if (ret != TzCommandError.NoError) return ret;

			(DVManM as TzPayablesPaymentRunsDVManager).Confirmed.SingleValue = rememberConfirmed;

			DataTable dtSchema = OnPayment.CreateSpecialPaymentDetailSchema();
			dtSchema.Columns.Add("paymentID", typeof(System.Guid));

			// An empty table with the full posting schema is cloned into dtSPDetail with an extra
			// detailRel column. dtSPDetail is passed by ref to GetPaymentDetail, while dtDetail
			// itself is refilled by the posting select below.
			DataTable dtDetail = new TzDataRow(TzTable.fiPosting).ExportToFullDataTable();
			dtDetail.Rows.Clear();
			DataTable dtSPDetail = dtDetail.Clone();
			dtSPDetail.Columns.Add("detailRel", typeof(System.Guid));
			dtDetail = null;
			DBManM.Table = TzTable.fiPosting;
			DBManM.SelFlt = DBManM.SelFlt.All;
			// Only these posting fields are loaded; docDate, invoiceFID and partyFID are read in
			// this method, and the rest go on to GetPaymentDetail through dtDetail.
			DBManM.FrnFlt = DBManM.FrnFlt.Empty |
				TzPostingFrnFilter.ClientId |
				TzPostingFrnFilter.FKFiscalyear |
				TzPostingFrnFilter.DocDate |
				TzPostingFrnFilter.Deleted |
				TzPostingFrnFilter.TransactionFID |
				TzPostingFrnFilter.TransactionNum |
				TzPostingFrnFilter.AccountDate |
				TzPostingFrnFilter.PostingText |
				TzPostingFrnFilter.Amount |
				TzPostingFrnFilter.AmountAsSigned |
				TzPostingFrnFilter.AmountWt |
				TzPostingFrnFilter.InvoiceFID |
				TzPostingFrnFilter.AmountWtAsSigned |
				TzPostingFrnFilter.CurrencyCode |
				TzPostingFrnFilter.ExchangeRate |
				TzPostingFrnFilter.IsCredit |
				TzPostingFrnFilter.PartyNum |
				TzPostingFrnFilter.xInvoiceTyp |
				TzPostingFrnFilter.RefOtyp |
				TzPostingFrnFilter.InvoiceAccountDate |
				TzPostingFrnFilter.DivNum |
				TzPostingFrnFilter.AddeeNum |
				TzPostingFrnFilter.AccountPlanFID |
				TzPostingFrnFilter.BankNum |
				TzPostingFrnFilter.RefObjNum |
				TzPostingFrnFilter.PartyFID |
				TzPostingFrnFilter.xPartyForeignID |
				TzPostingFrnFilter.PartyBankRef |
				TzPostingFrnFilter.PartyRowRef |
				TzPostingFrnFilter.OpenAmount |
				TzPostingFrnFilter.PaymentFID |
				TzPostingFrnFilter.OpenAmountAsSigned |
				TzPostingFrnFilter.InvoiceRowRef_Old |
				TzPostingFrnFilter.FAFKGroupRow |
				TzPostingFrnFilter.DepartmentFID |
				TzPostingFrnFilter.FakultyFID |
				TzPostingFrnFilter.FAFKStageRow |
				TzPostingFrnFilter.AdditionalObject |
				TzPostingFrnFilter.FAFKFactRow |
				TzPostingFrnFilter.FAFKGroupRow_Old |
				TzPostingFrnFilter.PayMethodFID |
				TzPostingFrnFilter.InvoiceRowRef |
				TzPostingFrnFilter.CommitmentFID |
				TzPostingFrnFilter.PostingControlFID |
				TzPostingFrnFilter.InvoiceNum |
				TzPostingFrnFilter.FreeInvoiceNum |
				TzPostingFrnFilter.InvoiceDate |
				TzPostingFrnFilter.FundFID |
				TzPostingFrnFilter.PartiesInvoiceText |
				TzPostingFrnFilter.PayAmount |
				TzPostingFrnFilter.PaymentRate |
				TzPostingFrnFilter.Discount |
				TzPostingFrnFilter.DiscountKC |
				TzPostingFrnFilter.Difference |
				TzPostingFrnFilter.ExchangeGain |
				TzPostingFrnFilter.ExchangeLoss |
				TzPostingFrnFilter.Remittance |
				TzPostingFrnFilter.CancelReason |
				TzPostingFrnFilter.FKControlInvoice |
				TzPostingFrnFilter.BankAccountFID |
				TzPostingFrnFilter.IsCreditNote |
				TzPostingFrnFilter.PaymentNum |
				TzPostingFrnFilter.CurrencyUnit |
				TzPostingFrnFilter.xXmlDataH;

			// The postings of all selected payments are fetched in one IN query; with no payments
			// the criterion compares against Guid.Empty instead of an empty IN list.
			if (dtPayment.Rows.Count > 0)
				DBManM.Criteria.Add(TzPostingFilter.PaymentID, TzSQLOperator.In, SQLTransaction.TableColumnToArray(dtPayment, "paymentID"), true);
			else
				DBManM.Criteria.Add(TzPostingFilter.PaymentID, TzSQLOperator.Equal, Guid.Empty, true);

			DBManM.Criteria.Add(TzPostingFrnFilter.Deleted, TzSQLOperator.Equal, false, true);

			// dtDetail now holds the undeleted postings of the selected payments and is shared by
			// every GetPaymentDetail call in the loop below.
			ret = DBManM.dbSelect(out dtDetail);
			if (ret != TzCommandError.NoError) return ret;

			// create new datatable paymentparty
			#region PaymentParty

			DataRow[] drPayment = dtPayment.Select("", "docDate");
			// sortDate is the document day whose invoices are currently in dtInvoice; because
			// payments are sorted by docDate, each day's invoices are queried once.
			DateTime sortDate = DateTime.MinValue.Date;
			DataTable dtInvoice = null;

			// Distinct party IDs from the postings, skipping null and -1, so a single fiParty
			// query serves the whole report.
			ArrayList arParys = new ArrayList();
			foreach (DataRow dr in dtDetail.Rows)
				if (dr["partyFID"] != DBNull.Value &&
					(int)dr["partyFID"] != -1 &&
					!arParys.Contains((int)dr["partyFID"]))
					arParys.Add((int)dr["partyFID"]);

			DataTable dtParty = null;
			DBManM.Table = TzTable.fiParty;
			DBManM.SelFlt = DBManM.SelFlt.All;
			DBManM.FrnFlt = DBManM.FrnFlt.Empty |
				TzPartyFrnFilter.PartyNum |
				TzPartyFrnFilter.PartyTyp |
				TzPartyFrnFilter.PartyName1 |
				TzPartyFrnFilter.PartyName2 |
				TzPartyFrnFilter.Street |
				TzPartyFrnFilter.Zip |
				TzPartyFrnFilter.City;

			// With no parties the query still filters on PartyID, using -1 instead of an empty IN
			// list.
			if (arParys.Count > 0)
				DBManM.Criteria.Add(TzPartyFilter.PartyID, TzSQLOperator.In, arParys, true);
			else
				DBManM.Criteria.Add(TzPartyFilter.PartyID, TzSQLOperator.Equal, -1, true);

			ret = DBManM.dbSelect(out dtParty);
			if (ret != TzCommandError.NoError) return ret;


			// The header table holds payment reference, number and date plus every party column;
			// partyID is renamed to partyRel to match the detail table's key.
			m_dataMember = new DataTable("PaymentParty");
			m_dataMember.Columns.Add("paymentRel", typeof(Guid));
			m_dataMember.Columns.Add("paymentNum", typeof(int));
			m_dataMember.Columns.Add("paymentDate", typeof(DateTime));
      foreach (DataColumn dc in dtParty.Columns)
      {
        m_dataMember.Columns.Add(dc.ColumnName, dc.DataType);
      }
			m_dataMember.Columns["partyID"].ColumnName = "partyRel";
			// The detail table has one row per payment detail line; apart from paymentRel and
			// partyRel, a column is filled only when GetPaymentDetail's result has a column of the
			// same name.
			DataTable dtPaymentPartyDetail = new DataTable("PaymentPartyDetail");
			dtPaymentPartyDetail.Columns.Add("paymentRel", typeof(Guid));
			dtPaymentPartyDetail.Columns.Add("partyRel", typeof(int));
			dtPaymentPartyDetail.Columns.Add("invoiceText", typeof(string));
			dtPaymentPartyDetail.Columns.Add("payAmount", typeof(decimal));
			dtPaymentPartyDetail.Columns.Add("paymentRate", typeof(decimal));
			dtPaymentPartyDetail.Columns.Add("currencyUnit", typeof(decimal));
			dtPaymentPartyDetail.Columns.Add("toPay", typeof(decimal));
			dtPaymentPartyDetail.Columns.Add("toPayKC", typeof(decimal));
			dtPaymentPartyDetail.Columns.Add("writeOff", typeof(decimal));
			dtPaymentPartyDetail.Columns.Add("discount", typeof(decimal));
			dtPaymentPartyDetail.Columns.Add("writeOffKC", typeof(decimal));
			dtPaymentPartyDetail.Columns.Add("discountKC", typeof(decimal));
			dtPaymentPartyDetail.Columns.Add("difference", typeof(decimal));
			dtPaymentPartyDetail.Columns.Add("balance", typeof(decimal));
			dtPaymentPartyDetail.Columns.Add("balanceFC", typeof(decimal));
			dtPaymentPartyDetail.Columns.Add("isCreditNote", typeof(bool));
			dtPaymentPartyDetail.Columns.Add("invoiceNum", typeof(int));
			dtPaymentPartyDetail.Columns.Add("freeInvoiceNum", typeof(string));
			dtPaymentPartyDetail.Columns.Add("currencyCode", typeof(string));
			dtPaymentPartyDetail.Columns.Add("invoiceDate", typeof(DateTime));

			foreach (DataRow dr in drPayment)
			{
				// Invoices are reloaded only when the payment's day differs from the previous
				// payment's. For example, payments on days A, A and B cause two invoice queries,
				// each with that day as RefDate.
				if (dtInvoice == null || ((DateTime)dr["docDate"]).Date != sortDate)
				{
					sortDate = ((DateTime)dr["docDate"]).Date;
					// Hole die Rechnungen
					ArrayList arInvoice = new ArrayList();
					// Invoice IDs are taken from postings with the same document day, skipping
					// Guid.Empty and duplicates.
					foreach (DataRow dr2 in dtDetail.Rows)
						if (((DateTime)dr2["docDate"]).Date == sortDate)
							if ((Guid)dr2["invoiceFID"] != Guid.Empty && !arInvoice.Contains((Guid)dr2["invoiceFID"]))
								arInvoice.Add((Guid)dr2["invoiceFID"]);

					DBManM.Table = TzTable.fiInvoice;
					DBManM.SelFlt = DBManM.SelFlt.Empty | TzInvoiceFilter.InvoiceId | TzInvoiceFilter.OpenItem;
					DBManM.FrnFlt = DBManM.FrnFlt.Empty
						| TzInvoiceFrnFilter.InvoiceDate
						| TzInvoiceFrnFilter.FreeInvoiceNum
						| TzInvoiceFrnFilter.InvoiceTyp
						| TzInvoiceFrnFilter.AccountDate
						| TzInvoiceFrnFilter.PartyName1
						| TzInvoiceFrnFilter.PartyName2;

					DBManM.Criteria.Add(TzInvoiceFilter.InvoiceId, TzSQLOperator.In, arInvoice, true);
					DBManM.SetParam(TzFieldParam.RefDate, sortDate);
					DBManM.SetParam(TzFieldParam.FKFiscalyear_OI, TZ_CI.FiscalYearID);

					ret = DBManM.dbSelect(out dtInvoice);
					if (ret != TzCommandError.NoError) return ret;
				}

				DataTable dtPaymentDetail = null;

				// Builds dtPaymentDetail for this payment from the shared tables; dtPayment,
				// dtInvoice, dtDetail and dtSPDetail are passed by ref, so the call may replace
				// them.
				ret = OnPayment.GetPaymentDetail(TZ_CI, (Guid)dr["paymentID"],
					false, ref dtPayment, ref dtPaymentDetail, ref dtInvoice, ref dtDetail, ref dtSPDetail);
				if (ret != TzCommandError.NoError) return ret;

                DataRow row = null;
				// Detail lines are walked in partyNum order so that lines of one party follow each
				// other. A new header row starts whenever partyFID differs from the previous
				// line's party. For example, parties 7, 7, 9 give two header rows for this
				// payment.
				foreach (DataRow dr2 in dtPaymentDetail.Select("", "partyNum"))
				{
					if (row == null || (int)row["partyID"] != (int)dr2["partyFID"])
					{
						// The party must be among those loaded from the postings above, because
						// the first match is indexed directly.
						row = dtParty.Select("partyID = " + ((int)dr2["partyFID"]).ToString())[0];
						DataRow drParty = m_dataMember.NewRow();
						m_dataMember.Rows.Add(drParty);
						drParty["partyRel"] = row["partyID"];
						drParty["paymentRel"] = dr["paymentID"];
						drParty["paymentDate"] = dr["docDate"];
						drParty["paymentNum"] = dr["paymentNum"];
						// Copies the remaining party columns by name; partyRel is not a dtParty
						// column, so the value set above is kept.
						foreach (DataColumn dc in m_dataMember.Columns)
						{
							if (dtParty.Columns.Contains(dc.ColumnName))
								drParty[dc.ColumnName] = row[dc.ColumnName];
						}
					}

					DataRow drPaymentParty = dtPaymentPartyDetail.NewRow();
					dtPaymentPartyDetail.Rows.Add(drPaymentParty);
					drPaymentParty["partyRel"] = row["partyID"];
					drPaymentParty["paymentRel"] = dr["paymentID"];
                    foreach (DataColumn dc in dtPaymentPartyDetail.Columns)
					{
						if (dtPaymentDetail.Columns.Contains(dc.ColumnName))
							drPaymentParty[dc.ColumnName] = dr2[dc.ColumnName];
					}

				}
			}

			// Detail lines are linked to header rows by party and, by a second relation, by
			// payment.
			AddRelation(m_dataMember.Columns["partyRel"], dtPaymentPartyDetail.Columns["partyRel"]);
			AddRelation(m_dataMember.Columns["paymentRel"], dtPaymentPartyDetail.Columns["paymentRel"]);

			// The detail table is registered as an additional output table, while the header rows
			// stay in m_dataMember.
			AddOutReportTable(TZ_CI, dtPaymentPartyDetail);

			#endregion PaymentParty

			return TzCommandError.NoError;
		}

		/// <summary>
		/// Brings older stored filters up to date. allPayments defaults to true here as in
		/// CreateFilter, so an old filter without payment IDs takes the whole payment run.
		/// </summary>
		internal override TzCommandError GetFilter(TzNetClient TZ_CI, DataTable dtFilter)
		{
			// The base class loads the stored filter first. Each block below adds a column only if
			// the stored row lacks it, so saved values are never overwritten.
			TzCommandError Err = base.GetFilter(TZ_CI, dtFilter);
			if (Err != TzCommandError.NoError)
				return Err;

			if (!m_reportFilter.Columns.Contains("text"))
			{
				m_reportFilter.Columns.Add("text", typeof(string));
				m_reportFilter.Rows[0]["text"] = string.Empty;
			}
			if (!m_reportFilter.Columns.Contains("salutation"))
			{
				m_reportFilter.Columns.Add("salutation", typeof(string));
				m_reportFilter.Rows[0]["salutation"] = string.Empty;
			}
			if (!m_reportFilter.Columns.Contains("paymentIDs"))
			{
				m_reportFilter.Columns.Add("paymentIDs", typeof(Guid[]));
				m_reportFilter.Rows[0]["paymentIDs"] = new Guid[] { };
			}
			if (!m_reportFilter.Columns.Contains("allPayments"))
			{
				m_reportFilter.Columns.Add("allPayments", typeof(bool));
				m_reportFilter.Rows[0]["allPayments"] = true;
			}

			return Err;
		}

		#endregion Override
	}
}
