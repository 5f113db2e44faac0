/*
 * Builds the posting rows for an invoice and finds or creates payment terms that match a set of
 * (days, percent) conditions. GenerateInvoicePostings loads the VAT rules of the period containing
 * the invoice date, the client's accounts and an optional cost center. It then emits a main
 * posting on the given account, followed by one posting per VAT rate, or by a single contra
 * posting when no rates are passed and one is requested. Each of these may be followed by a
 * cost-center posting. GetPayterm compares existing terms with the same longest period against the
 * conditions and falls back to CreatePayterm, which generates, checks and imports a new term with
 * its detail rows.
 */
using System.Collections;
using System.Data;
using IxtaVik;

namespace JalraRex
{
    internal partial class OnInvoice : SQLTransaction
    {
        /// <summary>
        /// Row 0 of dtInvoice must hold decimal totalAmount, totalAmountFC and exchangeRate values,
        /// since they are read by cast. On any database error the method returns at once, and
        /// Postings keeps whatever rows were added so far. Main and rate or contra postings are
        /// booked on mirrored sides: the main one is debit for a debitor, and the others are debit
        /// for a creditor.
        /// </summary>
        static private TzCommandError GenerateInvoicePostings(TzNetClient TZ_CI, DateTime invoiceDate, int partyFID, (decimal vatRate, decimal? totalAmount)[] rates, DataTable dtInvoice, int accountID, int contraAccountID, string costCenterCode, (string @base, string vat) defaultTexts, bool createContraPosting, TzPersonRole personRole, out TzDataTable Postings)
        {
            // Assigned first so the out parameter already holds an empty table on the early
            // returns below.
            Postings = new TzDataTable(TzTable.Posting);

            // The VAT rules are loaded per period, so the invoice date decides which rates and VAT
            // accounts apply.
            var result = OnAT.GetVatPeriodByDate(TZ_CI, invoiceDate, out var periodID);
            if (result != TzCommandError.NO_ERROR) return result;

            var row = TZ_CI.ClientRow;
            // When this is false, VAT is later folded back into the amounts and the VAT identity
            // is cleared from each posting. When useVatCategories is true, VAT is still folded in,
            // but the VAT id and code are kept.
            var clientVatConfiguration = row[TzClientFilter.VATPostingsAreIndividual].BooleanValue;
            var useVatCategories = row[TzClientFilter.VATPostingsHasCategories].BooleanValue;
            // -1 means no cost center is known yet. It can be set from costCenterCode or from the
            // first contra account that FillAccount accepts. Once set, it is shared by every later
            // posting, so the account lookup is not repeated.
            var ccId = -1;

            var manager = new TzDBManager(TZ_CI, false);

            manager.Table = TzTable.VAT;
            // Later code reads these rows by the column names vatID, code, isInclusive,
            // accountFID, acquisitionAccountFID, rate and quote.
            manager.SelFlt = manager.SelFlt.Empty | TzVATFilter.ID | TzVATFilter.Code | TzVATFilter.IsInclusive;
            manager.FrnFlt = manager.FrnFlt.Empty | TzVATFrnFilter.AccountFID | TzVATFrnFilter.AcquisitionAccountFID | TzVATFrnFilter.AmtRate | TzVATFrnFilter.Multiplicator;
            manager.Criteria.Add(TzVATFrnFilter.PeriodFID, TzSQLOperator.EQUAL, periodID);
            result = manager.dbSelect(out DataTable vatDT);
            if (result != TzCommandError.NO_ERROR) return result;

            manager.Table = TzTable.Account;
            manager.SelFlt = manager.SelFlt.Empty | TzAccountFilter.ID | TzAccountFilter.AccountNr | TzAccountFilter.Name | TzAccountFilter.CostCenterFID;
            manager.FrnFlt = manager.FrnFlt.Empty | TzAccountFrnFilter.CurrencyFID | TzAccountFrnFilter.ForCostCenter | TzAccountFrnFilter.ForCostUnit;
            manager.Criteria.Add(TzAccountFrnFilter.ClientFID, TzSQLOperator.EQUAL, TZ_CI.ClientID);
            // All accounts of the client are loaded once, so FillAccount and the cost-center
            // lookup work from memory.
            result = manager.dbSelect(out TzDataTable accountDT);
            if (result != TzCommandError.NO_ERROR) return result;

            // Only a non-empty code triggers a lookup. An unknown code leaves ccId at -1, which
            // lets an account's cost center be used instead.
            if (!string.IsNullOrEmpty(costCenterCode))
            {
                manager.Table = TzTable.CostCenter;
                manager.SelFlt = manager.SelFlt.Empty | TzCostCenterFilter.ID;
                manager.Criteria.Add(TzCostCenterFilter.Code, TzSQLOperator.EQUAL, costCenterCode);
                manager.Criteria.Add(TzCostCenterFilter.ClientFID, TzSQLOperator.EQUAL, TZ_CI.ClientID);
                result = manager.dbSelect(out TzDataTable ccDT);
                if (result != TzCommandError.NO_ERROR) return result;
                if (ccDT.Rows.Count > 0)
                    ccId = ccDT.Rows[0].ID;
            }

            // Shared with CreateCCPosting and pre-incremented for each row, so indices run 1, 2,
            // 3… in the order rows are built. The main posting always gets 1.
            int postingIndex = 0;

            // Copies amounts, rate, side, text and both address references from the given posting,
            // then adds the shared cost center and the next index. It is called right after its
            // source row is added, so the cost-center row directly follows that row.
            TzPostingDataRow CreateCCPosting(TzPostingDataRow line)
            {
                var result = new TzPostingDataRow();
                result[TzPostingFilter.QuantityNeg].Value = line[TzPostingFilter.QuantityNeg].Value;
                result[TzPostingFilter.QuantityPos].Value = line[TzPostingFilter.QuantityPos].Value;
                result[TzPostingFilter.ExchangeRate].Value = line[TzPostingFilter.ExchangeRate].Value;
                result[TzPostingFilter.IsDebit].Value = line[TzPostingFilter.IsDebit].Value;
                result[TzPostingFilter.Text].Value = line[TzPostingFilter.Text].Value;
                result[TzPostingFilter.CreditAdressFID].Value = line[TzPostingFilter.CreditAdressFID].Value;
                result[TzPostingFilter.DebitAdressFID].Value = line[TzPostingFilter.DebitAdressFID].Value;
                result[TzPostingFilter.CostCenterFID].Value = ccId;
                result[TzPostingFilter.Index].Value = ++postingIndex;
                result[TzPostingFilter.ApplicationFID].Value = (int)ApplicationMode.Transactions;
                result[TzPostingFrnFilter.CCCode].Value = costCenterCode;
                return result;
            }

            // The main posting carries the full invoice total in both amount fields on accountID.
            var drMainPosting = new TzPostingDataRow();
            drMainPosting[TzPostingFilter.QuantityNeg].Value = dtInvoice.Rows[0]["totalAmount"];
            drMainPosting[TzPostingFilter.QuantityPos].Value = dtInvoice.Rows[0]["totalAmountFC"];
            drMainPosting[TzPostingFilter.ExchangeRate].Value = dtInvoice.Rows[0]["exchangeRate"];
            drMainPosting[TzPostingFilter.Index].Value = ++postingIndex;
            FillAccount(drMainPosting, accountDT, accountID);

            // The currency read back from the main posting after FillAccount is the reference
            // against which each rate posting's account currency is compared.
            var currencyFID = drMainPosting[TzPostingFrnFilter.CurrencyFID].IntValue;
            drMainPosting[TzPostingFilter.Text].Value = TzJokerManager.GetString(defaultTexts.@base, typeof(TzInvoiceJokers), dtInvoice.Rows[0]);
            drMainPosting[TzPostingFrnFilter.QtyNegCalculated].Value = true;
            drMainPosting[TzPostingFilter.IsDebit].Value = (personRole == TzPersonRole.Debitor);
            Postings.Rows.Add(drMainPosting);

            var totalAmount = (decimal)dtInvoice.Rows[0]["totalAmount"];
            var totalAmountSC = (decimal)dtInvoice.Rows[0]["totalAmountFC"];
            var exchangeRate = (decimal)dtInvoice.Rows[0]["exchangeRate"];
            // Only the comparison of this rate with 1 is used below, to decide whether per-rate
            // amounts need converting.
            var localCurrencyRate = TzFormat.CalcRealRate(exchangeRate, totalAmount, totalAmountSC, decimal.One);
            var localCurrencyAmount = totalAmount;
            var localCurrencyAmountSC = totalAmountSC;

            // When neither rates nor createContraPosting are given, only the main posting is
            // produced.
            if (rates.Length > 0)
            {
                foreach (var data in rates)
                    {
                        var rate = data.vatRate;
                        var drPosting = new TzPostingDataRow();
                        // These start as the full totals and are overwritten by the computed net
                        // amounts before the row is added.
                        drPosting[TzPostingFilter.QuantityNeg].Value = totalAmount;
                        drPosting[TzPostingFilter.QuantityPos].Value = totalAmountSC;
                        drPosting[TzPostingFilter.ExchangeRate].Value = exchangeRate;
                        drPosting[TzPostingFilter.Index].Value = ++postingIndex;
                        drPosting[TzPostingFilter.Text].Value = TzJokerManager.GetString(defaultTexts.vat, typeof(TzInvoiceJokers), dtInvoice.Rows[0]);
                        drPosting[TzPostingFrnFilter.QtyNegCalculated].Value = true;

                        var createCostCenter = false;

                        // When FillAccount returns true and no cost center is known yet, the cost
                        // center of the account referenced by DebitAdressFID is used. A cost
                        // center of 0 or less yields no cost-center posting.
                        if (FillAccount(drPosting, accountDT, contraAccountID, clientVatConfiguration))
                        {
                            if (ccId == -1)
                            {
                                // get costCenter from selected account                                    
                                var accDR = accountDT.Rows.Single(x => x.ID == drPosting[TzPostingFilter.DebitAdressFID].IntValue);
                                ccId = accDR[TzAccountFilter.CostCenterFID].IntValue;
                                createCostCenter = ccId > 0;
                            }
                            else
                            {
                                createCostCenter = true;
                            }
                        }

                        var accountCurrencyFID = drPosting[TzPostingFrnFilter.CurrencyFID].IntValue;
                        var vatID = drPosting[TzPostingFilter.VATFID].IntValue;
                        var isVATInclusive = false;
                        var vatAccountFID = -1;
                        var vatAcquisitionAccountFID = -1;
                        var amtRate = rate;
                        var quote = (decimal)100;
                        var amount = totalAmount;
                        var amountSC = totalAmountSC;
                        var amountExchangeRate = exchangeRate;

                        // A non-null, non-zero per-rate amount replaces the invoice total. It is
                        // taken as the SC amount and, when the local rate is not 1, is converted
                        // into the local amount. Null or 0 keeps the invoice totals.
                        if (data.totalAmount != null && data.totalAmount != 0)
                        {
                            amount = data.totalAmount.Value;
                            amountSC = amount;

                            if (localCurrencyRate != 1)
                                amount = TzFormat.CalcAmount(amount, localCurrencyRate, 1, TZ_CI.isVATSwissRounded);
                        }

                        // When the contra account is in another currency than the main posting,
                        // the SC side mirrors the local amount at rate 1.
                        if (accountCurrencyFID != currencyFID)
                        {
                            amountSC = amount;
                            amountExchangeRate = 1;
                        }

                        DataRow? drVAT = null;

                        // With VAT categories, a debitor and a known VAT on the account, the rule
                        // is matched by id alone, and the rate is not checked. Otherwise,
                        // candidates are narrowed by rate first.
                        if (useVatCategories && personRole == TzPersonRole.Debitor && vatID > 0)
                        {
                            var dr = vatDT.Select($"vatID={vatID}").FirstOrDefault();
                            if (dr != null)
                            {
                                drVAT = dr;
                            }
                        }
                        else
                        {
                            var availableVATRules = vatDT.AsEnumerable().Where(dr => (decimal)dr["rate"] == rate).ToArray();

                            // Narrowing by the account's VAT id is applied only when it leaves
                            // exactly one rule.
                            if (vatID > 0)
                            {
                                var vatRules = availableVATRules.Where(dr => (int)dr["vatID"] == vatID).ToArray();
                                if (vatRules.Length == 1)
                                {
                                    availableVATRules = vatRules;
                                }
                            }

                            // Example: rate 7.7 matches rules with ids 3 and 5, and the account's
                            // VAT id is 0. No candidate matches the id, so the most recent
                            // non-debit invoice posting of this party at 7.7 is fetched. If its
                            // VATFID is 5, rule 5 is chosen.
                            if (availableVATRules.Length == 1)
                            {
                                drVAT = availableVATRules[0];
                            }
                            else
                            {
                                drVAT = availableVATRules.Where(v => (int)v["vatID"] == vatID).FirstOrDefault();
                                if (drVAT == null)
                                {
                                    // get vatID
                                    manager.Table = TzTable.Posting;
                                    manager.SelFlt = manager.SelFlt.Empty | TzPostingFilter.VATFID;
                                    manager.Criteria.Add(TzPostingFrnFilter.ClientFID, TzSQLOperator.EQUAL, TZ_CI.ClientID);
                                    manager.Criteria.Add(TzPostingFrnFilter.ApplicationFID, TzSQLOperator.EQUAL, (int)ApplicationMode.Invoice);
                                    manager.Criteria.Add(TzPostingFrnFilter.AdressFID, TzSQLOperator.EQUAL, partyFID);
                                    manager.Criteria.Add(TzPostingFilter.AmtRate, TzSQLOperator.EQUAL, amtRate);
                                    manager.Criteria.Add(TzPostingFrnFilter.IsDebit, TzSQLOperator.EQUAL, false);
                                    manager.Order.Add(TzPostingFrnFilter.ModDatetime, SortOrder.Descending);
                                    // Descending ModDatetime with TopValue 1 returns only the
                                    // latest matching posting.
                                    manager.TopValue = 1;
                                    result = manager.dbSelect(out TzDataTable result1);

                                    if (result != TzCommandError.NO_ERROR) return result;

                                    // If no earlier posting exists, or its VAT id is not among the
                                    // candidates, drVAT stays null and the fallback below applies.
                                    if (result1.Rows.Count > 0)
                                    {
                                        vatID = result1.Rows[0][TzPostingFilter.VATFID].IntValue;
                                        drVAT = availableVATRules.Where(v => (int)v["vatID"] == vatID).FirstOrDefault();
                                    }
                                }
                            }
                        }

                        var vatCode = String.Empty;
                        var vatAmount = (decimal)0;
                        var vatAmountSC = (decimal)0;

                        // A found rule supplies the VAT id, inclusivity, VAT accounts, rate, quote
                        // and code for the posting.
                        if (drVAT != null)
                        {
                            vatID = (int)drVAT["vatID"];
                            isVATInclusive = (bool)drVAT["isInclusive"];
                            vatAccountFID = (int)drVAT["accountFID"];
                            vatAcquisitionAccountFID = (int)drVAT["acquisitionAccountFID"];
                            amtRate = (decimal)drVAT["rate"];
                            quote = (decimal)drVAT["quote"];
                            vatCode = (string)drVAT["code"];
                        }
                        else
                        {
                            // Without a rule, the posting is treated as VAT-inclusive, at full
                            // quote and with no VAT id. The code is built from the rate, e.g. 8.1
                            // gives "<8.1%>".
                            vatID = -1;
                            isVATInclusive = true;
                            vatCode = $"<{amtRate}%>";
                            amtRate = rate;
                            quote = 100;
                        }

                        // The local and SC amounts are split separately into net and VAT amounts,
                        // using the passed rate and the quote. The flag is true only when the rate
                        // entry carried no own amount.
                        TzFormat.CalcVATAmount(amount, rate, quote, data.totalAmount == null, TZ_CI.isVATSwissRounded, out amount, out vatAmount);
                        TzFormat.CalcVATAmount(amountSC, rate, quote, data.totalAmount == null, TZ_CI.isVATSwissRounded, out amountSC, out vatAmountSC);

                        // VAT is added back into the amount only when the amount is non-zero, so a
                        // zero amount keeps its VAT value as computed.
                        if (clientVatConfiguration == false || useVatCategories)
                        {
                            if (amount != 0)
                            {
                                amount += vatAmount;
                                vatAmount = 0;
                            }

                            if (amountSC != 0)
                            {
                                amountSC += vatAmountSC;
                                vatAmountSC = 0;
                            }

                            if (clientVatConfiguration == false)
                            {
                                // no line with specific vat has been created => omit it
                                vatID = -1;
                                vatCode = String.Empty;
                                amtRate = 0;
                                vatAccountFID = -1;
                            }
                        }

                        // The side is set here because each rate posting is booked opposite to the
                        // main posting.
                        drPosting[TzPostingFilter.IsDebit].Value = (personRole == TzPersonRole.Creditor);
                        drPosting[TzPostingFilter.ExchangeRate].Value = amountExchangeRate;
                        drPosting[TzPostingFilter.QuantityNeg].Value = amount;
                        drPosting[TzPostingFilter.QuantityPos].Value = amountSC;
                        drPosting[TzPostingFilter.VATAmount].Value = vatAmount;
                        drPosting[TzPostingFilter.VATAmountSC].Value = vatAmountSC;
                        drPosting[TzPostingFilter.IsInclusive].Value = isVATInclusive;
                        drPosting[TzPostingFilter.AmtRate].Value = amtRate;
                        drPosting[TzPostingFilter.Multiplicator].Value = quote;
                        // AccountFID receives the VAT rule's account, or -1 when no rule was found
                        // or VAT is not individual.
                        drPosting[TzPostingFilter.AccountFID].Value = vatAccountFID;
                        drPosting[TzPostingFilter.AcquisitionAccountFID].Value = vatAcquisitionAccountFID;
                        drPosting[TzPostingFilter.VATFID].Value = vatID;
                        drPosting[TzPostingFrnFilter.VATCode].Value = vatCode;

                        Postings.Rows.Add(drPosting);

                        // Each rate posting can get its own cost-center row, placed right after
                        // it.
                        if (createCostCenter)
                        {
                            Postings.Rows.Add(CreateCCPosting(drPosting));
                        }
                    }
                }
            else if (createContraPosting)
            {
                // The contra posting starts from the full invoice totals on contraAccountID.
                var drPosting = new TzPostingDataRow();
                drPosting[TzPostingFilter.QuantityNeg].Value = localCurrencyAmount;
                drPosting[TzPostingFilter.QuantityPos].Value = localCurrencyAmountSC;
                drPosting[TzPostingFilter.ExchangeRate].Value = exchangeRate;
                drPosting[TzPostingFilter.Index].Value = ++postingIndex;
                drPosting[TzPostingFilter.Text].Value = TzJokerManager.GetString(defaultTexts.vat, typeof(TzInvoiceJokers), dtInvoice.Rows[0]);
                drPosting[TzPostingFrnFilter.QtyNegCalculated].Value = true;

                var createCostCenter = false;

                // The same cost-center rule as for rate postings applies, and it uses the same
                // shared ccId.
                if (FillAccount(drPosting, accountDT, contraAccountID, clientVatConfiguration))
                {
                    if (ccId == -1)
                    {
                        // get costCenter from selected account                                    
                        var accDR = accountDT.Rows.Single(x => x.ID == drPosting[TzPostingFilter.DebitAdressFID].IntValue);
                        ccId = accDR[TzAccountFilter.CostCenterFID].IntValue;
                        createCostCenter = ccId > 0;
                    }
                    else
                    {
                        createCostCenter = true;
                    }
                }

                // The contra posting only gets VAT data when its account carries a VAT that
                // exists in the period's rules. Its amounts are always split as VAT-inclusive.
                if (drPosting[TzPostingFilter.VATFID].IntValue != -1 && vatDT.AsEnumerable().Any(dr => (int)dr["vatID"] == drPosting[TzPostingFilter.VATFID].IntValue))
                {
                    var vatID = drPosting[TzPostingFilter.VATFID].IntValue;

                    var drVAT = vatDT.AsEnumerable().SingleOrDefault(dr => (int)dr["vatID"] == vatID);
                    var isVATInclusive = (bool)drVAT["isInclusive"];
                    var vatAccountFID = (int)drVAT["accountFID"];
                    var vatAcquisitionAccountFID = (int)drVAT["acquisitionAccountFID"];
                    var amtRate = (decimal)drVAT["rate"];
                    var quote = (decimal)drVAT["quote"];
                    var vatCode = (string)drVAT["code"];
                    var vatAmount = (decimal)0;
                    var vatAmountSC = (decimal)0;
                    // Amounts are re-read from the invoice and split with the rule's own rate and
                    // quote. Unlike the rate postings, no currency adjustment is made.
                    var amount = (decimal)dtInvoice.Rows[0]["totalAmount"];
                    var amountSC = (decimal)dtInvoice.Rows[0]["totalAmountFC"];

                    TzFormat.CalcVATAmount(amount, amtRate, quote, true, TZ_CI.isVATSwissRounded, out amount, out vatAmount);
                    TzFormat.CalcVATAmount(amountSC, amtRate, quote, true, TZ_CI.isVATSwissRounded, out amountSC, out vatAmountSC);

                    // Here VAT is folded in without checking for zero, since adding a zero VAT
                    // amount leaves the amount unchanged.
                    if (clientVatConfiguration == false || useVatCategories)
                    {
                        amount += vatAmount;
                        vatAmount = 0;
                        amountSC += vatAmountSC;
                        vatAmountSC = 0;

                        if (clientVatConfiguration == false)
                        {
                            // no line with specific vat has been created => omit it
                            vatID = -1;
                            vatCode = String.Empty;
                            amtRate = 0;
                            vatAccountFID = -1;
                        }
                    }

                    drPosting[TzPostingFilter.QuantityNeg].Value = amount;
                    drPosting[TzPostingFilter.QuantityPos].Value = amountSC;
                    drPosting[TzPostingFilter.VATAmount].Value = vatAmount;
                    drPosting[TzPostingFilter.VATAmountSC].Value = vatAmountSC;
                    drPosting[TzPostingFilter.IsInclusive].Value = isVATInclusive;
                    drPosting[TzPostingFilter.AmtRate].Value = amtRate;
                    drPosting[TzPostingFilter.Multiplicator].Value = quote;
                    drPosting[TzPostingFilter.AccountFID].Value = vatAccountFID;
                    drPosting[TzPostingFilter.AcquisitionAccountFID].Value = vatAcquisitionAccountFID;
                    drPosting[TzPostingFilter.VATFID].Value = vatID;
                    drPosting[TzPostingFrnFilter.VATCode].Value = vatCode;
                }

                // The side is set outside the VAT branch, so a contra posting without matching VAT
                // still gets it.
                drPosting[TzPostingFilter.IsDebit].Value = (personRole == TzPersonRole.Creditor);
                Postings.Rows.Add(drPosting);

                if (createCostCenter)
                {
                    Postings.Rows.Add(CreateCCPosting(drPosting));
                }
            }

            return TzCommandError.NO_ERROR;
        }

