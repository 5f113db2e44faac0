/*
 * Supports importing an invoice paired with its transaction by checking invoice amounts against
 * the transaction's postings, and provides helpers that check transaction links and write
 * deleted-flagged copies of stored invoices, transactions and postings. Every database step reuses
 * the shared dbm object: Table, SelFlt and Criteria are set first, then dbSelect or dbInsertWithID
 * runs on them, so each query must be fully set up before it executes. The copy helpers share
 * cloneDeletedTransactionFID, so an invoice copy and its transaction copy get the same new ID.
 * Results are returned as TzCommandError codes, and import problems are also collected in
 * invoiceErrors.
 */
using System;
using System.Collections.Generic;
using Obbenix.Fa.Shared;
using Obbenix.Fa.Shared.Extensions;
using Obbenix.Fa.Types;
using Obbenix.Fa.Shared.Helper;
using System.Data;
using Obbenix.Fa.Manager.Shared.Helper;
using Obbenix.Fa.Manager.Transaction.Helper;
using IxtaVik;

namespace JalraRex
{
    public partial class TzTransactionManager : TzBaseManager
    {
        /// <summary>
        /// Returns OK when the transaction takes part in no link. When local, the link table is
        /// searched for rows naming the ID on either side, and the first matching row decides the
        /// code. Otherwise the in-memory ID sets are checked instead.
        /// </summary>
        private TzCommandError CheckTransactionLink(Guid transactionId)
        {
            TzCommandError result = TzCommandError.OK;
            if (this.parent.IsLocal)
            {
                this.dbm.Table = TzTable.TransactionLinkExt;
                this.dbm.SelFlt = new TzFilter(typeof(TzTransactionLinkFilter)).All;
                // The grouped Or matches rows where the ID is the linked side or the origin side.
                this.dbm.Criteria.BeginGroup();
                this.dbm.Criteria.Add((Enum)TzTransactionLinkFilter.LinkedTransactionFID, TzSQLOperator.EqualTo, transactionId, true);
                this.dbm.Criteria.GroupOperator(TzSQLGroupOperator.Or);
                this.dbm.Criteria.Add((Enum)TzTransactionLinkFilter.OriginTransactionFID, TzSQLOperator.EqualTo, transactionId, true);
                this.dbm.Criteria.EndGroup();
                TzDataTable tzDataTable;
                result = this.dbm.dbSelect(out tzDataTable);
                if (result != TzCommandError.OK)
                    return result;
                foreach (TzDataRow row in (IEnumerable<TzDataRow>)tzDataTable.Rows)
                {
                    // The linked side is checked first, so a row matching both sides yields E6062.
                    if (row[(Enum)TzTransactionLinkFilter.LinkedTransactionFID].GuidValue == transactionId)
                    {
                        result = TzCommandError.E6062;
                        return result;
                    }
                    if (row[(Enum)TzTransactionLinkFilter.OriginTransactionFID].GuidValue == transactionId)
                    {
                        result = TzCommandError.E6061;
                        return result;
                    }
                }
            }
            else
            {
                // linkedTransactionIDs is checked before originTransactionIDs, so an ID in both
                // sets yields E6061.
                if (this.linkedTransactionIDs.Contains(transactionId))
                    result = TzCommandError.E6061;
                else if (this.originTransactionIDs.Contains(transactionId))
                    result = TzCommandError.E6062;
                return result;
            }
            return result;
        }

