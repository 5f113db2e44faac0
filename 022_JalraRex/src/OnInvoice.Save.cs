/*
 * Saves incoming invoices with their transaction and postings, releases supplier invoices, and
 * deletes invoices, each returning the first error it meets. During a save, an optional correction
 * pass first matches each invoice to a stored one, picks its number range and party number, and
 * writes the final invoice ID into the transaction and posting rows. A second loop checks rights,
 * fiscal year dates, recurrent masters and duplicate free numbers, then gathers the rows to
 * import. After one import, the stored rows are read back into the output and postbox documents
 * are refreshed. Release updates the flags on supplier invoices, and delete hands the IDs to
 * DeleteInvoices.
 */
using IxtaVik;
using ObbenixDocument;
using System;
using System.Collections.Generic;
using System.Data;
using System.Runtime.InteropServices;
using System.Security.Cryptography.X509Certificates;
using System.Security.Principal;
using Microsoft.VisualBasic;
using System.Linq;

namespace JalraRex
{
	internal partial class OnInvoice : SQLTransaction
	{

		#region Public methods

		/// <summary>
		/// Any error from a lookup, validation, import or read-back is returned at once, and later
		/// steps do not run. On success, ds_out gets the saved invoice, its transaction, postings,
		/// number range, fiscal year defaults and a one-row UserSettings table.
		/// </summary>
		internal static TzCommandError bllSaveInvoice(TzNetClient TZ_CI)
		{
			TzCommandError Err;

			// The input must carry the Invoice table with these fields, and any error from the
			// check is returned unchanged.
			Err = TzDataManager.CheckInputValues(TZ_CI, TzTable.Invoice, -1, TzFilter.EmptyFilter | TzInvoiceFilter.fidInvoiceID | TzInvoiceFilter.fidPersonRoleFID | TzInvoiceFilter.fidPartyFID | TzInvoiceFilter.fidPartyDetailNum | TzInvoiceFilter.fidPayMethodFID);
			if (Err != TzCommandError.tzcNone)
				return Err;

			DataSet ds_in = TZ_CI.ds_in;
			DataSet ds_out = TZ_CI.ds_out;
			// An empty Invoice table ends the call before any database work.
			if (TZ_CI.ds_in.Tables["Invoice"].Rows.Count == 0)
				return TzCommandError.tzcCollectionEmpty;

			TzDBManager dbm = new TzDBManager(TZ_CI);

			// Stays true unless prevalidation succeeds. When it is false, ds_in is imported as is
			// in batch mode instead of building a separate native dataset.
			bool isTransactionNew = true;
			// Starts with the Transaction table only, and is widened with the validator's tables
			// when validation runs.
			TzFilter addFilter = TzFilter.EmptyFilter | TzTable.Transaction;

			// Declared outside the loop, so number range periods loaded for one invoice row are
			// still present when later rows reach the no-match branch.
			TzDataTable dtNumRangeFrn = null;

			// The correction pass runs only when an _INIT_ table with one row and a withValidation
			// column is present; without it, rows go to the second loop unchanged.
			if (TzDataManager.CheckOptionalInputValues(TZ_CI, "_INIT_", 1, "withValidation") == TzCommandError.tzcNone)
			{
				bool withValidation = (bool)ds_in.Tables["_INIT_"].Rows[0]["withValidation"];
				foreach (DataRow dr in TZ_CI.ds_in.Tables["Invoice"].Rows)
				{
					TzDataRow tdr = new TzDataRow(dr);
					Guid invoiceID = tdr.Guid;


					// Single throws unless exactly one transaction row has the invoice's ID, so a
					// new invoice's transaction must also carry Guid.Empty.
					DataRow drTransaction = TZ_CI.ds_in.Tables["Transaction"].AsEnumerable().Single(delegate (DataRow dr1)
					{
						return (Guid)dr1["transactionID"] == invoiceID;
					});

					dbm.Table = TzTable.Invoice;
					dbm.SelFlt = dbm.SelFlt.Empty | TzInvoiceFilter.fidInvoiceID | TzInvoiceFilter.fidInvoiceNum;
					dbm.Criteria.Add(TzInvoiceFilter.fidFiscalYearID, TzSQLOperator.opEqual, TZ_CI.ClientID);
					dbm.Criteria.Add(TzInvoiceFilter.fidInsertLock, TzSQLOperator.opEqual, false);
					// Taken before invoiceID is replaced, so the posting rewrite below runs only
					// for rows that arrived without an ID.
					bool isNewInvoice = invoiceID == Guid.Empty;
                    // A row without an ID is matched on free invoice number, free party number and
                    // role, so a new invoice that is sent again picks up the stored invoice's ID
                    // and number.
                    if (invoiceID == Guid.Empty)
                    {
                        dbm.Criteria.Add(TzInvoiceFilter.fidFreeInvoiceNum, TzSQLOperator.opEqual, dr["freeInvoiceNum"]);
                        dbm.Criteria.Add(TzInvoiceFrnFilter.fidFreePartyNum, TzSQLOperator.opEqual, dr["freePartyNum"]);
                        dbm.Criteria.Add(TzInvoiceFilter.fidPersonRoleFID, TzSQLOperator.opEqual, (int)dr["personRoleFID"]);
                    }
                    else
                    {
                        dbm.Criteria.Add(TzInvoiceFilter.fidInvoiceID, TzSQLOperator.opEqual, invoiceID);
                    }
					TzDataTable dt;
					Err = dbm.dbSelect(out dt);
					if (Err != TzCommandError.tzcNone)
						return Err;
					// Only exactly one match adopts the stored ID and number; zero or several
					// matches go to the else branch.
					if (dt.Rows.Count == 1)
					{
						invoiceID = dt.Rows[0].Guid; // transaction read
						dr["invoiceNum"] = dt.Rows[0][TzInvoiceFilter.fidInvoiceNum].IntValue;
						dbm.Table = TzTable.Transaction;
						// Reads the number range and document date of the stored transaction that
						// is not marked for recalculation; with no such transaction, the number
						// range is left as sent.
						dbm.SelFlt = dbm.SelFlt.Empty | TzTransactionFilter.fidNumRangeFID | TzTransactionFilter.fidDocDate;
						dbm.Criteria.Add(TzTransactionFilter.fidInvoiceFID, TzSQLOperator.opEqual, invoiceID);
						dbm.Criteria.Add(TzTransactionFrnFilter.fidFiscalYearFrnID, TzSQLOperator.opEqual, TZ_CI.ClientID);
						dbm.Criteria.Add(TzTransactionFilter.fidRecalc, TzSQLOperator.opEqual, false);

						TzDataTable ttTT;
						Err = dbm.dbSelect(out ttTT);

						if (Err != TzCommandError.tzcNone)
							return Err;
						if (ttTT.Rows.Count > 0)
						{
							int dbTransactionNumRangeFID = ttTT.Rows[0][TzTransactionFilter.fidNumRangeFID].IntValue;
							DateTime ttDocDate = ttTT.Rows[0][TzTransactionFilter.fidDocDate].DateValue;
							// fill rangeFto from numrange database table
							dbm.Table = TzTable.NumRange;
							dbm.SelFlt = dbm.SelFlt.Empty | TzNumRangeFilter.fidNumRangeID | TzNumRangeFilter.fidNrRange;
							dbm.Criteria.Add(TzNumRangeFrnFilter.fidFiscalYearFrnID, TzSQLOperator.opEqual, TZ_CI.ClientID);
							// Keeps ranges valid on the document date whose number does not exceed
							// the stored range, highest first. Example: stored 5, valid ranges 3
							// and 7, so range 3 is the only candidate.
							dbm.Criteria.Add(TzNumRangeFrnFilter.fidDateFrom, TzSQLOperator.opLessOrEqual, ttDocDate);
							dbm.Criteria.Add(TzNumRangeFrnFilter.fidDateTo, TzSQLOperator.opGreaterOrEqual, ttDocDate);
							dbm.Criteria.Add(TzNumRangeFilter.fidNumRangeNum, TzSQLOperator.opLessOrEqual, dbTransactionNumRangeFID);
							dbm.Order.Add(TzNumRangeFilter.fidNumRangeNum, SortOrder.Desc);
							Err = dbm.dbSelect(out dtNumRangeFrn);
							if (Err != TzCommandError.tzcNone)
								return Err;
							// Assign numRangeFID I can use old (do not change)
							if (dtNumRangeFrn.Rows.Count > 0)
							{
								// fill
								drTransaction["numRangeFID"] = dtNumRangeFrn.Rows[0].ID;
								// The code of the chosen range is used to load all of its periods,
								// ordered by start date. They replace dtNumRangeFrn for later
								// rows.
								string dbNrRange = dtNumRangeFrn.Rows[0][TzNumRangeFilter.fidNrRange].StringTrimValue;
								dbm.Table = TzTable.NumRange;
								dbm.SelFlt = dbm.SelFlt.Empty | TzNumRangeFilter.fidNumRangeID | TzNumRangeFilter.fidNrRange;
								dbm.FrnFlt = dbm.FrnFlt.Empty | TzNumRangeFrnFilter.fidDateFrom | TzNumRangeFrnFilter.fidDateTo;
								dbm.Criteria.Add(TzNumRangeFrnFilter.fidFiscalYearFrnID, TzSQLOperator.opEqual, TZ_CI.ClientID);

								dbm.Criteria.Add(TzNumRangeFilter.fidNrRange, TzSQLOperator.opEqual, dbNrRange);
								dbm.Order.Add(TzNumRangeFrnFilter.fidDateFrom);
								Err = dbm.dbSelect(out dtNumRangeFrn);
								if (Err != TzCommandError.tzcNone)
									return Err;
							}
						}
					}
					else
					{
						// for new invoice generate new guid
						if (invoiceID == Guid.Empty)
							invoiceID = Guid.NewGuid();
						else if (dtNumRangeFrn != null)
						{
							DateTime docDate = (DateTime)drTransaction["docDate"];
							int newNumRange = dtNumRangeFrn.Rows.Where(dr => dr[TzNumRangeFrnFilter.fidDateFrom].DateValue <= docDate && dr[TzNumRangeFrnFilter.fidDateTo].DateValue >= docDate).Select(dr => dr.ID).FirstOrDefault();
							drTransaction["numRangeFID"] = newNumRange;
						}
					}
                    

					// Set PartyNum by PayMethod
					if (tdr[TzInvoiceFilter.fidPayMethodFID].IntValue != -1 && tdr[TzInvoiceFilter.fidPartyFID].IntValue == -1)
					{
						dbm.Table = TzTable.PayMethod;
						dbm.SelFlt = dbm.SelFlt.All;
						dbm.FrnFlt = dbm.FrnFlt.Empty | TzPayMethodFrnFilter.fidPartyNum;
						dbm.Criteria.Add(TzPayMethodFilter.fidPayMethodID, TzSQLOperator.opEqual, tdr[TzInvoiceFilter.fidPayMethodFID].IntValue);
						dbm.Criteria.Add(TzPayMethodFrnFilter.fidFiscalYearFrnID, TzSQLOperator.opEqual, TZ_CI.ClientID);
						TzDataTable dtPayMethod;
						Err = dbm.dbSelect(out dtPayMethod);

						if (Err != TzCommandError.tzcNone)
							return Err;
						if (dtPayMethod.Rows.Count > 0)
						{
							// Once found, the pay method is cleared to -1 and its name and party
							// number are written into the invoice row. The columns are added first
							// if the input lacks them.
							tdr[TzInvoiceFilter.fidPayMethodFID].Value = -1;

							if (!TZ_CI.ds_in.Tables["Invoice"].Columns.Contains("payMethodName"))
								TZ_CI.ds_in.Tables["Invoice"].Columns.Add("payMethodName", typeof(string));

							dr["payMethodName"] = dtPayMethod.Rows[0][TzPayMethodFilter.fidPayMethodName].StringTrimValue;

							if (!TZ_CI.ds_in.Tables["Invoice"].Columns.Contains("partyNum"))
								TZ_CI.ds_in.Tables["Invoice"].Columns.Add("partyNum", typeof(int));
							dr["partyNum"] = dtPayMethod.Rows[0][TzPayMethodFrnFilter.fidPartyNum].IntValue;
						}
					}

					// The invoice and its transaction now share the resolved ID, which the import
					// and later matching rely on.
					drTransaction["transactionID"] = invoiceID; // all invoice child rows must be updated 
					dr["invoiceID"] = invoiceID;

					if (isNewInvoice)
					{
						// Every row in the Posting table is given this ID, not only rows belonging
						// to the current invoice.
						foreach (DataRow drPosting in TZ_CI.ds_in.Tables["Posting"].Rows)
						{
							drPosting["transactionFID"] = invoiceID;
							drPosting["invoiceFID"] = invoiceID;
						}
					}
				}

				// corrections have passed
				if (withValidation && TzPreValidator.IsValidatable(ds_in))
				{
					// #94866 update always also bookkeeping with already correct data
					TzFilter TTFilter = TzFilter.EmptyFilter | TzTable.Invoice | TzTable.Transaction | TzTable.Posting | TzTable.UserFiscalYear | TzTable.Income | TzTable.Account | TzTable.PayMethod;
					TzPreValidator Validator = new TzPreValidator(TZ_CI, TZ_CI.ClientGUID, -1, -1, TTFilter);
					Err = Validator.Validate(ds_in);
					if (Err != TzCommandError.tzcNone)
						return Err;
					// FiscalYear is removed so that it is not part of ds_in, which is imported
					// directly on this path.
					if (ds_in.Tables.Contains("FiscalYear"))
						ds_in.Tables.Remove("FiscalYear");
					isTransactionNew = false;
					addFilter = addFilter | TTFilter;
				}
			}

			DataTable dtInvoice = ds_in.Tables["Invoice"];
			DataTable dtTransaction = ds_in.Tables["Transaction"];
			DataTable dtPosting = ds_in.Tables["Posting"];
			// Ends holding the ID of the last input row. It is written as both previous IDs in
			// UserSettings.
			Guid InvoiceGUID = Guid.Empty;
			// Stays -1 unless a transaction row is processed below; the number range read-back
			// uses it.
			int dbNumRangeFID = -1;

			DataSet dsNative = new DataSet();
			// Holds stored invoices found by ID. After import, their postbox documents are
			// refreshed.
			Dictionary<Guid, TzDataRow> documents = new Dictionary<Guid, TzDataRow>();
			foreach (DataRow dr in dtInvoice.Rows)
			{
				TzDataRow tdr = new TzDataRow(dr);
				DateTime InvoiceDate = tdr[TzInvoiceFilter.fidInvoiceDate].DateValue;
				TzPersonRole PersonRole = (TzPersonRole)tdr[TzInvoiceFilter.fidPersonRoleFID].IntValue;
				string freeInvoiceNum = tdr[TzInvoiceFilter.fidFreeInvoiceNum].StringTrimValue;
                bool creditInvoice = tdr[TzInvoiceFrnFilter.fidCreditInvoice].BooleanValue;
                bool showOnPartyPortal = tdr[TzInvoiceFrnFilter.fidShowOnPartyPortal].BooleanValue;
				Enum subFlt = null;
				InvoiceGUID = tdr.Guid;
				// Chooses the user fiscal year field for the transaction's number range; for any
				// other role it stays null.
				switch (PersonRole)
				{
					case TzPersonRole.Customer:
						subFlt = TzUserFiscalYearFilter.fidCustomerNumRangeFID;
						break;
					case TzPersonRole.Supplier:
						subFlt = TzUserFiscalYearFilter.fidSupplierNumRangeFID;
						break;
				}
				// Either Edit or Insert right is enough. Any role other than Customer is checked
				// against the purchase area.
				if (!TZ_CI.Access(PersonRole == TzPersonRole.Customer ? TzAccessArea.SALES_INVOICES : TzAccessArea.PURCHASE_INVOICES, TzAccessMethod.Edit) && !TZ_CI.Access(PersonRole == TzPersonRole.Customer ? TzAccessArea.SALES_INVOICES : TzAccessArea.PURCHASE_INVOICES, TzAccessMethod.Insert))
					return TzCommandError.tzcNoMainRight;
				// Op basis van #45125; checken op Constraint 1.12 een aansluitende controle toevoegen bij factuur opslaan als page In transactiebooking
				DateTime fyFromDate = DateTime.Now;
				DateTime fyToDate = DateTime.Now;
				// GetDates overwrites the fiscal year bounds; the Now values are only initial.
				Err = GetDates(TZ_CI, ref fyFromDate, ref fyToDate);
				if (Err != TzCommandError.tzcNone)
					return Err;
				// True when the invoice predates the fiscal year and no postings were sent.
				// Example: the year starts 1 Jan, the invoice is dated 20 Dec before it and no
				// postings are sent, so the transaction and postings are dropped below.
				bool autoBookingNotPosted = (InvoiceDate < fyFromDate && (dtPosting == null || dtPosting.Rows.Count == 0));
				TzDataTable dt = null;
				dbm.Table = TzTable.Invoice;
				dbm.SelFlt = dbm.SelFlt.Empty | TzInvoiceFilter.fidInvoiceID | TzInvoiceFilter.fidInvoiceNum | TzInvoiceFilter.fidSendPostbox;
				dbm.Criteria.Add(TzInvoiceFilter.fidInvoiceID, TzSQLOperator.opEqual, tdr.Guid);
				Err = dbm.dbSelect(out dt);
				if (Err != TzCommandError.tzcNone)
					return Err;
				// Only invoices already stored are added. Dictionary.Add throws if two input rows
				// share an ID.
				if (dt.Rows.Count > 0)
					documents.Add(tdr.Guid, dt.Rows[0]);

                Guid recurrentTransactionFID = Guid.Empty;
                DataTable dtRecPost = null;
                // For a stored invoice, the recurrent transaction is taken from its postings,
                // highest ID first, and an active master blocks the save.
                if (documents.ContainsKey(tdr.Guid))
                {
                    dbm.Table = TzTable.RecurrentPosting;
                    dbm.SelFlt = dbm.SelFlt.Empty | TzRecurrentPostingFilter.fidTransactionFID;
                    dbm.FrnFlt = dbm.FrnFlt.Empty | TzRecurrentPostingFrnFilter.fidRecurrentTransactionFrnFID;
                    dbm.Criteria.Add(TzRecurrentPostingFilter.fidinvoiceFID, TzSQLOperator.opEqual, tdr.Guid);
                    dbm.Order.Add(TzRecurrentPostingFrnFilter.fidRecurrentTransactionFrnFID, SortOrder.Desc);
                    Err = dbm.dbSelectDistinct(out dtRecPost);
                    if (Err != TzCommandError.tzcNone)
						return Err;
					if (dtRecPost.Rows.Count > 0)
						recurrentTransactionFID = (Guid)dtRecPost.Rows[0]["recurrentTransactionFID"];
					
					dbm.Table = TzTable.RecurrentTransaction;
					dbm.SelFlt = dbm.SelFlt.Empty;
					dbm.FrnFlt = dbm.FrnFlt.Empty | TzRecurrentTransactionFrnFilter.fidIsActive;
					// With no recurrent posting, the lookup runs with Guid.Empty.
					dbm.Criteria.Add(TzRecurrentTransactionFilter.fidRecurrentTransactionID, TzSQLOperator.opEqual, recurrentTransactionFID);
					TzDataTable dtRecTT;
					Err = dbm.dbSelect(out dtRecTT);

					if (Err != TzCommandError.tzcNone)
						return Err;
					if (dtRecTT.Rows.Count > 0 && dtRecTT.Rows[0][TzRecurrentTransactionFrnFilter.fidIsActive].BooleanValue)
						return TzCommandError.tzcInvoiceRecurrentMasterIsActive;


				}


				// Credit and portal invoices may not be linked to a recurrent transaction, and
				// their free number is checked against other unlocked invoices of the same role.
				if (creditInvoice || showOnPartyPortal)
				{
					if (recurrentTransactionFID != Guid.Empty)
					{
						// The recurrent postings go to the output so the caller can see the link
						// behind the error.
						TZ_CI.AddOutTable(dtRecPost, null, true);
						return TzCommandError.tzcRecurrentInvoiceCannotBePosting;
					}
					TzDataTable dtClient = null;
					dbm.Table = TzTable.Client;
					dbm.SelFlt = dbm.SelFlt.Empty | TzClientFilter.fidClientSupplierDebNumRef | TzClientFilter.fidClientCustomerDebNumRef;
					dbm.Criteria.Add(TzClientFilter.fidClientNum, TzSQLOperator.opEqual, TZ_CI.ClientID);
					Err = dbm.dbSelect(out dtClient);
					if (Err != TzCommandError.tzcNone)
						return Err;

					dbm.Table = TzTable.Invoice;
					dbm.Criteria.Add(TzInvoiceFilter.fidPersonRoleFID, TzSQLOperator.opEqual, (int)PersonRole);
					dbm.Criteria.Add(TzInvoiceFilter.fidFreeInvoiceNum, TzSQLOperator.opEqual, freeInvoiceNum);
					dbm.Criteria.Add(TzInvoiceFilter.fidInvoiceID, TzSQLOperator.opNotEqual, tdr.Guid);
					dbm.Criteria.Add(TzInvoiceFilter.fidFiscalYearID, TzSQLOperator.opEqual, TZ_CI.ClientID);
					dbm.Criteria.Add(TzInvoiceFilter.fidInsertLock, TzSQLOperator.opEqual, false);
					int result = 0;
					Err = dbm.dbCount(out result);
					if (Err != TzCommandError.tzcNone)
						return Err;
					if (result > 0)
					{
						// Without a client reference flag matching the role, a duplicate is
						// rejected only for a non-empty number on a credit invoice not shown on
						// the portal. With a matching flag, any duplicate fails. Example: the
						// supplier flag is set on a supplier invoice with one duplicate, so the
						// external error is returned.
						if (!dtClient.Rows[0][TzClientFilter.fidClientSupplierDebNumRef].BooleanValue && !dtClient.Rows[0][TzClientFilter.fidClientCustomerDebNumRef].BooleanValue ||
						(dtClient.Rows[0][TzClientFilter.fidClientSupplierDebNumRef].BooleanValue && PersonRole != TzPersonRole.Supplier) || (dtClient.Rows[0][TzClientFilter.fidClientCustomerDebNumRef].BooleanValue && PersonRole != TzPersonRole.Customer))

						{
							if (!string.IsNullOrEmpty(freeInvoiceNum) & creditInvoice && ! showOnPartyPortal) // we can apply multiple reference with null value
							{
								return TzCommandError.tzcInvoiceFreeNumberDuplicate;
							}
						}
						else
							return TzCommandError.tzcInvoiceFreeNumberDuplicateExternal;
					}
				}


				// The invoice row is exported into dsNative and merged when several invoices share
				// the table.
				if (isTransactionNew)
				{
					DataTable dtInvoiceExport = tdr.ExportToDataTable();
					if (dsNative.Tables.Contains(dtInvoiceExport.TableName))
						dsNative.Tables[dtInvoiceExport.TableName].Merge(dtInvoiceExport);
					else
						dsNative.Tables.Add(dtInvoiceExport);
					// Rows dated before the fiscal year without postings are imported as the
					// invoice alone.
					if (autoBookingNotPosted)
					{
						if (dtTransaction != null && ds_in.Tables.CanRemove(dtTransaction))
							ds_in.Tables.Remove(dtTransaction);
						if (dtPosting != null && ds_in.Tables.CanRemove(dtPosting))
							ds_in.Tables.Remove(dtPosting);
					}
					else
					{
						// Otherwise exactly one transaction row and a Posting table are required,
						// or tzcRegPost is returned. The processed transaction supplies the number
						// range for the read-back.
						if (dtTransaction != null && dtTransaction.Rows.Count == 1 && dtPosting != null)
						{ // decimals check
							TzDataRow tdrTransaction = new TzDataRow(dtTransaction.Rows[0]);
							Err = OnAT.TransactionRowProcessing(TZ_CI, tdrTransaction, subFlt, null);
							if (Err != TzCommandError.tzcNone)
								return Err;
							dbNumRangeFID = tdrTransaction[TzTransactionFrnFilter.fidNumRangeFID].IntValue;

							// C&P OnAT
							dsNative.Tables.Add(tdrTransaction.ExportToDataTable());
							dsNative.Tables.Add(dtPosting.Copy());
						}
						else
							return TzCommandError.tzcRegPost;
					}
				}
				else
				{
					// After validation, the whole corrected input is imported as is.
					dsNative = ds_in;
				}
			}

			// Batch handling is set only when validation ran, matching the switch from dsNative to
			// ds_in.
			TzDataManager dm = new TzDataManager(TZ_CI, isTransactionNew);
			if (!isTransactionNew)
				dm.docHandlingKind = TzDocHandlingKind.BatchProcessing;

			Err = dm.Import(TzImportKind.Transaction, addFilter, dsNative, false);
			if (Err != TzCommandError.tzcNone)
				return Err;

			// After import, the transaction manager exposes the last saved invoice and transaction
			// IDs that the read-back below uses.
			TzTransactionManager dmTransaction = dm.GetManager(TzTable.Transaction) as TzTransactionManager;

            foreach (TzDataRow dr in documents.Values)
			{
				// Stored invoices marked for the postbox get their document updated only when
				// CheckDMS succeeds.
				if (dr[TzInvoiceFilter.fidSendPostbox].BooleanValue && OnTransactionFileManager.CheckDMS(TZ_CI, out int retValue, null) == TzCommandError.tzcNone)
				{
					Err = OnTransactionFileManager.UpdateInvoiceDocument(TZ_CI, dr.Guid, dr[TzInvoiceFilter.fidInvoiceNum].IntValue);
					if (Err != TzCommandError.tzcNone)
						return Err;
				}
			}


			// optimize data on server
			dbm.Table = TzTable.Invoice;
			dbm.SelFlt = dbm.SelFlt.All;
			dbm.FrnFlt = dbm.FrnFlt.Empty | TzInvoiceFrnFilter.fidTotalInvoiceAmount | TzInvoiceFrnFilter.fidTotalVatAmount | TzInvoiceFrnFilter.fidShortDescription | TzInvoiceFrnFilter.fidTotalDebtAmount;
			dbm.Criteria.Add(TzInvoiceFilter.fidFiscalYearID, TzSQLOperator.opEqual, TZ_CI.ClientID);
			dbm.Criteria.Add(TzInvoiceFilter.fidInvoiceID, TzSQLOperator.opEqual, dmTransaction.lastInvoiceID);
			dbm.SetParam(TzFieldParam.FiscalYear, TZ_CI.FiscalYearID);
			dtInvoice = null;
			Err = dbm.dbSelect(out dtInvoice);
			if (Err != TzCommandError.tzcNone)
				return Err;

			dbm.Table = TzTable.Transaction;
			dbm.SelFlt = dbm.SelFlt.All;
			dbm.FrnFlt = dbm.FrnFlt.Empty;
			dbm.Criteria.Add(TzTransactionFilter.fidFiscalYearID, TzSQLOperator.opEqual, TZ_CI.FiscalYearID);
			dbm.Criteria.Add(TzTransactionFilter.fidInvoiceFID, TzSQLOperator.opEqual, dmTransaction.lastInvoiceID);
			dtTransaction = null;
			Err = dbm.dbSelect(out dtTransaction);
			if (Err != TzCommandError.tzcNone)
				return Err;

			dbm.Table = TzTable.Posting;
			dbm.SelFlt = dbm.SelFlt.All;
			dbm.FrnFlt = dbm.FrnFlt.Empty;
			dbm.Criteria.Add(TzPostingFilter.fidTransactionFID, TzSQLOperator.opEqual, dmTransaction.lastInvoiceID);
			dtPosting = null;
			Err = dbm.dbSelect(out dtPosting);
			if (Err != TzCommandError.tzcNone)
				return Err;

			// With no processed transaction, the lookup runs with -1.
			dbm.Table = TzTable.NumRange;
			dbm.SelFlt = dbm.SelFlt.All;
			dbm.Criteria.Add(TzNumRangeFilter.fidNumRangeID, TzSQLOperator.opEqual, dbNumRangeFID);
			dbm.Criteria.Add(TzNumRangeFrnFilter.fidFiscalYearFrnID, TzSQLOperator.opEqual, TZ_CI.ClientID);
			DataTable dtNumRange = null;
			Err = dbm.dbSelect(out dtNumRange);
			if (Err != TzCommandError.tzcNone)
				return Err;

			Err = OnAT.GetFiscalYearDefaults(TZ_CI, ds_out);
			if (Err != TzCommandError.tzcNone)
				return Err;

			// One row reports the last saved IDs from the manager, plus the last input row's ID as
			// both previous IDs.
			DataTable dtUserSettings = new DataTable("UserSettings");
			dtUserSettings.Rows.Add(dtUserSettings.NewRow());
			dtUserSettings.Columns.Add("lastTransactionFID", typeof(Guid));
			dtUserSettings.Columns.Add("previousTransactionFID", typeof(Guid));
			dtUserSettings.Columns.Add("lastInvoiceFID", typeof(Guid));
			dtUserSettings.Columns.Add("previousInvoiceFID", typeof(Guid));
			dtUserSettings.Columns.Add("isLastInsert", typeof(bool));
			dtUserSettings.Rows[0]["lastTransactionFID"] = dmTransaction.lastTransactionID;
			dtUserSettings.Rows[0]["lastInvoiceFID"] = dmTransaction.lastInvoiceID;
			dtUserSettings.Rows[0]["previousInvoiceFID"] = InvoiceGUID;
			dtUserSettings.Rows[0]["previousTransactionFID"] = InvoiceGUID;
			// #18130 update UserSettings not only at the TzNetClient instance of LC clients
			dtUserSettings.Rows[0]["isLastInsert"] = dmTransaction.isLastInsert;

			// A currency rate is returned only when the import produced one.
			if (dmTransaction.lastCurrencyRate != null)
				TZ_CI.AddOutTable(dmTransaction.lastCurrencyRate);
			TZ_CI.AddOutTable(dtInvoice, null, true);
			TZ_CI.AddOutTable(dtTransaction, null, true);
			TZ_CI.AddOutTable(dtPosting, null, true);
			TZ_CI.AddOutTable(dtUserSettings, null, true);
			TZ_CI.AddOutTable(dtNumRange, null, true);

			// All calls before this point returned tzcNone, so success is returned.
			return Err;
		}