        /// <summary>
        /// Returns the id of a client payment term whose details match the conditions, creating one
        /// when none matches. isCreatedNew tells which case happened. Example: (10,2),(30,0),(10,2)
        /// becomes two distinct conditions, and candidates are limited to terms with MaxTime 30.
        /// </summary>
        private static TzCommandError GetPayterm(TzNetClient TZ_CI, (int days, decimal percent)[] conditions, out int paytermID, out bool isCreatedNew)
        {
            // Duplicate (days, percent) pairs are dropped before both the comparison and the
            // creation.
            conditions = conditions.Distinct().ToArray();

            paytermID = -1;
            isCreatedNew = false;

            TzDBManager manager = new TzDBManager(TZ_CI, false);

            manager.Table = TzTable.Payterm;
            manager.SelFlt = manager.SelFlt.Empty | TzPayTermFilter.ID | TzPayTermFilter.MaxTime;
            manager.AddCriteria(TzPayTermFilter.ClientFID, TzSQLOperator.EQUAL, TZ_CI.ClientID);
            // With no conditions, no MaxTime filter is added, and every term of the client is
            // compared.
            if (conditions.Any())
                manager.AddCriteria(TzPayTermFilter.MaxTime, TzSQLOperator.EQUAL, conditions.Max(c => c.days));

            var result = manager.dbSelect(out TzDataTable paytermDT);
            if (result != TzCommandError.NO_ERROR) return result;

            if (paytermDT.Rows.Count > 0)
            {
                // The candidate ids are collected so all their details come back in one IN query,
                // which is then grouped per term in memory.
                var paytermIDs = paytermDT.Rows.Select(dr => dr.ID).ToArray();

                manager.Table = TzTable.PayTermDetail;
                manager.SelFlt = manager.SelFlt.Empty | TzPayTermDetailFilter.DueOnTime | TzPayTermDetailFilter.DueRate | TzPayTermDetailFilter.PaytermFID;
                manager.AddCriteria(TzPayTermDetailFilter.PaytermFID, TzSQLOperator.IN, paytermIDs);

                result = manager.dbSelect(out TzDataTable paytermDetailDT);
                if (result != TzCommandError.NO_ERROR) return result;

                foreach (TzDataRow drPayterm in paytermDT.Rows)
                {
                    var detailsOfPayterm = paytermDetailDT.Rows.Where(dr => dr[TzPayTermDetailFilter.PaytermFID].IntValue == drPayterm.ID).ToArray();

                    // The first candidate whose details match wins, and isCreatedNew stays false.
                    if (AreSamePaytermDetails(conditions, detailsOfPayterm, drPayterm))
                    {
                        paytermID = drPayterm.ID;
                        return TzCommandError.NO_ERROR;
                    }
                }
            }

            // Reached when no candidate exists or none of them matches.
            result = CreatePayterm(TZ_CI, conditions, out paytermID);
            if (result != TzCommandError.NO_ERROR) return result;
            isCreatedNew = true;

            return TzCommandError.NO_ERROR;
        }

