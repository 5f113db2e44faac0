/*
 * Keeps each client's ESR reference-number layout settings and prepares payment postings from open
 * items. SaveESRDetail validates one input row, shifts its index fields by
 * ESRRecord.NumberIndexShift and upserts it per client. GetESRDetail reverses that shift, or
 * returns ESRRecord defaults when the client has no row. PreparePostings nets VAT postings, splits
 * rows per party with DividePerParty, offsets credit notes with ApplyCreditNotes and, for
 * customers, merges payments with CombinePayments. Those steps share an invoice-to-group
 * dictionary that ChangeGroupID rewrites, so invoices settled together end up with one group ID.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using IxtaVik;

namespace JalraRex;

internal partial class OnPayment : SQLTransaction {
    /// <summary>
    /// Returns the first failing check's error code, so input that breaks several rules reports
    /// only the earliest one.
    /// </summary>
    internal static TzCommandError SaveESRDetail(TzNetClient TZ_CI) {
        // A non-zero result means the ESRDetail input table or one of its typed columns failed
        // validation, and that code is returned as is.
        var tzReturn =
            CheckOnInputValues(
                TZ_CI.ds_in,
                "ESRDetail",
                1,
                "partyNumIndex", "System.Int32",
                "partyNumLength", "System.Int32",
                "invoiceNumIndex", "System.Int32",
                "invoiceNumLength", "System.Int32",
                "useReferenceNumber", "System.Boolean",
                "useInvoiceFreeNumber", "System.Boolean",
                "usePartyFreeNumber", "System.Boolean",
                "discountToleranceAmount", "System.Decimal",
                "writeOffToleranceAmount", "System.Decimal",
                "trimPartyFreeNumber", "System.Boolean",
                "trimInvoiceFreeNumber", "System.Boolean");
        if (tzReturn != 0) {
            return tzReturn;
        }
        var dt = TZ_CI.ds_in.Tables["ESRDetail"];
        var dr = new TzDataRow(TzTable.ESRDetail);
        dr.Import(dt.Rows[0]);
        dr[TzESRDetailFilter.ClientFID].Value = TZ_CI.ClientID;
        // Indices are stored shifted by NumberIndexShift, and GetESRDetail subtracts it again;
        // every range check below works on the shifted values.
        dr[TzESRDetailFilter.PartyNumIndex].Value = dr[TzESRDetailFilter.PartyNumIndex].IntValue +
                                                    Obbenix.Fa.Legacy.Types.Shared.PaymentOrders.ESR.ESRRecord.NumberIndexShift;
        dr[TzESRDetailFilter.InvoiceNumIndex].Value = dr[TzESRDetailFilter.InvoiceNumIndex].IntValue +
                                                      Obbenix.Fa.Legacy.Types.Shared.PaymentOrders.ESR.ESRRecord.NumberIndexShift;
        var db = new TzDBManager(TZ_CI);
        // Both start positions must reach MinReferenceNumIndex, even when one of the numbers has
        // length zero.
        if (dr[TzESRDetailFilter.InvoiceNumIndex].IntValue <
            Obbenix.Fa.Legacy.Types.Shared.PaymentOrders.ESR.ESRRecord.MinReferenceNumIndex ||
            dr[TzESRDetailFilter.PartyNumIndex].IntValue <
            Obbenix.Fa.Legacy.Types.Shared.PaymentOrders.ESR.ESRRecord.MinReferenceNumIndex) {
            return TzCommandError.ESRReferenceNumIndexBadOrganisation;
        }
        // Start plus length is the first position after the field, so a field may end exactly at
        // MaxReferenceNumIndex but not go past it.
        if (dr[TzESRDetailFilter.InvoiceNumIndex].IntValue +
            dr[TzESRDetailFilter.InvoiceNumLength].IntValue >
            Obbenix.Fa.Legacy.Types.Shared.PaymentOrders.ESR.ESRRecord.MaxReferenceNumIndex || dr[TzESRDetailFilter.PartyNumIndex].IntValue +
            dr[TzESRDetailFilter.PartyNumLength].IntValue >
            Obbenix.Fa.Legacy.Types.Shared.PaymentOrders.ESR.ESRRecord.MaxReferenceNumIndex) {
            return TzCommandError.ESRReferenceNumTooLong;
        }
        // One field may have length zero, but not both.
        if (dr[TzESRDetailFilter.InvoiceNumLength].IntValue < 1 &&
            dr[TzESRDetailFilter.PartyNumLength].IntValue < 1) {
            return TzCommandError.ESRNoCustomerOrInvoiceNumGiven;
        }
        // The fields must not overlap. Example: invoice at 5 with length 3 and party at 8 pass,
        // since 5 + 3 = 8 is not greater than 8. With equal start indices the else branch runs and
        // fails whenever the party length is above zero.
        if (dr[TzESRDetailFilter.InvoiceNumIndex].IntValue < dr[TzESRDetailFilter.PartyNumIndex].IntValue) {
            if (dr[TzESRDetailFilter.InvoiceNumIndex].IntValue + dr[TzESRDetailFilter.InvoiceNumLength].IntValue >
                dr[TzESRDetailFilter.PartyNumIndex].IntValue) {
                return TzCommandError.ESRInvoiceAndPartyNumsOverlap;
            }
        } else if (dr[TzESRDetailFilter.PartyNumIndex].IntValue + dr[TzESRDetailFilter.PartyNumLength].IntValue >
                   dr[TzESRDetailFilter.InvoiceNumIndex].IntValue) {
            return TzCommandError.ESRInvoiceAndPartyNumsOverlap;
        }
        // Fetches only the ID of the client's existing row, to decide between insert and update.
        db.Table = TzTable.ESRDetail;
        db.SelFlt = db.SelFlt.Empty | TzESRDetailFilter.ID;
        db.Criteria.Add(TzESRDetailFilter.ClientFID, TzSQLOperator.Equal, TZ_CI.ClientID, true);
        tzReturn = db.dbSelect(out TzDataTable tmpDT);
        if (tzReturn != 0) {
            return tzReturn;
        }
        db.Table = TzTable.ESRDetail;
        db.DataRow = dr;
        // Each client has at most one row, so an empty result means this is the first save.
        if (tmpDT.Rows.Count == 0) {
            tzReturn = db.dbInsert(out DataTable _);
        }
        else {
            // Writes every column except ID, with ClientFID included, and matches the row by
            // client ID.
            db.UpdFlt = db.UpdFlt.All ^ TzESRDetailFilter.ID | TzESRDetailFilter.ClientFID;
            db.Criteria.Add(TzESRDetailFilter.ClientFID, TzSQLOperator.Equal, TZ_CI.ClientID, true);
            tzReturn = db.dbUpdate(out DataTable _);
        }

        if (tzReturn != 0) {
            return tzReturn;
        }

        return TzCommandError.NoError;
    }

    /// <summary>
    /// Returns the client's settings as a single row in ds_out, with indices in the same unshifted
    /// form that SaveESRDetail accepts.
    /// </summary>
    internal static TzCommandError GetESRDetail(TzNetClient TZ_CI) {
        var db = new TzDBManager(TZ_CI) {
            Table = TzTable.ESRDetail
        };
        db.SelFlt = db.SelFlt.All;
        db.Criteria.Add(TzESRDetailFilter.ClientFID, TzSQLOperator.Equal, TZ_CI.ClientID, true);
        var tzReturn = db.dbSelect(out DataTable dt);
        if (tzReturn != 0) {
            return tzReturn;
        }
        // With no stored row, the defaults are written straight into the stored, shifted form, so
        // the shift below applies to them as well.
        if (dt == null || dt.Rows.Count == 0) {
            dt = new TzDataTable(TzTable.ESRDetail).Export();
            dt.Rows.Add(dt.NewRow());
            dt.Rows[0]["partyNumIndex"] = Obbenix.Fa.Legacy.Types.Shared.PaymentOrders.ESR.ESRRecord.DefPartyNumIndex;
            dt.Rows[0]["partyNumLength"] =
                Obbenix.Fa.Legacy.Types.Shared.PaymentOrders.ESR.ESRRecord.DefPartyNumLength;
            dt.Rows[0]["invoiceNumIndex"] =
                Obbenix.Fa.Legacy.Types.Shared.PaymentOrders.ESR.ESRRecord.DefInvoiceNumIndex;
            dt.Rows[0]["invoiceNumLength"] =
                Obbenix.Fa.Legacy.Types.Shared.PaymentOrders.ESR.ESRRecord.DefInvoiceNumLength;
            dt.Rows[0]["useReferenceNumber"] =
                Obbenix.Fa.Legacy.Types.Shared.PaymentOrders.ESR.ESRRecord.DefUseReferenceNum;
            dt.Rows[0]["useInvoiceFreeNumber"] =
                Obbenix.Fa.Legacy.Types.Shared.PaymentOrders.ESR.ESRRecord.DefUseInvoiceFreeNum;
            dt.Rows[0]["usePartyFreeNumber"] =
                Obbenix.Fa.Legacy.Types.Shared.PaymentOrders.ESR.ESRRecord.DefUsePartyFreeNum;
            dt.Rows[0]["trimPartyFreeNumber"] =
                Obbenix.Fa.Legacy.Types.Shared.PaymentOrders.ESR.ESRRecord.DefTrimPartyFreeNum;
            dt.Rows[0]["trimInvoiceFreeNumber"] =
                Obbenix.Fa.Legacy.Types.Shared.PaymentOrders.ESR.ESRRecord.DefTrimInvoiceFreeNum;
            dt.Rows[0]["discountToleranceAmount"] = 0;
            dt.Rows[0]["writeOffToleranceAmount"] = 0;
        }
        // Undoes the shift that SaveESRDetail adds. The cast requires the column to hold an int.
        dt.Rows[0]["invoiceNumIndex"] =
            (int) dt.Rows[0]["invoiceNumIndex"] - Obbenix.Fa.Legacy.Types.Shared.PaymentOrders.ESR.ESRRecord.NumberIndexShift;
        dt.Rows[0]["partyNumIndex"] =
            (int) dt.Rows[0]["partyNumIndex"] - Obbenix.Fa.Legacy.Types.Shared.PaymentOrders.ESR.ESRRecord.NumberIndexShift;
        TZ_CI.ds_out.Tables.Add(dt);
        return TzCommandError.NoError;
    }
    
    /// <summary>
    /// Pads inputNum to the given length with symbol. Without a hyphen it pads at the front. With
    /// one, it removes all hyphens and pads at the first hyphen's position: "01-123" with length 9
    /// and "0" gives "010000123". Input already at or over the length is returned with only the
    /// hyphens removed.
    /// </summary>
    private static string PrepareAccountNum(string inputNum, int lenght, string symbol) {
        var index = inputNum.IndexOf("-");
        if (index == -1) {
            while (inputNum.Length < lenght) {
                inputNum = inputNum.Insert(0, symbol);
            }
        } else {
            // The insert position was taken before trimming and hyphen removal, so it counts
            // characters of the untrimmed input.
            inputNum = inputNum.Trim().Replace("-", string.Empty);
            while (inputNum.Length < lenght) {
                inputNum = inputNum.Insert(index, symbol);
            }
        }
        return inputNum;
    }
    
    /// <summary>
    /// Read-only holder for four text lines set once in the constructor.
    /// </summary>
    class MessageLine {
        public MessageLine(string line1, string line2, string line3, string line4) {
            Line1 = line1;
            Line2 = line2;
            Line3 = line3;
            Line4 = line4;
        }

        public string Line1 { get; }
        public string Line2 { get; }
        public string Line3 { get; }
        public string Line4 { get; }
    }
    
    /// <summary>
    /// Make credit. Put/spend
    /// </summary>
    internal static TzCommandError PreparePostings(TzNetClient TZ_CI, DataTable dtPosting, TzPersonRole personRole, bool boolCombineFremwhrung, bool boolCombineIBAN, ref Dictionary<Guid, Guid> htInvoiceGroup) {
        // Rebuilds dtPosting in place and replaces htInvoiceGroup with a fresh map from invoice ID
        // to group ID. On a credit-note error it returns early, leaving dtPosting holding only the
        // parties processed so far.
        var tzReturn = TzCommandError.NoError;
        var separatedTables = new ArrayList();

        var newPosting = dtPosting.Clone();
        var invoiceID = Guid.Empty;
        // remove the duplicat vatpostings
        foreach (DataRow drPos in dtPosting.Rows) {
            if (invoiceID == Guid.Empty) {
                invoiceID = (Guid) drPos["transactionFID"];
            }
            // Rows without an invoice and rows that are not VATor postings are skipped entirely
            // and are not copied to newPosting, so only invoiced VATor rows go on.
            Guid postingInvoiceID = (Guid) drPos["invoiceFID"];
            if (postingInvoiceID == Guid.Empty) {
                continue;
            }
            if ((int) drPos["postingTypeFID"] != (int) TzPostingType.VATor) {
                continue;
            }
            foreach (DataRow dr in dtPosting.Rows) {
                if ((Guid) dr["invoiceFID"] != postingInvoiceID) {
                    continue;
                }
                if ((int) dr["postingTypeFID"] != (int) TzPostingType.Debit && (int) dr["postingTypeFID"] != (int) TzPostingType.Credit) {
                    continue;
                }
                // The VATor amount is reduced by amount plus VAT of every Debit or Credit row on
                // the same invoice. The foreign-currency part converts that total with the VATor
                // row's own exchange rate and currency unit.
                drPos["amount"] =
                    (decimal) drPos["amount"] -
                    ((decimal) dr["amount"] + (decimal) dr["vatAmount"]);
                drPos["fcAmount"] =
                    (decimal) drPos["fcAmount"] -
                    TzFormat.CalcFCAmount((decimal) dr["amount"] +
                                          (decimal) dr["vatAmount"],
                        (decimal) drPos["exchangeRate"],
                        (decimal) drPos["currencyUnit"]);
            }
            newPosting.ImportRow(drPos);
        }
        // DividePerParty empties newPosting and leaves one table per party in separatedTables.
        DividePerParty(newPosting, ref separatedTables);
        // The input table is cleared here and filled again below with the processed rows of each
        // party.
        dtPosting.Rows.Clear();
        var db = new TzDBManager(TZ_CI);
        // Group IDs come from the first ApplyCreditNotes call. An invoice ID that appears twice,
        // even across parties, makes Dictionary.Add throw.
        htInvoiceGroup = new Dictionary<Guid, Guid>();

        foreach (DataTable postingTable in separatedTables) {
            tzReturn = ApplyCreditNotes(personRole, postingTable, ref htInvoiceGroup);
            if (tzReturn != 0)
                return tzReturn;
            // Payment merging works on a copy, and the copy's rows are what end up in dtPosting.
            var copyOfPostingTable = postingTable.Copy();
            if (personRole == TzPersonRole.Customer) {
                CombinePayments(ref copyOfPostingTable, boolCombineFremwhrung, boolCombineIBAN, ref htInvoiceGroup);
            }

            foreach (DataRow postRow in copyOfPostingTable.Rows) {
                dtPosting.ImportRow(postRow);
            }
        }
        return TzCommandError.NoError;
    }
    
    /// <summary>
    /// Recursively takes the party of the first remaining row and moves all rows of that party into
    /// a new table, appended to alPostinsTables. Rows with partyFID -1 are removed but not kept.
    /// The input table is empty afterwards, and the recursion depth equals the number of distinct
    /// parties.
    /// </summary>
    internal static void DividePerParty(DataTable dtPostings, ref ArrayList alPostinsTables) {
        if (dtPostings.Rows.Count == 0) {
            return;
        }
        var partyFID = (int) dtPostings.Rows[0]["partyFID"];
        var dtTemp = dtPostings.Clone();

        for (var i = 0; i < dtPostings.Rows.Count; i++) {
            if ((int) dtPostings.Rows[i]["partyFID"] != partyFID) {
                continue;
            }
            var dr = dtPostings.Rows[i];
            if (partyFID != -1) {
                dtTemp.ImportRow(dr);
            }
            dtPostings.Rows.Remove(dr);
            // Stepping back keeps the row that moved into this position from being skipped after
            // the removal.
            i--;
        }
        //add to the list
        if (partyFID != -1) {
            alPostinsTables.Add(dtTemp);
        }

        //start with the other rows
        DividePerParty(dtPostings, ref alPostinsTables);
    }
    
    /// <summary>
    /// Moves credit rows into their own table: debit rows for a supplier and non-debit rows for a
    /// customer. Each credit, from smallest amount up, is then offset against the remaining
    /// payments with the same payTypeFID. It returns CannotApplyCreditNote when any credit stays
    /// uncovered.
    /// </summary>
    internal static TzCommandError ApplyCreditNotes(TzPersonRole personRole, DataTable dtPostingIn, ref Dictionary<Guid, Guid> htInvoiceGroup) {
        var dtCredit = dtPostingIn.Clone();
        for (var i = 0; i < dtPostingIn.Rows.Count; i++) {
            // Every invoice starts in its own new group, and the merges below join groups.
            htInvoiceGroup.Add((Guid) dtPostingIn.Rows[i]["invoiceFID"], Guid.NewGuid());
            if (((bool) dtPostingIn.Rows[i]["isDebit"] && personRole == TzPersonRole.Supplier) ||
                (!(bool) dtPostingIn.Rows[i]["isDebit"] && personRole == TzPersonRole.Customer)) {
                //Credit
                var drCredit = dtPostingIn.Rows[i];
                dtCredit.ImportRow(drCredit);
                dtPostingIn.Rows.Remove(drCredit);
                i--;
            }
        }
        // Sorting ascending means the smallest credits are matched first.
        dtCredit.DefaultView.Sort = "amount";
        dtCredit = dtCredit.DefaultView.ToTable();

        for (var c = 0; c < dtCredit.Rows.Count; c++) {
            DataRow drExactEqual = null;
            // A payment with exactly the credit's amount and pay type cancels it, and both rows
            // are dropped.
            foreach (DataRow dr in dtPostingIn.Rows) {
                if ((decimal) dr["amount"] != (decimal) dtCredit.Rows[c]["amount"] ||
                    (int) dr["payTypeFID"] != (int) dtCredit.Rows[c]["payTypeFID"]) {
                    continue;
                }
                ChangeGroupID(htInvoiceGroup, htInvoiceGroup[(Guid) dtCredit.Rows[c]["invoiceFID"]],
                    htInvoiceGroup[(Guid) dr["invoiceFID"]]);
                drExactEqual = dr;
                break;
            }
            if (drExactEqual != null) {
                dtPostingIn.Rows.Remove(drExactEqual);
                dtCredit.Rows.RemoveAt(c);
                c--;
            } else {
                // Otherwise the credit is taken from the largest matching payments in turn. Credit
                // 30 against 50 leaves that payment at 20. Credit 80 against payments 50 and 20
                // removes both with 10 still uncovered, which ends in the error.
                while (dtPostingIn.Rows.Count > 0) {
                    drExactEqual = null;
                    foreach (DataRow dr in dtPostingIn.Select("",
                                 "amount DESC")) {
                        if ((int) dr["payTypeFID"] != (int) dtCredit.Rows[c]["payTypeFID"]) {
                            continue;
                        }
                        drExactEqual = dr;
                        break;
                    }
                    if (drExactEqual == null) {
                        return TzCommandError.CannotApplyCreditNote; //Credit Note/Rechnung gutschreiben error
                    }
                    drExactEqual["amount"] = (decimal) drExactEqual["amount"] -
                                             (decimal) dtCredit.Rows[c]["amount"];
                    drExactEqual["fcAmount"] = (decimal) drExactEqual["fcAmount"] -
                                               (decimal) dtCredit.Rows[c]["fcAmount"];
                    ChangeGroupID(htInvoiceGroup, htInvoiceGroup[(Guid) dtCredit.Rows[c]["invoiceFID"]],
                        htInvoiceGroup[(Guid) drExactEqual["invoiceFID"]]);
                    // A negative result means this payment did not cover the credit. The uncovered
                    // rest is written back into the credit table as a positive amount, the used-up
                    // payment is removed, and the loop takes the next payment.
                    if ((decimal) drExactEqual["amount"] < 0) {
                        dtCredit.Rows[0]["amount"] = -(decimal) drExactEqual["amount"];
                        dtCredit.Rows[0]["fcAmount"] = -(decimal) drExactEqual["fcAmount"];
                        dtPostingIn.Rows.Remove(drExactEqual);
                    } else {
                        dtCredit.Rows.RemoveAt(c);
                        c--;
                        break;
                    }
                }
            }
        }
        // Credits left over after all payments are exhausted also fail here.
        return dtCredit.Rows.Count > 0 ? TzCommandError.CannotApplyCreditNote : TzCommandError.NoError; //Credit Note/Rechnung gutschreiben error
    }
    /// <summary>
    /// Finds the payments that have the same payType and paymethd and combines them in one payment
    /// </summary>
    internal static void CombinePayments(ref DataTable dtPostings, bool boolCombineFremwhrung, bool boolCombineIBAN, ref Dictionary<Guid, Guid> htInvoiceGroup) {
        // Only rows of pay type FW or IBAN, each with its flag set, start a merge. Each later row
        // that qualifies is added into the starting row and deleted, and its invoice group is
        // joined to the starting row's group.
        for (var i = 0; i < dtPostings.Rows.Count; i++) {
            var payType = (TzPaymentType) dtPostings.Rows[i]["payTypeFID"];
            if (!(boolCombineFremwhrung && payType == TzPaymentType.FW) &&
                !(boolCombineIBAN && payType == TzPaymentType.IBAN)) {
                continue;
            }
            for (var j = i + 1; j < dtPostings.Rows.Count; j++) {
                // For an FW row, later rows of the same pay type are merged whatever their pay
                // method. In every other case a later row is merged only when its payMethodFID
                // matches.
                if (payType != TzPaymentType.FW ||
                    (int) dtPostings.Rows[j]["payTypeFID"] != (int) dtPostings.Rows[i]["payTypeFID"]) {
                    if ((int) dtPostings.Rows[j]["payMethodFID"] != (int) dtPostings.Rows[i]["payMethodFID"]) {
                        continue;
                    }
                }
                dtPostings.Rows[i]["amount"] =
                    (decimal) dtPostings.Rows[i]["amount"] + (decimal) dtPostings.Rows[j]["amount"];
                dtPostings.Rows[i]["fcAmount"] = (decimal) dtPostings.Rows[i]["fcAmount"] +
                                                 (decimal) dtPostings.Rows[j]["fcAmount"];
                // The removed row's group is renamed to the surviving row's group, so its invoices
                // keep pointing at a payment that still exists.
                ChangeGroupID(htInvoiceGroup, htInvoiceGroup[(Guid) dtPostings.Rows[j]["invoiceFID"]],
                            htInvoiceGroup[(Guid) dtPostings.Rows[i]["invoiceFID"]]);
                dtPostings.Rows.RemoveAt(j);
                j--;
            }
        }
    }
    
    /// <summary>
    /// Renames a group by pointing every invoice mapped to oldID at newID. Keys are collected
    /// first, so the dictionary is not written while its keys are being enumerated.
    /// </summary>
    private static void ChangeGroupID(Dictionary<Guid, Guid> htInvoiceGroup, Guid oldID, Guid newID) {
        var keylist = new List<Guid>();
        //Find all entries
        foreach (var entry in htInvoiceGroup.Keys) {
            if (htInvoiceGroup[entry] == oldID) {
                keylist.Add(entry);
            }
        }
        //Replace Group IDs
        foreach (var invoiceID in keylist) {
            htInvoiceGroup[invoiceID] = newID;
        }
    }
}