		/// <summary>
		/// Releases the invoices.
		/// </summary>
		/// <param name="TZ_CI">The instance of the <see cref="TzNetClient"/> class.</param>
		/// <returns>TzCommandError.</returns>
		internal static TzCommandError bllReleaseInvoices(TzNetClient TZ_CI)
		{
			TzCommandError Err;

			// Needs invoice IDs and exactly one Settings row with the release flag.
			Err = TzDataManager.CheckInputValues(TZ_CI, TzTable.Invoice, -1, TzFilter.EmptyFilter | TzInvoiceFilter.fidInvoiceID);
			if (Err != TzCommandError.tzcNone)
				return Err;
			Err = TzDataManager.CheckInputValues(TZ_CI, TzTable.Settings, 1, TzFilter.EmptyFilter | TzSettingsFilter.fidRelease);
			if (Err != TzCommandError.tzcNone)
				return Err;
			bool release = (bool)TZ_CI.ds_in.Tables["Settings"].Rows[0]["release"];
			// Every invoice row must hold a Guid invoiceID, or the cast throws.
			List<Guid> Invoices = TZ_CI.ds_in.Tables["Invoice"].AsEnumerable().Select(dr => (Guid)dr["invoiceID"]).ToList();
			TzDBManager dbm = new TzDBManager(TZ_CI);
			dbm.Table = TzTable.Invoice;
			dbm.SelFlt = dbm.SelFlt.Empty | TzInvoiceFilter.fidInvoiceID | TzInvoiceFilter.fidPersonRoleFID;
			dbm.Criteria.Add(TzInvoiceFilter.fidInvoiceID, TzSQLOperator.opIn, Invoices);

			DataTable dt;
			Err = dbm.dbSelect(out dt);
			if (Err != TzCommandError.tzcNone)
				return Err;
			// Every requested ID must exist. Example: three IDs with one repeated select two rows,
			// so the call fails.
			if (Invoices.Count != dt.Rows.Count)
				return TzCommandError.tzcDBSelectMismatch;
			// Only supplier invoices may be released. One invoice with any other role fails the
			// whole batch before anything is updated.
			if (dt.AsEnumerable().Any(dr => (int)dr["personRoleFID"] != (int)TzPersonRole.Supplier))
				return TzCommandError.tzcDBSelectMismatch;
			dbm.Table = TzTable.Invoice;
			dbm.DataRow[TzInvoiceFilter.fidRelease].Value = release;
			// Releasing records the current user, while unreleasing stores -1. The date is set in
			// both cases.
			dbm.DataRow[TzInvoiceFilter.fidReleasedBy].Value = release ? TZ_CI.UserID : -1;
			dbm.DataRow[TzInvoiceFilter.fidReleasedDate].Value = DateTime.Now;
			dbm.SelFlt = dbm.SelFlt.Empty | TzInvoiceFilter.fidSendPostbox | TzInvoiceFilter.fidInvoiceNum | TzInvoiceFilter.fidInvoiceID;
			dbm.UpdFlt = dbm.UpdFlt.Empty | TzInvoiceFilter.fidRelease | TzInvoiceFilter.fidReleasedBy | TzInvoiceFilter.fidReleasedDate;
			dbm.Criteria.Add(TzInvoiceFilter.fidInvoiceID, TzSQLOperator.opIn, Invoices);

			TzDataTable result;
			Err = dbm.dbUpdate(out result);
			if (Err != TzCommandError.tzcNone)
				return Err;
			// The number of updated rows must equal the number of requested IDs.
			if (result.Rows.Count != Invoices.Count)
				return TzCommandError.tzcDBSelectMismatch;
			int retValue;
			// CheckDMS is called once. Each updated invoice marked for the postbox then has its
			// document refreshed.
			if (OnTransactionFileManager.CheckDMS(TZ_CI, out retValue, null) == TzCommandError.tzcNone)
			{
				foreach (TzDataRow tdr in result.Rows)
					if (tdr[TzInvoiceFilter.fidSendPostbox].BooleanValue)
					{
						Err = OnTransactionFileManager.UpdateInvoiceDocument(TZ_CI, tdr.Guid, tdr[TzInvoiceFilter.fidInvoiceNum].IntValue);
						if (Err != TzCommandError.tzcNone)
							return Err;
					}
			}
			return Err;
		}

