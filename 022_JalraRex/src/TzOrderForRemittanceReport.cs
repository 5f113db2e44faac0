/*
 * Builds the order-for-remittance report. Payments come from the payables payment-run view, or a
 * single payment when the filter names one, and each payment row gains its bank account's columns.
 * The payments' postings are loaded in party order and prepared by OnPayment.PreparePostings with
 * the filter's combine options. They are then given pay method and party columns. Payment rows and
 * postings are related through a paymentRel key, and the postings become an extra output table.
 */
using System;
using System.Data;
using System.Collections;
using IxtaVik;

namespace JalraRex
{
	/// <summary>
	/// 
	/// </summary>
	internal class TzOrderForRemittanceReport : TzOrderReportBase
	{
		#region Override

		/// <summary>
		/// Adds three combine options to the base filter row, all off by default; GetDataMember
		/// reads combineFremdwahrung and combineIBAN.
		/// </summary>
		internal override TzCommandError CreateFilter(TzNetClient TZ_CI)
		{
			TzCommandError Err = base.CreateFilter(TZ_CI);
			if (Err != 0)
				return Err;

			m_reportFilter.Columns.Add("combineRoterES", typeof(bool));
			m_reportFilter.Columns.Add("combineFremdwahrung", typeof(bool));
			m_reportFilter.Columns.Add("combineIBAN", typeof(bool));

			m_reportFilter.Rows[0]["combineRoterES"] = false;
			m_reportFilter.Rows[0]["combineFremdwahrung"] = false;
			m_reportFilter.Rows[0]["combineIBAN"] = false;

			return Err;
		}

		internal override TzReportType Type { get { return TzReportType.OrderForRemittanceReport; } }


