/*
 * Assembles a payment's detail view and switches a flag on payment runs. GetPaymentDetail loads
 * the payment row and its postings, unless the caller passed them in. It groups the postings by
 * invoice into one detail row per invoice and tags each copied posting with that row's key. It can
 * then load the matching invoices and rebase their balances and discounts on the detail amounts.
 * The method depends on order: payment first, then postings, then detail rows, then invoices,
 * because the invoice query and the balance pass use the IDs, amounts and exchange rates gathered
 * from the postings. SetFlag checks update rights per party role before writing one flag value to
 * every listed payment run.
 */
#region ** directives **
using System;
using IxtaVik;
using ObbenixError;
using System.Data;
using System.Collections;
using ObbenixNames;
using ObbenixFormat;
#endregion

namespace JalraRex 
{
	internal partial class OnPayment : SQLTransaction
	{
		#region ** OnPayment - Inquiry **

		#region ** GetPaymentDetail **

		/// <summary>
		/// Returns an error code and fills its ref tables. A caller can pass a preloaded dtPayment
		/// or dtPaymentPosting to skip those reads. dtDetail is always replaced. dtInvoices is
		/// queried only when includeInvoice is set, but a non-null dtInvoices is adjusted either
		/// way.
		/// </summary>
		internal static TzCommandError GetPaymentDetail(TzNetClient TZ_CI,
														Guid guidPaymentID,
														bool includeInvoice,
														ref DataTable dtPayment,
														ref DataTable dtDetail,
														ref DataTable dtInvoices,
														ref DataTable dtPaymentPosting,
														ref DataTable dtPaymentDetailPosting)
		{
			var commandResult = TzCommandError.DBReadFailed;
			// One manager serves every query below, and Reset clears its table, filters and
			// criteria between reads. The currency lookups in the header-fee branch do not call
			// Reset, so their criteria go onto whatever the manager still holds.
			var tzdbm = new TzDBManager(TZ_CI);

			// An empty payment ID skips all work and returns NoError with every ref table left as
			// passed in.
			if(guidPaymentID != Guid.Empty) 
			{
				// The database is read only when the caller supplied no payment table.
				if(dtPayment == null)
				{
					tzdbm.Reset();

					tzdbm.Table = TzTable.Payment;

					// All own columns plus all joined fields, so the casts below find partyFID,
					// isConfirmed, personRoleFID and docDate.
					tzdbm.SelFlt = tzdbm.SelFlt.All;
					tzdbm.FrnFlt = tzdbm.FrnFlt.All;
					
					tzdbm.Criteria.Add(TzPaymentFilter.PaymentID, TzSQLOperator.Equal, guidPaymentID, true);

					commandResult = tzdbm.dbSelect(out dtPayment);
					if (commandResult != TzCommandError.NoError) 
					{
						return commandResult;
					}
				}

				// Filters in memory rather than taking row 0, so a caller-supplied table holding
				// several payments still yields the right one.
				DataRow[] actualPaymentRows = dtPayment.Select("paymentID = '" + guidPaymentID.ToString() + "'");
                
				// An empty result, whether from the database or from a supplied table without this
				// ID, ends the call here.
				if (actualPaymentRows.Length == 0) 
				{
					return TzCommandError.PaymentNotFound;
				}

				// fee field may be missing in migrated data
				if (!dtPayment.Columns.Contains("fee")) 
				{
					// A newly added column holds DBNull in every row, so row 0 is set to zero; the
					// fee write near the end depends on this column existing.
					dtPayment.Columns.Add("fee", typeof(decimal));
					dtPayment.Rows[0]["fee"] = 0;

				}

				// These are direct casts, so a DBNull in any of these fields throws
				// InvalidCastException. The role picks the sign convention for postings, and
				// docDate later bounds the rate lookup and the invoice query.
				int		actualPartyFID				= (int)actualPaymentRows[0]["partyFID"];
				bool	actualPaymentConfirmed		= (bool)actualPaymentRows[0]["isConfirmed"];
				TzPaymentTransactionType actualTransactionType	= (TzPaymentTransactionType)(int)actualPaymentRows[0]["paymentTransactionTypeFID"];
				TzPersonRole actualPartyRole				= (TzPersonRole)(int)actualPaymentRows[0]["personRoleFID"];
				DateTime actualPaymentDocDate 					= (DateTime)actualPaymentRows[0]["docDate"];
				
                
				// Reads every posting whose transaction is this payment, again only when the
				// caller supplied none.
				if (dtPaymentPosting == null)
				{
					tzdbm.Reset();

					tzdbm.Table = TzTable.Posting;

					tzdbm.SelFlt = tzdbm.SelFlt.All;
					// Only the listed joined fields are added. The loop below reads descriptive
					// columns such as partyNum, invoiceNum and currencyCode from the rows by name,
					// and DataRow indexing throws for a column that is absent.
					tzdbm.FrnFlt = tzdbm.FrnFlt.Empty 
						| TzPostingFrnFilter.EntryPIC
						| TzPostingFrnFilter.EntrySIC
						| TzPostingFrnFilter.TransactionPIC
						| TzPostingFrnFilter.TransactionSIC
						| TzPostingFrnFilter.TransactionText
						| TzPostingFrnFilter.TransactionNum
						| TzPostingFrnFilter.TransactionDoc
						| TzPostingFrnFilter.AccountFID
						| TzPostingFrnFilter.AccountNumber
						| TzPostingFrnFilter.AccountText
						| TzPostingFrnFilter.AccountShortText
						| TzPostingFrnFilter.PartyFID
						| TzPostingFrnFilter.PartyName
						| TzPostingFrnFilter.PartyShortName
						| TzPostingFrnFilter.PartyNumber
						| TzPostingFrnFilter.PartyFreeNumber
						| TzPostingFrnFilter.PartyFreeNumber1
						| TzPostingFrnFilter.PartyFreeNumber2
						| TzPostingFrnFilter.PartyCleanName
						| TzPostingFrnFilter.AddressType
						| TzPostingFrnFilter.AddressText
						| TzPostingFrnFilter.PostingType
						| TzPostingFrnFilter.PostingText1
						| TzPostingFrnFilter.PostingText2
						| TzPostingFrnFilter.PostingText3
						| TzPostingFrnFilter.PostingText4
						| TzPostingFrnFilter.PostingText5
						| TzPostingFrnFilter.PostingText6
						| TzPostingFrnFilter.PostingText7
						| TzPostingFrnFilter.TaxCodeFID
						| TzPostingFrnFilter.TaxCodeReference
						| TzPostingFrnFilter.TaxCodeText
						| TzPostingFrnFilter.TaxCodeShortText
						| TzPostingFrnFilter.VatReference
						| TzPostingFrnFilter.VatDescription
						| TzPostingFrnFilter.VatPercent
						| TzPostingFrnFilter.VatDefaultCode
						| TzPostingFrnFilter.VatRelFID
						| TzPostingFrnFilter.PaymentText
						| TzPostingFrnFilter.PayslipPost 
						| TzPostingFrnFilter.PayslipPostECF
                        | TzPostingFrnFilter.PayslipPostECF_48_boNumber
						| TzPostingFrnFilter.CurrencyFID
						| TzPostingFrnFilter.CurrencyCode
						| TzPostingFrnFilter.CurrencyReference
						| TzPostingFrnFilter.CurrencyText
						| TzPostingFrnFilter.FlownCurrencyFID
						| TzPostingFrnFilter.FlownCurrencyCode
						| TzPostingFrnFilter.CountryCode
						| TzPostingFrnFilter.CountryReference
						| TzPostingFrnFilter.CountryText
						| TzPostingFrnFilter.CommodityCodeFID
						| TzPostingFrnFilter.CommodityReference
						| TzPostingFrnFilter.CommodityText
						| TzPostingFrnFilter.AfaAccountFID
						| TzPostingFrnFilter.AfaAccountNumber
						| TzPostingFrnFilter.AfaAccountText
						| TzPostingFrnFilter.AfaAccountShortText
						| TzPostingFrnFilter.PaymentLink
						| TzPostingFrnFilter.PaymentClearText
						| TzPostingFrnFilter.PaymentMethodCode
                        | TzPostingFrnFilter.PaymentMethodCode_21_manualClear
						| TzPostingFrnFilter.PaymentMethodText
						| TzPostingFrnFilter.GuaranteeCode
						| TzPostingFrnFilter.GuaranteeRef
						| TzPostingFrnFilter.GuaranteeAmount
						| TzPostingFrnFilter.BusinessLocationCode
						| TzPostingFrnFilter.BusinessLocationText
						| TzPostingFrnFilter.BusinessLocationNumber
						| TzPostingFrnFilter.DocFID
						| TzPostingFrnFilter.ProjectCode
						| TzPostingFrnFilter.ProjectText
						| TzPostingFrnFilter.ProductionCenterCode
						| TzPostingFrnFilter.ProductionCenterText
						| TzPostingFrnFilter.CostCenterCode
						| TzPostingFrnFilter.CostCenterText
						| TzPostingFrnFilter.WorkflowStatus
						| TzPostingFrnFilter.InvoicePeriodCode
						| TzPostingFrnFilter.InvoicePeriodText
						| TzPostingFrnFilter.AccountingPeriodCode
						| TzPostingFrnFilter.AccountingPeriodText
						| TzPostingFrnFilter.PeriodReference
						| TzPostingFrnFilter.PeriodText
						| TzPostingFrnFilter.JournalTypeCode
						| TzPostingFrnFilter.JournalTypeText
						| TzPostingFrnFilter.DocTypeCode
						| TzPostingFrnFilter.DocTypeText;

					tzdbm.Criteria.Add(TzPostingFilter.TransactionFID, TzSQLOperator.Equal, guidPaymentID, true);


					commandResult = tzdbm.dbSelect(out dtPaymentPosting);
					if (commandResult != TzCommandError.NoError) 
					{
						return commandResult;
					}
				}
                
				#region ** Hashtable und Verknzungsdatentabelle dtRelation **

				// Maps each invoice ID to its detail row. The invoice pass at the end looks up
				// rows here, and Hashtable.Add throws if one invoice were added twice.
				Hashtable invoiceDataRows = new Hashtable	();

				// Added before the Clone below, so the cloned posting table carries the link
				// column as well.
				if (!dtPaymentPosting.Columns.Contains("detailRel"))
					dtPaymentPosting.Columns.Add("detailRel", typeof(Guid));


               
				// Sorting by invoiceFID keeps each invoice's postings together. The
				// change-of-invoice test can then open exactly one detail row per invoice, and
				// postingIndex keeps their order inside the group.
				DataRow[] vendorInvoicePostingDataRows = dtPaymentPosting.Select("transactionFID = '" + guidPaymentID.ToString() + "'", "invoiceFID, postingIndex");
                
				if (dtPaymentDetailPosting == null)
				{
					// Clone copies only the schema, detailRel included. A caller-supplied table
					// gets the imported postings appended to its existing rows.
					dtPaymentDetailPosting = dtPaymentPosting.Clone();
				}
                
				dtDetail = CreateSpecialPaymentDetailSchema();
				
				// Starts at Guid.Empty. Postings with an empty invoiceFID take the else branch and
				// never reach the change test, so the first real invoice always opens a new detail
				// row.
				Guid actualInvoiceFID = Guid.Empty;
				DataRow actualPaymentDetailDataRow = null;
				ArrayList detailInvoiceIDList = new ArrayList();
                
				int sign = 1;
				// Holds the first exchange rate seen on a header-type posting for each invoice.
				// Invoices with no entry here are skipped in the balance pass at the end.
				Hashtable invoiceExRate = new Hashtable();

				foreach (DataRow actualPostingDataRow in vendorInvoicePostingDataRows)
				{
                    if ((Guid)actualPostingDataRow["invoiceFID"] != Guid.Empty)
                    {
                        // A different invoiceFID than the previous posting starts a new detail
                        // row, keyed by a fresh GUID and copied from this first posting.
                        if (actualInvoiceFID != (Guid)actualPostingDataRow["invoiceFID"])
                        {
                            actualPaymentDetailDataRow = dtDetail.NewRow();
                            actualPaymentDetailDataRow["detailRel"] = Guid.NewGuid();
                            dtDetail.Rows.Add(actualPaymentDetailDataRow);

                            actualInvoiceFID = (Guid)actualPostingDataRow["invoiceFID"];

                            actualPaymentDetailDataRow["paymentFID"] = guidPaymentID;				// actualize payment id
                            actualPaymentDetailDataRow["invoiceFID"] = actualInvoiceFID;			// actualize invoice id

                            invoiceDataRows.Add(actualInvoiceFID, actualPaymentDetailDataRow);
                            detailInvoiceIDList.Add(actualInvoiceFID);

                            actualPaymentDetailDataRow["partyNum"] = actualPostingDataRow["partyNum"];
                            actualPaymentDetailDataRow["freePartyNum"] = actualPostingDataRow["freePartyNum"];
                            actualPaymentDetailDataRow["payslipCode"] = actualPostingDataRow["payslipCode"];
                            actualPaymentDetailDataRow["invoiceNum"] = actualPostingDataRow["invoiceNum"];
                            actualPaymentDetailDataRow["freeInvoiceNum"] = actualPostingDataRow["freeInvoiceNum"];
                            actualPaymentDetailDataRow["partyShortName"] = actualPostingDataRow["partyShortName"];
                            actualPaymentDetailDataRow["partyName"] = actualPostingDataRow["partyName"];
                            actualPaymentDetailDataRow["currencyCode"] = actualPostingDataRow["currencyCode"];
                            actualPaymentDetailDataRow["invoiceDate"] = actualPostingDataRow["invoiceDate"];
                            actualPaymentDetailDataRow["invoiceDueDate"] = actualPostingDataRow["invoiceDueDate"];
                            actualPaymentDetailDataRow["partyFID"] = actualPostingDataRow["partyFID"];
                            actualPaymentDetailDataRow["invoiceText"] = actualPostingDataRow["invoiceText"];
                            // A negative invoiceAmount marks a credit note; a null amount counts
                            // as not a credit note.
                            actualPaymentDetailDataRow["isCreditNote"] = (!actualPostingDataRow.IsNull("invoiceAmount") && ((decimal)actualPostingDataRow["invoiceAmount"]) < 0) ;
                            // A payment with no currency code takes the one from its first invoice
                            // posting. This writes into the caller-visible dtPayment row.
                            if ((Convert.IsDBNull(actualPaymentRows[0]["currencyCode"])) || (actualPaymentRows[0]["currencyCode"].ToString().Trim() == string.Empty))
                            {
                                actualPaymentRows[0]["currencyCode"] = actualPostingDataRow["currencyCode"];
                            }
                        }

                        // Debitor payments count debit postings as +1 and credit postings as -1,
                        // and every other role uses the reverse. For example, a vendor debit
                        // posting gets sign -1, so the header case below multiplies by +1.
                        if (actualPartyRole == TzPersonRole.Debitor)
                        {
                            if ((bool)actualPostingDataRow["isDebit"])
                            {
                                sign = 1;
                            }
                            else 
                            {
                                sign = -1;
                            }
                        }
                        else // Kreditoren [default]
                        {
                            if ((bool)actualPostingDataRow["isDebit"])
                            {
                                sign = -1;
                            }
                            else 
                            {
                                sign = 1;
                            }
					    }

                        // Both amounts include VAT. A posting with amount 100 and vatAmount 8
                        // contributes 108 in local currency.
                        decimal amount = (decimal)actualPostingDataRow["amount"] + (decimal)actualPostingDataRow["vatAmount"];
                        decimal fcamount = (decimal)actualPostingDataRow["fcAmount"] + (decimal)actualPostingDataRow["vatFcAmount"];
                        // The tag is set before ImportRow so the imported copy carries the link to
                        // its detail row.
                        actualPostingDataRow["detailRel"] = actualPaymentDetailDataRow["detailRel"];

                        dtPaymentDetailPosting.ImportRow(actualPostingDataRow);
                        // Posting types not listed here are still imported and tagged, but they
                        // leave the detail amounts unchanged.
                        switch ((TzPostingType)actualPostingDataRow["postingTypeFID"])
                        {
                            case TzPostingType.Payment_Header:
                            case TzPostingType.Payment_InvoiceHeader:
                            case TzPostingType.Payment_Contact:
                            {
                                // Only the first header-type posting per invoice supplies the rate
                                // used later for conversions.
                                if (!invoiceExRate.ContainsKey(actualInvoiceFID))
                                {
                                    invoiceExRate.Add(actualInvoiceFID, actualPostingDataRow["exchangeRate"]);
                                }
							
								// Header postings flip by -sign, so the payable comes out positive
								// in the usual case. A debitor credit posting of 500 has sign -1,
								// giving 500 here. toPay and toPayKC are overwritten by each
								// header posting, while payAmount and payAmountFC add up.
								amount = amount * -sign;
								fcamount = fcamount * -sign;
                                actualPaymentDetailDataRow["text"] = actualPostingDataRow["text"];
								actualPaymentDetailDataRow["toPay"] = fcamount;
								actualPaymentDetailDataRow["toPayKC"] = amount;
								actualPaymentDetailDataRow["currencyUnit"] = actualPostingDataRow["currencyUnit"];
								actualPaymentDetailDataRow["payAmount"] = ((decimal)actualPaymentDetailDataRow["payAmount"]) + amount;
								actualPaymentDetailDataRow["payAmountFC"] = ((decimal)actualPaymentDetailDataRow["payAmountFC"]) + fcamount;
								break;						
                            }
							case TzPostingType.Payment_WriteOff:
							{
								// Write-offs use sign without negation and overwrite the value, so
								// a second write-off posting for the same invoice replaces the
								// first. Only the local amount is stored here; the invoice pass
								// converts it to foreign currency later.
								amount = amount * sign;
								actualPaymentDetailDataRow["writeOff"] = amount;
								actualPaymentDetailDataRow["writeOffAccountFID"] = actualPostingDataRow["accountFID"];
								break;
							}
							case TzPostingType.Payment_Discount:
							{
								// Discounts follow the same rule as write-offs: sign not negated,
								// value overwritten, local currency only.
								amount = amount * sign;
								actualPaymentDetailDataRow["discount"] = amount;
								actualPaymentDetailDataRow["discountAccountFID"] = actualPostingDataRow["accountFID"];
								break;
							}
							case TzPostingType.Payment_Difference:
							{
                                // A difference raises both the local payable and the local paid
                                // amount.
                                amount = amount * -sign;
                                fcamount = fcamount * -sign;
                                actualPaymentDetailDataRow["toPayKC"] = ((decimal)actualPaymentDetailDataRow["toPayKC"]) + amount;
                                actualPaymentDetailDataRow["payAmount"] = ((decimal)actualPaymentDetailDataRow["payAmount"]) + amount;
                                // The foreign-currency paid amount changes only when the posting's
                                // exchangeRate is not exactly 1.
                                if ((decimal)actualPostingDataRow["exchangeRate"] != 1)
                                    actualPaymentDetailDataRow["payAmountFC"] = ((decimal)actualPaymentDetailDataRow["payAmountFC"]) + fcamount;
								break;
							}
						}
					} // end if ((Guid)actualPostingDataRow["invoiceFID"] != Guid.Empty)
					else if((TzPostingType)actualPostingDataRow["postingTypeFID"] == TzPostingType.Payment_Contact) // Kopf
					{
						// Handles a head posting with no invoice, whose amount becomes the
						// payment's fee.
						decimal recalcAmount = (decimal)actualPostingDataRow["amount"];
						decimal recalcFCAmount = (decimal)actualPostingDataRow["fcAmount"];
						decimal refExRate      = (decimal)actualPostingDataRow["exchangeRate"];
						decimal targetExRate   = (decimal)dtPayment.Rows[0]["paymentRate"];
						decimal currencyUnit   = 1;

						// The fee is recalculated only when local and foreign amounts are equal at
						// rate 1 while the payment itself has a rate other than 1. For example,
						// amount 20, fcAmount 20, exchangeRate 1 and paymentRate 0.95 qualify.
						if((recalcAmount==recalcFCAmount)&&(refExRate==1)&&(targetExRate!=1))
						{
							// The payment rate is the fallback if neither rate lookup below
							// returns a row.
							refExRate=targetExRate;

							// Stays -1 when dtPayment has no currencyFID column. The currency-unit
							// query below still runs with that value, and currencyUnit stays 1 if
							// it returns no row.
							Int32 currencyFID	= -1;

							if (dtPayment.Columns.Contains("currencyFID"))
							{
								currencyFID = (int) dtPayment.Rows[0]["currencyFID"];

								// Asks for rates valid on or before the payment's doc date, newest
								// first, so row 0 is the latest applicable rate.
								tzdbm.Table = TzTable.CurrencyRate;
								tzdbm.SelFlt = tzdbm.SelFlt.Empty | TzCurrencyRateFilter.RateRate;
								tzdbm.Criteria.Add(TzCurrencyRateFilter.CurrencyFID, TzSQLOperator.Equal, currencyFID, true);
								tzdbm.Criteria.Add(TzCurrencyRateFilter.ValidDate, TzSQLOperator.LessEqual, actualPaymentDocDate, true);
								tzdbm.Order.Add(TzCurrencyRateFilter.ValidDate, SortOrder.Descending);

								TzDataTable rates = null;

								commandResult = tzdbm.dbSelect(out rates);
								if (commandResult != TzCommandError.NoError) 
								{
									return commandResult;
								}
								if (rates.Rows.Count > 0)
								{
									refExRate = rates.Rows[0][TzCurrencyRateFilter.RateRate].DecimalValue;
								}
								else
								{
									// Falls back to the rate stored on the currency record itself.
									tzdbm.Table = TzTable.Currency;
									tzdbm.SelFlt = tzdbm.SelFlt.Empty | TzCurrencyFilter.CurrencyRateRate;
									tzdbm.Criteria.Add(TzCurrencyFilter.CurrencyFID, TzSQLOperator.Equal, currencyFID, true);
								
									commandResult = tzdbm.dbSelect(out rates);
									if (commandResult != TzCommandError.NoError) 
									{
										return commandResult;
									}
									if (rates.Rows.Count > 0)
									{
										refExRate = rates.Rows[0][TzCurrencyFilter.CurrencyRateRate].DecimalValue;
									}
								}
							}
							
							TzDataTable currencyData = null;
							tzdbm.Table = TzTable.Currency;
							tzdbm.SelFlt = tzdbm.SelFlt.Empty | TzCurrencyFilter.CurrencyUnit;
							tzdbm.Criteria.Add(TzCurrencyFilter.CurrencyFID, TzSQLOperator.Equal, currencyFID, true);
									
							commandResult = tzdbm.dbSelect(out currencyData);
							if (commandResult != TzCommandError.NoError) 
							{
								return commandResult;
							}
							if (currencyData.Rows.Count > 0)
							{
								currencyUnit = currencyData.Rows[0][TzCurrencyFilter.CurrencyUnit].DecimalValue;
							}

							// Recomputes the foreign fee from the local amount with the resolved
							// rate and unit.
							recalcFCAmount=TzFormat.CalcFCAmount(recalcAmount,refExRate,currencyUnit);
						}

                        // The fee also goes into the first PaymentRun row of the client's output
                        // set when such a row exists. If several head postings match, the last one
                        // wins in both places.
                        if (TZ_CI.ds_out.Tables.Contains("PaymentRun") && TZ_CI.ds_out.Tables["PaymentRun"].Rows.Count>0)
                        {
                            TZ_CI.ds_out.Tables["PaymentRun"].Rows[0]["fee"] =recalcFCAmount; 
                        }
                        dtPayment.Rows[0]["fee"] = recalcFCAmount;
					}
				}

                // Rounds to two decimals with halves away from zero, so 2.345 becomes 2.35 and
                // -2.345 becomes -2.35. toPayKC is not rounded here.
                foreach (DataRow actualPaymentWriteOffsDataRow in dtDetail.Rows)
                {
                    actualPaymentWriteOffsDataRow["toPay"] = decimal.Round((decimal)actualPaymentWriteOffsDataRow["toPay"], 2, MidpointRounding.AwayFromZero);
                    actualPaymentWriteOffsDataRow["payAmount"] = decimal.Round((decimal)actualPaymentWriteOffsDataRow["payAmount"], 2, MidpointRounding.AwayFromZero);
                    actualPaymentWriteOffsDataRow["payAmountFC"] = decimal.Round((decimal)actualPaymentWriteOffsDataRow["payAmountFC"], 2, MidpointRounding.AwayFromZero);
                    actualPaymentWriteOffsDataRow["writeOff"] = decimal.Round((decimal)actualPaymentWriteOffsDataRow["writeOff"], 2, MidpointRounding.AwayFromZero);
                    actualPaymentWriteOffsDataRow["discount"] = decimal.Round((decimal)actualPaymentWriteOffsDataRow["discount"], 2, MidpointRounding.AwayFromZero);

                }
                
				#endregion ** Hashtable und Verknzungsdatentabelle dtRelation - END **
				
                if (includeInvoice)
                {
                    #region ** Offene Rechnungen holen **
					 
                    DateTime sysDateTime = DateTime.Now,
                        fiscalYearMinDate = DateTime.Now;

                    
                    // Any failure from GetDates aborts the method before invoices are read.
                    commandResult = GetDates(TZ_CI, ref sysDateTime, ref fiscalYearMinDate); 
                    if (commandResult != TzCommandError.NoError) 
                    {
                        return commandResult;
                    }

                    tzdbm.Reset();
                    tzdbm.Table = TzTable.Invoice;

                    tzdbm.SelFlt = tzdbm.SelFlt.All;
                    tzdbm.FrnFlt = tzdbm.FrnFlt.Empty
                        | TzInvoiceFrnFilter.AddressReference
                        | TzInvoiceFrnFilter.AddressText
                        | TzInvoiceFrnFilter.AddressType
                        | TzInvoiceFrnFilter.CountryReference
                        | TzInvoiceFrnFilter.CountryText
                        | TzInvoiceFrnFilter.DeleteRequest
                        | TzInvoiceFrnFilter.DocFID
                        | TzInvoiceFrnFilter.DocFIDFID
                        | TzInvoiceFrnFilter.ECFompReference
                        | TzInvoiceFrnFilter.Entry_PIC
                        | TzInvoiceFrnFilter.Entry_SIC
                        | TzInvoiceFrnFilter.ExternalLink
                        | TzInvoiceFrnFilter.GuaranteeCode
                        | TzInvoiceFrnFilter.GuaranteeReference
                        | TzInvoiceFrnFilter.InvoiceNum
                        | TzInvoiceFrnFilter.InvoiceOfferFileName
                        | TzInvoiceFrnFilter.JournalType
                        | TzInvoiceFrnFilter.JournalTypeCode
                        | TzInvoiceFrnFilter.JournalTypeText
                        | TzInvoiceFrnFilter.LetterText
                        | TzInvoiceFrnFilter.OrderFileName
                        | TzInvoiceFrnFilter.PartyFID
                        | TzInvoiceFrnFilter.PartyFreeNumber1
                        | TzInvoiceFrnFilter.PartyName
                        | TzInvoiceFrnFilter.PartyNumber
                        | TzInvoiceFrnFilter.PartyPeriodContract
                        | TzInvoiceFrnFilter.PartyShortName
						| TzInvoiceFrnFilter.PayslipPost 
						| TzInvoiceFrnFilter.PayslipPostECF
                        | TzInvoiceFrnFilter.PayslipPostECF_48_boNumber
                        | TzInvoiceFrnFilter.PaymentConditionReference
                        | TzInvoiceFrnFilter.PaymentMethodCode
                        | TzInvoiceFrnFilter.PointSales_Flag
                        | TzInvoiceFrnFilter.RemoteOrderFrequency
                        | TzInvoiceFrnFilter.RemoteOrderPercent
                        | TzInvoiceFrnFilter.SealingLevel
                        | TzInvoiceFrnFilter.ShippingCountryRef
                        | TzInvoiceFrnFilter.UserLangCode
                        | TzInvoiceFrnFilter.VatCode
                        | TzInvoiceFrnFilter.VatDescription
                        | TzInvoiceFrnFilter.WorkflowStatus
                        | TzInvoiceFrnFilter.InvoiceHasFileAttachment;

                    // Starts from the invoices named in this payment's postings.
                    tzdbm.Criteria.Add(TzInvoiceFilter.InvoiceID, TzSQLOperator.In, detailInvoiceIDList, true);

                    // For payments other than direct payments, an OR group also brings in invoices
                    // of this client's legal entity for the same role. It filters by party too
                    // unless partyFID is -1, and it requires a nonzero booking. The Or operator is
                    // set before BeginGroup and And inside it, so the group joins the ID list with
                    // OR and its members with AND.
                    if (actualTransactionType != TzPaymentTransactionType.DirectPayment)
                    {
                        tzdbm.Criteria.GroupOperator(TzSQLGroupOperator.Or);
                        tzdbm.Criteria.BeginGroup();
                        tzdbm.Criteria.Add(TzInvoiceFilter.LegalEntityFID, TzSQLOperator.Equal, TZ_CI.ClientID, true);
                        tzdbm.Criteria.GroupOperator(TzSQLGroupOperator.And);
                        if (actualPartyFID != -1)
                        {
                            tzdbm.Criteria.Add(TzInvoiceFilter.PartyFID, TzSQLOperator.Equal, actualPartyFID, true);
                        }
                        tzdbm.Criteria.Add(TzInvoiceFilter.PartyRole, TzSQLOperator.Equal, (int)actualPartyRole, true);
                        tzdbm.Criteria.Add(TzInvoiceFrnFilter.BookingFID, TzSQLOperator.NotEqual, 0, true);
                        tzdbm.Criteria.EndGroup();
                    }

                    // Excludes offers from the result.
                    tzdbm.Criteria.Add(TzInvoiceFilter.OfferFlag, TzSQLOperator.Equal, false, true);

                    // The payment's doc date and the client's fiscal year are passed as query
                    // parameters.
                    tzdbm.SetParam(TzFieldParam.StartDate, actualPaymentDocDate);
                    tzdbm.SetParam(TzFieldParam.PeriodEntity, TZ_CI.FiscalYearID);

                    commandResult = tzdbm.dbSelect(out dtInvoices);
                    if (commandResult != TzCommandError.NoError) 
                    {
                        return commandResult;
                    }

                    #endregion ** Offene Rechnungen holen - END **

                }

				// Also runs when the caller supplied dtInvoices and includeInvoice is false.
				if (dtInvoices != null)
				{
					foreach (DataRow actualInvoiceDataRow in dtInvoices.Rows)
					{
						Guid actualInvoiceGuid = (Guid)actualInvoiceDataRow["invoiceID"];

						// Only invoices that have a detail row and a recorded header rate are
						// rebased; other open invoices keep their loaded balances.
						if (invoiceDataRows.ContainsKey(actualInvoiceGuid))
						{
							if (invoiceExRate.ContainsKey(actualInvoiceGuid))
							{
								DataRow theInvoice = invoiceDataRows[actualInvoiceGuid] as DataRow;
								decimal ivvcRate = 1;

								// Rounded to six decimals before any conversion.
								decimal targetRate = decimal.Round((decimal) (invoiceExRate[actualInvoiceGuid]),6);
								decimal lr;

								// The posting rate is kept when converting either amount with it
								// reproduces the other after rounding to two places. For example,
								// if toPay 100 converts at 1.1 to the stored payAmount 110, lr
								// stays 1.1. Otherwise CalcRate derives a rate from payAmount and
								// toPay.
								if ((
									decimal.Round(TzFormat.CalcAmount((decimal)theInvoice["toPay"], targetRate, (decimal)theInvoice["currencyUnit"], TZ_CI.isKCSwissRounded), 2, MidpointRounding.AwayFromZero)
									== (decimal)theInvoice["payAmount"])
									||(
									decimal.Round(TzFormat.CalcFCAmount((decimal)theInvoice["payAmount"], targetRate, (decimal)theInvoice["currencyUnit"]), 2, MidpointRounding.AwayFromZero)
									== (decimal)theInvoice["toPay"]))
								{
									lr= targetRate;
								}
								else
								{
									lr=TzFormat.CalcRate((decimal)theInvoice["payAmount"], (decimal)theInvoice["toPay"], (decimal)theInvoice["currencyUnit"], ref ivvcRate);
								}
								// The local-currency discount and write-off are copied before the
								// next two lines overwrite the originals with foreign-currency
								// values. Swapping these steps would store converted values in the
								// KC fields.
								theInvoice["discountKC"] = decimal.Round((decimal)theInvoice["discount"], 2, MidpointRounding.AwayFromZero);
								theInvoice["writeOffKC"] = decimal.Round((decimal)theInvoice["writeOff"], 2, MidpointRounding.AwayFromZero);

								theInvoice["discount"] = decimal.Round(TzFormat.CalcFCAmount((decimal)theInvoice["discount"], targetRate, (decimal)theInvoice["currencyUnit"], ref ivvcRate), 2, MidpointRounding.AwayFromZero);
								theInvoice["writeOff"] = decimal.Round(TzFormat.CalcFCAmount((decimal)theInvoice["writeOff"], targetRate, (decimal)theInvoice["currencyUnit"], ref ivvcRate), 2, MidpointRounding.AwayFromZero);
								// Nets discount and write-off out of the foreign payable. toPay
								// 100, discount 2 and writeOff 1 give 97.
								theInvoice["toPay"] = decimal.Round((decimal)theInvoice["toPay"] - (decimal)theInvoice["discount"] - (decimal)theInvoice["writeOff"], 2, MidpointRounding.AwayFromZero);



								// besser ist rundung auf 2 statt 4 stellen nach komma bei fremwhrung. das gibt man z.B. bei sap im belegbildschirm tatschlich ein und nicht 4 stellen

								theInvoice["toPayKC"] = decimal.Round((decimal)theInvoice["toPayKC"] - (decimal)theInvoice["discountKC"] - (decimal)theInvoice["writeOffKC"], 2, MidpointRounding.AwayFromZero);

								// Stores the kept or derived rate, while the balance conversions
								// below use targetRate.
								theInvoice["paymentRate"] = lr;

                                var confirmedBalance = 0.0M;
                                var notConfirmedBalance = 0.0M;
                                // For a confirmed payment the two balances come from their own
                                // columns. For an unconfirmed one, both start from the
                                // not-confirmed balance.
                                if (actualPaymentConfirmed)
                                {
                                    confirmedBalance = decimal.Round((decimal)actualInvoiceDataRow["balanceFC"], 2, MidpointRounding.AwayFromZero);
                                    notConfirmedBalance = decimal.Round((decimal)actualInvoiceDataRow["notConfirmedBalanceFC"], 2, MidpointRounding.AwayFromZero);

                                }
                                else
                                {
                                    confirmedBalance = decimal.Round((decimal)actualInvoiceDataRow["notConfirmedBalanceFC"], 2, MidpointRounding.AwayFromZero);
                                    notConfirmedBalance = decimal.Round((decimal)actualInvoiceDataRow["notConfirmedBalanceFC"], 2, MidpointRounding.AwayFromZero);


                                }


								// The net toPay plus writeOff and discount add back the full gross
								// amount: 97 + 1 + 2 gives 100 on top of the loaded balance.
								actualInvoiceDataRow["balanceFC"] =  decimal.Round(confirmedBalance					        // trick: wir addieren in doc whrung
                                    // das dabei herauskommende Ergebnis ist nur fr create doc
                                    // um fehldifferenzen bei wechselkurseneffekten zu verhindern
                                    + ((decimal)theInvoice["toPay"])								// toPay ist in doc whrung :-)
									+ ((decimal)theInvoice["writeOff"])
									+ ((decimal)theInvoice["discount"]), 2, MidpointRounding.AwayFromZero);
								// The local balance is derived from the new foreign balance at
								// targetRate with the client's Swiss-rounding flag, not converted
								// separately.
								actualInvoiceDataRow["balance"] = decimal.Round(TzFormat.CalcAmount((decimal)actualInvoiceDataRow["balanceFC"], targetRate, 
									(decimal)actualInvoiceDataRow["currencyUnit"], TZ_CI.isKCSwissRounded), 2, MidpointRounding.AwayFromZero);

								// The same add-back is applied to the not-confirmed foreign
								// balance.
								actualInvoiceDataRow["notConfirmedBalanceFC"] = decimal.Round(notConfirmedBalance		// trick: wir addieren in doc whrung
									// das dabei herauskommende Ergebnis ist nur fr create doc
									// um fehldifferenzen bei wechselkurseneffekten zu verhindern
									+ ((decimal)theInvoice["toPay"])								// toPay ist in doc whrung :-)
									+ ((decimal)theInvoice["writeOff"])
									+ ((decimal)theInvoice["discount"]), 2, MidpointRounding.AwayFromZero);
								// As above, the local not-confirmed balance follows from its
								// foreign value at targetRate.
								actualInvoiceDataRow["notConfirmedBalance"] = decimal.Round(TzFormat.CalcAmount((decimal)actualInvoiceDataRow["notConfirmedBalanceFC"], targetRate, 
									(decimal)actualInvoiceDataRow["currencyUnit"], TZ_CI.isKCSwissRounded), 2, MidpointRounding.AwayFromZero);

								// The suggested discount is the percentage of the rebased local
								// balance. A balance of 1000 at 2 percent gives 20 before the
								// Swiss-rounding conversion and final rounding to two places.
								theInvoice["calcDiscount"] = decimal.Round(
									TzFormat.CalcConvertion(
									(decimal)actualInvoiceDataRow["balance"] * (decimal)actualInvoiceDataRow["discountPercent"] / 100,
									TZ_CI.isDiscountSwissRounded),2, MidpointRounding.AwayFromZero);
								// The foreign suggestion is computed directly from balanceFC
								// without the Swiss-rounding step.
								theInvoice["calcDiscountFC"] = decimal.Round(((decimal)actualInvoiceDataRow["balanceFC"]) * (decimal)actualInvoiceDataRow["discountPercent"] / 100, 2, MidpointRounding.AwayFromZero);

								// The detail row receives the rebased balances so callers can read
								// them without the invoice table.
								theInvoice["balance"] = actualInvoiceDataRow["balance"];
								theInvoice["balanceFC"] = actualInvoiceDataRow["balanceFC"];
							}
						}
					}
				} // end if (dtInvoices != null)
			} // end if (guidPaymentID != Guid.Empty)

			// Also reached after an empty payment ID, which did no work.
			return TzCommandError.NoError;
		}