        /// <summary>
        /// GeneratePayterm builds the header row and detail table in memory. CheckPaytermCode must
        /// succeed before anything is imported.
        /// </summary>
        private static TzCommandError CreatePayterm(TzNetClient TZ_CI, IEnumerable<(int days, decimal percent)> conditions, out int payTermID)
        {
            payTermID = -1;

            GeneratePayterm(conditions, out var drPayterm, out var dtPaytermDetail);
            var result = CheckPaytermCode(TZ_CI, drPayterm);
            if (result != TzCommandError.NO_ERROR) return result;

            var dman = new TzDataManager(TZ_CI, true);
            // The header is imported first so its ID exists for the details' PaytermFID.
            result = dman.ImportLocalRow(drPayterm);
            if (result != TzCommandError.NO_ERROR) return result;
            // The id is set before the details are imported, so a failing detail import returns an
            // error with payTermID already set and the header already imported.
            payTermID = drPayterm.ID;

            foreach (TzDataRow dr in dtPaytermDetail.Rows)
            {
                // Every detail row is linked to the new header just before its own import.
                dr[TzPayTermDetailFilter.PaytermFID].Value = drPayterm.ID;
                result = dman.ImportLocalRow(dr);
                if (result != TzCommandError.NO_ERROR) return result;
            }

            return TzCommandError.NO_ERROR;
        }
    }
}
