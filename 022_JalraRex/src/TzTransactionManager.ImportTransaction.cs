using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading;
using IxtaVik;
#pragma warning disable CS0618

namespace JalraRex
{
    public partial class TzTransactionManager : TzBaseManager
    {
        // EXT START 5334

        #region ImportTransaction

        TzCommandError ImportTransaction(TzDataRow row_Transaction)
        {
            // The finally block at the end chooses between rollback and commit solely from this
            // variable, so a failure inside the try only rolls back when it is stored here before
            // returning. Returns issued before the try leave the savepoint, lastTransactionID and
            // isLastInsert untouched.
            TzCommandError result = TzCommandError.NONE;

            // The incoming row carries its source DataRow in Tag; it supplies the invoice child
            // relation, the old document number and the journal validation source, and the
            // placeholder numbers below are written into it as well.
            DataRow row_TransactionOld = row_Transaction.Tag as DataRow;
            DataRow row_InvoiceOld = null;
            TzDataRow res_InvoiceNew = null;
            // Set only when a local import finds a stored invoice whose ID equals the transaction
            // GUID; its negation is passed as the last argument of ImportInvoiceTransaction on
            // insert.
            bool isInvoiceFound = false;

            // transactionID is the source GUID and is what hashTransactions maps from;
            // newTransactionID starts as a fresh GUID and is replaced by a matched record's GUID,
            // or on insert by transactionID itself when that GUID is still unused in the store.
            Guid transactionID = row_Transaction.Guid;
            Guid newTransactionID = Guid.NewGuid();

            DateTime docDate = row_Transaction[TzTransactionFilter.DOC_DATE].DateValue;

            // The fiscal year is the one whose half-open range [dateBegin, dateEnd) holds the
            // document date, so a date equal to dateEnd falls into the following year. First
            // throws InvalidOperationException when no year covers the date.
            FY fy = allFiscalYears.First(f => docDate >= f.dateBegin && docDate < f.dateEnd);

            int fyID = fy.ID;

            // The resolved fiscal year is written into the row before any other check, so even a
            // row rejected afterwards carries it.
            row_Transaction[TzTransactionFilter.FY_ID].Value = fyID;

            int mandatorID = row_Transaction[TzTransactionFrnFilter.MANDATOR_CLIENT_ID].IntValue;
            // Each mandator client needs a registered transaction number circle; without one the
            // row is rejected before any query is issued.
            if (!dictNumbers.ContainsKey(mandatorID))
            {
                return TzCommandError.TransactionNumbersNotSet;
            }

            // cNumbers can later be exchanged for another array of the same fiscal year when an
            // explicit number lies outside its StartNum..StopNum range; whichever array is
            // selected is the one Add advances and whose CurrNum is moved after a successful
            // write.
            TzTransactionNumberArray cNumbers = dictNumbers[mandatorID];

            // The type can still change from TRIAL to INDICATED once postings are counted; the
            // final value is written back into the row before any insert or update.
            TzTransactionType transactionType = (TzTransactionType)row_Transaction[TzTransactionFilter.TRANSACTION_TYPE_ID].IntValue;

            row_Transaction[TzTransactionFilter.DOC_DATE].Value = docDate;
            // These incoming values are kept because the timestamp block below either overwrites
            // them with the current time or re-reads them, and the Mandalink guard right after
            // uses the incoming creation time.
            DateTime creatingDateTime = row_Transaction[TzTransactionFilter.CREATING_DATETIME].DateTimeValue;
            DateTime modifyDateTime = row_Transaction[TzTransactionFilter.MODIFY_DATETIME].DateTimeValue;

            // The free-invoice flag only matters in the local numbering branch, where a number
            // that cNumbers.Contains reports leads to a number-repair response instead of an
            // import.
            bool isFreeInvoice = row_Transaction[TzTransactionFrnFilter.IS_FREE_INVOICE].BooleanValue;

            // Starts empty and is filled from the source postings, from the database for
            // journal-validated rows, or from a stored transaction's postings; at least two
            // non-VOID rows are required later.
            TzDataTable res_Postings = new TzDataTable(TzTable.POSTING);
            // res_TransactionOld stays null unless a stored transaction is matched; isImported
            // records whether the circle's CurrNum must be advanced after a successful write.
            TzDataRow res_TransactionOld = null;
            bool isImported = false;

            // INSERT is the default; the lookups below switch it to MERGE or DELETE, and the
            // switch inside the try dispatches on it.
            TzCoincidenceAction transactionAction = TzCoincidenceAction.INSERT;

            // In local Mandalink mode a row is refused when its document date is at or before
            // parent.mandalinkDocDate and its creation time is at or before
            // parent.mandalinkModifyDate; if either one is later, the import continues.
            if (isMandalinkActive && parent.IsLocal && docDate <= parent.mandalinkDocDate && creatingDateTime <= parent.mandalinkModifyDate)
            {
                return TzCommandError.TransactionMandalinkImportProtection;
            }

            // EXT END 5334

            if (transactionType == TzTransactionType.INVOICE)
            {
                // Without the relation the invoice is fetched by the transaction GUID through
                // GetInvoice; with it, the invoice is the first child row of the source
                // transaction row.
                if (relTransactionInvoice == null)
                {
                    if (!GetInvoice(row_Transaction.Guid, out row_InvoiceOld))
                    {
                        return TzCommandError.InsufficientInvoiceError;
                    }
                }
                else
                {
                    DataRow[] temp_Invoice = row_TransactionOld.GetChildRows(relTransactionInvoice);
                    // When the source transaction has no invoice row the import is rejected; in
                    // client-verify mode the stored transaction with this GUID is deleted first,
                    // and a failure of that deletion is returned instead of the invoice error.
                    if (temp_Invoice.Length == 0)
                    {
                        if (parent.isClientVerify)   // EXT 5334
                        {
                            result = DeleteTransaction(row_Transaction.Guid);
                            if (result != TzCommandError.NONE)
                            {
                                return result;
                            }
                        }   // EXT 5334
                        // EXT START 6002
                        return TzCommandError.InsufficientInvoiceError;
                        // EXT END 6002
                    }
                    row_InvoiceOld = temp_Invoice[0];
                }

                // res_InvoiceNew wraps the old invoice row and keeps it in Tag; it is the invoice
                // that later steps read, order postings against and pass to
                // ImportInvoiceTransaction.
                res_InvoiceNew = new TzDataRow(row_InvoiceOld);
                res_InvoiceNew.Tag = row_InvoiceOld;

                // When exactly one of transaction and invoice is flagged deleted, the deleted side
                // is undeleted and given a placeholder number, its original number is copied onto
                // the other side and a warning is recorded; when both flags agree nothing changes
                // here.
                bool newStateDeleted = row_Transaction[TzTransactionFilter.DELETED].BooleanValue;
                bool oldStateDeleted = res_InvoiceNew[TzInvoiceFilter.IS_DELETED].BooleanValue;

                if (newStateDeleted && !oldStateDeleted)
                {
                    int docNum = (int)row_TransactionOld["docNum"];
                    // replaceDocNum is post-decremented, so this call takes the current value and
                    // the next call gets one less, keeping every placeholder distinct;
                    // replaceDocNums maps it back to the original number and its circle. Example:
                    // with the counter at -5 the transaction gets -5 and the counter becomes -6.
                    int replaceNum = replaceDocNum--;

                    replaceDocNums.Add(replaceNum, new NumData() { num = docNum, numArray = cNumbers });

                    // The chained assignments write the placeholder and the cleared deleted flag
                    // into both the import row and the source DataRow, so either row reads the
                    // same state afterwards.
                    row_Transaction[TzTransactionFilter.DOC_NUMBER].Value = row_TransactionOld["docNum"] = replaceNum;
                    row_Transaction[TzTransactionFilter.DELETED].Value = row_TransactionOld["isDeleted"] = false;

                    // The original document number moves onto the invoice copy, and the warning
                    // carries a detached copy of that invoice; any AddError result other than NONE
                    // aborts the import.
                    res_InvoiceNew[TzInvoiceFrnFilter.DOC_NUM].Value = docNum;
                    result = AddError(transactionErrors, new TzWarningItem(TzCommandError.ReplaceTransactionDocNumByNumCircleInvoice, new TzDataRow(res_InvoiceNew, false)));
                    if (result != TzCommandError.NONE)
                    {
                        return result;
                    }
                }
                else if (!newStateDeleted && oldStateDeleted)
                {
                    // The placeholder's number circle follows the invoice's person role: customers
                    // use the sales invoice numbers, suppliers the purchase ones, and any other
                    // role stores null as the circle.
                    TzPersonRole personRole = (TzPersonRole)res_InvoiceNew[TzInvoiceFilter.PERSON_ROLE_ID].IntValue;

                    TzNumberArray invoiceNumbers = null;

                    if (personRole == TzPersonRole.CUSTOMER)
                    {
                        invoiceNumbers = salesInvoiceNumbers;
                    }
                    else if (personRole == TzPersonRole.SUPPLIER)
                    {
                        invoiceNumbers = purchaseInvoiceNumbers;
                    }

                    int docNum = (int)row_InvoiceOld["invoiceNum"];
                    // Same placeholder scheme as for document numbers, but for the invoice number,
                    // with its own downward counter replaceInvoiceNum and map replaceInvoiceNums.
                    int replaceNum = replaceInvoiceNum--;

                    replaceInvoiceNums.Add(replaceNum, new NumData() { num = docNum, numArray = invoiceNumbers });

                    res_InvoiceNew[TzInvoiceFilter.INVOICE_NUM].Value = row_InvoiceOld["invoiceNum"] = replaceNum;
                    res_InvoiceNew[TzInvoiceFilter.IS_DELETED].Value = row_InvoiceOld["isDeleted"] = false;

                    // The transaction receives the original invoice number in its invoice-number
                    // field, the counterpart of the invoice's DOC_NUM in the branch above.
                    row_Transaction[TzTransactionFrnFilter.INV_NUM].Value = docNum;
                    result = AddError(transactionErrors, new TzWarningItem(TzCommandError.ReplaceInvoiceNumByNumCircleTransaction, new TzDataRow(row_Transaction, false)));
                    if (result != TzCommandError.NONE)
                    {
                        return result;
                    }
                }
            }
            // RENUMBER discards the incoming document number by setting -1; since the insert flag
            // below is false in this mode, such a row skips the stored-record lookup and keeps
            // INSERT unless it is journal-validated.
            if (parent.docHandlingKind == TzDocHandlingKind.RENUMBER)
            {
                row_Transaction[TzTransactionFilter.DOC_NUMBER].Value = -1;
            }

            int docNumber = row_Transaction[TzTransactionFilter.DOC_NUMBER].IntValue;
            // isDocNumberSet is true when the row holds no positive number and one must be drawn
            // from the circle. Example: -1 or 0 give true, 1234 gives false. The NEW handling kind
            // later forces it to true.
            bool isDocNumberSet = docNumber <= 0;
            // Local imports and imports into an existing client stamp both timestamps with the
            // current time unless client-verify mode keeps the incoming values; only a non-local
            // import into a new client re-reads the incoming timestamps.
            if (!parent.IsNewClient || parent.IsLocal)
            {
                if (!parent.isClientVerify)   // EXT 5334
                {
                    modifyDateTime = creatingDateTime = DateTime.Now;
                }   // EXT 5334
            }
            else
            {
                creatingDateTime = row_Transaction[TzTransactionFilter.CREATING_DATETIME].DateTimeValue;
                modifyDateTime = row_Transaction[TzTransactionFilter.MODIFY_DATETIME].DateTimeValue;
            }
            // The chosen creation time is also what a MERGE compares with the stored record to
            // decide whether the transaction has been moved.
            row_Transaction[TzTransactionFilter.CREATING_DATETIME].Value = creatingDateTime;
            row_Transaction[TzTransactionFilter.MODIFY_DATETIME].Value = modifyDateTime;   // EXT 5334

            // Local imports attribute the row to the current user. Otherwise the incoming ID is
            // foreign: -1 means none, and an ID that FindID leaves unmapped also falls back to the
            // current user. Example: foreign user 7 mapped to local 12 stores 12; unmapped 7
            // stores parent.userID.
            if (parent.IsLocal)
            {
                row_Transaction[TzTransactionFilter.MANDATOR_USER_ID].Value = parent.userID;
            }
            else
            {
                int idBefore = row_Transaction[TzTransactionFilter.MANDATOR_USER_ID].IntValue;
                int idAfter = -1;
                if (idBefore == -1)  // NONE
                {
                    idAfter = parent.userID;
                }
                else
                {
                    parent.FindID(TzTable.USER, idBefore, ref idAfter);
                    if (idAfter == -1)
                    {
                        idAfter = parent.userID;
                    }
                }
                row_Transaction[TzTransactionFilter.MANDATOR_USER_ID].Value = idAfter;
            }

            // The approving user is resolved with the same rules as the mandator user above.
            if (parent.IsLocal)
            {
                row_Transaction[TzTransactionFilter.APPROVED_USER_ID].Value = parent.userID;
            }
            else
            {
                int idBefore = row_Transaction[TzTransactionFilter.APPROVED_USER_ID].IntValue;
                int idAfter = -1;
                if (idBefore == -1)  // NONE
                {
                    idAfter = parent.userID;
                }
                else
                {
                    parent.FindID(TzTable.USER, idBefore, ref idAfter);
                    if (idAfter == -1)
                    {
                        idAfter = parent.userID;
                    }
                }
                row_Transaction[TzTransactionFilter.APPROVED_USER_ID].Value = idAfter;
            }

            // Rows validated from the journal target the stored transaction named by
            // validationRowID: the action becomes DELETE, the postings come from the database
            // ordered by position instead of from the source, and that ID becomes the target GUID.
            // The number-circle lookups below are skipped on this path.
            if (TzPreValidator.GetValidationSource(row_TransactionOld) == TzValidatedFrom.JOURNAL)
            {
                transactionAction = TzCoincidenceAction.DELETE;
                Guid id = (Guid)row_TransactionOld["validationRowID"];
                dbm.Table = TzTable.POSTING;
                dbm.SelFlt = dbm.SelFlt.All;
                dbm.Criteria.Add(TzPostingFilter.TRANSACTION_ID, TzSQLOperator.EQUAL, id, true);
                dbm.Order.Add(TzPostingFilter.POSITION);
                result = dbm.dbSelect(out res_Postings);
                if (result != TzCommandError.NONE)
                {
                    return result;
                }
                newTransactionID = id;
            }
            else
            {
                // Otherwise the postings come from the source data for this transaction GUID and
                // are wrapped into res_Postings.
                DataRow[] rows_Postings = GetPostings(transactionID);   // EXT 5334

                // isPositionSet ends up true when any posting's position differs from its 1-based
                // index, and existsPosition when at least one position is positive; both are only
                // evaluated for non-local imports.
                bool isPositionSet = false;
                bool existsPosition = false;
                int count = 0;

                foreach (DataRow row in rows_Postings)
                {
                    TzDataRow res_Posting = new TzDataRow(row);
                    // EXT START 5334
                    if (parent.IsLocal)
                    {
                        // Local imports number positions 1..n in source order without reading the
                        // existing values.
                        res_Posting[TzPostingFilter.POSITION].Value = ++count;
                    }
                    else
                    {
                        int position = res_Posting[TzPostingFilter.POSITION].IntValue;
                        if (!existsPosition && position > 0)
                        {
                            existsPosition = true;
                        }
                        // Example: positions 1,2,3 match their indices and leave the list
                        // untouched; positions 3,1,2 or 0,0 set isPositionSet.
                        if (++count != position)
                        {
                            isPositionSet = true;
                        }
                    }
                    res_Postings.Rows.Add(res_Posting);
                    // EXT END 5334
                }

                // Positions that are not already 1..n are passed through postingComparer when any
                // of them is positive and then numbered contiguously from 1. Example: 0,0,0 keeps
                // source order and becomes 1,2,3; 5,2 is sorted by postingComparer first and then
                // numbered 1,2.
                if (isPositionSet)
                {
                    if (existsPosition)
                    {
                        res_Postings.Rows.Sort(postingComparer);
                    }

                    count = 0;
                    foreach (TzDataRow res_Posting in res_Postings.Rows)
                    {
                        res_Posting[TzPostingFilter.POSITION].Value = ++count;
                    }
                }

                // EXT START 5334
                bool insert = docNumber == -1 && parent.docHandlingKind != TzDocHandlingKind.RENUMBER;
                // EXT END 5334

                if (!isDocNumberSet || insert)   // EXT 5334
                {
                    // Locally the stored transaction with the same GUID is looked up so that its
                    // document number can be kept in OLD_DOC_NUM.
                    if (parent.IsLocal)
                    {
                        /*
                         * If update of existing record then we must restore old doc-number.
                        */

                        DataTable dtOldTransaction = null;

                        result = parent.FindData(ref dtOldTransaction, TzTable.TRANSACTION, TzTransactionFrnFilter.ID,
                            new TzCriteria(TzTransactionFilter.GUID, TzSQLOperator.EQUAL, transactionID),
                            null, null, null, false);

                        if (dtOldTransaction.Rows.Count > 0)
                        {
                            TzDataRow res_OldTransaction = new TzDataRow(dtOldTransaction.Rows[0]);
                            int nOldDocNumber = res_OldTransaction[TzTransactionFilter.DOC_NUMBER].IntValue;

                            // OLD_DOC_NUM later decides whether a merge needs a new number and can
                            // replace the suggested number in a repair response.
                            row_Transaction[TzTransactionFrnFilter.OLD_DOC_NUM].Value = nOldDocNumber;

                            // A stored match normally becomes a MERGE. When the stored transaction
                            // is deleted, it is merged only if the imported invoice is still
                            // active; a deleted invoice returns AssignedTransactionPostError, and
                            // a transaction without an invoice stays INSERT.
                            if (res_OldTransaction[TzTransactionFilter.DELETED].BooleanValue)
                            {
                                if (res_InvoiceNew != null)
                                {
                                    if (!res_InvoiceNew[TzInvoiceFilter.IS_DELETED].BooleanValue)
                                    {
                                        transactionAction = TzCoincidenceAction.MERGE;
                                        res_TransactionOld = res_OldTransaction;
                                    }
                                    else
                                    {
                                        return (TzCommandError.AssignedTransactionPostError);
                                    }
                                }
                            }
                            else
                            {
                                transactionAction = TzCoincidenceAction.MERGE;
                                res_TransactionOld = res_OldTransaction;
                            }
                        }
                        else if (transactionType == TzTransactionType.INVOICE)   // EXT 5334
                        {     // EXT 5334   FIX DUPLICATES
                            // With no stored transaction, an invoice transaction looks for an
                            // invoice whose ID equals the transaction GUID and whose accounting
                            // date is at or after parent.DateBegin; a hit supplies the target GUID
                            // and sets isInvoiceFound while the action stays INSERT.
                            dbm.Table = TzTable.INVOICE;
                            dbm.SelFlt = dbm.SelFlt.Empty | TzInvoiceFilter.ID;
                            dbm.Criteria.Add(TzInvoiceFilter.ID, TzSQLOperator.EQUAL, transactionID, true);
                            dbm.Criteria.Add(TzInvoiceFilter.ACCOUNTING_DATE, TzSQLOperator.GREATER_THAN_OR_EQUAL, parent.DateBegin, true);
                            TzDataTable res_Invoice = null;
                            result = dbm.dbSelect(out res_Invoice);
                            if (result != TzCommandError.NONE)
                            {
                                return result;
                            }
                            if (res_Invoice.Rows.Count > 0)
                            {
                                newTransactionID = res_Invoice.Rows[0].Guid;
                                isInvoiceFound = true;
                            }
                        }   // EXT 5334   FIX DUPLICATES
                        // EXT START 5334
                    }
                    else if (parent.isClientVerify)
                    {
                        // In client-verify mode the stored transaction with this GUID, if any,
                        // supplies the target GUID, and the action becomes MERGE whether or not
                        // one was found.
                        dbm.Table = TzTable.TRANSACTION;
                        dbm.SelFlt = dbm.SelFlt.All;
                        dbm.Criteria.Add(TzTransactionFilter.GUID, TzSQLOperator.EQUAL, transactionID, true);
                        TzDataTable res_Transaction = null;
                        result = dbm.dbSelect(out res_Transaction);
                        if (result != TzCommandError.NONE)
                        {
                            return result;
                        }
                        if (res_Transaction.Rows.Count > 0)
                        {
                            res_TransactionOld = res_Transaction.Rows[0];
                            newTransactionID = res_TransactionOld.Guid;
                        }
                        transactionAction = TzCoincidenceAction.MERGE;
                        // EXT END 5334
                    }
                    else
                    {
                        // EXT START 6124
                        if (row_Transaction[TzTransactionFilter.DELETED].BooleanValue)
                        {
                            // For a deleted source row whose invoice is still active an error item
                            // is recorded; the import goes on unless AddError returns something
                            // other than NONE, and no stored record is looked up for it.
                            if (res_InvoiceNew != null && !res_InvoiceNew[TzInvoiceFilter.IS_DELETED].BooleanValue)
                            {
                                result = AddError(transactionErrors,
                                    new TzErrorItem(TzCommandError.RestoreTransactionDocNumberMissingWhileRestoringDeletedInvoice, row_Transaction));
                                if (result != TzCommandError.NONE)
                                {
                                    return result;
                                }
                            }
                        }
                        else if (insert && res_InvoiceNew is not null)
                        {
                            TzDataRow res_InvoiceOldDataRow = default;

                            // For an invoice row asking for a new number, FindInvoice looks for a
                            // matching stored invoice.
                            result = FindInvoice(res_InvoiceNew, ref res_InvoiceOldDataRow);
                            if (result != TzCommandError.NONE)
                            {
                                return result;
                            }

                            // When one exists, the non-deleted transaction of the same type whose
                            // GUID equals that invoice's GUID becomes the stored record, and its
                            // document number replaces the incoming -1 in both docNumber and the
                            // row.
                            if (res_InvoiceOldDataRow is not null)
                            {
                                /*
                                 * We only take into account a transaction referring to the given invoice,
                                 * which has not been deleted.
                                 */

                                dbm.Table = TzTable.TRANSACTION;
                                dbm.SelFlt = dbm.SelFlt.All;
                                dbm.Criteria.Add(TzTransactionFilter.GUID, TzSQLOperator.EQUAL, res_InvoiceOldDataRow.Guid, true);
                                dbm.Criteria.Add(TzTransactionFilter.DELETED, TzSQLOperator.EQUAL, false, true);
                                dbm.Criteria.Add(TzTransactionFilter.TRANSACTION_TYPE_ID, TzSQLOperator.EQUAL, (int)transactionType, true);
                                TzDataTable res_Transactions = null;
                                result = dbm.dbSelect(out res_Transactions);
                                if (result != TzCommandError.NONE)
                                {
                                    return result;
                                }

                                if (res_Transactions.Rows.Count > 0)
                                {
                                    res_TransactionOld = new TzDataRow(res_Transactions.Rows[0], false);

                                    // We restore the original doc-number if the invoice already exists.
                                    docNumber = res_TransactionOld[TzTransactionFilter.DOC_NUMBER].IntValue;
                                    row_Transaction[TzTransactionFilter.DOC_NUMBER].Value = docNumber;
                                }
                            }
                        }
                        else
                        // EXT END 6124
                        {
                            // All other rows are matched through FindTransaction, which receives
                            // the resolved fiscal year and fills res_TransactionOld by reference.
                            result = FindTransaction(row_Transaction, fyID, ref res_TransactionOld);
                            if (result != TzCommandError.NONE)
                            {
                                return result;
                            }
                        }

                        /*
                         * From here res_TransactionOld indicates whether there is already a transaction
                         * with this guid or not.
                        */

                        if (res_TransactionOld is not null)
                        {
                            // With Mandalink active the configured handling kind is overridden per
                            // record: a stored transaction still listed in mandalinkTransactionIDs
                            // is merged as IMPORT, any other is inserted again as NEW.
                            TzDocHandlingKind dhk = parent.docHandlingKind;
                            if (isMandalinkActive)
                            {
                                if (mandalinkTransactionIDs.Contains(res_TransactionOld.Guid))
                                {
                                    dhk = TzDocHandlingKind.IMPORT;
                                }
                                else
                                {
                                    dhk = TzDocHandlingKind.NEW;
                                }
                            }

                            // NEW inserts a separate record under a fresh GUID and forces a fresh
                            // number; IMPORT merges into the stored GUID; REPLACE handles the
                            // stored GUID as DELETE; FAIL_ON_EXISTING rejects the row. Any other
                            // kind leaves the action unchanged.
                            switch (dhk)
                            {
                                case TzDocHandlingKind.NEW:
                                    transactionAction = TzCoincidenceAction.INSERT;
                                    newTransactionID = Guid.NewGuid();
                                    isDocNumberSet = true;
                                    break;
                                case TzDocHandlingKind.IMPORT:
                                    transactionAction = TzCoincidenceAction.MERGE;
                                    newTransactionID = res_TransactionOld.Guid;
                                    break;
                                case TzDocHandlingKind.REPLACE:
                                    transactionAction = TzCoincidenceAction.DELETE;
                                    newTransactionID = res_TransactionOld.Guid;
                                    break;
                                case TzDocHandlingKind.FAIL_ON_EXISTING:
                                    return TzCommandError.ReferenceTransactionExistsError;
                            }
                            // EXT START 5334
                            if (!parent.IsNewClient && res_Postings.Rows.Count == 0)
                            {
                                dbm.Table = TzTable.POSTING;
                                dbm.SelFlt = dbm.SelFlt.All;
                                dbm.Criteria.Add(TzPostingFilter.TRANSACTION_ID, TzSQLOperator.EQUAL, res_TransactionOld.Guid, true);
                                result = dbm.dbSelect(out res_Postings);
                                if (result != TzCommandError.NONE)
                                {
                                    return result;
                                }
                            }
                            // EXT END 5334
                        }
                    }
                }   // EXT 5334
            }   // EXT 5334

            // EXT START 5334
            int numPostings = res_Postings.Rows.Count(dr => dr[TzPostingFilter.ACCTYPE].IntValue != (int)TzAccountTypeEnum.VOID);

            // Example: one regular posting plus one VOID row counts as 1 and is rejected.
            if (numPostings < 2)
            {
                return TzCommandError.EmptyTransactionNotAllowedError;
            }

            // A TRIAL transaction with more than two counted postings is stored as INDICATED; the
            // changed type drives the type switches below, and the merge link check reads it back
            // from the row.
            if (transactionType == TzTransactionType.TRIAL && numPostings > 2)
            {
                // IMP42788
                transactionType = TzTransactionType.INDICATED;
            }

            row_Transaction[TzTransactionFilter.TRANSACTION_TYPE_ID].Value = (int)transactionType;
            // EXT END 5334

            // EXT START 5379
            if (res_InvoiceNew != null &&
                res_InvoiceNew[TzInvoiceFilter.PAY_METHOD_ID].IntValue == -1 &&
                transactionAction != TzCoincidenceAction.DELETE)
            {
                // The invoice's terms-of-pay ID is mapped through FindID and the mapped
                // terms-of-pay row supplies the pay account; if either step finds nothing,
                // payAccountID stays -1.
                int pt_id = res_InvoiceNew[TzInvoiceFilter.TERMS_OF_PAY_ID].IntValue;
                int pmc_id = -1;
                parent.FindID(TzTable.TERMS_OF_PAY, pt_id, ref pmc_id);
                int payAccountID = -1;
                TzDataRow termsOfPayRow = null;
                if (pmc_id != -1)
                {
                    termsOfPayRow = parent.FindRow(TzTable.TERMS_OF_PAY, TzPayMethodFilter.ID, pmc_id, true);
                    if (termsOfPayRow != null)
                    {
                        payAccountID = termsOfPayRow[TzPayMethodFilter.PAY_ID].IntValue;
                    }
                }

                // The first posting's account is translated to its foreign ID for comparison with
                // the pay account; an unmapped account aborts with InconsistentAccountExternalID.
                // res_Postings holds at least two rows here because of the count check above.
                int res_POSTING_ACCOUNT_ID = res_Postings.Rows[0][TzPostingFilter.ACCOUNT_ID].IntValue;
                int accountForeignID = -1;
                if (!parent.FindID(TzTable.ACCOUNT, res_POSTING_ACCOUNT_ID, ref accountForeignID))
                {
                    return TzCommandError.InconsistentAccountExternalID;
                }
                // Only when the first posting is not already on the pay account are candidate
                // accounts collected and the postings scanned.
                if (accountForeignID != payAccountID)
                {
                    // Candidates are the pay accounts of the terms-of-pay rows for this client,
                    // the invoice's payment method mapped to its local ID, and the invoice's
                    // person role; the amount to match is the absolute invoice total.
                    decimal invoiceTotalAmount = Math.Abs(res_InvoiceNew[TzInvoiceFilter.AMOUNT].DecimalValue);
                    TzPersonRole personRoleID = (TzPersonRole)res_InvoiceNew[TzInvoiceFilter.PERSON_ROLE_ID].IntValue;
                    int paymentMethodID = res_InvoiceNew[TzInvoiceFilter.PAY_METHOD_FID].IntValue;
                    int paymentMethodNewID = -1;
                    if (!parent.FindID(TzTable.PAYMETHOD, paymentMethodID, ref paymentMethodNewID))
                    {
                        return TzCommandError.InconsistentPaymentExternalID;
                    }

                    dbm.Table = TzTable.TERMS_OF_PAY;
                    dbm.SelFlt = dbm.SelFlt.Empty | TzPayMethodFilter.PAY_ID | TzPayMethodFilter.ID;
                    dbm.Criteria.Add(TzPayMethodFrnFilter.USER_ID, TzSQLOperator.EQUAL, parent.clientID, true);
                    dbm.Criteria.Add(TzPayMethodFilter.PAYMETHOD_ID, TzSQLOperator.EQUAL, paymentMethodNewID, true);
                    dbm.Criteria.Add(TzPayMethodFilter.PERSON_ROLE_ID, TzSQLOperator.EQUAL, (int)personRoleID, true);

                    TzDataTable paymentMethodsList = null;
                    result = dbm.dbSelect(out paymentMethodsList);
                    if (result != TzCommandError.NONE)
                    {
                        return result;
                    }

                    if (paymentMethodsList.Rows.Count > 0)
                    {
                        // accountsList keeps each PAY_ID once; repeated accounts are skipped.
                        List<int> accountsList = new();

                        foreach (TzDataRow row in paymentMethodsList.Rows)
                        {
                            int accountID = row[TzPayMethodFilter.PAY_ID].IntValue;

                            if (accountsList.Contains(accountID))
                            {
                                continue;
                            }

                            accountsList.Add(accountID);
                        }

                        // The scan moves the first posting whose mapped account is a candidate and
                        // whose absolute foreign-currency value equals the invoice total to index
                        // 0, keeping the order of the rest. Example: postings A 300, B 250, C 50
                        // with total 250 and B on a candidate account become B, A, C.
                        for (int i = 0; i < res_Postings.Rows.Count; i++)
                        {
                            TzDataRow res_PostingNew = res_Postings.Rows[i];
                            decimal postingAmount = Math.Abs(res_PostingNew[TzPostingFilter.FCVALUE].DecimalValue);
                            res_POSTING_ACCOUNT_ID = res_Postings.Rows[i][TzPostingFilter.ACCOUNT_ID].IntValue;
                            accountForeignID = -1;
                            if (!parent.FindID(TzTable.ACCOUNT, res_POSTING_ACCOUNT_ID, ref accountForeignID))
                            {
                                return TzCommandError.InconsistentAccountExternalID;
                            }
                            if (accountsList.Contains(accountForeignID) && invoiceTotalAmount == postingAmount)
                            {
                                // A match that already sits at index 0 ends the scan without a
                                // move or a warning.
                                if (i == 0)
                                {
                                    break;
                                }
                                res_Postings.Rows.RemoveAt(i);
                                res_Postings.Rows.Insert(0, res_PostingNew);
                                // EXT START 5605
                                result = AddError(new TzWarningItem(TzCommandError.OrderedPostingChanged, res_InvoiceNew));
                                if (result == TzCommandError.NONE)
                                {
                                    break;
                                }
                                return result;
                                // EXT END 5605
                            }

                            // Reaching the last posting without a match records
                            // AmountMissingInInvoice; the import carries on when AddError returns
                            // NONE.
                            if (i == res_Postings.Rows.Count - 1)
                            {
                                result = AddError(new TzErrorItem(
                                    TzCommandError.AmountMissingInInvoice,
                                    res_InvoiceNew));
                                if (result != TzCommandError.NONE)
                                {
                                    return result;
                                }
                            }
                        }
                    }
                }
            }
            // EXT END 5379

            if (transactionAction == TzCoincidenceAction.INSERT || transactionAction == TzCoincidenceAction.MERGE)
            {
                // Closed-year and date-window rules apply to inserts and merges alike but are
                // skipped for new clients and in client-verify mode.
                if (!parent.IsNewClient && !parent.isClientVerify)   // EXT 5334
                {
                    // Booking into a closed fiscal year is allowed only locally, for a
                    // non-corrective import, with FISCAL_YEAR update access and allowBookClosedFY
                    // set; a non-local import into a closed year is refused.
                    if (fy.row[TzFiscalYearFilter.IS_CLOSED].BooleanValue)
                    {
                        if (parent.IsLocal)
                        {
                            if (row_Transaction[TzTransactionFrnFilter.IS_CORRECTIVE_IMPORT].BooleanValue ||
                                !TZ_CI.SAR.Access(
                                    TzAccessArea.FISCAL_YEAR,
                                    TzAccessMethod.UPDATE) || !allowBookClosedFY)
                            {
                                return TzCommandError.BookingFYIsClosed;
                            }
                        }
                        else
                        {
                            return TzCommandError.BookingFYIsClosed;
                        }
                    }

                    // A merge also applies the same rule to the fiscal year of the stored record's
                    // date; FirstOrDefault is used there, so a stored date outside every known
                    // year skips this check instead of throwing.
                    if (transactionAction == TzCoincidenceAction.MERGE && res_TransactionOld is not null)
                    {
                        DateTime transactionDocDate = res_TransactionOld[TzTransactionFilter.DOC_DATE].DateValue;

                        FY fyOld = allFiscalYears.FirstOrDefault(f => transactionDocDate >= f.dateBegin && transactionDocDate < f.dateEnd);

                        if ((fyOld is not null) && fyOld.row[TzFiscalYearFilter.IS_CLOSED].BooleanValue)
                        {
                            if (parent.IsLocal)
                            {
                                if (row_Transaction[TzTransactionFrnFilter.IS_CORRECTIVE_IMPORT].BooleanValue ||
                                    !TZ_CI.SAR.Access(
                                        TzAccessArea.FISCAL_YEAR,
                                        TzAccessMethod.UPDATE) || !allowBookClosedFY)
                                {
                                    return TzCommandError.BookingFYIsClosed;
                                }
                            }
                            else
                            {
                                return TzCommandError.BookingFYIsClosed;
                            }
                        }
                    }

                    // The document date must also lie in the year's docDateBegin..docDateEnd
                    // window, end exclusive; locally this is waived only for non-corrective
                    // imports with FISCAL_YEAR update access, otherwise the
                    // corrective-inconsistency error is returned.
                    if (docDate < fy.docDateBegin ||
                        docDate >= fy.docDateEnd)
                    {
                        if (parent.IsLocal)
                        {
                            if (row_Transaction[TzTransactionFrnFilter.IS_CORRECTIVE_IMPORT].BooleanValue)
                            {
                                return TzCommandError.AccountingCalendarAreNotConsistentWithinTransactionCorrective;
                            }
                            if (!TZ_CI.SAR.Access(
                                    TzAccessArea.FISCAL_YEAR,
                                    TzAccessMethod.UPDATE))
                            {
                                return TzCommandError.AccountingCalendarAreNotConsistentWithinTransactionCorrective;
                            }
                        }
                        else
                        {
                            return TzCommandError.AccountingCalendarAreNotConsistentWithinTransactionCorrective;
                        }
                    }
                }

                // Deleted rows keep their number. Otherwise a number is assigned on every INSERT,
                // and on a MERGE only when a positive OLD_DOC_NUM differs from the current number.
                // Example: stored 40 and incoming 40 keep it; incoming 41 goes through the circle.
                if (!row_Transaction[TzTransactionFilter.DELETED].BooleanValue)
                {
                    // IMP42748
                    if ((transactionAction == TzCoincidenceAction.INSERT
                        || (row_Transaction[TzTransactionFrnFilter.OLD_DOC_NUM].IntValue > 0
                        && docNumber != row_Transaction[TzTransactionFrnFilter.OLD_DOC_NUM].IntValue)))
                    {
                        // int.MaxValue is turned into -1, which the non-local branch below
                        // replaces with cNumbers.CurrNum.
                        if (docNumber == int.MaxValue)
                        {
                            docNumber = -1;
                        }
                        /***************************************************************
                         * Am Mandantenanfang ist die Nummernliste immer die erste Liste. 
                         * Ist die Docnum größer dann such die korrekte Nummernliste
                         * **************************************************************/
                        if (docNumber > 0)
                        {
                            // An explicit number outside the current circle selects another circle
                            // of the same fiscal year: the list is walked in order and the last
                            // array whose StartNum is not above the number wins, or cNumbers is
                            // kept if the first already starts above it. Example: starts 1, 1000,
                            // 5000 and number 1200 select the array starting at 1000.
                            if (docNumber > cNumbers.StopNum || docNumber < cNumbers.StartNum)
                            {
                                List<TzTransactionNumberArray> list = fyNumbers[fy.ID];
                                for (int i = 0; i < list.Count; i++)
                                {
                                    TzTransactionNumberArray transactionNumberArray = list[i];
                                    if (transactionNumberArray.StartNum > docNumber)
                                    {
                                        break;
                                    }

                                    cNumbers = transactionNumberArray;
                                }
                            }
                        }
                        // EXT START 5334
                        bool numbersContains = docNumber > 0 && cNumbers.Contains(docNumber);
                        // A local free-invoice row whose number cNumbers.Contains reports is not
                        // imported: the number Add yields is published in a Num table of
                        // TZ_CI.ds_out together with CurrNum and the requested number, and
                        // TransactionNumberRepairNeeded is returned before the savepoint is set.
                        if (parent.IsLocal && isFreeInvoice && numbersContains)
                        {
                            int num = cNumbers.Add(docNumber);
                            int numReplace = row_Transaction[TzTransactionFrnFilter.OLD_DOC_NUM].IntValue;
                            // On a merge a smaller positive stored number is suggested instead.
                            // Example: Add yields 88 and OLD_DOC_NUM is 75, so 75 is written as
                            // docNumNew.
                            if (numReplace > 0 && transactionAction == TzCoincidenceAction.MERGE && numReplace < num)
                            {
                                num = numReplace;
                            }
                            DataTable dtOutput = TZ_CI.ds_out.Tables.Add("Num");
                            dtOutput.Columns.Add("currNum", typeof(int));
                            dtOutput.Columns.Add("docNum", typeof(int));
                            dtOutput.Columns.Add("docNumNew", typeof(int));
                            DataRow row = dtOutput.NewRow();
                            row["currNum"] = cNumbers.CurrNum;
                            row["docNum"] = docNumber;
                            row["docNumNew"] = num;
                            dtOutput.Rows.Add(row);
                            return TzCommandError.TransactionNumberRepairNeeded;
                            // EXT END 5334
                        }
                        else if (isDocNumberSet || numbersContains)
                        {
                            // Rows that need a number, or whose number the circle contains, are
                            // marked isImported so CurrNum advances after success; the number
                            // before assignment is kept in OLD_DOC_NUM, and a row without a number
                            // takes cNumbers.CurrNum.
                            isImported = true;
                            // EXT START 6207
                            // EXT START 5903
                            row_Transaction[TzTransactionFrnFilter.OLD_DOC_NUM].Value = docNumber;
                            // EXT END 5903
                            // EXT END 6207
                            if (isDocNumberSet)
                            {
                                docNumber = cNumbers.CurrNum;
                            }
                        }
                        else if (parent.IsLocal)
                        {
                            // Other local rows with an explicit number advance CurrNum only when
                            // the number lies within StartNum..StopNum of the selected circle.
                            isImported = (docNumber >= cNumbers.StartNum && docNumber <= cNumbers.StopNum);
                        }
                        else if (docNumber == -1)  // EXT 5334
                        {
                            isImported = true;
                            docNumber = cNumbers.CurrNum;
                        }
                        // The row stores what cNumbers.Add returns, which can differ from the
                        // number passed in.
                        row_Transaction[TzTransactionFilter.DOC_NUMBER].Value = cNumbers.Add(docNumber);
                        // Non-local rows whose number the circle contains additionally get a
                        // DocCorrAdded warning.
                        if (numbersContains && !parent.IsLocal)
                        {
                            // IMP42748
                            AddError(transactionErrors, new TzWarningItem(TzCommandError.DocCorrAdded, row_Transaction));
                        }
                    }
                }
                // IMP42559
                if (transactionAction == TzCoincidenceAction.MERGE
                    && fyID != res_TransactionOld[TzTransactionFilter.FY_ID].IntValue
                    && cNumbers.Contains(docNumber))
                {
                    row_Transaction[TzTransactionFilter.DOC_NUMBER].Value = cNumbers.Add(docNumber);
                }
            }

            // EXT START 5334
            try
            {
                // Everything from here runs under the savepoint transactionPoint; balanceManager
                // is cleared before the writes and committed only when the savepoint is committed.
                parent.SavePoint(transactionPoint);

                balanceManager.Clear();

                switch (transactionAction)
                {
                    case TzCoincidenceAction.INSERT:
                        {

                            // On insert the source GUID is kept when no stored transaction uses
                            // it; otherwise newTransactionID keeps the fresh or matched GUID
                            // chosen earlier, which an empty source GUID always gets.
                            if (transactionID != Guid.Empty)
                            {
                                dbm.Table = TzTable.TRANSACTION;
                                dbm.Criteria.Add(TzTransactionFilter.GUID, TzSQLOperator.EQUAL, transactionID, true);
                                int rowCount;
                                result = dbm.dbCount(out rowCount);
                                if (result != TzCommandError.NONE)
                                {
                                    return result;
                                }
                                if (rowCount == 0)
                                {
                                    newTransactionID = transactionID;
                                }
                            }

                            // EXT END 5334
                            result = ImportPostings(row_Transaction, newTransactionID, res_Postings); // EXT 5334

                            if (result != TzCommandError.NONE)
                            {
                                return result;
                            }

                            // An inserted transaction takes the next position; a deleted one draws
                            // a second position for POSITION_UNDELETED, an active one stores -1
                            // there. Example: if GetNextPosition yields 500 then 501, a deleted
                            // row gets POSITION 500 and POSITION_UNDELETED 501.
                            row_Transaction[TzTransactionFilter.POSITION].Value = GetNextPosition();
                            if (row_Transaction[TzTransactionFilter.DELETED].BooleanValue)
                            {
                                row_Transaction[TzTransactionFilter.POSITION_UNDELETED].Value = GetNextPosition();
                            }
                            else
                            {
                                row_Transaction[TzTransactionFilter.POSITION_UNDELETED].Value = -1;
                            }

                            // The insert uses a detached copy stamped with the target GUID; the
                            // row itself only receives that GUID after the type-specific step
                            // succeeds.
                            dbm.DataRow = new TzDataRow(row_Transaction, false);   // EXT 5334
                            dbm.DataRow.Guid = newTransactionID;         // EXT 5334
                            result = dbm.dbInsertWithID();

                            if (result != TzCommandError.NONE)
                            {
                                return result;
                            }

                            switch (transactionType)
                            {
                                // Direct-input types need TRANSACTION insert access on local
                                // imports; the check runs after the row has been written, and
                                // assigning result before returning lets the finally block roll
                                // the insert back. Both source-type branches apply the same check.
                                case TzTransactionType.INDICATED:
                                case TzTransactionType.TRIAL:
                                    if (parent.IsLocal)
                                    {
                                        if (row_Transaction[TzTransactionFrnFilter.TRANSACTION_SOURCE_TYPE_ID].IntValue ==
                                            (int)TzTransactionSourceType.INDICATED)
                                        {
                                            if (!TZ_CI.Access(
                                                    TzAccessArea.TRANSACTION,
                                                    TzAccessMethod.INSERT))
                                            {
                                                return result = TzCommandError.SAR_IMPORT_DIRECT_INPUT_NOT_ALLOWED;
                                            }
                                        }
                                        else if (!TZ_CI.Access(
                                            TzAccessArea.TRANSACTION,
                                            TzAccessMethod.INSERT))
                                        {
                                            return result = TzCommandError.SAR_IMPORT_DIRECT_INPUT_NOT_ALLOWED;
                                        }
                                    }
                                    break;
                                case TzTransactionType.INVOICE:
                                    // Invoice data is written through ImportInvoiceTransaction,
                                    // whose last argument is false when the lookup found a stored
                                    // invoice with this GUID.
                                    result = ImportInvoiceTransaction(
                                        row_Transaction, res_InvoiceNew, res_Postings, newTransactionID, !isInvoiceFound);  // EXT 5334
                                    if (result != TzCommandError.NONE)
                                    {
                                        return result;
                                    }
                                    break;
                                case TzTransactionType.PAYMENT:
                                    // Payment details are imported with the insert flag set; a
                                    // failure aborts only locally, while non-local imports reset
                                    // result to NONE and keep the transaction.
                                    result = ImportPaymentTransaction(
                                        row_Transaction, newTransactionID, true, res_Postings); // EXT 5334
                                    if (result != TzCommandError.NONE)
                                    {
                                        if (parent.IsLocal)
                                        {
                                            return result;
                                        }
                                        else
                                        {
                                            result = TzCommandError.NONE;
                                        }
                                    }
                                    break;
                                default:
                                    return TzCommandError.TransactionTypeError;
                            }
                            row_Transaction.Guid = newTransactionID;  // EXT 5334
                            break;
                        }

                    // EXT 5334
                    case TzCoincidenceAction.MERGE:
                        {
                            // A merge always targets the stored record's GUID, whatever the
                            // earlier lookup chose.
                            newTransactionID = res_TransactionOld.Guid;

                            // The transaction counts as moved outside client-verify mode when the
                            // stored record is active and its creation timestamp differs from the
                            // row's.
                            bool hasBeenMoved =
                                ((!parent.isClientVerify) &&
                                // We check if the posting-date has been changed.
                                (!res_TransactionOld[TzTransactionFilter.DELETED].BooleanValue) &&
                                (res_TransactionOld[TzTransactionFilter.CREATING_DATETIME].DateTimeValue !=
                                    row_Transaction[TzTransactionFilter.CREATING_DATETIME].DateTimeValue));

                            if (hasBeenMoved)
                            {
                                // For a moved transaction, CreateDeletedCopyTransaction receives
                                // the stored GUID and the new creation time before anything of the
                                // stored record is changed.
                                result = CreateDeletedCopyTransaction(
                                    res_TransactionOld.Guid, creatingDateTime);     // EXT 5334
                                if (result != TzCommandError.NONE)
                                {
                                    return result;
                                }
                            }

                            // DeletePostings on the stored record runs before ImportPostings
                            // writes the new set under the same GUID; a failure of either rolls
                            // back the savepoint.
                            result = DeletePostings(res_TransactionOld, true);
                            if (result != TzCommandError.NONE)
                            {
                                return result;
                            }

                            result = ImportPostings(row_Transaction, newTransactionID, res_Postings); // EXT 5334
                            if (result != TzCommandError.NONE)
                            {
                                return result;
                            }

                            switch (transactionType)
                            {
                                // Same access rule as on insert, but requiring TRANSACTION update
                                // access.
                                case TzTransactionType.INDICATED:
                                case TzTransactionType.TRIAL:
                                    if (parent.IsLocal)
                                    {
                                        if (row_Transaction[TzTransactionFrnFilter.TRANSACTION_SOURCE_TYPE_ID].IntValue == (int)TzTransactionSourceType.INDICATED)
                                        {
                                            if (!TZ_CI.Access(TzAccessArea.TRANSACTION, TzAccessMethod.UPDATE))
                                            {
                                                return result = TzCommandError.SAR_IMPORT_DIRECT_INPUT_NOT_ALLOWED;
                                            }
                                        }
                                        else if (!TZ_CI.Access(TzAccessArea.TRANSACTION, TzAccessMethod.UPDATE))
                                        {
                                            return result = TzCommandError.SAR_IMPORT_DIRECT_INPUT_NOT_ALLOWED;
                                        }
                                    }
                                    break;
                                case TzTransactionType.INVOICE:
                                    result = ImportInvoiceTransaction(row_Transaction, res_InvoiceNew, res_Postings, newTransactionID, false);  // EXT 5334
                                    if (result != TzCommandError.NONE)
                                    {
                                        return result;
                                    }
                                    break;
                                case TzTransactionType.PAYMENT:
                                    // The payment import runs with its insert flag false;
                                    // non-local failures are again ignored.
                                    result = ImportPaymentTransaction(row_Transaction, newTransactionID, false, res_Postings); // EXT 5334
                                    if (result != TzCommandError.NONE)
                                    {
                                        if (parent.IsLocal)
                                        {
                                            return result;
                                        }
                                        else
                                        {
                                            result = TzCommandError.NONE;
                                        }
                                    }
                                    break;
                                default:
                                    return TzCommandError.TransactionTypeError;
                            }

                            // Outside client-verify mode, local merges of INDICATED, TRIAL or
                            // INVOICE transactions run CheckTransactionLink on the target GUID;
                            // the type is re-read from the row, so a TRIAL stored as INDICATED is
                            // still covered.
                            if (!parent.isClientVerify)   // EXT 5334
                            {
                                TzTransactionType transactionTypeID = (TzTransactionType)row_Transaction[TzTransactionFilter.TRANSACTION_TYPE_ID].IntValue;
                                if (parent.IsLocal && (transactionTypeID == TzTransactionType.INDICATED ||
                                    transactionTypeID == TzTransactionType.TRIAL ||
                                    transactionTypeID == TzTransactionType.INVOICE))
                                {
                                    result = CheckTransactionLink(newTransactionID);  // EXT 5334
                                    if (result != TzCommandError.NONE)
                                    {
                                        return result;
                                    }
                                }
                            }

                            // A moved transaction gets a new position from GetNextPosition and -1
                            // as POSITION_UNDELETED.
                            if (hasBeenMoved)
                            {
                                row_Transaction[TzTransactionFilter.POSITION].Value = GetNextPosition();
                                row_Transaction[TzTransactionFilter.POSITION_UNDELETED].Value = -1;
                            }

                            dbm.DataRow = row_Transaction;
                            // XOR removes GUID from the full update set, so every other column is
                            // written to the record with the target GUID.
                            dbm.UpdFlt = dbm.UpdFlt.All ^ TzTransactionFilter.GUID;
                            dbm.Criteria.Add(TzTransactionFilter.GUID, TzSQLOperator.EQUAL, newTransactionID, true);  // EXT 5334
                            result = dbm.dbUpdate();
                            if (result != TzCommandError.NONE)
                            {
                                return result;
                            }
                            break;
                        }

                    case TzCoincidenceAction.DELETE:

                        // DELETE writes no transaction or postings here; only invoice transactions
                        // pass their data to ImportInvoiceTransaction, the other listed types are
                        // accepted unchanged.
                        switch (transactionType)
                        {
                            case TzTransactionType.INDICATED:
                                break;
                            case TzTransactionType.TRIAL:
                                break;
                            case TzTransactionType.PAYMENT:
                                break;
                            case TzTransactionType.INVOICE:
                                result = ImportInvoiceTransaction(row_Transaction, res_InvoiceNew, res_Postings, newTransactionID, false);  // EXT 5334
                                if (result != TzCommandError.NONE)
                                {
                                    return result;
                                }
                                break;
                            default:
                                return TzCommandError.TransactionTypeError;
                        }
                        break;
                }
                // After success the stored document number is read back from the row, and
                // isImported moves CurrNum past it. Example: a row stored with 57 leaves CurrNum
                // at 58.
                if (result == TzCommandError.NONE)
                {
                    docNumber = row_Transaction[TzTransactionFilter.DOC_NUMBER].IntValue;
                    if (isImported)
                    {
                        cNumbers.CurrNum = docNumber + 1;
                    }
                    // A Mandalink-listed transaction is removed from the pending set once it has
                    // been written, so a later row matching the same ID is handled as NEW.
                    if (isMandalinkActive && res_TransactionOld is not null && mandalinkTransactionIDs.Contains(newTransactionID))
                    {
                        mandalinkTransactionIDs.Remove(newTransactionID);
                    }

                    // hashTransactions records the mapping from source GUID to stored GUID, and
                    // the result of that call becomes the method's result.
                    result = AddElement(transactionErrors, hashTransactions, transactionID, newTransactionID);  // EXT 5334

                    // IMP10582
                    bool isTransactionCounterUpdateRequired = false;
                    // Only inserts and merges count, each raising its own counter through
                    // Interlocked.Increment; DELETE leaves both counters and the booking-text pass
                    // alone.
                    switch (transactionAction)
                    {
                        case TzCoincidenceAction.INSERT:
                            Interlocked.Increment(ref transactionNewCount);
                            isTransactionCounterUpdateRequired = true;
                            break;
                        case TzCoincidenceAction.MERGE:
                            Interlocked.Increment(ref transactionChangedCount);
                            isTransactionCounterUpdateRequired = true;
                            break;
                    }
                    // With replaceBookingText on, the target transaction's postings that belong to
                    // invoice or payment transactions and carry no user-defined text are reloaded,
                    // ordered by document number and then position, to regenerate their text.
                    if (parent.replaceBookingText && isTransactionCounterUpdateRequired)
                    {
                        dbm.Table = TzTable.POSTING;
                        dbm.SelFlt = dbm.SelFlt.Empty
                            | TzPostingFilter.ID
                            | TzPostingFilter.LINK_ID
                            | TzPostingFilter.TEXT
                            | TzPostingFilter.POSITION
                            | TzPostingFilter.TRANSACTION_ID;
                        dbm.FrnFlt = dbm.FrnFlt.Empty
                            | TzPostingFrnFilter.PARTY_NUMBER
                            | TzPostingFrnFilter.PARTY_SHORT_NAME
                            | TzPostingFrnFilter.PARTY_NAME
                            | TzPostingFrnFilter.INVOICE_NUMBER
                            | TzPostingFrnFilter.ACCOUNTING_NO
                            | TzPostingFrnFilter.INVOICE_NUM
                            | TzPostingFrnFilter.CURRENCY_CODE
                            | TzPostingFrnFilter.FCVALUE
                            | TzPostingFrnFilter.PERSON_ROLE_ID
                            | TzPostingFrnFilter.DOC_NUM
                            | TzPostingFrnFilter.PAYMENT_TRANSACTION_TYPE_ID
                            | TzPostingFrnFilter.TRANSACTION_TYPE_ID
                            | TzPostingFrnFilter.TRANSACTION_HAS_INVOICE_NR;
                        dbm.Criteria.Add(TzPostingFilter.TRANSACTION_ID, TzSQLOperator.EQUAL, newTransactionID, true);
                        dbm.Criteria.Add(TzPostingFrnFilter.TRANSACTION_TYPE_ID, TzSQLOperator.IN, new int[] { (int)TzTransactionType.INVOICE, (int)TzTransactionType.PAYMENT }, true);
                        dbm.Criteria.Add(TzPostingFrnFilter.TEXT_IS_USER_DEFINED, TzSQLOperator.EQUAL, false, true);
                        dbm.Order.Add(TzPostingFrnFilter.DOC_NUM);
                        dbm.Order.Add(TzPostingFilter.POSITION);
                        DataTable postings = null;
                        result = dbm.dbSelect(out postings);
                        if (result != TzCommandError.NONE)
                        {
                            return result;
                        }
                        if (postings.Rows.Count > 0)
                        {
                            // postingNumber counts postings whose link ID is set and not yet in
                            // the set, while the set collects the postings' own transaction IDs.
                            // Example: link IDs X, empty and Y, neither equal to the target GUID,
                            // give 2.
                            int postingNumber = 0;
                            HashSet<Guid> transactionIDs = new HashSet<Guid>();
                            foreach (DataRow row in postings.Rows)
                            {
                                TzDataRow postingRow = new TzDataRow(row);
                                Guid postingTransactionID = postingRow[TzPostingFilter.TRANSACTION_ID].GuidValue;
                                Guid linkID = postingRow[TzPostingFilter.LINK_ID].GuidValue;
                                if (linkID == Guid.Empty)
                                {
                                    continue;
                                }
                                if (transactionIDs.Contains(linkID))
                                {
                                    continue;
                                }
                                postingNumber++;
                                transactionIDs.Add(postingTransactionID);
                            }
                            // One joker row of dtJoker is reused for every posting; each field is
                            // overwritten before that posting's text is rendered.
                            dtJoker.Rows.Clear();
                            DataRow joker = dtJoker.NewRow();
                            foreach (DataRow row in postings.Rows)
                            {
                                TzDataRow postingRow = new TzDataRow(row);
                                TzTransactionType jokerTransactionTypeID = (TzTransactionType)postingRow[TzPostingFrnFilter.TRANSACTION_TYPE_ID].IntValue;
                                TzJokerType jokerType = TzJokerType.NONE;
                                Type jokerClass = null;
                                // Invoice postings use TzInvoiceJokers when
                                // TRANSACTION_HAS_INVOICE_NR is -1 and the credit-memo type with
                                // TzPrePaymentJokers otherwise; payments choose by payment
                                // transaction type, and any other type keeps NONE with no joker
                                // class.
                                if (jokerTransactionTypeID == TzTransactionType.INVOICE)
                                {
                                    int invoiceID = postingRow[TzPostingFrnFilter.TRANSACTION_HAS_INVOICE_NR].IntValue;
                                    jokerType = ((invoiceID == -1) ? TzJokerType.INVOICE : TzJokerType.INVOICE_CREDITMEMO);
                                    jokerClass = ((invoiceID == -1) ? typeof(TzInvoiceJokers) : typeof(TzPrePaymentJokers));
                                }
                                else if (jokerTransactionTypeID == TzTransactionType.PAYMENT)
                                {
                                    TzPaymentTransactionType paymentTransactionTypeID = (TzPaymentTransactionType)postingRow[TzPostingFrnFilter.PAYMENT_TRANSACTION_TYPE_ID].IntValue;
                                    if (paymentTransactionTypeID == TzPaymentTransactionType.PAYMENT)
                                    {
                                        jokerType = TzJokerType.PAYMENT;
                                        jokerClass = typeof(TzPaymentJokers);
                                    }
                                    else if (paymentTransactionTypeID == TzPaymentTransactionType.ESR)
                                    {
                                        jokerType = TzJokerType.ESR;
                                        jokerClass = typeof(TzESRJokers);
                                    }
                                    else if (paymentTransactionTypeID == TzPaymentTransactionType.PAYMENT_RUN)
                                    {
                                        jokerType = TzJokerType.PAYRUN;
                                        jokerClass = typeof(TzPaymentRunJokers);
                                    }
                                }
                                string postingText = postingRow[TzPostingFilter.TEXT].StringTrimValue;
                                int position = postingRow[TzPostingFilter.POSITION].IntValue;
                                // The joker fields come from the posting's party, invoice,
                                // currency and document data, plus the count computed above.
                                joker["partyNum"] = postingRow[TzPostingFrnFilter.PARTY_NUMBER].IntValue;
                                joker["partyShortName"] = postingRow[TzPostingFrnFilter.PARTY_SHORT_NAME].StringTrimValue;
                                joker["partyName"] = postingRow[TzPostingFrnFilter.PARTY_NAME].StringTrimValue;
                                joker["invoiceNum"] = postingRow[TzPostingFrnFilter.INVOICE_NUMBER].IntValue;
                                joker["invoiceText"] = postingRow[TzPostingFrnFilter.ACCOUNTING_NO].StringTrimValue;
                                joker["freeInvoiceNum"] = postingRow[TzPostingFrnFilter.INVOICE_NUM].StringTrimValue;
                                joker["currencyCode"] = postingRow[TzPostingFrnFilter.CURRENCY_CODE].StringTrimValue;
                                joker["totalAmount"] = postingRow[TzPostingFrnFilter.FCVALUE].DecimalValue;
                                joker["personRoleFID"] = postingRow[TzPostingFrnFilter.PERSON_ROLE_ID].IntValue;
                                joker["docNum"] = postingRow[TzPostingFrnFilter.DOC_NUM].IntValue;
                                joker["postingNumber"] = postingNumber;
                                DataTable text = null;
                                // Text templates are loaded once per joker type through
                                // OnDefaultText.GetTextByType and cached in dictJokers; a load
                                // failure aborts and rolls back.
                                if (dictJokers.ContainsKey(jokerType))
                                {
                                    text = dictJokers[jokerType];
                                }
                                else
                                {
                                    result = OnDefaultText.GetTextByType(parent.TZ_CI, jokerType, ref text, parent.clientID);
                                    if (result != TzCommandError.NONE)
                                    {
                                        return result;
                                    }
                                    dictJokers.Add(jokerType, text);
                                }
                                string temp = string.Empty;
                                // The posting at position 1 uses the template with textIndex 1,
                                // every other posting textIndex 2; with no template row or an
                                // empty text the posting is left as it is.
                                DataRow[] rows = text.Select($"textIndex = {((position == 1) ? 1 : 2)}");
                                if (rows.Length != 0)
                                {
                                    temp = rows[0]["text"].ToString();
                                }
                                if (!string.IsNullOrEmpty(temp))
                                {
                                    string newText = TzJokerManager.GetString(temp, jokerClass, joker);
                                    // The rendered text is written only when it differs from the
                                    // stored text, updating just the TEXT column of that posting
                                    // by its ID.
                                    if (newText != postingText)
                                    {
                                        dbm.Table = TzTable.POSTING;
                                        dbm.UpdFlt = dbm.UpdFlt.Empty | TzPostingFilter.TEXT;
                                        dbm.Criteria.Add(TzPostingFilter.ID, TzSQLOperator.EQUAL, postingRow.Guid, true);
                                        dbm.DataRow[TzPostingFilter.TEXT].Value = newText;
                                        result = dbm.dbUpdate();
                                        if (result != TzCommandError.NONE)
                                        {
                                            return result;
                                        }
                                    }
                                }
                            }
                        }
                    }
                    // IMP10582
                }
            }
            finally
            {
                // Any non-NONE result rolls back everything done since the savepoint; success
                // commits it and then commits balanceManager.
                if (result != TzCommandError.NONE)
                {
                    parent.RollbackPoint(transactionPoint);
                }
                else
                {
                    parent.CommitPoint(transactionPoint);
                    // IMP42944
                    balanceManager.Commit();
                }
                /*****************************
                 * Dieser Code ist sehr wichtig, 
                 * da der bereits richtige Buchungssatz in den 
                 * Reversion Bereich zu einem Client geschrieben werden muss.
                 * **************************/
                lastTransactionID = newTransactionID;           // EXT 5334
                // These assignments run on success and failure alike, so after a failure inside
                // the try they still name the attempted GUID and whether it was an insert.
                isLastInsert = transactionAction == TzCoincidenceAction.INSERT;
            }
            // EXT END 5334

            return result;
        }
        #endregion
    }
}