        /// <summary>
        /// Reads the transaction and its postings, then inserts the transaction again under the
        /// clone ID marked deleted, and inserts each posting again under a fresh ID pointing at
        /// that clone.
        /// </summary>
        private TzCommandError CreateDeletedCopyTransaction(Guid transactionId, DateTime modifyDate)
        {
            this.dbm.Table = TzTable.TransactionExt;
            this.dbm.SelFlt = new TzFilter(typeof(TzTransactionFilter)).All;
            this.dbm.Criteria.Add((Enum)TzTransactionFilter.TransactionID, TzSQLOperator.EqualTo, transactionId, true);
            TzCommandError tzCommandError;
            TzDataTable dtTransaction;
            if ((tzCommandError = this.dbm.dbSelect(out dtTransaction)) != TzCommandError.OK)
                return tzCommandError;
            this.dbm.Table = TzTable.PostingFrnExt;
            this.dbm.SelFlt = new TzFilter(typeof(TzPostingFrnFilter)).All;
            this.dbm.Criteria.Add((Enum)TzPostingFilter.TransactionFID, TzSQLOperator.EqualTo, transactionId, true);
            TzCommandError result;
            TzDataTable dtPostings;
            if ((result = this.dbm.dbSelect(out dtPostings)) != TzCommandError.OK)
                return result;
            // The first selected row is reused as the copy, so its other columns carry over
            // unchanged.
            TzDataRow row = dtTransaction.Rows[0];
            // The clone ID is created only once and then kept, so a call to
            // CreateDeletedCopyInvoice before this one leaves the invoice copy and the transaction
            // copy with the same ID.
            if (this.cloneDeletedTransactionFID == Guid.Empty)
                this.cloneDeletedTransactionFID = Guid.NewGuid();
            row.Guid = this.cloneDeletedTransactionFID;
            row[(Enum)TzTransactionFilter.IsDeleted].Value = true;
            row[(Enum)TzTransactionFilter.ModifyDate].Value = modifyDate;
            // The copy gets a new position from GetNextPosition instead of keeping the original's
            // position.
            row[(Enum)TzTransactionFilter.Position].Value = this.GetNextPosition();
            this.dbm.DataRow = row;
            if ((result = this.dbm.dbInsertWithID()) != TzCommandError.OK)
                return result;
            foreach (TzDataRow posting in (IEnumerable<TzDataRow>)dtPostings.Rows)
            {
                posting[(Enum)TzPostingFilter.TransactionFID].Value = this.cloneDeletedTransactionFID;
                // Each posting needs its own new ID so the inserted copy does not collide with the
                // stored posting.
                posting.Guid = Guid.NewGuid();
                this.dbm.DataRow = posting;
                if ((result = this.dbm.dbInsertWithID()) != TzCommandError.OK)
                    return result;
            }
            // With no postings this is the OK from the postings select; otherwise it is the result
            // of the last insert.
            return result;
        }

        /// <summary>
        /// Copies the invoice as a deleted row under the shared clone ID. With withTransaction it
        /// also copies the transaction, passing the invoice ID as the transaction ID.
        /// </summary>
        private TzCommandError CreateDeletedCopyInvoice(Guid invoiceId, DateTime modifyDate, bool withTransaction = false)
        {
            this.dbm.Table = TzTable.Invoice;
            this.dbm.SelFlt = new TzFilter(typeof(TzInvoiceFilter)).All;
            this.dbm.Criteria.Add((Enum)TzInvoiceFilter.InvoiceID, TzSQLOperator.EqualTo, invoiceId, true);
            TzCommandError tzCommandError;
            TzDataTable dtInvoice;
            if ((tzCommandError = this.dbm.dbSelect(out dtInvoice)) != TzCommandError.OK)
                return tzCommandError;
            TzCommandError result;
            TzDataRow row = dtInvoice.Rows[0];
            if (this.cloneDeletedTransactionFID == Guid.Empty)
                this.cloneDeletedTransactionFID = Guid.NewGuid();
            row.Guid = this.cloneDeletedTransactionFID;
            row[(Enum)TzInvoiceFilter.IsDeleted].Value = true;
            row[(Enum)TzInvoiceFilter.ModifyDate].Value = modifyDate;
            this.dbm.DataRow = row;
            if ((result = this.dbm.dbInsertWithID()) != TzCommandError.OK)
                return result;
            if (withTransaction)
            {
                result = this.CreateDeletedCopyTransaction(invoiceId, modifyDate);
                return result;
            }
            return result;
        }


