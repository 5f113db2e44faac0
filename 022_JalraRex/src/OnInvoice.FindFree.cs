/*
 * Two business-layer handlers look up invoices and add them to the client's output tables.
 * bllFindFreeInvoice first validates the single input invoice row and checks debtor or creditor
 * read rights for the requested person role. It then selects non-cancelled invoices for the client
 * and fiscal year by preview number, role and optional party, and attaches their transaction data
 * and, if asked, payment postings. bllGetInvoice reloads an invoice by transaction guid when one
 * is given, or else uses the input row. It copies the user's number and net days onto that row and
 * passes it to GetInvoice, then to the number-range analysis. Each handler stops at the first
 * non-OK error and returns it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using IxtaVik;

namespace JalraRex
{
	partial class OnInvoice : SQLTransaction
	{
		#region -------- BLL -----------
		internal static TzCommandError bllFindFreeInvoice(TzNetClient TZ_CI)
		{
			TzCommandError error;
			TzDBManager DBMgr = new TzDBManager(TZ_CI);

			// Check integrity

			error = TzDataManager.CheckInputValues (TZ_CI, TzTable.Invoice, 1,
				TzFilter.EmptyFilter | TzInvoiceFilter.InvoiceNumPreview | TzInvoiceFilter.PersonRole);
			if (error != TzCommandError.ceOK)
			{
				return error;
			}

			DataTable invoiceTbl = TZ_CI.GetDataTableIn(TzTable.Invoice);

			var inRow = new TzDataRow(invoiceTbl.Rows[0]);

			// withPostings is true only when the optional withPaymentPostings column passes the
			// check as a bool.
			bool withPostings = CheckOnOptionalInputValues(TZ_CI.ds_in, TzTable.Invoice.ToString(), 1,
				new object[] { "withPaymentPostings", typeof(bool).ToString() }) == TzCommandError.ceOK;

			TzPersonRole roleJobDone = (TzPersonRole)inRow[TzInvoiceFilter.PersonRole].IntValue;

			// -1 marks an input table without a party column; in that case no party criterion is
			// added further down.
			int partyFid = 
				TZ_CI.ds_in.Tables[TzTable.Invoice.ToString()].Columns.Contains(TzAttributProvider.GetName(TzInvoiceFilter.PartyFID)) ? 
				(int)TZ_CI.ds_in.Tables[TzTable.Invoice.ToString()].Rows[0][TzAttributProvider.GetName(TzInvoiceFilter.PartyFID)]
				: -1;

			bool canReadFromCustomer = TZ_CI.Access(TzAccessArea.DEBTOR, TzAccessMethod.amRead);
			bool canReadFromSupplier = TZ_CI.Access(TzAccessArea.CREDITOR, TzAccessMethod.amRead);

			// Roles not listed here skip the access check. For Empty, one of the two read rights
			// is enough: a user who can read only creditors is denied for JobCustomer but allowed
			// for Empty.
			switch(roleJobDone)
			{
				case TzPersonRole.JobSupplier:
					if(!canReadFromSupplier)
					{
						return TzCommandError.ceAccessDenied;
					}
					break;
				case TzPersonRole.JobCustomer:
					if (!canReadFromCustomer)
					{
						return TzCommandError.ceAccessDenied;
					}
					break;
				case TzPersonRole.Empty:
					if (!canReadFromSupplier && !canReadFromCustomer)
					{
						return TzCommandError.ceAccessDenied;
					}
					break;
			}

			DBMgr.Table = TzTable.Invoice;
			DBMgr.SelFlt = DBMgr.SelFlt.All;

			DBMgr.FrnFlt = DBMgr.FrnFlt.Empty | invoiceFrnFilter;

			DBMgr.Criteria.Add(TzInvoiceFilter.ClientID, TzSQLOperator.soEquals, TZ_CI.ClientID); // ClientID
			DBMgr.Criteria.Add(TzInvoiceFilter.InvoiceNumPreview, TzSQLOperator.soEquals, inRow[TzInvoiceFilter.InvoiceNumPreview].StringTrimValue); // InvoiceNumPreview
			// The role is always added as an equality criterion, so Empty matches only invoices
			// stored with that role value.
			DBMgr.Criteria.Add(TzInvoiceFilter.PersonRole, TzSQLOperator.soEquals, (int)roleJobDone); // JobDone

			DBMgr.Criteria.Add(TzInvoiceFilter.CancelledInvoice, TzSQLOperator.soEquals, false); // CancelledInvoice

			if (partyFid != -1) // Customer or Supplier
			{
				DBMgr.Criteria.Add(TzInvoiceFilter.PartyFID, TzSQLOperator.soEquals, partyFid);
			}

			// The fiscal year parameter limits the select to the client's current fiscal year.
			DBMgr.SetParam(TzFieldParam.prFiscalYear, TZ_CI.FiscalYearID);

			error = DBMgr.dbSelect(out invoiceTbl);
			if (error != TzCommandError.ceOK)
			{
				return error;
			}

			if (invoiceTbl.Rows.Count == 0)
			{
				return TzCommandError.c_InvoiceDocumentNotFound;
			}

			// More than one match is rejected unless the input row has an allowMultiple column set
			// to true. For example, two matches with no such column return
			// c_MultipleInvoiceDocument.
			if ((!(TZ_CI.ds_in.Tables[TzTable.Invoice.ToString()].Columns.Contains("allowMultiple") && (bool)TZ_CI.ds_in.Tables[TzTable.Invoice.ToString()].Rows[0]["allowMultiple"])) && (invoiceTbl.Rows.Count > 1))
			{
				return TzCommandError.c_MultipleInvoiceDocument;
			}

			// The set gathers the invoice guids for the payment-posting lookup; a repeated guid is
			// kept only once.
			HashSet<Guid> invoiceGuids = new HashSet<Guid>();
			IList<TzDataRow> transactionRows = new List<TzDataRow>();

			foreach(DataRow row in invoiceTbl!.Rows)
			{
				// Each found invoice becomes a transaction key row that carries the invoice guid
				// as its Guid.
				var transactionRow = new TzDataRow(TzTable.Transaction);
				var invoiceGuid = (Guid)row[TzAttributProvider.GetName(TzInvoiceFilter.InvoiceGuid)];

				invoiceGuids.Add(invoiceGuid);

				transactionRow.Guid = invoiceGuid;
				transactionRow[TzTransactionFilter.OrderConnectCode].Value = 3; // ORDC_Invoice

				transactionRows.Add(transactionRow);
			}

			error = OnAT.GetTransactionData(TZ_CI, transactionRows, out DataTable transaction, out DataTable txl);
			
			if (error != TzCommandError.ceOK)
			{
				return error;
			}

			TZ_CI.AddOutTable(invoiceTbl);

			// When no transaction table comes back, neither it nor txl is added, so the output may
			// hold only the invoices.
			if(transaction != null)
			{
				TZ_CI.AddOutTable(transaction);
				TZ_CI.AddOutTable(txl);
			}

			if(withPostings)
			{
				error = GetInvoicePaymentPostings(TZ_CI, invoiceGuids.ToArray(), out DataTable payments);
				if (error != TzCommandError.ceOK)
				{
					return error;
				}
				TZ_CI.AddOutTable(payments);
			}
			

			// At this point error is ceOK, because every failing call has already returned.
			return error;
		}

		internal static TzCommandError bllGetInvoice(TzNetClient TZ_CI)
		{
			TzCommandError error = TzCommandError.ceOK;
			TzDBManager DBMgr = new TzDBManager(TZ_CI);

			error = TzDataManager.CheckInputValues (TZ_CI, TzTable.Transaction, 1,
				TzFilter.EmptyFilter | TzTransactionFilter.TransactionGuid);
			if (error != TzCommandError.ceOK)
			{
				return error;
			}

			error = TzDataManager.CheckInputValues (TZ_CI, TzTable.Invoice, 1,
				TzFilter.EmptyFilter);
			if (error != TzCommandError.ceOK)
			{
				return error;
			}
			
			var transactionDt = TZ_CI.GetDataTableIn(TzTable.Transaction);

			var transactionRow = new TzDataRow(transactionDt.Rows[0]);

			var transactionGuid = transactionRow.Guid;
			var showHistory = transactionRow[TzTransactionFrnFilter.ShowHistory].BooleanValue;

			var withPostings = CheckOnOptionalInputValues(TZ_CI.ds_in, TzTable.Invoice.ToString(), 1, 
				new object[] {"withPaymentPostings", typeof(bool).ToString() }) == TzCommandError.ceOK;

			var invoiceDt = TZ_CI.GetDataTableIn(TzTable.Invoice);
			var invoiceRow = new TzDataRow(invoiceDt.Rows[0]);
			TzDataRow fetchedInvoiceRow;

			// An empty guid skips the database and uses the caller's invoice row as it stands.
			if (transactionGuid != Guid.Empty)
			{
				// More metadata is retrieved from the server in this case
				TzPersonRole roleJobDone = (TzPersonRole)invoiceRow[TzInvoiceFilter.PersonRole].IntValue;

				DBMgr.Table = TzTable.Invoice;
				DBMgr.SelFlt = DBMgr.SelFlt.All;

				// The role is filtered only for customer or supplier, so any other role matches
				// the invoice by guid alone.
				if(roleJobDone == TzPersonRole.JobCustomer || roleJobDone == TzPersonRole.JobSupplier )
				{
					DBMgr.Criteria.Add(TzInvoiceFilter.PersonRole, TzSQLOperator.soEquals, (int)roleJobDone);
				}

				DBMgr.Criteria.Add(TzInvoiceFilter.InvoiceGuid, TzSQLOperator.soEquals, transactionGuid);
				DBMgr.Criteria.Add(TzInvoiceFilter.ClientID, TzSQLOperator.soEquals, TZ_CI.ClientID);

				error = DBMgr.dbSelect(out TzDataTable dtInvoice);
				if (error != TzCommandError.ceOK)
				{
					return error;
				}
				// Exactly one row must come back; zero or several rows both give not-found.
				if (dtInvoice.Rows.Count != 1)
				{
					return TzCommandError.c_InvoiceDocumentNotFound;
				}

				fetchedInvoiceRow = new TzDataRow(dtInvoice.Rows[0], false);
			}
			else
			{
				fetchedInvoiceRow = invoiceRow;
			}

			// The input values override the fetched ones. In the empty-guid branch both rows are
			// the same, so these assignments change nothing.
			fetchedInvoiceRow[TzInvoiceFrnFilter.InvoiceNumber].Value = invoiceRow[TzInvoiceFrnFilter.InvoiceNumber].Value; // Use userinput value
			fetchedInvoiceRow[TzInvoiceFilter.NetDays].Value = invoiceRow[TzInvoiceFilter.NetDays].Value;

			error = GetInvoice(TZ_CI, fetchedInvoiceRow, showHistory, withPostings, true, null);

			if(error != TzCommandError.ceOK)
			{
				return error;
			}

			// After GetInvoice succeeds, the number-range analysis decides the final result.
			return OnAT.AnalizeDefNumRange(TZ_CI);
		}
		#endregion -------- BLL -----------
	}
}