		/// <summary>
		/// Builds the empty detail table that GetPaymentDetail fills, one row per invoice.
		/// </summary>
		internal static DataTable CreateSpecialPaymentDetailSchema()
		{
			DataTable schema = new DataTable("PaymentDetail");

			schema.Columns.Add("detailRel", typeof(Guid));
			schema.Columns.Add("paymentFID", typeof(Guid));
			schema.Columns.Add("invoiceFID", typeof(Guid));
			schema.Columns.Add("invoiceGroup", typeof(Guid));
			schema.Columns.Add("text", typeof(string));
			schema.Columns.Add("invoiceText", typeof(string));
			schema.Columns.Add("payAmount", typeof(decimal));
			schema.Columns.Add("payAmountFC", typeof(decimal));
			schema.Columns.Add("paymentRate", typeof(decimal));
			schema.Columns.Add("currencyUnit", typeof(decimal));
			schema.Columns.Add("toPay", typeof(decimal));
			schema.Columns.Add("toPayKC", typeof(decimal));
			schema.Columns.Add("writeOff", typeof(decimal));
			schema.Columns.Add("discount", typeof(decimal));
			schema.Columns.Add("writeOffKC", typeof(decimal));
			schema.Columns.Add("discountKC", typeof(decimal));
			schema.Columns.Add("difference", typeof(decimal));
			schema.Columns.Add("partyShortName", typeof(string));
			schema.Columns.Add("partyName", typeof(string));
			schema.Columns.Add("partyNum", typeof(Int32));
			schema.Columns.Add("invoiceNum", typeof(Int32));
			schema.Columns.Add("freeInvoiceNum", typeof(string));
			schema.Columns.Add("freePartyNum", typeof(string));
			schema.Columns.Add("payslipCode", typeof(string));
			schema.Columns.Add("invoiceDate", typeof(DateTime));
			schema.Columns.Add("invoiceDueDate", typeof(DateTime));
			schema.Columns.Add("currencyCode", typeof(string));
			schema.Columns.Add("calcDiscount", typeof(decimal));
			schema.Columns.Add("calcDiscountFC", typeof(decimal));
			schema.Columns.Add("balance", typeof(decimal));
			schema.Columns.Add("balanceFC", typeof(decimal));
			schema.Columns.Add("partyFID", typeof(Int32));


			schema.Columns.Add("isCreditNote", typeof(bool));
			schema.Columns.Add("discountAccountFID", typeof(int));
			schema.Columns.Add("writeOffAccountFID", typeof(int));



			// These defaults matter. The posting loop and the invoice pass cast payAmount, toPay,
			// writeOff, discount and currencyUnit straight to decimal, and those casts would throw
			// on DBNull in a new row.
			schema.Columns["paymentFID"].DefaultValue = Guid.Empty;
			schema.Columns["invoiceFID"].DefaultValue = Guid.Empty;
			schema.Columns["invoiceGroup"].DefaultValue = Guid.Empty;
			schema.Columns["detailRel"].DefaultValue = Guid.Empty;
			schema.Columns["text"].DefaultValue = string.Empty;
			schema.Columns["invoiceText"].DefaultValue = string.Empty;
			schema.Columns["payAmount"].DefaultValue = 0;
			schema.Columns["payAmountFC"].DefaultValue = 0;
			schema.Columns["paymentRate"].DefaultValue = 0;
			// A unit of 1 applies when no header posting sets currencyUnit for the row.
			schema.Columns["currencyUnit"].DefaultValue = 1;
			schema.Columns["toPay"].DefaultValue = 0;
			schema.Columns["toPayKC"].DefaultValue = 0;
			schema.Columns["writeOff"].DefaultValue = 0;
			schema.Columns["discount"].DefaultValue = 0;
			schema.Columns["writeOffKC"].DefaultValue = 0;
			schema.Columns["discountKC"].DefaultValue = 0;
			schema.Columns["difference"].DefaultValue = 0;
			schema.Columns["partyShortName"].DefaultValue = string.Empty;
			schema.Columns["partyName"].DefaultValue = string.Empty;
			schema.Columns["partyNum"].DefaultValue = 0;
			schema.Columns["invoiceNum"].DefaultValue = 0;
			schema.Columns["freeInvoiceNum"].DefaultValue = string.Empty;
			schema.Columns["freePartyNum"].DefaultValue = Guid.Empty;
			schema.Columns["payslipCode"].DefaultValue = Guid.Empty;
			// DateTime.Now is evaluated once, when the schema is built, so every row that leaves
			// these dates unset shares that moment.
			schema.Columns["invoiceDate"].DefaultValue = DateTime.Now;
			schema.Columns["invoiceDueDate"].DefaultValue = DateTime.Now;
			schema.Columns["currencyCode"].DefaultValue = string.Empty;
			schema.Columns["calcDiscount"].DefaultValue = 0;
			schema.Columns["calcDiscountFC"].DefaultValue = 0;
			schema.Columns["balance"].DefaultValue = 0;
			schema.Columns["balanceFC"].DefaultValue = 0;
			schema.Columns["partyFID"].DefaultValue = 0;
			

			// -1 marks a row with no write-off or discount posting, since only those postings set
			// the account.
			schema.Columns["discountAccountFID"].DefaultValue = -1;
			schema.Columns["writeOffAccountFID"].DefaultValue = -1;
			schema.Columns["isCreditNote"].DefaultValue = false;

			return schema;
		}
		#endregion ** GetPaymentDetail - END **

