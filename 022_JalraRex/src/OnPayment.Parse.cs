/*
 * Turns an incoming payment file into payment tables for review before booking, handling both
 * fixed-format ESR record text and camt.054 XML bank notifications. ParseESR loads the client's
 * ESR field layout and the bank account's currency, parses the records, queries candidate customer
 * invoices in one batch, and then matches each record to invoices in memory. For each matched or
 * unmatched record it builds a payment detail row through GetDetailByInvoice, which sets the
 * status flags and a running posting number. XML input is handed off whole to ParseBankPayment,
 * which looks up one invoice per transaction reference and writes its tables through the client
 * object instead of ds_out.
 */
namespace JalraRex {

using OBBENIX_ISO20022;
using OBBENIX_ISO20022.camt;
using OBBENIX_ISO20022.camt_054_001;
using Obbenix.Fa.Legacy.Types.Shared.PaymentOrders.ESR;
using IxtaVik;
using IxtaVik.TzFilters;
using System;
using System.Data;
using System.Collections;

	#region OnPayment

	internal partial class OnPayment : SQLTransaction {
		#region Methods

		internal static TzCommandError ParseESR(DataSet ds_in, DataSet ds_out, TzNetClient TZ_CI) {
			// Requires exactly one PaymentOrder row carrying orderString and bankAccountFID, or
			// returns the check's error before anything is read.
			TzCommandError error = CheckInputValues(ds_in, "PaymentOrder", 1, new TzParameter("orderString", typeof(System.String)), new TzParameter("bankAccountFID", typeof(System.Int32)));

			if (error != 0) return error;

			DataTable dtblParm = ds_in.Tables["PaymentOrder"];

			string stringData	= dtblParm.Rows[0]["orderString"].ToString();

			// XML input is routed away before bankAccountFID is read here; ParseBankPayment reads
			// its input from TZ_CI.ds_in and writes through TZ_CI, so ds_out stays empty on that
			// path.
			if (stringData.StartsWith("<?xml"))
				return ParseBankPayment(TZ_CI);

			int intBankAccountFID =(int)dtblParm.Rows[0]["bankAccountFID"];
			int intCurrencyFID	= -1;

			TzDBManager dbm = new TzDBManager(TZ_CI, false, null);

			// Built-in layout defaults, used when the client has no ESR detail row; they decide
			// where party and invoice numbers sit inside each record and which key the matching
			// uses.
			int	intPartyNumIndex		= ESRRecord.DefPartyNumIndex;
			int	intPartyNumLength		= ESRRecord.DefPartyNumLength;
			int	intInvoiceNumIndex		= ESRRecord.DefInvoiceNumIndex;
			int	intInvoiceNumLength		= ESRRecord.DefInvoiceNumLength;
			bool bolUseReferenceNum		= ESRRecord.DefUseReferenceNum;
			bool bolUseInvoiceFreeNum	= ESRRecord.DefUseInvoiceFreeNum;
			bool bolUsePartyFreeNum		= ESRRecord.DefUsePartyFreeNum;
			bool bolTrimPartyFreeNum	= ESRRecord.DefTrimPartyFreeNum;
			bool bolTrimInvoiceFreeNum	= ESRRecord.DefTrimInvoiceFreeNum;

			DataTable dtblESRDetail = null;
			dbm.Table		= TzTable.ESRDetailTable;
			dbm.SelFlt		= dbm.SelFlt.All;
			dbm.Criteria.Add(TzESRDetailFilter.ClientFID, TzSQLOperator.Equal, TZ_CI.ClientID, true);
			error			= dbm.dbSelect(out dtblESRDetail);
	
			if (error != 0) return error;

			// Only the first ESR detail row for the client is used; every setting is replaced
			// together, so a stored row must have all nine columns non-null for these casts to
			// succeed.
			if (dtblESRDetail != null && dtblESRDetail.Rows.Count > 0) {
				intPartyNumIndex		= (int)	 dtblESRDetail.Rows[0]["partyNumIndex"];
				intPartyNumLength		= (int)	 dtblESRDetail.Rows[0]["partyNumLength"];
				intInvoiceNumIndex		= (int)	 dtblESRDetail.Rows[0]["invoiceNumIndex"];
				intInvoiceNumLength		= (int)	 dtblESRDetail.Rows[0]["invoiceNumLength"];
				bolUseReferenceNum		= (bool) dtblESRDetail.Rows[0]["useReferenceNumber"];
				bolUseInvoiceFreeNum	= (bool) dtblESRDetail.Rows[0]["useInvoiceFreeNumber"];
				bolUsePartyFreeNum		= (bool) dtblESRDetail.Rows[0]["usePartyFreeNumber"];
				bolTrimPartyFreeNum		= (bool) dtblESRDetail.Rows[0]["trimPartyFreeNumber"];
				bolTrimInvoiceFreeNum	= (bool) dtblESRDetail.Rows[0]["trimInvoiceFreeNumber"];
			}
			
			DataTable dtblBankAccount	= null;
			dbm.Table		= TzTable.BankAccountTable;
			dbm.SelFlt		= dbm.SelFlt.Empty;
			dbm.FrnFlt		= dbm.FrnFlt.Empty | TzBankAccountFrnFilter.CurrencyFID;
			dbm.Criteria.Add(TzBankAccountFilter.BankAccountID, TzSQLOperator.Equal, intBankAccountFID, true);
			dbm.Criteria.Add(TzBankAccountFilter.ClientFID, TzSQLOperator.Equal, TZ_CI.ClientID, true);
			error			= dbm.dbSelect(out dtblBankAccount);
	
			if (error != 0) return error;

			// The account must belong to this client and carry a real currency; a missing row, a
			// null currency or -1 ends the parse with ESRError, because invoices are filtered by
			// this currency below.
			if (dtblBankAccount.Rows.Count == 0 || Convert.IsDBNull(dtblBankAccount.Rows[0]["currencyFID"]) ||(int)dtblBankAccount.Rows[0]["currencyFID"] == -1)
				return TzCommandError.ESRError;

			intCurrencyFID=(int)dtblBankAccount.Rows[0]["currencyFID"];
			// A single transaction row whose docDate is overwritten by every non-total record, so
			// it ends up holding the date of the last one.
			DataTable dtblTransaction	= new DataTable("Transaction");
			dtblTransaction.Columns.Add("docDate", typeof(System.DateTime));
			dtblTransaction.Rows.Add(dtblTransaction.NewRow());

			DataTable dtblPayment	= new DataTable("Payment");
			dtblPayment.Columns.Add("paymentID",				typeof(Guid));
			dtblPayment.Columns.Add("accountFID",				typeof(int));
			dtblPayment.Columns.Add("personRoleFID",			typeof(int));
			dtblPayment.Columns.Add("partyFID",					typeof(int));
			dtblPayment.Columns.Add("paymentTransactionTypeFID",typeof(int));
			dtblPayment.Columns.Add("amount",					typeof(decimal));

			// One payment row for the whole file; its amount comes only from a total record, and
			// partyFID -1 leaves the party unassigned.
			DataRow dr				= dtblPayment.NewRow();
			dtblPayment.Rows.Add(dr);
			dr["partyFID"]		   = -1;
			dr["paymentTransactionTypeFID"]= TzPaymentTransactionType.Bank;
			dr["personRoleFID"]		= (int)TzPersonRole.Creditor;

			DataTable dtblPaymentDetail = CreatePaymentDetailSchema();
			dtblPaymentDetail.Columns.Add("invoiceStatus",	typeof(int));
			dtblPaymentDetail.Columns.Add("invoiceNum",		 typeof(int));
			dtblPaymentDetail.Columns.Add("partyNum",		   typeof(int));
			dtblPaymentDetail.Columns.Add("freeInvoiceNum",	 typeof(string));
			dtblPaymentDetail.Columns.Add("freePartyNum",	   typeof(string));
			dtblPaymentDetail.Columns.Add("postingNumber",	  typeof(int));
			dtblPaymentDetail.Columns.Add("paymentDate",		typeof(System.DateTime));
			dtblPaymentDetail.Columns.Add("payslipCode",		typeof(string));
			DataTable dtblText = null;
    		
			// Loads the client's ESR default texts; index 2 is the template later filled from each
			// matched invoice for the detail text.
			error = OnDefaultText.GetTextByType(TZ_CI, TzJokerType.ESR, ref dtblText, -1);

			if (error != 0) return error;
		
			string strTextGiro			= string.Empty;
			string strTextSalesPayment	= string.Empty;
	
			foreach (DataRow drInvoice in dtblText.Rows) {
				if ((int)drInvoice["textIndex"] == 1)
					strTextGiro			= drInvoice["text"].ToString();

				if ((int)drInvoice["textIndex"] == 2)
					strTextSalesPayment	= drInvoice["text"].ToString();
			}
	
			DataTable dtblInvoiceClone= null;
			Hashtable htblInvoices	= new Hashtable();
			try {
				// Record parsing can throw ESRException, which the catch below turns into its
				// command error before any table is added to ds_out.
				ESRRecordsCollection records = new ESRRecordsCollection(
					stringData,
					intPartyNumIndex,
					intPartyNumLength,
					intInvoiceNumIndex,
					intInvoiceNumLength,
					bolTrimPartyFreeNum,
					bolTrimInvoiceFreeNum);

				DataTable dtblInvoice = null;
				dbm.Reset();
				dbm.Table		= TzTable.InvoiceTable;
				dbm.SelFlt		= dbm.SelFlt.Empty 
					| TzInvoiceFilter.InvoiceID 
					| TzInvoiceFilter.InvoiceNum 
					| TzInvoiceFilter.FreeInvoiceNum 
					| TzInvoiceFilter.BusinessPartnerFID 
					| TzInvoiceFilter.PayslipCode 
					| TzInvoiceFilter.ReferenceNum 
					| TzInvoiceFilter.TotalsAmount 
					| TzInvoiceFilter.TransactionLineCount 
					| TzInvoiceFilter.IsActive
					| TzInvoiceFilter.DueDate
					| TzInvoiceFilter.DocDate;
				dbm.FrnFlt		= dbm.FrnFlt.Empty
					| TzInvoiceFrnFilter.BusinessPartnerNum
					| TzInvoiceFrnFilter.BusinessPartnerFreeNum
					| TzInvoiceFrnFilter.Type
					| TzInvoiceFrnFilter.TransactionCode
					| TzInvoiceFrnFilter.TotalsBalance
					| TzInvoiceFrnFilter.TotalsDue
					| TzInvoiceFrnFilter.IsBlocked
					| TzInvoiceFrnFilter.DocCurrencyCode
					| TzInvoiceFrnFilter.DocCurrencyFID
					| TzInvoiceFrnFilter.TotalsDiscountPercent
					| TzInvoiceFrnFilter.TotalsPaid;
				dbm.Criteria.Add(TzInvoiceFilter.PaymentType, TzSQLOperator.Equal,(int)TzPaymentType.Customer, true);
				dbm.Criteria.Add(TzInvoiceFrnFilter.DocCurrencyFID, TzSQLOperator.Equal,intCurrencyFID, true);
				dbm.Criteria.Add(TzInvoiceFilter.ClientFID, TzSQLOperator.Equal,TZ_CI.ClientID, true);
				dbm.Criteria.Add(TzInvoiceFilter.Deleted, TzSQLOperator.Equal, false, true);
				// The invoice query is narrowed by one key chosen in this order: reference number,
				// then invoice number (free or numeric) when the layout has an invoice field,
				// otherwise party number (free or numeric). The same choice is repeated for the
				// in-memory match below and must stay in step with it.
				if (bolUseReferenceNum) {
					dbm.Criteria.Add(TzInvoiceFilter.ReferenceNum, TzSQLOperator.In, records.GetReferenceNumList(), true);
				}
				else {
					if (intInvoiceNumLength > 0) {
						if (bolUseInvoiceFreeNum) {
							dbm.Criteria.Add(TzInvoiceFilter.FreeInvoiceNum, TzSQLOperator.In, records.GetInvoceFreeNumList(), true);
						}
						else {
							dbm.Criteria.Add(TzInvoiceFilter.InvoiceNum, TzSQLOperator.In, records.GetInvoceNumList(), true);
						}
					} else {
						if (bolUsePartyFreeNum) {
							dbm.Criteria.Add(TzInvoiceFrnFilter.BusinessPartnerFreeNum, TzSQLOperator.In, records.GetFreePartyNumList(), true);
						}
						else {
							dbm.Criteria.Add(TzInvoiceFrnFilter.BusinessPartnerNum, TzSQLOperator.In, records.GetPartyNumList(), true);
						}
						// When matching by party alone, the query also requires the IsBlocked
						// value to be greater than zero.
						dbm.Criteria.Add(TzInvoiceFrnFilter.IsBlocked, TzSQLOperator.Greater, 0, true);
					}
				}
				dbm.SetParam(TzFieldParam.SystemFiscalYear, TZ_CI.FiscalYearID);
				error			= dbm.dbSelect(out dtblInvoice);
	
				if (error != 0) return error;

				DataTable dtblParty =null;
				// Party rows are needed only when the layout has a party field and references are
				// not used; GetDetailByInvoice relies on this table to check party numbers for
				// records with no matching invoice.
				if (!bolUseReferenceNum && intPartyNumLength > 0) {
					dbm.Reset();
					dbm.Table		= TzTable.PartyTable;
					dbm.SelFlt		= dbm.SelFlt.Empty | TzPartyFilter.FreePartyNum | TzPartyFilter.PartyNum;
					dbm.Criteria.Add(TzPartyFilter.ClientFID, TzSQLOperator.Equal, TZ_CI.ClientID, true);
					dbm.Criteria.Add(TzPartyFrnFilter.IsDebitor, TzSQLOperator.Equal, true, true);
					if (bolUsePartyFreeNum) {
						dbm.Criteria.Add(TzPartyFilter.FreePartyNum, TzSQLOperator.In, records.GetFreePartyNumList(), true);
					}
					else {
						dbm.Criteria.Add(TzPartyFilter.PartyNum, TzSQLOperator.In, records.GetPartyNumList(), true);
					}
					error			= dbm.dbSelect(out dtblParty);
					if (error != 0) return error;
				}
				// Running number handed by ref to GetDetailByInvoice, which stamps it on each
				// detail and then increments it.
				int	intPostingNumber			= 1;
				// The column is added before cloning so that imported invoice rows keep the
				// discount percent that GetDetailByInvoice writes into them.
				dtblInvoice.Columns.Add("discountPercent",	typeof(decimal));
				if (dtblInvoiceClone == null) {
					dtblInvoiceClone				= dtblInvoice.Clone();
					dtblInvoiceClone.TableName		= "Invoice";
				}

				// Total records only set the payment amount; every other record yields one or more
				// detail rows.
				foreach (ESRRecord record in records) {
					TzInvoiceStatus invStatus = TzInvoiceStatus.Unknown;
					if (!record.IsTotal) {
						DataRow[] drInvoices = null;
						if (bolUseReferenceNum) {
							// Reference and party matches are sorted by due date and then balance,
							// so the oldest and smallest open items come first for the amount
							// split below.
							drInvoices = dtblInvoice.Select("payslipCode = " + QuoteFilterValue(record.ReferenceNum), "dueDate, balance");
						} else {
							if (intInvoiceNumLength > 0) {
								if (bolUseInvoiceFreeNum) {
									drInvoices = dtblInvoice.Select("freeInvoiceNum = " + QuoteFilterValue(record.FreeInvoiceNum));
								} else {
									drInvoices = dtblInvoice.Select("invoiceNum = "+ record.InvoiceNum.ToString());
								}
							} else {
								if (bolUsePartyFreeNum) {
									drInvoices = dtblInvoice.Select("freePartyNum = " + QuoteFilterValue(record.FreePartyNum), "dueDate, balance");
								} else {
									drInvoices = dtblInvoice.Select("partyNum = '" + record.PartyNum.ToString() + "'", "dueDate, balance");
								}
							}
						}

						DataRow drDetail;
						// No invoice matched: a detail row is still added, flagged with what could
						// not be found and carrying the record's own identifiers.
						if (drInvoices.Length == 0) {
							drDetail = dtblPaymentDetail.NewRow();
							error = GetDetailByInvoice(dbm,null, drDetail, dtblParty, record, bolUseReferenceNum, bolUseInvoiceFreeNum, bolUsePartyFreeNum, intPartyNumLength, intInvoiceNumLength, ref intPostingNumber, ref invStatus);

							if (error != 0) return error;
							dtblPaymentDetail.Rows.Add(drDetail);
						} else {
							decimal	decRestToPay = record.Amount;
							for (int iLoop = 0; iLoop < drInvoices.Length;iLoop++) {
								DataRow drInvoice = drInvoices[iLoop];
								// When matching by invoice number every hit gets a row; otherwise
								// invoices with zero balance are skipped unless they are the last
								// candidate. Example: balances 0, 40, 0 produce rows for the
								// second and third.
								if ((!bolUseReferenceNum && intInvoiceNumLength != 0) || ((decimal)drInvoice["balance"] != decimal.Zero || iLoop >= drInvoices.Length -1)) {
									drDetail = dtblPaymentDetail.NewRow();
									error = GetDetailByInvoice(dbm, drInvoice, drDetail, dtblParty, record, bolUseReferenceNum, bolUseInvoiceFreeNum, bolUsePartyFreeNum, intPartyNumLength, intInvoiceNumLength, ref intPostingNumber, ref invStatus);

									if (error != 0) return error;
									// Only invoices with OK status are copied to the output,
									// linked to the detail row and given the text; other detail
									// rows keep the status flags GetDetailByInvoice set.
									if (invStatus == TzInvoiceStatus.OK) {
										dtblInvoiceClone.ImportRow(drInvoice);
										drDetail["invoiceFID"]	= drInvoice["invoiceID"];
										drDetail["text"]			= TzJokerManager.GetString(strTextSalesPayment, typeof(TzESRJokers), drInvoice);
										if (!htblInvoices.ContainsKey(drDetail["invoiceFID"])) {
											htblInvoices.Add(drDetail["invoiceFID"], drDetail["invoiceFID"]);
										}
										// Reference and party matches can cover several invoices,
										// so the record amount is spread in order. Example: amount
										// 150 over balances 100 and 80 gives toPay 100, then the
										// last invoice takes the remaining 50.
										if (bolUseReferenceNum || intInvoiceNumLength == 0) {
											// Once the amount is used up the loop stops, and this
											// detail row and later invoices are not added.
											if (decRestToPay == decimal.Zero) break;
											if (iLoop < drInvoices.Length -1) {
												decimal decDue = (decimal) drInvoice["balance"];
												if (decDue <= decRestToPay) {
													drDetail["toPay"] = decDue;
													decRestToPay -= decDue;
												} else {
													drDetail["toPay"] = decRestToPay;
													decRestToPay = 0;
												}
											} else {
												// The last candidate takes whatever remains, even
												// beyond its balance, so the record's full amount is
												// always assigned.
												drDetail["toPay"] = decRestToPay;
												decRestToPay = 0;
											}
										}
									}
									dtblPaymentDetail.Rows.Add(drDetail);
								}
							}
						}
	
						dtblTransaction.Rows[0]["docDate"]	= record.Date;
					}
					else {
						dr["amount"]	= record.Amount;
					}
				}
			}
			catch (ESRException e) {
				return e.CommandError;
			}

			// Output order is payment, details, invoices, transaction; the invoice table is added
			// even when no invoice matched.
			ds_out.Tables.Add(dtblPayment);
			ds_out.Tables.Add(dtblPaymentDetail);
			ds_out.Tables.Add(dtblInvoiceClone);
			ds_out.Tables.Add(dtblTransaction);
    		
			return 0;
		}