        /// <summary>
        /// Validates and aligns one imported invoice with its transaction's postings, imports it,
        /// and removes its source row. The result is the ImportInvoice code, or the AddError result
        /// when the deleted flags differ.
        /// </summary>
        private TzCommandError ImportInvoiceTransaction(TzDataRow row_Transaction, TzDataRow row_Invoice, TzDataTable dt_CurrPostings, Guid transactionID_New, bool isNew)
        {
            TzCommandError result = TzCommandError.OK;
            Guid guidValue = row_Transaction.Guid;
            DataRow row = row_Invoice.Tag as DataRow;
            // Transaction and invoice must agree on the deleted flag; either mismatch stops the
            // import before any value is changed.
            if (!row_Transaction[(Enum)TzTransactionFilter.IsDeleted].BooleanValue && row_Invoice[(Enum)TzInvoiceFilter.IsDeleted].BooleanValue)
                return this.AddError(this.invoiceErrors, new TzErrorItem(TzCommandError.E6243, row_Invoice));
            if (row_Transaction[(Enum)TzTransactionFilter.IsDeleted].BooleanValue && !row_Invoice[(Enum)TzInvoiceFilter.IsDeleted].BooleanValue)
                return this.AddError(this.invoiceErrors, new TzErrorItem(TzCommandError.E6246, row_Invoice));
            TzPersonRole personRole = (TzPersonRole)row_Invoice[(Enum)TzInvoiceFilter.PersonRole].IntValue;
            // Rounding happens before the comparison with the postings, so an imported 100.004
            // becomes 100.00 and matches a posting of 100.00 without counting as an adjustment.
            row_Invoice[(Enum)TzInvoiceFilter.BaseAmount].Value = Decimal.Round(row_Invoice[(Enum)TzInvoiceFilter.BaseAmount].DecimalValue, 2);
            row_Invoice[(Enum)TzInvoiceFilter.TaxAmount].Value = Decimal.Round(row_Invoice[(Enum)TzInvoiceFilter.TaxAmount].DecimalValue, 2);
            row_Invoice[(Enum)TzInvoiceFilter.TaxRate].Value = Decimal.Round(row_Invoice[(Enum)TzInvoiceFilter.TaxRate].DecimalValue, 6);
            bool isReverseCharge = false;
            bool amountsAdjusted = false;
            // Amounts are checked only when there is more than one posting.
            if (dt_CurrPostings.Rows.Count > 1)
            {
                bool hasTaxPosition = row_Invoice[(Enum)TzInvoiceFilter.TaxPosition].IntValue != -1;
                // With a tax position set (not -1) the second posting holds the values; otherwise
                // the first does.
                TzDataRow posting = dt_CurrPostings.Rows[hasTaxPosition ? 1 : 0];
                isReverseCharge = posting[(Enum)TzPostingFrnFilter.TaxIDIsReverseCharge].BooleanValue;
                bool isDebit = posting[(Enum)TzPostingFilter.IsDebit].BooleanValue;
                Decimal postingBaseAmount = posting[(Enum)TzPostingFilter.BaseAmount].DecimalValue;
                Decimal postingTaxAmount = posting[(Enum)TzPostingFilter.TaxAmount].DecimalValue;
                Decimal postingTaxRate = posting[(Enum)TzPostingFilter.TaxRate].DecimalValue;
                // The sign is 1 for a debit posting with a creditor or a credit posting with a
                // debtor, and -1 otherwise. For example, a debtor with a debit posting of base 100
                // gives -100.
                int sign = isDebit && personRole == TzPersonRole.Creditor || !isDebit && personRole == TzPersonRole.Debtor ? 1 : -1;
                Decimal baseAmount = postingBaseAmount * (Decimal)sign;
                Decimal taxAmount = postingTaxAmount * (Decimal)sign;
                amountsAdjusted = false;
                if (row_Invoice[(Enum)TzInvoiceFilter.BaseAmount].DecimalValue != baseAmount)
                {
                    row_Invoice[(Enum)TzInvoiceFilter.BaseAmount].Value = baseAmount;
                    amountsAdjusted = true;
                }
                // Replacing a tax amount counts as an adjustment only if the imported value was
                // not zero and differs from the base. An imported 0 replaced by 19 is silently
                // filled in.
                if (row_Invoice[(Enum)TzInvoiceFilter.TaxAmount].DecimalValue != taxAmount)
                {
                    Decimal importedTaxAmount = row_Invoice[(Enum)TzInvoiceFilter.TaxAmount].DecimalValue;
                    row_Invoice[(Enum)TzInvoiceFilter.TaxAmount].Value = taxAmount;
                    if (importedTaxAmount != 0M && taxAmount != baseAmount)
                        amountsAdjusted = true;
                }
                if (row_Invoice[(Enum)TzInvoiceFilter.TaxRate].DecimalValue != postingTaxRate)
                {
                    row_Invoice[(Enum)TzInvoiceFilter.TaxRate].Value = postingTaxRate;
                    amountsAdjusted = true;
                }
            }
            TzCommandError importError = this.ImportInvoice(row_Invoice, row_Transaction, dt_CurrPostings, transactionID_New, isNew);
            if (importError != TzCommandError.OK)
                this.AddError(this.invoiceErrors, new TzErrorItem(importError, row_Invoice));
            // The tag is cleared and the source row deleted even when ImportInvoice failed,
            // because that error has already been logged.
            row_Invoice.Tag = (object)null;
            row.Delete();
            // Warnings are added only outside local mode. Reverse charge takes precedence, so
            // W6221 is never added when W6220 is.
            if (!this.parent.IsLocal)
            {
                if (isReverseCharge)
                    this.AddError(this.invoiceErrors, (TzErrorItem)new TzWarningItem(TzCommandError.W6220, row_Invoice));
                else if (amountsAdjusted)
                    this.AddError(this.invoiceErrors, (TzErrorItem)new TzWarningItem(TzCommandError.W6221, row_Invoice));
            }
            return importError;
        }
    }
}