		#endregion ** OnPayment - Inquiry - END **

        #region ** SetFlag **

		/// <summary>
		/// Sets one flag to one value on the payment runs of all listed payments. An empty list
		/// returns NoError without touching the database. dbm is used as the caller passed it, with
		/// no Reset here.
		/// </summary>
		private static TzCommandError SetFlag(TzNetClient TZ_CI, TzDBManager dbm, IList paymentList, Enum flag, bool value)
		{
			if (paymentList.Count == 0)
				return TzCommandError.NoError;

			TzCommandError commandResult;

			TzDataTable dtPayments = null;

			dbm.Table = TzTable.Payment;
			dbm.SelFlt = dbm.SelFlt.Empty | TzPaymentFilter.PartyRole;
			dbm.Criteria.Add(TzPaymentFilter.PaymentID, TzSQLOperator.In, paymentList, true);

			commandResult = dbm.dbSelect(out dtPayments);
			if (commandResult != TzCommandError.NoError)
				return commandResult;

			// Every payment's role is checked before anything is written. One missing right aborts
			// the whole call, and roles other than Vendor and Debitor pass without a check.
			foreach (TzDataRow paymentRow in dtPayments.Rows)
			{
				TzPersonRole personRole = (TzPersonRole)paymentRow[TzPaymentFilter.PartyRole].IntValue;

				switch (personRole)
				{
					case TzPersonRole.Vendor:
					{
						// Vendor payments need update rights on purchase manual payments.
						if (!TZ_CI.Access(TzAccessArea.PURCHASE_MANUAL_PAYMENTS, TzAccessMethod.Update))
							return TzCommandError.AccessDeniedNoUpdate;
						break;
					}
					case TzPersonRole.Debitor:
					{
						// Debitor payments need update rights on sales manual payments.
						if (!TZ_CI.Access(TzAccessArea.SALES_MANUAL_PAYMENTS, TzAccessMethod.Update))
							return TzCommandError.AccessDeniedNoUpdate;
						break;
					}
				}			
			}

			dbm.Table = TzTable.PaymentRun;

			// Only the given flag is written, so other columns of the matched runs stay as they
			// are.
			dbm.UpdFlt = dbm.UpdFlt.Empty | flag;
			
			dbm.DataRow[flag].Value = value;

			// Every run whose PaymentID is in the list receives the same value, and dbUpdate's
			// result becomes the method's result.
			dbm.Criteria.Add(TzPaymentRunFilter.PaymentID, TzSQLOperator.In, paymentList, true);
			
			return dbm.dbUpdate();
		}
		#endregion ** SetFlag - END * 





    }
}