		internal override TzCommandError GetDataMember(TzNetClient TZ_CI)
		{
			TzCommandError ret = TzCommandError.UndefinedError;

			// The fiscal year and deletion criteria apply both to the whole run and to a single
			// payment.
			TzDBManager DBManM = new TzDBManager(TZ_CI, TzTable.toPayment);
			DBManM.Criteria.Add(TzPaymentFrnFilter.FKFiscalyear, TzSQLOperator.Equal, TZ_CI.FiscalYearID);
			DBManM.Criteria.Add(TzPaymentFrnFilter.Deleted, TzSQLOperator.Equal, false);

			TzDBDataViewManager DVManM = null;
			ret = TzDBDataViewManager.GetInstance(TZ_CI, TzDataViewEnum.PayablesPaymentRuns, ref DVManM);
			if (ret != TzCommandError.NoError) return ret;
			// The view's Confirmed value is kept here and written back after the payment select,
			// because it is changed for this query.
			object rememberConfirmed = (DVManM as TzPayablesPaymentRunsDVManager).Confirmed.SingleValue;

			(DVManM as TzPayablesPaymentRunsDVManager).Confirmed.SingleValue = null;
			if ((bool)FilterRow["onlyNotConfirmed"])
				(DVManM as TzPayablesPaymentRunsDVManager).Confirmed.SingleValue = false;

			// The view's criteria are always applied, while FillDBManager adds its further
			// settings only when no single payment is given.
			ret = DVManM.FillDBManagerCriteria(DBManM);
			if (ret != TzCommandError.NoError) return ret;

			// A Guid.Empty paymentFID means no single payment was chosen, so the whole run is
			// reported.
			Guid paymentFID = (Guid)m_reportFilter.Rows[0]["paymentFID"];
			if (paymentFID == Guid.Empty)
			{
				ret = DVManM.FillDBManager(DBManM);
				if (ret != TzCommandError.NoError) return ret;
			}
			else
				DBManM.Criteria.Add(TzPaymentFilter.PaymentID, TzSQLOperator.Equal, paymentFID, true);


			DBManM.SelFlt = DBManM.SelFlt.All;
			DBManM.FrnFlt = DBManM.FrnFlt.Empty |
				TzPaymentFrnFilter.DocDate |
				TzPaymentFrnFilter.PaymentNum |
				TzPaymentFrnFilter.PayFile |
				TzPaymentFrnFilter.Status |
				TzPaymentFrnFilter.Remittance;

			ret = DBManM.dbSelect(out m_dataMember);
			if (ret != TzCommandError.NoError) return ret;

			(DVManM as TzPayablesPaymentRunsDVManager).Confirmed.SingleValue = rememberConfirmed;

			// Bankdaten dazunehmen
			ArrayList arBankAccount = new ArrayList();
			// Distinct bank account IDs of the payments; with none, the bank query falls back to
			// ID -1 instead of an empty IN list.
			foreach (DataRow dr in m_dataMember.Rows)
				if (!arBankAccount.Contains(dr["bankAccountFID"]))
					arBankAccount.Add(dr["bankAccountFID"]);

			DataTable dtBankAccount = null;
			DBManM.Table = TzTable.fiBankAccount;
			DBManM.SelFlt = DBManM.SelFlt.Empty | TzBankAccountFilter.BankAccountId | TzBankAccountFilter.RefObj | TzBankAccountFilter.Bank;
			DBManM.FrnFlt = DBManM.FrnFlt.Empty
				| TzBankAccountFrnFilter.Description
				| TzBankAccountFrnFilter.Country
				| TzBankAccountFrnFilter.BankCode
				| TzBankAccountFrnFilter.AccountNum
				| TzBankAccountFrnFilter.AccountOwner
				| TzBankAccountFrnFilter.RemittanceRow1
				| TzBankAccountFrnFilter.RemittanceRow2
				| TzBankAccountFrnFilter.xIBAN;
			if (arBankAccount.Count > 0)
				DBManM.Criteria.Add(TzBankAccountFilter.BankAccountId, TzSQLOperator.In, arBankAccount, true);
			else
				DBManM.Criteria.Add(TzBankAccountFilter.BankAccountId, TzSQLOperator.Equal, -1, true);

			ret = DBManM.dbSelect(out dtBankAccount);
			if (ret != TzCommandError.NoError) return ret;

      // Every bank account column, bankAccountID included, is appended to the payment rows and
      // filled per row below.
      foreach (DataColumn dc in dtBankAccount.Columns)
      {
        m_dataMember.Columns.Add(dc.ColumnName, dc.DataType);
      }

			DataRow drR = null;
			foreach (DataRow dr in m_dataMember.Rows)
			{
				// drR caches the last bank account row, so a lookup runs only when the account
				// differs from the previous payment's. The account must be among those loaded,
				// since the first match is indexed directly.
				if (drR == null || (int)drR["bankAccountID"] != (int)dr["bankAccountFID"])
					drR = dtBankAccount.Select("bankAccountID =" + ((int)dr["bankAccountFID"]).ToString())[0];
        foreach (DataColumn dc in dtBankAccount.Columns)
        {
          dr[dc.ColumnName] = drR[dc.ColumnName];
        }
			}

			// Posten dazunehmen
			DataTable dtPosting = null;

			// The postings are queried through a new manager instead of the one carrying the
			// payment and bank account criteria.
			DBManM = new TzDBManager(TZ_CI, false, null);

      DBManM.Table = TzTable.fiPosting;
			DBManM.SelFlt = DBManM.SelFlt.Empty |
				TzPostingFilter.Party |
				TzPostingFilter.Invoice |
				TzPostingFilter.OpenItem |
				TzPostingFilter.PartyBankRef |
				TzPostingFilter.PartyRowRef |
				TzPostingFilter.Payment |
				TzPostingFilter.ControlInvoice |
				TzPostingFilter.InvoiceRowRef |
				TzPostingFilter.PaymentID;
			DBManM.FrnFlt = DBManM.FrnFlt.Empty
				| TzPostingFrnFilter.AccountPlanFID
				| TzPostingFrnFilter.DepartmentFID
				| TzPostingFrnFilter.FakultyFID
				| TzPostingFrnFilter.FundFID
				| TzPostingFrnFilter.PayMethodFID
				| TzPostingFrnFilter.PartyFID
				| TzPostingFrnFilter.InvoiceFID
				| TzPostingFrnFilter.PaymentFID;

			if (m_dataMember.Rows.Count > 0)
				DBManM.Criteria.Add(TzPostingFilter.PaymentID, TzSQLOperator.In, SQLTransaction.TableColumnToArray(m_dataMember, "paymentID"));
			else
				DBManM.Criteria.Add(TzPostingFilter.PaymentID, TzSQLOperator.Equal, Guid.Empty);

			DBManM.Criteria.Add(TzPostingFrnFilter.Deleted, TzSQLOperator.Equal, false);
			// Ordering by party lets the party cache below skip lookups for consecutive postings
			// of the same party.
			DBManM.Order.Add(TzPostingFrnFilter.PartyFID);
			ret = DBManM.dbSelect(out dtPosting);
			if (ret != TzCommandError.NoError) return ret;

			// The party data on the postings comes from the dtParty columns appended later, and a
			// DataTable cannot hold two columns of the same name.
			dtPosting.Columns.Remove("partyNum");

			bool combFremdwahrung = (bool)m_reportFilter.Rows[0]["combineFremdwahrung"];
			bool combIBAN = (bool)m_reportFilter.Rows[0]["combineIBAN"];
			System.Collections.Generic.Dictionary<Guid, Guid> dicPartyBankRef = null;
			// PreparePostings receives the postings for the supplier role along with the two
			// combine options from the filter.
			ret = OnPayment.PreparePostings(TZ_CI, dtPosting, TzPersonRole.Supplyman, combFremdwahrung, combIBAN, ref dicPartyBankRef);
			if (ret != TzCommandError.NoError) return ret;


			// Zahlungsarten und Party dazunehmen
			ArrayList arPayMethod = new ArrayList();
			ArrayList arParty = new ArrayList();
			// Distinct pay method and party IDs from the prepared postings; each set is queried
			// once below, with -1 used when it is empty.
			foreach (DataRow dr in dtPosting.Rows)
			{
				if (!arPayMethod.Contains(dr["payMethodFID"]))
					arPayMethod.Add(dr["payMethodFID"]);
				if (!arParty.Contains(dr["partyFID"]))
					arParty.Add(dr["partyFID"]);
			}


			DataTable dtPayMethod = null;
			DBManM.Table = TzTable.fiPayMethod;
			DBManM.SelFlt = DBManM.SelFlt.Empty
				| TzPayMethodFilter.PayMethodID
				| TzPayMethodFilter.SendLatestAt;
			DBManM.FrnFlt = DBManM.FrnFlt.Empty
				| TzPayMethodFrnFilter.RemittanceRow1
				| TzPayMethodFrnFilter.RemittanceRow2
				| TzPayMethodFrnFilter.RemittanceRow6
				| TzPayMethodFrnFilter.Description
				| TzPayMethodFrnFilter.RemittanceRow5
				| TzPayMethodFrnFilter.RemittanceRow3
				| TzPayMethodFrnFilter.RemittanceRow4;
			if (arPayMethod.Count > 0)
				DBManM.Criteria.Add(TzPayMethodFilter.PayMethodID, TzSQLOperator.In, arPayMethod, true);
			else
				DBManM.Criteria.Add(TzPayMethodFilter.PayMethodID, TzSQLOperator.Equal, -1, true);

			ret = DBManM.dbSelect(out dtPayMethod);
			if (ret != TzCommandError.NoError) return ret;

			DataTable dtParty = null;

			// All party select fields are loaded, and every dtParty column is then copied onto the
			// postings.
			DBManM.Table = TzTable.fiParty;
			DBManM.SelFlt = DBManM.SelFlt.All;
			if (arParty.Count > 0)
				DBManM.Criteria.Add(TzPartyFilter.PartyID, TzSQLOperator.In, arParty, true);
			else
				DBManM.Criteria.Add(TzPartyFilter.PartyID, TzSQLOperator.Equal, -1, true);

			ret = DBManM.dbSelect(out dtParty);
			if (ret != TzCommandError.NoError) return ret;


			foreach (DataColumn dc in dtPayMethod.Columns)
				dtPosting.Columns.Add(dc.ColumnName, dc.DataType);

			foreach (DataColumn dc in dtParty.Columns)
				dtPosting.Columns.Add(dc.ColumnName, dc.DataType);

			DataRow drP = null;
			DataRow drPM = null;
			// drP and drPM cache the last party and pay method rows. Each posting's party and pay
			// method must be among those loaded, since the first match is indexed directly.
			foreach (DataRow dr in dtPosting.Rows)
			{
				if (drP == null || (int)drP["partyID"] != (int)dr["partyFID"])
					drP = dtParty.Select("partyID =" + ((int)dr["partyFID"]).ToString())[0];
				if (drPM == null || (int)drPM["payMethodID"] != (int)dr["payMethodFID"])
					drPM = dtPayMethod.Select("payMethodID =" + ((int)dr["payMethodFID"]).ToString())[0];

				foreach (DataColumn dc in dtParty.Columns)
					dr[dc.ColumnName] = drP[dc.ColumnName];
				foreach (DataColumn dc in dtPayMethod.Columns)
					dr[dc.ColumnName] = drPM[dc.ColumnName];
			}

			// Both keys are given the name paymentRel, the payment ID on the payment rows and
			// transactionFID on the postings, and the relation joins them.
			m_dataMember.Columns["paymentID"].ColumnName = "paymentRel";
			dtPosting.Columns["transactionFID"].ColumnName = "paymentRel";

			dtPosting.TableName = "PaymentDetails";
			AddRelation(m_dataMember.Columns["paymentRel"], dtPosting.Columns["paymentRel"]);

			AddOutReportTable(TZ_CI, dtPosting);

			// ret is NoError here, because every failing call has already returned.
			return ret;
		}

    #endregion Override
	}
}