		internal static TzCommandError ParseBankPayment(TzNetClient TZ_CI) {
			// Same input check as ParseESR, but read from the client's own input set rather than a
			// passed-in DataSet.
			TzCommandError error = CheckInputValues(TZ_CI.ds_in, "PaymentOrder", 1, new TzParameter("orderString", typeof(System.String)), new TzParameter("bankAccountFID", typeof(System.Int32)));

			if (error != 0) return error;

			DataTable xmlParms = TZ_CI.ds_in.Tables["PaymentOrder"];

			string xmlDocument			= xmlParms.Rows[0]["orderString"].ToString();
			int BankAccountFID			= (int)xmlParms.Rows[0]["bankAccountFID"];

			XmlDocumentManager docMgr	= XmlDocumentManager.CreateXmlDocumentManager(xmlDocument);

			// Any XML that is not a camt.054 notification is refused with ESRError.
			if (docMgr is camt_054_001Manager == false)
				return TzCommandError.ESRError;

			camt_054_001Manager mgr		= (camt_054_001Manager)docMgr;

			// create destination table 
			TzDataTable	dtTransaction	= new(TzTable.TransactionTable);
			TzDataTable	dtPayment		= new(TzTable.PaymentTable);

			DataTable	dtPaymentDetail = CreatePaymentDetailSchema();

			dtPaymentDetail.Columns.Add("invoiceStatus", typeof(int));
			dtPaymentDetail.Columns.Add("invoiceNum", typeof(int));
			dtPaymentDetail.Columns.Add("partyNum", typeof(int));
			dtPaymentDetail.Columns.Add("freeInvoiceNum", typeof(string));
			dtPaymentDetail.Columns.Add("freePartyNum", typeof(string));
			dtPaymentDetail.Columns.Add("postingNumber", typeof(int));
			dtPaymentDetail.Columns.Add("paymentDate", typeof(DateTime));
			dtPaymentDetail.Columns.Add("payslipCode", typeof(string));

			TzDataTable dtInvoiceClone	= new(TzTable.InvoiceTable);

			TzDBManager dbm				= new(TZ_CI, false, null);

			// Each notification entry produces one transaction row dated with its booking date and
			// one payment row, and each transaction detail inside it produces one payment detail
			// row.
			foreach (Notification note in mgr.Notifications) {
				foreach (Entry entry in note.Entries) {
					TzDataRow txRow			= dtTransaction.NewRow();

					txRow[TzTransactionFilter.DocDate].Value	= entry.BookingDate;

					dtTransaction.Rows.Add(txRow);

					// A credit entry makes the payment a creditor payment and anything else a
					// debitor payment; the same role value is then used as the invoice payment
					// type in the lookup below.
					TzPersonRole personRole    = entry.CreditDebitCode == CreditDebitCode.CRDT ? TzPersonRole.Creditor : TzPersonRole.Debitor;

					TzDataRow payRow			= dtPayment.NewRow();

					payRow[TzPaymentFilter.PersonRoleFID].Value	= (int)personRole;
					payRow[TzPaymentFilter.PartyFID].Value		= -1;

					dtPayment.Rows.Add(payRow);

					foreach (EntryDetails tx in entry.EntryDetails) {
						foreach (TransactionDetails details in tx.TransactionDetails) {
							DataRow dr = dtPaymentDetail.NewRow();

							dr["paymentDate"]			= entry.BookingDate;
							// Invoice, party, discount and write-off start at zero; toPay is the
							// transaction amount and the reference is kept as the payslip code.
							dr["invoiceNum"]			= 0;
							dr["partyNum"]				= 0;
							dr["discount"]				= 0;
							dr["writeOff"]				= 0;
							dr["toPay"]					= details.Amount;
							dr["payslipCode"]			= details.Ref;

							// Only transactions carrying a reference try to find an invoice; the
							// rest remain unlinked details.
							if (!string.IsNullOrEmpty(details.Ref)) {
								dbm.Table				= TzTable.InvoiceTable;
								dbm.SelFlt				= dbm.SelFlt.Empty | TzInvoiceFilter.InvoiceID | 
									TzInvoiceFilter.InvoiceNum | TzInvoiceFilter.FreeInvoiceNum | 
									TzInvoiceFilter.BusinessPartnerFID | TzInvoiceFilter.PayslipCode | 
									TzInvoiceFilter.ReferenceNum | TzInvoiceFilter.TotalsAmount | 
									TzInvoiceFilter.TransactionLineCount | TzInvoiceFilter.IsActive | 
									TzInvoiceFilter.DueDate | TzInvoiceFilter.DocDate;
								dbm.FrnFlt				= dbm.FrnFlt.Empty 
									| TzInvoiceFrnFilter.BusinessPartnerNum 
									| TzInvoiceFrnFilter.BusinessPartnerFreeNum 
									| TzInvoiceFrnFilter.Type 
									| TzInvoiceFrnFilter.TransactionCode 
									| TzInvoiceFrnFilter.TotalsBalance 
									| TzInvoiceFrnFilter.TotalsDue 
									| TzInvoiceFrnFilter.IsBlocked 
									| TzInvoiceFrnFilter.DocCurrencyCode 
									| TzInvoiceFrnFilter.DocCurrencyFID 
									| TzInvoiceFrnFilter.TotalsDiscountPercent
									| TzInvoiceFrnFilter.TotalsPaid;
								dbm.Criteria.Add(TzInvoiceFilter.PaymentType				, TzSQLOperator.Equal		, (int)personRole	, true);
								dbm.Criteria.Add(TzInvoiceFilter.ClientFID					, TzSQLOperator.Equal		, TZ_CI.ClientID, true);
								dbm.Criteria.Add(TzInvoiceFilter.Deleted					, TzSQLOperator.Equal		, false			, true);
								dbm.Criteria.Add(TzInvoiceFilter.ReferenceNum				, TzSQLOperator.Equal		, details.Ref	, true);
								dbm.SetParam(TzFieldParam.SystemFiscalYear, TZ_CI.FiscalYearID);

								TzDataTable dtInvoice;
								error					= dbm.dbSelect(out dtInvoice);
								
								if (error != 0)
									return error;

								// Only the first invoice found for the reference is linked and
								// copied to the output.
								if (dtInvoice.Rows.Count > 0) {
									dr["invoiceFID"]	= dtInvoice.Rows[0][TzInvoiceFilter.InvoiceID].GuidValue;
									dtInvoiceClone.Rows.Add(dtInvoice.Rows[0]);	
								}
							}

							dtPaymentDetail.Rows.Add(dr);
						}
					}
				}
			}

			TZ_CI.AddOutTable(dtPayment);
			TZ_CI.AddOutTable(dtPaymentDetail,null,true);
			TZ_CI.AddOutTable(dtInvoiceClone);
			TZ_CI.AddOutTable(dtTransaction);

			return TzCommandError.OK;
		}

		
		/// <summary>
		/// Fills one payment detail row for a record, with drInvoice null when nothing matched. It
		/// sets status flags, copies identifiers from the invoice when the status is OK or from the
		/// record otherwise, and always sets toPay to the full record amount, which the caller may
		/// then lower.
		/// </summary>
		private	static TzCommandError	GetDetailByInvoice(
			TzDBManager		dbm,
			DataRow			drInvoice, 
			DataRow			drDetail,
			DataTable		dtParty,
			ESRRecord		record, 
			bool			useReferenceNum, 
			bool			useInvoiceFreeNum, 
			bool			usePartyFreeNum, 
			int 			intPartyNumLength, 
			int 			intInvoiceNumLength, 
			ref int			intPostingNumber, 
			ref TzInvoiceStatus	invStatus
		) {
			TzCommandError error	= 0;

			// Defaults so that fields not filled below read as absent rather than null.
			drDetail["partyNum"]		= -1;
			drDetail["invoiceNum"]		= -1;
			drDetail["freePartyNum"]	= string.Empty;
			drDetail["freeInvoiceNum"]	= string.Empty;
			drDetail["payslipCode"]		= string.Empty;
			

			// For an unmatched record the flags name the key that failed; with a party field it
			// also checks whether the party itself exists in the party table the caller loaded.
			if (drInvoice == null) {
				if(useReferenceNum)
					invStatus			= invStatus | TzInvoiceStatus.InvalidPayslipCode;
				else {
					invStatus			= invStatus | (useInvoiceFreeNum? TzInvoiceStatus.InvalidInvoiceFreeNum : TzInvoiceStatus.InvalidInvoiceNum);
					if (intPartyNumLength > 0) {
						if (!usePartyFreeNum) {
							if (dtParty.Select("partyNum = " + record.PartyNum.ToString()).Length == 0)
								invStatus= invStatus | TzInvoiceStatus.InvalidBusinessPartnerNr;
						}
						if (usePartyFreeNum && dtParty.Select("freePartyNum = " + QuoteFilterValue(record.FreePartyNum)).Length == 0)
							invStatus	= invStatus | TzInvoiceStatus.BusinessPartnerFreeNrMismatch;
					}
				}
			} else {
				// For a matched invoice only the party is cross-checked, flagging a mismatch when
				// the invoice belongs to a different party than the record names.
				if (!useReferenceNum && intPartyNumLength > 0) {
					if (!usePartyFreeNum && (int)drInvoice["partyNum"] != record.PartyNum)
						invStatus		 = invStatus | TzInvoiceStatus.BusinessPartnerNrMismatch;
					if (usePartyFreeNum && drInvoice["freePartyNum"].ToString().Trim() != record.FreePartyNum.ToString().Trim())
						invStatus		 = invStatus | TzInvoiceStatus.BusinessPartnerFreeNrMismatch;
				}
			}
			// A reference number the record itself marked invalid is flagged even when an invoice
			// was found.
			if (useReferenceNum && record.InvalidReferenceNum) invStatus = invStatus | TzInvoiceStatus.InvalidPayslipCode;

			// Only an OK status reaches the per-invoice query, which is why drInvoice is non-null
			// here; the discount percent is read as valued on the record's date.
			if (invStatus == TzInvoiceStatus.OK) {
				TzDataTable dtDetail;
				dbm.Table				= TzTable.InvoiceTable;
				dbm.SelFlt				= dbm.SelFlt.Empty;
				dbm.FrnFlt				= dbm.FrnFlt.Empty
					| TzInvoiceFrnFilter.InterestPercent 
					| TzInvoiceFrnFilter.TotalsDiscountPercent;
					
				dbm.Criteria.Add(TzInvoiceFilter.InvoiceID, TzSQLOperator.Equal, drInvoice["invoiceID"], true);
				dbm.SetParam(TzFieldParam.SystemDateValued, record.Date);
				
				error					= dbm.dbSelect(out dtDetail);
	
				if (error != 0) return error;
				
				
				// Written into the invoice row so that the copy the caller imports keeps it.
				drInvoice["discountPercent"]= dtDetail.Rows[0][TzInvoiceFrnFilter.TotalsDiscountPercent].DecimalValue;
				drDetail["partyNum"]	= drInvoice["partyNum"];
				drDetail["invoiceNum"]	= drInvoice["invoiceNum"];
				drDetail["freePartyNum"]= drInvoice["freePartyNum"];
				drDetail["freeInvoiceNum"]= drInvoice["freeInvoiceNum"];
				drDetail["payslipCode"]	= drInvoice["payslipCode"];
			} else {
				// On any flagged status the record's own identifiers are shown, so the detail
				// displays what the bank sent.
				if (useReferenceNum)
					drDetail["payslipCode"]	= record.ReferenceNum;
				else {
					if (intPartyNumLength > 0) {
						if (usePartyFreeNum)
							drDetail["freePartyNum"]= record.FreePartyNum;
						else
							drDetail["partyNum"]	= record.PartyNum;
					}
					if (intInvoiceNumLength > 0) {
						if (useInvoiceFreeNum)
							drDetail["freeInvoiceNum"]= record.FreeInvoiceNum;
						else
							drDetail["invoiceNum"]	= record.InvoiceNum;
					}
				}
			}
			decimal decToPay			= record.Amount;
			drDetail["paymentDate"]		= record.Date;
			drDetail["toPay"]			= decToPay;
			drDetail["invoiceStatus"]	= (int)invStatus;
			// Post-increment: this detail takes the current number and the next call gets the one
			// after it.
			drDetail["postingNumber"]	= intPostingNumber++;
			return 0;
		}

		/// <summary>
		/// Wraps a value as a quoted DataTable filter literal, doubling embedded apostrophes.
		/// Example: O'Neil becomes 'O''Neil'.
		/// </summary>
		private static string QuoteFilterValue(object value) {
			return "'" + Convert.ToString(value).Replace("'", "''") + "'";
		}
		#endregion

	}
	#endregion
}
