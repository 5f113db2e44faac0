/*
 * Builds the data for payment reports: CreateFilter sets up the filter row, GetFilter loads the
 * selectable unposted payments, and GetDataMember loads unposted payments, their postings and
 * per-payment detail rows, then links them to recap tables. Subclasses supply the person role,
 * transaction type and extra query settings through OnFillDbManager, which runs after the base
 * payment query is set up and before the common criteria are added. A single TzDBManager instance
 * is reused for the payment, posting and invoice queries by resetting Table and filters before
 * each select.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;

using IxtaVik;

namespace JalraRex
{
	internal abstract class TzPaymentBaseReport : TzReportBase
	{
		protected abstract TzCommandError OnFillDbManager(TzNetClient TZ_CI, TzDBManager dbm);
		protected abstract TzPersonRole PersonRole { get; }
		protected abstract TzPaymentTransactionType PaymentTransactionType { get; }

		/// <summary>
		/// Subclasses return true to group detail rows through OnPayment.PreparePostings and
		/// reorder them by that group; with the default false every detail row gets its own new
		/// group ID.
		/// </summary>
		protected virtual bool CombinePayments 
		{
			get 
			{
				return false;
			}
		}

		internal override TzCommandError CreateFilter(TzNetClient TZ_CI)
		{
			TzCommandError retval;

			if ((retval = base.CreateFilter(TZ_CI)) != TzCommandError.NoError) 
				return retval;

			// Relies on base.CreateFilter having created row 0 of m_reportFilter; a base failure
			// returns before any of these columns exist.
			m_reportFilter.Columns.Add("withDetails", typeof(bool));
			m_reportFilter.Columns.Add("paymentIDs", typeof(Guid[]));
			m_reportFilter.Columns.Add("allPayments", typeof(bool));
			m_reportFilter.Columns.Add("onlyNotConfirmed", typeof(bool));
			m_reportFilter.Columns.Add("dateFrom", typeof(DateTime));
			m_reportFilter.Columns.Add("dateUntil", typeof(DateTime));
			m_reportFilter.Columns.Add("showRecap", typeof(bool));
			m_reportFilter.Columns.Add("newPagePerPaymentRun", typeof(bool));

			m_reportFilter.Rows[0]["withDetails"] = true;
			// An empty ID array together with allPayments true means GetDataMember adds no ID
			// criterion and selects every matching payment.
			m_reportFilter.Rows[0]["paymentIDs"] = new Guid[0];
			m_reportFilter.Rows[0]["allPayments"] = true;
			m_reportFilter.Rows[0]["onlyNotConfirmed"] = true;
			m_reportFilter.Rows[0]["showRecap"] = false;
			m_reportFilter.Rows[0]["newPagePerPaymentRun"] = false;

			DateTime dtFrom = DateTime.Today;
			DateTime dtUntil = DateTime.Today;

			// Both dates start as today and GetDates may replace them; if it fails the method
			// returns before the date columns are filled.
			retval = SQLTransaction.GetDates(TZ_CI, ref dtFrom, ref dtUntil);
			if (retval != TzCommandError.NoError)
				return retval;
			FilterRow["dateFrom"] = dtFrom;
			FilterRow["dateUntil"] = dtUntil;

			return retval;
		}

		/// <summary>
		/// Loads payments, then all their postings in one query, then walks the payments in docDate
		/// order to build detail rows, sum discounts and write-offs, and reload invoices only when
		/// the date changes. Afterwards it renames key columns to paymentRel, links all tables by
		/// relation and publishes them together with the recap tables and a totalAmount in the
		/// filter row.
		/// </summary>
		internal override TzCommandError GetDataMember(TzNetClient TZ_CI)
		{
			TzCommandError retval;
			TzDBManager dbm;
			Guid[] paymentIds = null;
			bool allPayments = false;
			bool onlyNotConfirmed = false;

			retval = TzCommandError.NoError;

			dbm = new IxtaVik.TzDBManager(TZ_CI);

			paymentIds = SafeGetArray<Guid>(FilterRow["paymentIDs"]);
			allPayments = (bool)FilterRow["allPayments"];
			onlyNotConfirmed = (bool)FilterRow["onlyNotConfirmed"];

			// Example: no IDs chosen and allPayments false gives the array holding only
			// Guid.Empty, so the ID criterion below is still applied instead of being skipped,
			// which would otherwise select every payment.
			if (!paymentIds.Any() && !allPayments)
				paymentIds = new Guid[] { Guid.Empty };

			dbm.Table = TzTable.Payment;
			dbm.SelFlt = dbm.SelFlt.All;
			dbm.FrnFlt = dbm.FrnFlt.All;

			// Subclass hook; its error aborts before the common criteria are added.
			retval = OnFillDbManager(TZ_CI, dbm);
			if (retval != TzCommandError.NoError)
				return retval;

			dbm.Criteria.Add(TzPaymentFrnFilter.IsPosted, TzSQLOperator.EqualThan, false, true);
			dbm.Criteria.Add(TzPaymentFrnFilter.UserFID, TzSQLOperator.EqualThan, TZ_CI.ClientID, true);
			dbm.Criteria.Add(TzPaymentFilter.PersonRoleFID, TzSQLOperator.EqualThan, (int)PersonRole, true);

			if (paymentIds.Any() && !allPayments)
			{
				dbm.Criteria.Add(TzPaymentFilter.ID, TzSQLOperator.BelongsTo, paymentIds, true);
			}

			retval = dbm.dbSelect(out m_dataMember);
			if (retval != TzCommandError.NoError) 
				return retval;

			// Receives one row per payment posting, tagged with its payment ID so it can later be
			// related back to the payment row.
			DataTable dtPaymentDetail = OnPayment.CreateSpecialPaymentDetailSchema();
			dtPaymentDetail.Columns.Add("paymentID", typeof(Guid));

			// This instance serves only as the schema cloned for dtPostingTableDetail; the
			// variable is replaced by the posting query result further down.
			DataTable dtPostingTable = new TzDataRow(TzTable.Posting).ExportToFullDataTable();
			dtPostingTable.Rows.Clear();

			DataTable dtPostingTableDetail = dtPostingTable.Clone();
			dtPostingTableDetail.Columns.Add("detailRel", typeof(Guid));

			dbm.Table = TzTable.Posting;
			dbm.SelFlt = dbm.SelFlt.All;
			dbm.FrnFlt = dbm.FrnFlt.Empty |
				TzPostingFrnFilter.DocType |
				TzPostingFrnFilter.DocNumber |
				TzPostingFrnFilter.Date |
				TzPostingFrnFilter.CurrDate |
				TzPostingFrnFilter.Currency |
				TzPostingFrnFilter.ExchRate |
				TzPostingFrnFilter.ExchRateKC |
				TzPostingFrnFilter.PostingType |
				TzPostingFrnFilter.BaseNr |
				TzPostingFrnFilter.FiscalPeriodNr |
				TzPostingFrnFilter.InvoiceText |
				TzPostingFrnFilter.DebitAmount |
				TzPostingFrnFilter.DebitAmountKC |
				TzPostingFrnFilter.CreditAmount |
				TzPostingFrnFilter.CreditAmountKC |
				TzPostingFrnFilter.DebitCurr |
				TzPostingFrnFilter.CurrEqualTo |
				TzPostingFrnFilter.CurrKCEqualTo |
				TzPostingFrnFilter.DebitCurrKC |
				TzPostingFrnFilter.CreditCurr |
				TzPostingFrnFilter.CreditCurrKC |
				TzPostingFrnFilter.VatAmount |
				TzPostingFrnFilter.VatText |
				TzPostingFrnFilter.VatRate |
				TzPostingFrnFilter.CalculatedVat |
				TzPostingFrnFilter.Text |
				TzPostingFrnFilter.PartyNr |
				TzPostingFrnFilter.VatEsrNr |
				TzPostingFrnFilter.CreditorRef |
				TzPostingFrnFilter.VatType |
				TzPostingFrnFilter.VatTypeFID |
				TzPostingFrnFilter.NotConfirmed |
				TzPostingFrnFilter.VatTypeRule |
				TzPostingFrnFilter.Posted |
				TzPostingFrnFilter.WriteOff |
				TzPostingFrnFilter.Discount |
				TzPostingFrnFilter.TextUnderline |
				TzPostingFrnFilter.TransactionText |
				TzPostingFrnFilter.CheckStatusDate |
				TzPostingFrnFilter.InvoiceNr |
				TzPostingFrnFilter.ClearingStatus |
				TzPostingFrnFilter.HasNote |
				TzPostingFrnFilter.InvoiceDate |
				TzPostingFrnFilter.InvoiceText2 |
				TzPostingFrnFilter.TransactionInfo |
				TzPostingFrnFilter.BaseID |
				TzPostingFrnFilter.IBAN |
				TzPostingFrnFilter.QRIban |
				TzPostingFrnFilter.ReferenceNr |
				TzPostingFrnFilter.PartyName |
				TzPostingFrnFilter.PartyFirstName |
				TzPostingFrnFilter.PartyName2 |
				TzPostingFrnFilter.CostCenter |
				TzPostingFrnFilter.CostCenterNr |
				TzPostingFrnFilter.ProjectNr |
				TzPostingFrnFilter.ProjectName |
				TzPostingFrnFilter.DocumentLink |
				TzPostingFrnFilter.VatCode |
				TzPostingFrnFilter.PaymentDate |
				TzPostingFrnFilter.PaymentText |
				TzPostingFrnFilter.PaymentRef |
				TzPostingFrnFilter.SwiftCode |
				TzPostingFrnFilter.BankName |
				TzPostingFrnFilter.BankAccount;
			// With no payments the criterion falls back to Guid.Empty, so the posting query stays
			// restricted instead of running unfiltered.
			if (m_dataMember.Rows.Count > 0)
			{
				dbm.Criteria.Add(TzPostingFilter.TransactionID, TzSQLOperator.BelongsTo, SQLTransaction.TableColumnToArray(m_dataMember, "paymentID"), true);
			}
			else
				dbm.Criteria.Add(TzPostingFilter.TransactionID, TzSQLOperator.EqualThan, Guid.Empty, true);


			dtPostingTable = null;
			retval = dbm.dbSelect(out dtPostingTable);
			if (retval != TzCommandError.NoError) 
				return retval;

			m_dataMember.Columns.Add("totalDiscount", typeof(decimal));
			m_dataMember.Columns.Add("totalDiscountKC", typeof(decimal));
			m_dataMember.Columns.Add("totalWriteOff", typeof(decimal));
			m_dataMember.Columns.Add("totalWriteOffKC", typeof(decimal));

			// Sorting by docDate lets the invoice table be reused for consecutive payments of the
			// same day.
			DataRow[] drPayments = m_dataMember.Select("", "docDate");
			DateTime dtLast = DateTime.MinValue.Date;

			DataTable dtInvoice = null;
			foreach (DataRow drPayment in drPayments)
			{
				// The new columns start as DBNull, and casting DBNull to decimal throws, so each
				// sum is seeded with zero before accumulating.
				drPayment["totalDiscount"] = 0;
				drPayment["totalDiscountKC"] = 0;
				drPayment["totalWriteOff"] = 0;
				drPayment["totalWriteOffKC"] = 0;

				Dictionary<Guid, Guid> htmGroups = null;
				if (CombinePayments)
				{
					// Copies only this payment's postings into an empty clone, so PreparePostings
					// builds htmGroups for one payment at a time.
					DataTable fordTable = dtPostingTable.Clone();
					DataRow[] drPostings = dtPostingTable.Select("transactionFID = '" + (Guid)drPayment["paymentID"] + "'");

					foreach (DataRow drPosting in drPostings)
						fordTable.ImportRow(drPosting);

					retval = OnPayment.PreparePostings(TZ_CI, fordTable, TzPersonRole.Supplier, (bool)m_reportFilter.Rows[0]["combineFremdwahrung"], (bool)m_reportFilter.Rows[0]["combineIBAN"], ref htmGroups);
					if (retval != TzCommandError.NoError) 
						return retval;
				}

				// Example: payments on day A, day A, day B trigger two invoice queries; the second
				// payment reuses the first one's dtInvoice.
				if (dtInvoice == null || ((DateTime)drPayment["docDate"]).Date != dtLast)
				{
					dtLast = ((DateTime)drPayment["docDate"]).Date;

					ArrayList currentInvoices = new ArrayList();
					foreach (DataRow drPosting in dtPostingTable.Rows)
					{
						// Collects each distinct non-empty invoice ID among the postings dated on
						// this day.
						if (((DateTime)drPosting["docDate"]).Date == dtLast && (Guid)drPosting["invoiceFID"] != Guid.Empty && !currentInvoices.Contains((Guid)drPosting["invoiceFID"]))
							currentInvoices.Add((Guid)drPosting["invoiceFID"]);
					}

					dbm.Table = TzTable.Invoice;
					dbm.SelFlt = dbm.SelFlt.Empty | TzInvoiceFilter.ID | TzInvoiceFilter.CompareCurr;
					dbm.FrnFlt = dbm.FrnFlt.Empty | TzInvoiceFrnFilter.Party | TzInvoiceFrnFilter.DocType | TzInvoiceFrnFilter.OpenStatus | TzInvoiceFrnFilter.DocNumber | TzInvoiceFrnFilter.RevDocType | TzInvoiceFrnFilter.RevDocNumber;
					dbm.Criteria.Add(TzInvoiceFilter.ID, TzSQLOperator.BelongsTo, currentInvoices, true);
					// The comparison date is the payment day, so invoice values are computed as of
					// that date.
					dbm.SetParam(TzFieldParam.CompDate, dtLast);
					dbm.SetParam(TzFieldParam.FiscalYear, TZ_CI.FiscalYearID);

					retval = dbm.dbSelect(out dtInvoice);
					if (retval != TzCommandError.NoError) 
						return retval;
				}

				DataTable dtPaymentPostings = null;
				// All tables are passed by ref, so this call may read and change the payment,
				// invoice and posting tables; dtPaymentPostings stays null when it yields no rows.
				retval = OnPayment.GetPaymentDetail(TZ_CI, (Guid)drPayment["paymentID"], false, ref m_dataMember, ref dtPaymentPostings, ref dtInvoice, ref dtPostingTable, ref dtPostingTableDetail);
				if (retval != TzCommandError.NoError) 
					return retval;

				if (dtPaymentPostings != null)
				{
					dtPaymentPostings.Columns.Add("paymentID", typeof(Guid));

					foreach (DataRow drPayPosting in dtPaymentPostings.Rows)
					{
						// Example: two postings with discount 5 and 3 leave totalDiscount at 8;
						// the KC and write-off columns sum the same way.
						drPayment["totalDiscount"] = (decimal)drPayment["totalDiscount"] + (decimal)drPayPosting["discount"];
						drPayment["totalDiscountKC"] = (decimal)drPayment["totalDiscountKC"] + (decimal)drPayPosting["discountKC"];
						drPayment["totalWriteOff"] = (decimal)drPayment["totalWriteOff"] + (decimal)drPayPosting["writeoff"];
						drPayment["totalWriteOffKC"] = (decimal)drPayment["totalWriteOffKC"] + (decimal)drPayPosting["writeoffKC"];

						drPayPosting["paymentID"] = (Guid)drPayment["paymentID"];

						// With grouping, postings of invoices in the same group share an ID;
						// otherwise each row gets a fresh Guid, so no two rows share a group.
						if (htmGroups != null)
							drPayPosting["invoiceGroup"] = htmGroups[(Guid)drPayPosting["invoiceFID"]];
						else
							drPayPosting["invoiceGroup"] = Guid.NewGuid();

						dtPaymentDetail.ImportRow(drPayPosting);
					}
				}
			}

			// Renaming both sides to paymentRel gives the relations below matching column names.
			m_dataMember.Columns["paymentID"].ColumnName = "paymentRel";
			dtPaymentDetail.Columns["paymentID"].ColumnName = "paymentRel";


			if (CombinePayments)
			{
				// DataTable has no in-place sort, so rows are copied in invoiceGroup order into a
				// clone that replaces the detail table, putting each group's rows next to each
				// other.
				DataRow[] drPostings = dtPaymentDetail.Select("", "invoiceGroup");

				DataTable newTable = dtPaymentDetail.Clone();

				foreach (DataRow drPosting in drPostings)
					newTable.ImportRow(drPosting);

				dtPaymentDetail = newTable;
			}

			// Recapitulation
			Guid paymentID = Guid.Empty;
			// The recap is computed for the first payment's ID, or for Guid.Empty when no payment
			// was found.
			if (m_dataMember.Rows.Count > 0)
				paymentID = (Guid)m_dataMember.Rows[0]["paymentRel"];
			DataTable dtMemberRecap = null;
			DataTable dtFremdRecap = null;
			DataTable dtVatRecap = null;
			retval = TzReportCalculator.CalculateRecapitualtion(TZ_CI, paymentID, dtPostingTable, out dtMemberRecap, out dtFremdRecap, out dtVatRecap);
			if (retval != TzCommandError.NoError) 
				return retval;

			// Without details the table is emptied but still published, so the detail relation and
			// table remain available with no rows.
			if (!(bool)m_reportFilter.Rows[0]["withDetails"])
				dtPostingTableDetail.Rows.Clear();

			dtPostingTableDetail.TableName = "PaymentDetailPosting";

			// Postings link to payments through transactionFID, renamed so it matches the payment
			// key.
			dtPostingTable.Columns["transactionFID"].ColumnName = "paymentRel";

			dtPostingTableDetail.Columns["postingTypeFID"].ColumnName = "postingType";

			// Payments relate to detail rows and postings by paymentRel, and detail rows relate to
			// detail postings by detailRel.
			AddRelation(m_dataMember.Columns["paymentRel"], dtPaymentDetail.Columns["paymentRel"]);
			AddRelation(m_dataMember.Columns["paymentRel"], dtPostingTable.Columns["paymentRel"]);
			AddRelation(dtPaymentDetail.Columns["detailRel"], dtPostingTableDetail.Columns["detailRel"]);

			AddOutReportTable(TZ_CI, dtPaymentDetail);
			AddOutReportTable(TZ_CI, dtPostingTable);
			AddOutReportTable(TZ_CI, dtPostingTableDetail);

			// The recap tables key on relID, renamed so each can hang off the payment rows.
			dtMemberRecap.Columns["relID"].ColumnName = "paymentRel";
			dtFremdRecap.Columns["relID"].ColumnName = "paymentRel"; 
			dtVatRecap.Columns["relID"].ColumnName = "paymentRel"; 

			AddRelation(m_dataMember.Columns["paymentRel"], dtMemberRecap.Columns["paymentRel"]);
			AddRelation(m_dataMember.Columns["paymentRel"], dtFremdRecap.Columns["paymentRel"]);
			AddRelation(m_dataMember.Columns["paymentRel"], dtVatRecap.Columns["paymentRel"]);

			AddOutReportTable(TZ_CI, dtMemberRecap);
			AddOutReportTable(TZ_CI, dtFremdRecap);
			AddOutReportTable(TZ_CI, dtVatRecap);

			// The column is added only if absent and reset to zero, so a repeated run does not add
			// to an earlier total.
			if (!m_reportFilter.Columns.Contains("totalAmount")) m_reportFilter.Columns.Add("totalAmount", typeof(decimal));
			m_reportFilter.Rows[0]["totalAmount"] = 0;

			// Suppliers sum creditAmount, every other role debitAmount; example: a debitor with
			// recap rows of 100 and 50 gets 150.
			foreach (DataRow drMember in dtMemberRecap.Rows)
				m_reportFilter.Rows[0]["totalAmount"] = (decimal)m_reportFilter.Rows[0]["totalAmount"] + (PersonRole == TzPersonRole.Supplier ? (decimal)drMember["creditAmount"] : (decimal)drMember["debitAmount"]);

			return TzCommandError.NoError;
		}

		/// <summary>
		/// Publishes the unposted payments of this client and role as a selection table, then adds
		/// any missing filter columns with their defaults.
		/// </summary>
		internal override TzCommandError GetFilter(TzNetClient TZ_CI, DataTable dtFilter)
		{
			TzCommandError retval;

			if ((retval = base.GetFilter(TZ_CI, dtFilter)) != TzCommandError.NoError) 
				return retval;

			DataTable dtVatRate = null;
			TzDBManager dbm = new IxtaVik.TzDBManager(TZ_CI);

			dbm.Table = TzTable.Payment;
			dbm.SelFlt = dbm.SelFlt.All;
			dbm.FrnFlt = dbm.FrnFlt.All;
			dbm.Criteria.Add(TzPaymentFrnFilter.UserFID, TzSQLOperator.EqualThan, TZ_CI.ClientID, true);
			dbm.Criteria.Add(TzPaymentFrnFilter.IsPosted, TzSQLOperator.EqualThan, false, true);
			dbm.Criteria.Add(TzPaymentFilter.PersonRoleFID, TzSQLOperator.EqualThan, (int)PersonRole, true);
			// The None type adds no transaction-type criterion, so payments of every type are
			// listed.
			if (PaymentTransactionType != TzPaymentTransactionType.None)
				dbm.Criteria.Add(TzPaymentFilter.TransactionType, TzSQLOperator.EqualThan, (int)PaymentTransactionType, true);

			retval = dbm.dbSelect(out dtVatRate);
			if (retval != TzCommandError.NoError)
				return retval;

			AddOutReportFilterTable(TZ_CI, dtVatRate);

			// Each column is added only when absent, so values already in the filter row are kept
			// and only missing ones receive the default shown, such as false for allPayments here.
			if (!m_reportFilter.Columns.Contains("withDetails"))
			{
				m_reportFilter.Columns.Add("withDetails", typeof(bool));
				m_reportFilter.Rows[0]["withDetails"] = true;
			}

			if (!m_reportFilter.Columns.Contains("onlyNotConfirmed"))
			{
				m_reportFilter.Columns.Add("onlyNotConfirmed", typeof(bool));
				m_reportFilter.Rows[0]["onlyNotConfirmed"] = true;
			}

			if (!m_reportFilter.Columns.Contains("showRecap"))
			{
				m_reportFilter.Columns.Add("showRecap", typeof(bool));
				m_reportFilter.Rows[0]["showRecap"] = false;
			}

			if (!m_reportFilter.Columns.Contains("newPagePerPaymentRun"))
			{
				m_reportFilter.Columns.Add("newPagePerPaymentRun", typeof(bool));
				m_reportFilter.Rows[0]["newPagePerPaymentRun"] = false;
			}

			if (!m_reportFilter.Columns.Contains("paymentIds"))
			{
				m_reportFilter.Columns.Add("paymentIds", typeof(Guid[]));
				m_reportFilter.Rows[0]["paymentIds"] = new Guid[0];
			}

			if (!m_reportFilter.Columns.Contains("allPayments"))
			{
				m_reportFilter.Columns.Add("allPayments", typeof(bool));
				m_reportFilter.Rows[0]["allPayments"] = false;
			}

			return retval;
		}
	}
}