		/// <summary>
		/// Implementation of delete invoice and subsequent actions.
		/// </summary>
		/// <param name="TZ_CI">Instance of TzNetClient.</param>
		/// <returns></returns>
		internal static TzCommandError bllDeleteInvoice(TzNetClient TZ_CI)
		{
			DataSet ds_in = TZ_CI.ds_in;
			DataSet ds_out = TZ_CI.ds_out;

			TzCommandError Err;
			// Each Invoice row must carry a Guid invoiceID.
			Err = CheckOnInputValues(ds_in, "Invoice", -1, "invoiceID", "System.Guid");
			if (Err != TzCommandError.tzcNone)
				return Err;
			DataTable Invoices = ds_in.Tables["Invoice"];
			DataTable settings = ds_in.Tables["Settings"];
			// Warnings default to on unless a Settings row with a withWarning column says
			// otherwise.
			bool withWarning = settings != null && settings.Rows.Count > 0 && settings.Columns.Contains("withWarning") ? (bool)settings.Rows[0]["withWarning"] : true;
			Guid[] InvoiceIDs = (Guid[])TableColumnToArray(Invoices, "invoiceID").ToArray(typeof(Guid));
			// An empty list succeeds without calling DeleteInvoices.
			if (InvoiceIDs.Length == 0)
				return TzCommandError.tzcNone;

			return DeleteInvoices(TZ_CI, InvoiceIDs, withWarning, false);
		}

		#endregion

	}
}
