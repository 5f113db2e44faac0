/*
 * Command handlers for recurring transactions. Each handler takes the client object TZ_CI, checks
 * the input tables in TZ_CI.ds_in, runs queries through a TzDBManager, and returns a
 * TzCommandError, mostly stopping at the first code other than SL_NOERROR. Save, GetList,
 * GetCustomList, GetRecurrentTransaction and bllPeriodicalAccrual pass their results back through
 * TZ_CI.AddOutTable or OnAT.GetTransactionTables. Delete hands its rows to a TzRemover, and
 * Increase writes only to the database. Inside a handler, one TzDBManager is reused for several
 * queries: before each query its Table, SelFlt and FrnFlt are set again, then criteria and
 * ordering are added. The pieces build on each other: a transaction row holds the accrual range
 * and an ID, and its posting rows link to it through recurrentTransactionFID and are ordered by
 * SortIndex.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using IxtaVik;


namespace JalraRex
{
    /// <summary>
    /// Has no fields, so calls share no state; everything a handler needs comes from TZ_CI or the
    /// database.
    /// </summary>
    internal static class OnRecurrentTransaction
    {
        /// <summary>
        /// Stores one recurrent transaction and its postings, then returns them as read back from
        /// the database rather than echoing the input.
        /// </summary>
        internal static TzCommandError Save(TzNetClient TZ_CI)
        {
            TzCommandError err;

            // The transaction table is checked with count 1 and the full transaction filter, so
            // every transaction column is required here.
            err = TzDataManager.CheckInputValues(TZ_CI, TzTable.RecurrentTransaction, 1, new TzFilter(typeof(TzRecurrentTransactionFilter)).All);
            if (err != TzCommandError.SL_NOERROR)
                return err;

            // All ^ RA_TransDoubleTag clears that one flag from the full filter, so the posting
            // check covers every posting column except RA_TransDoubleTag.
            err = TzDataManager.CheckInputValues(TZ_CI, TzTable.RecurrentPosting, -1, new TzFilter(typeof(TzRecurrentPostingFilter)).All ^ TzRecurrentPostingFilter.RA_TransDoubleTag);
            if (err != TzCommandError.SL_NOERROR)
                return err;

            DataTable dtRecurrentTransactionIN = TZ_CI.GetDataTableIn(TzTable.RecurrentTransaction);
            DataTable dtRecurrentPostingIN = TZ_CI.GetDataTableIn(TzTable.RecurrentPosting);

            TzRecurrentTransactionManager tzRecurrentTransactionManager;
            TzDBManager db;
            using (DataSet ds = new DataSet())
            {
                // Copies are added because a DataTable can belong to only one DataSet. The
                // originals already belong to ds_in, and adding them directly would throw.
                ds.Tables.Add(dtRecurrentTransactionIN.Copy());
                ds.Tables.Add(dtRecurrentPostingIN.Copy());

                TzDataManager tzDataManager = new TzDataManager(TZ_CI, true);
                // If the import fails, the method returns before any output is added, and the
                // using block disposes the temporary DataSet.
                err = tzDataManager.Import(TzImportKind.t_tzImportNMPostings, TzFilter.EmptyFilter | TzTable.RecurrentTransaction, ds, false);
                if (err != TzCommandError.SL_NOERROR)
                    return err;

                // The 'as' cast yields null if the manager is of another type, and the next line
                // would then throw. The RecurrentTransaction manager must therefore be a
                // TzRecurrentTransactionManager.
                tzRecurrentTransactionManager = tzDataManager.GetManager(TzTable.RecurrentTransaction) as TzRecurrentTransactionManager;
                // lastRecurrentTransactionID, read from the manager after the import, is the key
                // used for both read-back queries below.
                Guid lastRecurrentTransactionID = tzRecurrentTransactionManager.lastRecurrentTransactionID;

                db = new TzDBManager(TZ_CI);
                db.Table = TzTable.RecurrentTransaction;
                db.SelFlt = db.SelFlt.All;
                db.FrnFlt = db.FrnFlt.Empty;
                db.Criteria.Add(TzRecurrentTransactionFilter.RecurrentTransactionID, TzSQLOperator.Equal, lastRecurrentTransactionID);
                // From here on, the variable holds the stored transaction row, not the input
                // table.
                dtRecurrentTransactionIN = null;
                err = db.dbSelect(out dtRecurrentTransactionIN);
                if (err != TzCommandError.SL_NOERROR)
                    return err;

                db.Table = TzTable.RecurrentPosting;
                db.SelFlt = db.SelFlt.All;
                db.FrnFlt = db.FrnFlt.Empty;
                db.Criteria.Add(TzRecurrentPostingFilter.RecurrentTransactionFID, TzSQLOperator.Equal, lastRecurrentTransactionID);
                // Postings come back in SortIndex order, so the caller gets them in their stored
                // sequence.
                db.Order.Add(TzRecurrentPostingFilter.SortIndex);
                dtRecurrentPostingIN = null;
                err = db.dbSelect(out dtRecurrentPostingIN);
                if (err != TzCommandError.SL_NOERROR)
                    return err;
            }
            // These tables come from dbSelect, not from the disposed DataSet, so they stay usable
            // after the using block.
            TZ_CI.AddOutTable(dtRecurrentTransactionIN, null, true);
            TZ_CI.AddOutTable(dtRecurrentPostingIN, null, true);

            return err;
        }

        /// <summary>
        /// Returns the recurrent postings selected by the data view, each with accrualAmount and
        /// accrualFCAmount computed per transaction, plus the client's IsDefault date row.
        /// </summary>
        internal static TzCommandError GetList(TzNetClient TZ_CI)
        {
            TzCommandError err;
            TzDBDataViewManager tzDBDataViewManager = null;
            // GetInstance fills tzDBDataViewManager through ref; the DV_RECURRENTPOSTING view
            // decides which rows, filters and settings (ExecutionDate, DailyRounding) apply.
            err = TzDBDataViewManager.GetInstance(TZ_CI, TzDataViewEnum.DV_RECURRENTPOSTING, ref tzDBDataViewManager);
            if (err != TzCommandError.SL_NOERROR) return err;
            // The loop below dereferences this cast result, so the instance for
            // DV_RECURRENTPOSTING must be a TzRecurrentPostingDVManager.
            TzRecurrentPostingDVManager recurrentPostingDVManager = tzDBDataViewManager as TzRecurrentPostingDVManager;

            // RecurrentPosting
            TzDBManager db = new TzDBManager(TZ_CI);
            db.Table = TzTable.RecurrentPosting;
            DataTable dtRP = null;   // Table: RecurrentTransaction/RecurrentPosting
            // The view manager configures db first, and FillDBTable then runs it into dtRP. The
            // order matters because FillDBTable reads what FillDBManager set.
            err = recurrentPostingDVManager.FillDBManager(db, true);
            if (err != TzCommandError.SL_NOERROR) return err;
            err = recurrentPostingDVManager.FillDBTable(db, ref dtRP);
            if (err != TzCommandError.SL_NOERROR) return err;

            // A sentinel row at the end flushes the last transaction group
            Guid rTransFIDPrev = dtRP.Rows.Count > 0 ? (Guid)dtRP.Rows[0]["recurrentTransactionFID"] : Guid.Empty;
            // DailyRounding selects the period type that GetPostings uses for every group in this
            // call.
            TzPeriodType pType = recurrentPostingDVManager.DailyRounding ? TzPeriodType.DailyRatioContinuous : TzPeriodType.DailyRatio;

            // Both keys of the sentinel are Guid.Empty. For an empty result, rTransFIDPrev is also
            // Guid.Empty, so the sentinel matches it, no group is flushed, and the loop just
            // breaks.
            DataRow drFake = dtRP.NewRow();
            drFake["recurrentPostingID"] = Guid.Empty;
            drFake["recurrentTransactionFID"] = Guid.Empty;
            dtRP.Rows.Add(drFake);

            // tzdtRP and dictDRP hold only the current group. tzdtRP feeds TzRecurrentTransaction,
            // and dictDRP maps a posting ID back to its row in dtRP so results can be written
            // there.
            TzDataTable tzdtRP = new TzDataTable(TzTable.RecurrentPosting);
            Dictionary<Guid, DataRow> dictDRP = new Dictionary<Guid, DataRow>();
            // Grouping works only if postings of one transaction are adjacent in dtRP. Trace for
            // rows A1, A2, B1, sentinel: A1 and A2 are added to group A. B1 differs, so A is
            // flushed and B1 starts group B. The sentinel differs from B, so B is flushed, then
            // the loop breaks.
            foreach (DataRow drDBTable in dtRP.Rows)
            {
                Guid rPostFID = (Guid)drDBTable["recurrentPostingID"];
                Guid rTransFID = (Guid)drDBTable["recurrentTransactionFID"];

                // A change of transaction key means the previous group is complete, so it is
                // evaluated before the current row is added.
                if (rTransFID != rTransFIDPrev)
                {
                    // This transaction row is built in memory from the group's postings, not
                    // loaded from the transaction table. Its Guid is the group's key.
                    TzDataRow tzdrRTrans = new TzRecurrentTransactionDataRow();
                    tzdrRTrans.Guid = rTransFIDPrev;
                    // The accrual range and HasBeenPosted are taken from the group's first posting
                    // row, which carries these transaction values through the foreign filter.
                    // HasBeenPosted is read as a date.
                    tzdrRTrans[TzRecurrentTransactionFilter.AccrualFrom].Value = tzdtRP.Rows[0][TzRecurrentPostingFrnFilter.AccrualFrom].DateValue;
                    tzdrRTrans[TzRecurrentTransactionFilter.AccrualTo].Value = tzdtRP.Rows[0][TzRecurrentPostingFrnFilter.AccrualTo].DateValue;
                    tzdrRTrans[TzRecurrentTransactionFilter.HasBeenPosted].Value = tzdtRP.Rows[0][TzRecurrentPostingFrnFilter.HasBeenPosted].DateValue;

                    // TzRecurrentTransaction receives the header row and the group's posting rows
                    // and computes the accrual postings from them.
                    TzRecurrentTransaction tzRecurrentTransaction = new TzRecurrentTransaction(tzdrRTrans, tzdtRP);

                    // Each returned posting must carry the Guid of a posting in the current group.
                    // dictDRP[dr.Guid] throws for any other key.
                    foreach (TzDataRow dr in tzRecurrentTransaction.GetPostings(recurrentPostingDVManager.ExecutionDate, pType))
                    {
                        // The amounts are written into the original dtRP rows, so the output table
                        // itself carries the computed accruals.
                        dictDRP[dr.Guid]["accrualAmount"] = dr[TzPostingFilter.CL_Amount].DecimalValue;
                        dictDRP[dr.Guid]["accrualFCAmount"] = dr[TzPostingFilter.FCAmount].DecimalValue;
                    }

                    // Clearing before the next group starts keeps one transaction's postings from
                    // leaking into the next calculation.
                    tzdtRP.Clear();
                    dictDRP.Clear();
                    rTransFIDPrev = rTransFID;
                }
                // The sentinel is checked only after the flush above, so the last real group is
                // evaluated but the sentinel itself is never added as a posting.
                if (drDBTable == drFake) break;

                // Wraps the DataRow so the group table can hold it. Edits for the output go
                // through dictDRP to the same dtRP row.
                TzDataRow tzdr = new TzDataRow(drDBTable);
                tzdtRP.Rows.Add(tzdr);
                // Dictionary.Add throws on a duplicate key, so recurrentPostingID must be unique
                // within a group.
                dictDRP.Add(rPostFID, drDBTable);
            }
            // Removes the sentinel so the output has only real postings. Add and Remove happen
            // outside the foreach, so the enumeration is not disturbed.
            dtRP.Rows.Remove(drFake);

            // The dtRP returned here is the view's result, now with the computed accrual amounts
            // filled in.
            TZ_CI.AddOutTable(dtRP, null, true);

            // RecurentExecutionDate
            DataTable dtNF = null;
            // The same db object is repointed at IsDefault to fetch the client's four next-date
            // fields as a second output table.
            db.Table = TzTable.IsDefault;
            db.SelFlt = db.SelFlt.Empty | TzIsDefaultFilter.NextCurrentIPTDate | TzIsDefaultFilter.NextCurrentIPDate | TzIsDefaultFilter.NextCurrentDate | TzIsDefaultFilter.NextIsDefaultDate;
            db.FrnFlt = db.FrnFlt.Empty;
            // IsDefault rows are matched to the client through IsDefaultFID equal to ClientID.
            db.Criteria.Add(TzIsDefaultFilter.IsDefaultFID, TzSQLOperator.Equal, TZ_CI.ClientID);
            err = db.dbSelect(out dtNF);
            if (err != TzCommandError.SL_NOERROR) return err;

            TZ_CI.AddOutTable(dtNF, null, true);

            return err;
        }

        /// <summary>
        /// Collects what is needed to execute a chosen set of recurrent transactions: the
        /// transactions, their postings, number ranges, forwarding message texts, and an optional
        /// check for entries that are already out of date.
        /// </summary>
        internal static TzCommandError GetCustomList(TzNetClient TZ_CI)
        {
            TzCommandError err;

            // Any number of transaction rows is accepted, but each must carry
            // RecurrentTransactionID.
            err = TzDataManager.CheckInputValues(TZ_CI, TzTable.RecurrentTransaction, -1, TzFilter.EmptyFilter | TzRecurrentTransactionFilter.RecurrentTransactionID);
            if (err != TzCommandError.SL_NOERROR)
                return err;

            // RecurrentSettings must have one row with the three named columns of the given types.
            // The casts below rely on this check.
            err = SQLTransaction.CheckOnInputValues(TZ_CI.ds_in, "RecurrentSettings", 1, "executionDate", "System.DateTime", "checkIsExecuted", "System.Boolean", "dailyRounding", "System.Boolean");
            if (err != TzCommandError.SL_NOERROR)
                return err;

            string strRecurrentTransCoreName = TzTableProvider.Instance.GetTableName(TzTable.RecurrentTransaction);
            IList arrGuidsIN;
            // The ID list feeds the In criteria of both the transaction and the posting query.
            arrGuidsIN = SQLTransaction.TableColumnToArray(TZ_CI.ds_in.Tables[strRecurrentTransCoreName], TzRecurrentTransactionFilter.RecurrentTransactionID);

            // Only the first settings row is read.
            bool checkIsExecuted = (bool)TZ_CI.ds_in.Tables["RecurrentSettings"].Rows[0]["checkIsExecuted"];
            bool dailyRounding = (bool)TZ_CI.ds_in.Tables["RecurrentSettings"].Rows[0]["dailyRounding"];
            DateTime executionDate = (DateTime)TZ_CI.ds_in.Tables["RecurrentSettings"].Rows[0]["executionDate"];

            TzDataTable dtCheckIsExecuted = null;
            TzDBManager dbManag = new TzDBManager(TZ_CI);
            dbManag.Table = TzTable.RecurrentTransaction;
            dbManag.SelFlt = dbManag.SelFlt.All;
            // Code and name of the linked RA record are always joined. EntriesInFuture is added
            // only when the caller asks for the check.
            dbManag.FrnFlt = dbManag.FrnFlt.Empty | TzRecurrentTransactionFrnFilter.RA_CodeName | TzRecurrentTransactionFrnFilter.RA_Name;
            if (checkIsExecuted)
            {
                // The two parameters belong to the EntriesInFuture column: the execution date to
                // test against, and dailyRounding passed as ExactEntriesOnly.
                dbManag.FrnFlt |= TzRecurrentTransactionFrnFilter.EntriesInFuture;
                dbManag.SetParam(TzFieldParam.ExecutionDate, executionDate);
                dbManag.SetParam(TzFieldParam.ExactEntriesOnly, dailyRounding);
            }

            dbManag.Criteria.Add(TzRecurrentTransactionFilter.RecurrentTransactionID, TzSQLOperator.In, arrGuidsIN);
            err = dbManag.dbSelect(out dtCheckIsExecuted);
            if (err != TzCommandError.SL_NOERROR)
                return err;

            // The error is raised only when exactly one transaction was selected and its flag is
            // true. With several transactions, the flags are only returned in the output table.
            if (checkIsExecuted && dtCheckIsExecuted.Rows.Count == 1 && dtCheckIsExecuted.Rows[0][TzRecurrentTransactionFrnFilter.EntriesInFuture].BooleanValue == true)
                return TzCommandError.AT_ERROR_RC_ENTRIES_OUT_OF_DATE;  // entries out of date

            DataTable dtRecurrentPosting = null;
            dbManag.Table = TzTable.RecurrentPosting;
            dbManag.SelFlt = dbManag.SelFlt.All;
            // The foreign filter adds accrual dates, names, codes and the currency unit, ratio and
            // rounding data of the account and the posting currency to each posting row.
            dbManag.FrnFlt = dbManag.FrnFlt.Empty
                             | TzRecurrentPostingFrnFilter.HasBeenPosted
                             | TzRecurrentPostingFrnFilter.AccrualFrom
                             | TzRecurrentPostingFrnFilter.AccrualTo
                             | TzRecurrentPostingFrnFilter.AA_CodeName
                             | TzRecurrentPostingFrnFilter.AA_Name
                             | TzRecurrentPostingFrnFilter.InvoiceTypeName
                             | TzRecurrentPostingFrnFilter.DistributionName
                             | TzRecurrentPostingFrnFilter.ContraAccountName
                             | TzRecurrentPostingFrnFilter.AccountName
                             | TzRecurrentPostingFrnFilter.AccountCode
                             | TzRecurrentPostingFrnFilter.ContraAccountCode
                             | TzRecurrentPostingFrnFilter.CurrencyCode
                             | TzRecurrentPostingFrnFilter.DistributionCode
                             | TzRecurrentPostingFrnFilter.AccountCurrencyUnit
                             | TzRecurrentPostingFrnFilter.AccountCurrencyRatio
                             | TzRecurrentPostingFrnFilter.CurrencyCLUnitRounding
                             | TzRecurrentPostingFrnFilter.CurrencyCLRoundingStep
                             | TzRecurrentPostingFrnFilter.RA_InvoiceTypeCode
                             | TzRecurrentPostingFrnFilter.CurrencyFID
                             | TzRecurrentPostingFrnFilter.CurrencyName
                             | TzRecurrentPostingFrnFilter.CurrencyFCUnitRounding
                             | TzRecurrentPostingFrnFilter.CurrencyRatio
                             | TzRecurrentPostingFrnFilter.CurrencyUnit
                             | TzRecurrentPostingFrnFilter.CurrencyFCRoundingStep;

            // Ordering by transaction and then SortIndex keeps each transaction's postings
            // together and in sequence.
            dbManag.Criteria.Add(TzRecurrentPostingFilter.RecurrentTransactionFID, TzSQLOperator.In, arrGuidsIN);
            dbManag.Order.Add(TzRecurrentPostingFilter.RecurrentTransactionFID);
            dbManag.Order.Add(TzRecurrentPostingFilter.SortIndex);
            err = dbManag.dbSelect(out dtRecurrentPosting);
            if (err != TzCommandError.SL_NOERROR)
                return err;

            // The current fiscal year is always included. The next one is added only under the
            // condition below.
            List<int> fyIds = new List<int>();
            fyIds.Add(TZ_CI.FiscalYearID);

            // The next fiscal year counts only when one exists (not -1) and it is a different year
            // from the current one.
            if (TZ_CI.NextFiscalYearID != -1 && TZ_CI.NextFiscalYearID != TZ_CI.FiscalYearID)
            {
                DateTime current_from, current_to, next_from, next_to;
                err = TZ_CI.GetFYDates(out current_from, out current_to, out next_from, out next_to, TZ_CI.FiscalYearID);
                if (err != TzCommandError.SL_NOERROR)
                    return err;

                // Only the date parts are compared. If the current year ends on day D, an
                // execution on day D adds the next year's number ranges, while an execution on any
                // earlier day uses the current year only.
                if (executionDate.Date == current_to.Date)
                    fyIds.Add(TZ_CI.NextFiscalYearID);
            }

            dbManag.Table = TzTable.NumberRange;
            dbManag.SelFlt = dbManag.SelFlt.All;
            dbManag.FrnFlt = dbManag.FrnFlt.Empty | TzNumRangeFrnFilter.AF_FiscalYearName;

            // With one year, Equal is used. With two, In is used and rows are ordered by fiscal
            // year code first, so each year's ranges stay together.
            if (fyIds.Count == 1)
                dbManag.Criteria.Add(TzNumRangeFilter.AF_FiscalYearID, TzSQLOperator.Equal, TZ_CI.FiscalYearID);
            else
            {
                dbManag.Criteria.Add(TzNumRangeFilter.AF_FiscalYearID, TzSQLOperator.In, fyIds);
                dbManag.Order.Add(TzNumRangeFrnFilter.AF_FiscalYearCode);
            }
            // NumberFrom is added as the last sort key, so ranges run in ascending order within
            // each year.
            dbManag.Order.Add(TzNumRangeFilter.NumberFrom);

            DataTable dtNumberCircles = null;
            err = dbManag.dbSelect(out dtNumberCircles);
            if (err != TzCommandError.SL_NOERROR)
                return err;

            // Output tables are added in this order: number ranges, forwarding messages, the
            // transaction table, then postings.
            TZ_CI.AddOutTable(dtNumberCircles, null, true);

            DataTable dtMessages = null;
            // Fetches the default texts of type RCA_MessageOnForwarding into dtMessages.
            err = OnDefaultText.GetTextByType(TZ_CI, TzJokerType.RCA_MessageOnForwarding, ref dtMessages);
            if (err != TzCommandError.SL_NOERROR)
                return err;

            TZ_CI.AddOutTable(dtMessages, null, true);

            TZ_CI.AddOutTable(dtCheckIsExecuted);
            TZ_CI.AddOutTable(dtRecurrentPosting, null, true);

            return err;
        }

        /// <summary>
        /// Loads one recurrent transaction and its postings for editing. An empty ID yields empty
        /// rows for a new transaction instead.
        /// </summary>
        internal static TzCommandError GetRecurrentTransaction(TzNetClient TZ_CI)
        {
            TzCommandError err;

            // Exactly one transaction row with RecurrentTransactionID is required.
            err = TzDataManager.CheckInputValues(TZ_CI, TzTable.RecurrentTransaction, 1, TzFilter.EmptyFilter | TzRecurrentTransactionFilter.RecurrentTransactionID);
            if (err != TzCommandError.SL_NOERROR)
                return err;

            string strRecurrentTransCoreName = TzTableProvider.Instance.GetTableName(TzTable.RecurrentTransaction);
            // Only the first input row is read. The check above requires count 1.
            Guid rTransFID = new TzDataRow(TZ_CI.ds_in.Tables[strRecurrentTransCoreName].Rows[0]).Guid;

            TzDBManager dbManag = new TzDBManager(TZ_CI);
            DataTable dtRecurrentPostingTemp = new TzDataRow(TzTable.RecurrentTransaction).CreateTableSchema();
            DataTable dtAccounts = new DataTable();
            dtAccounts.Columns.Add("accountFID", typeof(int));

            // Guid.Empty means no stored transaction. The caller gets a default transaction row
            // and an empty posting schema, and no query is run.
            if (rTransFID == Guid.Empty)
            {
                TZ_CI.AddOutTable(new TzRecurrentTransactionDataRow().ExportToDataTable(), null, true);
                TZ_CI.AddOutTable(new TzRecurrentPostingDataRow().CreateTableSchema(), null, true);
            }
            else
            {
                DataTable dtRTrans = null;
                dbManag.Table = TzTable.RecurrentTransaction;
                dbManag.SelFlt = dbManag.SelFlt.All;
                // LastAccrualTransaction is the only joined column added to the transaction row.
                dbManag.FrnFlt = dbManag.FrnFlt.Empty | TzRecurrentTransactionFrnFilter.LastAccrualTransaction;
                dbManag.Criteria.Add(TzRecurrentTransactionFilter.RecurrentTransactionID, TzSQLOperator.Equal, rTransFID);
                err = dbManag.dbSelect(out dtRTrans);
                if (err != TzCommandError.SL_NOERROR)
                    return err;

                dbManag.Table = TzTable.RecurrentPosting;
                dbManag.SelFlt = dbManag.SelFlt.All;
                dbManag.FrnFlt = dbManag.FrnFlt.Empty
                                | TzRecurrentPostingFrnFilter.AccountCode
                                | TzRecurrentPostingFrnFilter.ContraAccountCode
                                | TzRecurrentPostingFrnFilter.CurrencyCode
                                | TzRecurrentPostingFrnFilter.AccountName
                                | TzRecurrentPostingFrnFilter.CurrencyFID
                                | TzRecurrentPostingFrnFilter.CurrencyName
                                | TzRecurrentPostingFrnFilter.CurrencyRatio
                                | TzRecurrentPostingFrnFilter.CurrencyUnit;

                // The postings of the transaction are read in SortIndex order, with account,
                // contra-account and currency fields joined.
                dbManag.Criteria.Add(TzRecurrentPostingFilter.RecurrentTransactionFID, TzSQLOperator.Equal, rTransFID);
                dbManag.Order.Add(TzRecurrentPostingFilter.SortIndex);
                err = dbManag.dbSelect(out dtRecurrentPostingTemp);
                if (err != TzCommandError.SL_NOERROR)
                    return err;

                // The transaction table is added before the posting table.
                TZ_CI.AddOutTable(dtRTrans, null, true);
                TZ_CI.AddOutTable(dtRecurrentPostingTemp, null, true);

                foreach (DataRow dr in dtRecurrentPostingTemp.Rows)
                {
                    dtAccounts.Rows.Add(dtAccounts.NewRow());
                    dtAccounts.Rows[dtAccounts.Rows.Count - 1]["accountFID"] = dr["accountFID"];
                }
            }

            // Both branches end here: an empty Posting schema goes to OnAT.GetTransactionTables
            // with the Recurrent type, and its result becomes the method's result.
            DataTable dtPostingSchema = new TzDataTable(TzTable.Posting).Export();
            err = OnAT.GetTransactionTables(TZ_CI, dtPostingSchema, TzTransactionType.Recurrent);
            
            return err;
        }

        /// <summary>
        /// Deletes the recurrent transactions listed in the input.
        /// </summary>
        internal static TzCommandError Delete(TzNetClient TZ_CI)
        {
            TzCommandError err;

            // Any number of rows is accepted; each needs RecurrentTransactionID.
            err = TzDataManager.CheckInputValues(TZ_CI, TzTable.RecurrentTransaction, -1, TzFilter.EmptyFilter | TzRecurrentTransactionFilter.RecurrentTransactionID);
            if (err != TzCommandError.SL_NOERROR)
                return err;

            // The table is looked up by the literal name "RecurrentTransaction", not through
            // TzTableProvider as in the other handlers.
            err = DeleteRecurrentTransactions(TZ_CI, TZ_CI.ds_in.Tables["RecurrentTransaction"]);
            return err;
        }

        private static TzCommandError DeleteRecurrentTransactions(TzNetClient TZ_CI, DataTable dt_RecurrentTransactions)
        {
            // The remover is built over the input rows and given TZ_CI.ds_out as the DataSet it
            // works with. Its result code is returned unchanged.
            TzRemover remover = new TzRemover(dt_RecurrentTransactions);
            return remover.Remove(TZ_CI, TZ_CI.ds_out);
        }

        /// <summary>
        /// Builds a recurrent transaction, with one summary posting and copies of the other invoice
        /// postings, from one or more invoices. These rows are returned for editing, not saved.
        /// </summary>
        internal static TzCommandError bllPeriodicalAccrual(TzNetClient TZ_CI)
        {
            // newds is the same object as ds_in, not a copy.
            DataSet newds = TZ_CI.ds_in;

            // A fresh Guid is the ID for a new transaction. It is replaced when the input names an
            // existing one.
            Guid rTransFID = Guid.NewGuid();
            TzDBManager db = new TzDBManager(TZ_CI);
            TzDataRow drPrevData = null;
            bool isNewPerService = true;

            // The transaction table is optional. When it is present and valid, the stored
            // transaction is loaded, so its accrual range is kept later.
            TzCommandError error = TzDataManager.CheckOptionalInputValues(TZ_CI, TzTable.RecurrentTransaction, 1, TzFilter.EmptyFilter | TzRecurrentTransactionFilter.RecurrentTransactionID);
            if (error == TzCommandError.SL_NOERROR)
            {
                // The ID is read from the first row of the "RecurrentTransaction" input table.
                rTransFID = (Guid)newds.Tables["RecurrentTransaction"].Rows[0]["recurrentTransactionID"];
                DataTable dtPrevAccRecurrentTransaction = null;
                db.Table = TzTable.RecurrentTransaction;
                db.SelFlt = db.SelFlt.All;
                db.Criteria.Add(TzRecurrentTransactionFilter.RecurrentTransactionID, TzSQLOperator.Equal, rTransFID);
                error = db.dbSelect(out dtPrevAccRecurrentTransaction);
                if (error != TzCommandError.SL_NOERROR)
                    return error;

                // Marks the request as an edit of an existing transaction, which skips the
                // NoSpecificDate rejection below.
                isNewPerService = false;
                // Rows[0] requires that the given ID exists in the database.
                drPrevData = new TzDataRow(dtPrevAccRecurrentTransaction.Rows[0]);
            }
            else
                error = TzCommandError.SL_NOERROR;

            // A failed optional check above was reset to SL_NOERROR, so from here only the invoice
            // check can stop the method. At least the InvoiceID column is required.
            error = TzDataManager.CheckInputValues(TZ_CI, TzTable.Invoice, -1, TzFilter.EmptyFilter | TzInvoiceFilter.InvoiceID);
            if (error != TzCommandError.SL_NOERROR)
                return error;

            // The IDs are taken from Tables[0], so the invoice table must be the first table in
            // ds_in.
            IList arrInvoicesIDs = SQLTransaction.TableColumnToArray(newds.Tables[0], TzInvoiceFilter.InvoiceID);

            // Get date constraints
            db.Table = TzTable.IsDefault;
            // Besides the four date fields, IsDefaultID is selected. The row supplies the two
            // account IDs used below.
            db.SelFlt = db.SelFlt.Empty | TzIsDefaultFilter.NextCurrentIPDate | TzIsDefaultFilter.NextCurrentIPTDate | TzIsDefaultFilter.NextCurrentDate | TzIsDefaultFilter.NextIsDefaultDate | TzIsDefaultFilter.IsDefaultID;
            db.Criteria.Add(TzIsDefaultFilter.IsDefaultFID, TzSQLOperator.Equal, TZ_CI.ClientID);

            TzDataTable dtNextFiscalPeriodPrice = null;
            error = db.dbSelect(out dtNextFiscalPeriodPrice);
            if (error != TzCommandError.SL_NOERROR)
                return error;

            // NextCurrentIPDate supplies the account stored as AgencyFID, and NextCurrentIPTDate
            // the account stored as ProviderFID. Both are read as ints, and -1 means not set.
            int NewRAIsDefaultIPID = dtNextFiscalPeriodPrice.Rows[0][TzIsDefaultFilter.NextCurrentIPDate].IntValue;
            int NewInvoiceTypeID = dtNextFiscalPeriodPrice.Rows[0][TzIsDefaultFilter.NextCurrentIPTDate].IntValue;
            DateTime AccrualFrom = dtNextFiscalPeriodPrice.Rows[0][TzIsDefaultFilter.NextCurrentDate].DateValue;
            DateTime AccrualTo = dtNextFiscalPeriodPrice.Rows[0][TzIsDefaultFilter.NextIsDefaultDate].DateValue;

            // Get account currencies
            DataTable dtCurrenciesCurr = null;
            // Loads the currencies of both accounts in one query, restricted to the client's
            // accounts.
            db.Table = TzTable.Account;
            db.SelFlt = db.SelFlt.Empty | TzAccountFilter.AccountID | TzAccountFilter.ContraAccountID;
            db.FrnFlt = db.FrnFlt.Empty | TzAccountFrnFilter.RACurrencyID | TzAccountFrnFilter.RA_ContraAccountCurrencyID;
            db.Criteria.Add(TzAccountFrnFilter.ClientID, TzSQLOperator.Equal, TZ_CI.ClientID);
            db.Criteria.Add(TzAccountFilter.AccountID, TzSQLOperator.In, new int[] { NewRAIsDefaultIPID, NewInvoiceTypeID });
            error = db.dbSelect(out dtCurrenciesCurr);
            if (error != TzCommandError.SL_NOERROR)
                return error;

            // The defaults (ID -1, rate 1, unit 1) stay in force when the account is not set or
            // not found.
            int invoiceTypeCurrencyID = -1;
            decimal invoiceTypeCurrencyRate = decimal.One;
            decimal invoiceTypeCurrencyUnit = decimal.One;
            if (NewRAIsDefaultIPID != -1)
            {
                // The filter matches on accountID, so at most one row is returned.
                DataRow[] acc = dtCurrenciesCurr.Select("accountID = " + NewRAIsDefaultIPID);  // at most one element
                if (acc.Length > 0)
                {
                    invoiceTypeCurrencyID = (int)acc[0]["currencyFID"];
                    invoiceTypeCurrencyRate = (decimal)acc[0]["currencyRate"];
                    invoiceTypeCurrencyUnit = (decimal)acc[0]["currencyUnit"];
                }
            }

            int contraAccountCurrencyID = -1;
            decimal contraAccountCurrencyRate = decimal.One;
            decimal contraAccountCurrencyUnit = decimal.One;

            // The second account gets the same lookup, filling the contra-side currency variables.
            if (NewInvoiceTypeID != -1)
            {
                DataRow[] acc = dtCurrenciesCurr.Select("accountID = " + NewInvoiceTypeID);  // at most one element
                if (acc.Length > 0)
                {
                    contraAccountCurrencyID = (int)acc[0]["currencyFID"];
                    contraAccountCurrencyRate = (decimal)acc[0]["currencyRate"];
                    contraAccountCurrencyUnit = (decimal)acc[0]["currencyUnit"];
                }
            }

            DateTime fromStartDateTime = DateTime.MinValue;
            DateTime toEndDateTime = DateTime.MinValue;
            // GetDates fills both dates through ref. They mark the end of the period used by the
            // 90-day check below.
            error = SQLTransaction.GetDates(TZ_CI, ref fromStartDateTime, ref toEndDateTime);
            if (error != TzCommandError.SL_NOERROR)
                return error;

            // The GetDates period becomes the default accrual range, replacing the IsDefault dates
            // read above.
            AccrualFrom = fromStartDateTime;
            AccrualTo = toEndDateTime;

            // The VATPosting rows of the given invoices give the transaction ID stored on the new
            // transaction.
            TzDataTable dtInvoice = null;
            db.Table = TzTable.VATPosting;
            db.SelFlt = db.SelFlt.All;
            db.FrnFlt = db.FrnFlt.All;
            db.Criteria.Add(TzTransactionFilter.InvoiceFID, TzSQLOperator.In, arrInvoicesIDs);
            db.Criteria.Add(TzTransactionFrnFilter.ClientID, TzSQLOperator.Equal, TZ_CI.ClientID);
            error = db.dbSelect(out dtInvoice);
            if (error != TzCommandError.SL_NOERROR)
                return error;

            // Without any VATPosting row for these invoices, nothing can be built, and
            // SL_NO_CONTENT is returned.
            if (dtInvoice.Rows.Count == 0)
                return TzCommandError.SL_NO_CONTENT;

            // Only the first row is used. Its TransactionID is stored as
            // ManualDistributionInvoiceFID.
            TzDataRow drInvoice = dtInvoice.Rows[0];

            // Get invoice's date (to be used for finding the currency rate)
            TzDataTable dtInvoices2 = null;
            // Invoice dates, numbers and currency data are read for all given invoices of the
            // client.
            db.Table = TzTable.Invoice;
            db.SelFlt = db.SelFlt.Empty | TzInvoiceFilter.InvoiceDate | TzInvoiceFilter.DocumentNum;
            db.FrnFlt = db.FrnFlt.Empty | TzInvoiceFrnFilter.IP_NameByCIID | TzInvoiceFrnFilter.IP_NameFromCIID | TzInvoiceFrnFilter.IP_IsDefaultCurrencyID | TzInvoiceFrnFilter.NoSpecificDate;
            db.Criteria.Add(TzInvoiceFilter.InvoiceID, TzSQLOperator.In, arrInvoicesIDs);
            db.Criteria.Add(TzInvoiceFilter.ClientFID, TzSQLOperator.Equal, TZ_CI.ClientID);
            error = db.dbSelect(out dtInvoices2);
            if (error != TzCommandError.SL_NOERROR)
                return error;

            // Several invoices are allowed only if they all share the first invoice's date, which
            // then drives the rate lookup.
            DateTime invoiceDate = dtInvoices2.Rows[0][TzInvoiceFilter.InvoiceDate].DateValue;
            if (dtInvoices2.Rows.Cast<TzDataRow>().Any(dr => dr[TzInvoiceFilter.InvoiceDate].DateValue != invoiceDate))
                return TzCommandError.AT_ERROR_RP_MORE_THAN_ONE_INVOICE;  // accepting multiple invoices with the same invoice date

            // The NoSpecificDate rejection applies only to new transactions. An existing
            // transaction may be rebuilt from such invoices.
            if (isNewPerService && dtInvoices2.Rows.Cast<TzDataRow>().Any(dr => dr[TzInvoiceFrnFilter.NoSpecificDate].BooleanValue == true))
                return TzCommandError.SL_ERROR_DALTENO_DKSK_0; // invoice without bookkeping period not valid for recurrent transactions

            // Get exchange rates
            DataTable dtCurrenciesRate = null;
            // Finds the exchange rates valid on or before the invoice date for both account
            // currencies.
            db.Table = TzTable.ExchangeRate;
            db.SelFlt = db.SelFlt.Empty | TzCurrencyRateFilter.CurrencyFID | TzCurrencyRateFilter.Rate;
            db.Criteria.Add(TzCurrencyRateFrnFilter.ClientID, TzSQLOperator.Equal, TZ_CI.ClientID);
            db.Criteria.Add(TzCurrencyRateFilter.ValidFrom, TzSQLOperator.LsEq, invoiceDate);
            db.Criteria.Add(TzCurrencyRateFilter.CurrencyFID, TzSQLOperator.In, new int[] { invoiceTypeCurrencyID, contraAccountCurrencyID });
            // Newest ValidFrom comes first, so acc[0] below is taken from the front of that order.
            db.Order.Add(TzCurrencyRateFilter.ValidFrom, SortOrder.Descending);
            error = db.dbSelect(out dtCurrenciesRate);
            if (error != TzCommandError.SL_NOERROR)
                return error;

            // Each flag is true only when there is exactly one invoice and its
            // IP_IsDefaultCurrencyID equals that account's currency. A true flag keeps the
            // account's own rate and, later, the posting's rate.
            bool differs1 = dtInvoices2.Rows.Count == 1 && dtInvoices2.Rows[0][TzInvoiceFrnFilter.IP_IsDefaultCurrencyID].IntValue == invoiceTypeCurrencyID;
            bool differs2 = dtInvoices2.Rows.Count == 1 && dtInvoices2.Rows[0][TzInvoiceFrnFilter.IP_IsDefaultCurrencyID].IntValue == contraAccountCurrencyID;

            // With no rate rows at all, both sides keep the rates read with the accounts.
            if (dtCurrenciesRate.Rows.Count > 0)
            {
                if (!differs1)
                {
                    DataRow[] acc = dtCurrenciesRate.Select("currencyFID = " + invoiceTypeCurrencyID);  // at most one element
                    if (acc.Length > 0)
                        invoiceTypeCurrencyRate = (decimal)acc[0]["rate"];
                }

                if (!differs2)
                {
                    DataRow[] acc = dtCurrenciesRate.Select("currencyFID = " + contraAccountCurrencyID);    // at most one element
                    if (acc.Length > 0)
                        contraAccountCurrencyRate = (decimal)acc[0]["rate"];
                }
            }

            // Bookkeping period's contraints
            if (invoiceDate.AddDays(90) > toEndDateTime)
            {
                // Reached when the invoice date plus 90 days passes toEndDateTime. If the period
                // ends on day E, an invoice 60 days before E is moved, while one 100 days before E
                // keeps the GetDates range.
                db.Table = TzTable.FiscalYear;
                db.SelFlt = db.SelFlt.Empty | TzFiscalYearFilter.StartDate | TzFiscalYearFilter.EndDate;
                db.Criteria.Add(TzFiscalYearFilter.ClientFID, TzSQLOperator.Equal, TZ_CI.ClientID);
                // Takes fiscal years starting on or after the period end, earliest first, so
                // Rows[0] is the next year.
                db.Criteria.Add(TzFiscalYearFilter.StartDate, TzSQLOperator.GrEq, toEndDateTime);
                db.Order.Add(TzFiscalYearFilter.StartDate);

                TzDataTable dtFiscalYearSchema = null;
                error = db.dbSelect(out dtFiscalYearSchema);  // Take first element
                if (error != TzCommandError.SL_NOERROR)
                    return error;

                if (dtFiscalYearSchema.Rows.Count > 0)
                {
                    AccrualFrom = dtFiscalYearSchema.Rows[0][TzFiscalYearFilter.StartDate].DateValue;
                    AccrualTo = dtFiscalYearSchema.Rows[0][TzFiscalYearFilter.EndDate].DateValue;
                }
                else
                {
                    // With no later fiscal year, the range starts the day after the period end and
                    // ends one year after it. For an end on day E, that gives E+1 to E plus one
                    // year. AccrualTo still equals toEndDateTime here.
                    AccrualFrom = AccrualTo.AddDays(1);
                    AccrualTo = AccrualTo.AddYears(1);
                }
            }

            // Both tables are built in memory and only exported to the client.
            TzDataTable dtRecurrentTransactionSchema = new TzDataTable(TzTable.RecurrentTransaction);
            TzDataTable dtRecurrentPostingSchema = new TzDataTable(TzTable.RecurrentPosting);

            TzDataRow newDataRow = dtRecurrentTransactionSchema.NewRow();
            newDataRow.Guid = rTransFID;

            // An existing transaction keeps its stored accrual range, overriding every value
            // computed above.
            if (drPrevData != null)
            {
                AccrualFrom = drPrevData[TzRecurrentTransactionFilter.AccrualFrom].DateValue;
                AccrualTo = drPrevData[TzRecurrentTransactionFilter.AccrualTo].DateValue;
            }

            newDataRow[TzRecurrentTransactionFilter.AccrualFrom].Value = AccrualFrom;
            newDataRow[TzRecurrentTransactionFilter.AccrualTo].Value = AccrualTo;
            // HasBeenPosted is set to the shared invoice date.
            newDataRow[TzRecurrentTransactionFilter.HasBeenPosted].Value = invoiceDate;
            newDataRow[TzRecurrentTransactionFilter.AgencyFID].Value = NewRAIsDefaultIPID;
            newDataRow[TzRecurrentTransactionFilter.ProviderFID].Value = NewInvoiceTypeID;
            // The first VATPosting row's TransactionID links the transaction to its source.
            newDataRow[TzRecurrentTransactionFilter.ManualDistributionInvoiceFID].Value = drInvoice[TzTransactionFilter.TransactionID].Value;
            newDataRow[TzRecurrentTransactionFilter.TS_UserID].Value = TZ_CI.UserID;

            dtRecurrentTransactionSchema.Rows.Add(newDataRow);

            // Invoice's postings
            TzDataTable VATPosting = null;
            // Loads the invoices' postings ordered by invoice and then position on the document,
            // with account, currency and distribution fields joined.
            db.Table = TzTable.Posting;
            db.SelFlt = db.SelFlt.Empty | TzPostingFilter.PostingID | TzPostingFilter.AccountFID | TzPostingFilter.ContraAccountFID | TzPostingFilter.TransDoubleTag | TzPostingFilter.InvoiceNum | TzPostingFilter.CL_Amount | TzPostingFilter.FCAmount | TzPostingFilter.AmountCurrencyRate | TzPostingFilter.ContraDistributionFID | TzPostingFilter.PostingDate | TzPostingFilter.ValueDate | TzPostingFilter.DistributionFID | TzPostingFilter.TaxCodeFID | TzPostingFilter.InvoiceFID | TzPostingFilter.Text | TzPostingFilter.TransTag | TzPostingFilter.AmtCurrencyFID | TzPostingFilter.AccountCurrencyFID | TzPostingFilter.TaxAmount | TzPostingFilter.CrAV_KindOfPostingBool | TzPostingFilter.SortOrderOnDocument;
            db.FrnFlt = db.FrnFlt.Empty | TzPostingFrnFilter.AccountCode | TzPostingFrnFilter.CurrencyCode | TzPostingFrnFilter.CurrencyFID | TzPostingFrnFilter.CurrencyRatio | TzPostingFrnFilter.CurrencyUnit | TzPostingFrnFilter.ContraAccountName | TzPostingFrnFilter.AccountName | TzPostingFrnFilter.DistributionCode | TzPostingFrnFilter.CurrencyName | TzPostingFrnFilter.AccountCurrencyCode | TzPostingFrnFilter.DistributionName;
            db.Criteria.Add(TzPostingFilter.InvoiceFID, TzSQLOperator.In, arrInvoicesIDs);
            db.Order.Add(TzPostingFilter.InvoiceFID);
            db.Order.Add(TzPostingFilter.SortOrderOnDocument);
            error = db.dbSelect(out VATPosting);
            if (error != TzCommandError.SL_NOERROR)
                return error;

            // Invoices without postings are rejected with SL_NOT_VALID_SYSTEM_ARGUMENT.
            if (VATPosting.Rows.Count == 0)
                return TzCommandError.SL_NOT_VALID_SYSTEM_ARGUMENT;

            // The summary posting always comes first with SortIndex 1. Its amount and side are
            // filled in after the loop.
            TzDataRow drPostInfo = dtRecurrentPostingSchema.NewRow();
            drPostInfo[TzRecurrentPostingFilter.SortIndex].Value = 1;
            dtRecurrentPostingSchema.Rows.Add(drPostInfo);

            decimal totalCLAmount = 0;
            decimal totalFCAmount = 0;
            // Each posting at document position 1 is skipped. Every other posting is copied as a
            // recurrent posting and added to the running totals.
            foreach (TzDataRow drVATPosting in VATPosting.Rows)
            {
                // Don't save 1st posting
                if (drVATPosting[TzPostingFilter.SortOrderOnDocument].IntValue == 1)
                {
                    // The summary posting takes distribution, invoice and currency data from a
                    // first posting only when there is a single invoice. With several invoices,
                    // these fields stay unset.
                    if (arrInvoicesIDs.Count == 1)  // Copy data only from the 1st posting
                    {
                        drPostInfo[TzRecurrentPostingFilter.DistributionFID].Value = drVATPosting[TzPostingFilter.DistributionFID].Value;
                        drPostInfo[TzRecurrentPostingFilter.InvoiceFID].Value = drVATPosting[TzPostingFilter.InvoiceFID].Value;
                        drPostInfo[TzRecurrentPostingFrnFilter.CurrencyFID].Value = drVATPosting[TzPostingFrnFilter.CurrencyFID].Value;
                        drPostInfo[TzRecurrentPostingFrnFilter.CurrencyRatio].Value = drVATPosting[TzPostingFrnFilter.CurrencyRatio].Value;
                        drPostInfo[TzRecurrentPostingFrnFilter.CurrencyUnit].Value = drVATPosting[TzPostingFrnFilter.CurrencyUnit].Value;
                        drPostInfo[TzRecurrentPostingFilter.AmountCurrencyRate].Value = drVATPosting[TzPostingFilter.AmountCurrencyRate].Value;
                    }
                    continue;
                }

                // The copy gets its own new Guid and is linked to the new transaction through
                // RecurrentTransactionFID.
                TzDataRow drNewPostingSchema = dtRecurrentPostingSchema.NewRow();
                dtRecurrentPostingSchema.Rows.Add(drNewPostingSchema);
                drNewPostingSchema.Guid = Guid.NewGuid();
                drNewPostingSchema[TzRecurrentPostingFilter.RecurrentTransactionFID].Value = newDataRow.Guid;

                drNewPostingSchema[TzRecurrentPostingFilter.DistributionFID].Value = drVATPosting[TzPostingFilter.DistributionFID].Value;
                drNewPostingSchema[TzRecurrentPostingFilter.TaxCodeFID].Value = drVATPosting[TzPostingFilter.TaxCodeFID].Value;
                drNewPostingSchema[TzRecurrentPostingFilter.CL_Amount].Value = drVATPosting[TzPostingFilter.CL_Amount].DecimalValue;
                drNewPostingSchema[TzRecurrentPostingFilter.FCAmount].Value = drVATPosting[TzPostingFilter.FCAmount].DecimalValue;
                drNewPostingSchema[TzRecurrentPostingFilter.AmountCurrencyRate].Value = drVATPosting[TzPostingFilter.AmountCurrencyRate].Value;
                drNewPostingSchema[TzRecurrentPostingFilter.DocumentNum].Value = drVATPosting[TzPostingFilter.InvoiceNum].Value;
                drNewPostingSchema[TzRecurrentPostingFilter.CrAV_KindOfPostingBoolFV].Value = drVATPosting[TzPostingFilter.CrAV_KindOfPostingBool].Value;
                drNewPostingSchema[TzRecurrentPostingFilter.SortIndex].Value = drVATPosting[TzPostingFilter.SortOrderOnDocument].Value;
                drNewPostingSchema[TzRecurrentPostingFilter.RA_TransDoubleTag].Value = drVATPosting[TzPostingFilter.TransDoubleTag].Value;
                drNewPostingSchema[TzRecurrentPostingFilter.AccountFID].Value = drVATPosting[TzPostingFilter.AccountFID].Value;
                drNewPostingSchema[TzRecurrentPostingFilter.InvoiceFID].Value = drVATPosting[TzPostingFilter.InvoiceFID].Value;

                drNewPostingSchema[TzRecurrentPostingFrnFilter.CurrencyFID].Value = drVATPosting[TzPostingFrnFilter.CurrencyFID].Value;
                drNewPostingSchema[TzRecurrentPostingFrnFilter.CurrencyRatio].Value = drVATPosting[TzPostingFrnFilter.CurrencyRatio].Value;
                drNewPostingSchema[TzRecurrentPostingFrnFilter.CurrencyUnit].Value = drVATPosting[TzPostingFrnFilter.CurrencyUnit].Value;
                drNewPostingSchema[TzRecurrentPostingFrnFilter.ContraAccountName].Value = drVATPosting[TzPostingFrnFilter.ContraAccountName].Value;
                drNewPostingSchema[TzRecurrentPostingFrnFilter.AccountName].Value = drVATPosting[TzPostingFrnFilter.AccountName].Value;
                drNewPostingSchema[TzRecurrentPostingFrnFilter.DistributionCode].Value = drVATPosting[TzPostingFrnFilter.DistributionCode].Value;
                drNewPostingSchema[TzRecurrentPostingFrnFilter.AccountCode].Value = drVATPosting[TzPostingFrnFilter.AccountCode].Value;
                drNewPostingSchema[TzRecurrentPostingFrnFilter.ContraAccountCode].Value = drVATPosting[TzPostingFrnFilter.ContraAccountCode].Value;
                drNewPostingSchema[TzRecurrentPostingFrnFilter.DistributionName].Value = drVATPosting[TzPostingFrnFilter.DistributionName].Value;

                // The sign comes from the posting's boolean side: true adds and false subtracts.
                // For example, 100 (true) and 30 (false) give a total of 70.
                int postingType = drNewPostingSchema[TzRecurrentPostingFilter.CrAV_KindOfPostingBoolFV].BooleanValue ? 1 : -1;
                // Postings whose TransDoubleTag is 8 are copied but left out of the totals.
                if (drVATPosting[TzPostingFilter.TransDoubleTag].IntValue != 8)
                {
                    totalCLAmount += postingType * drVATPosting[TzPostingFilter.CL_Amount].DecimalValue;
                    totalFCAmount += postingType * drVATPosting[TzPostingFilter.FCAmount].DecimalValue;
                }
            }

            // The summary posting stores the absolute total, and its side flag records whether the
            // total was negative. A total of -70 is stored as 70 with the flag true.
            drPostInfo[TzRecurrentPostingFilter.CL_Amount].Value = Math.Abs(totalCLAmount);
            drPostInfo[TzRecurrentPostingFilter.CrAV_KindOfPostingBoolFV].Value = (totalCLAmount < 0);

            // The flag set just above picks the side: true uses the contra account's unit and
            // rate, false uses the invoice-type account's.
            bool b_CalcDiff = (bool)drPostInfo[TzRecurrentPostingFilter.CrAV_KindOfPostingBoolFV].Value;
            decimal currentUnit = b_CalcDiff ? contraAccountCurrencyUnit : invoiceTypeCurrencyUnit;
            // The starting rate is the one copied from the first posting. It stays only if the
            // flag for that side is true.
            decimal currentRatio = drPostInfo[TzRecurrentPostingFilter.AmountCurrencyRate].DecimalValue;

            if (b_CalcDiff && !differs2)
                currentRatio = contraAccountCurrencyRate;
            else if (!b_CalcDiff && !differs1)
                currentRatio = invoiceTypeCurrencyRate;

            // The chosen rate is stored on the summary posting and used for its foreign-currency
            // amount.
            drPostInfo[TzRecurrentPostingFilter.AmountCurrencyRate].Value = currentRatio;
            // The foreign-currency amount is derived from the absolute CL amount, the chosen rate
            // and the unit through TzFormat.CalcFCAmount.
            drPostInfo[TzRecurrentPostingFilter.FCAmount].Value = TzFormat.CalcFCAmount((decimal)drPostInfo[TzRecurrentPostingFilter.CL_Amount].Value,
                                                                            currentRatio,
                                                                            currentUnit);

            // The transaction table is exported before the posting table. The posting tables then
            // follow through GetTransactionTables.
            TZ_CI.AddOutTable(dtRecurrentTransactionSchema.Export(), null, true);
            TZ_CI.AddOutTable(dtRecurrentPostingSchema.Export(), null, true);

            DataTable dtPostingSchema = new TzDataTable(TzTable.Posting).Export();
            error = OnAT.GetTransactionTables(TZ_CI, dtPostingSchema, TzTransactionType.Recurrent);

            return error;
        }

        /// <summary>
        /// Moves the listed recurrent transactions one year forward and first removes their
        /// RecurrentAccount links. No output table is added.
        /// </summary>
        internal static TzCommandError Increase(TzNetClient TZ_CI)
        {
            TzCommandError err;

            // Any number of rows is accepted; each needs RecurrentTransactionID.
            err = TzDataManager.CheckInputValues(TZ_CI, TzTable.RecurrentTransaction, -1, new TzFilter(typeof(TzRecurrentTransactionFilter)).Empty | TzRecurrentTransactionFilter.RecurrentTransactionID);
            if (err != TzCommandError.SL_NOERROR)
                return err;

            IList arrRecurrentTransactionIDs = SQLTransaction.TableColumnToArray(TZ_CI.ds_in.Tables["RecurrentTransaction"], TzRecurrentTransactionFilter.RecurrentTransactionID);
            // An empty ID list returns success without touching the database.
            if (arrRecurrentTransactionIDs.Count == 0)
                return TzCommandError.SL_NOERROR;

            TzDBManager db = new TzDBManager(TZ_CI);
            db.Table = TzTable.RecurrentAccount;
            // The RecurrentAccount rows linked to these transactions are deleted before the dates
            // are shifted.
            db.Criteria.Add(TzRecurrentTransactionLinkFilter.RecurrentTransactionFID, TzSQLOperator.In, arrRecurrentTransactionIDs);

            // If the delete fails, the method stops before any date is changed.
            err = db.dbDelete();
            if (err != TzCommandError.SL_NOERROR)
                return err;

            // The current dates are read first, because each new value is computed from the stored
            // one.
            TzDataTable dtRTransIncremented = null;
            db.Table = TzTable.RecurrentTransaction;
            db.SelFlt = db.SelFlt.All;
            db.Criteria.Add(TzRecurrentTransactionFilter.RecurrentTransactionID, TzSQLOperator.In, arrRecurrentTransactionIDs);

            err = db.dbSelect(out dtRTransIncremented);
            if (err != TzCommandError.SL_NOERROR)
                return err;

            // Each transaction gets its own update restricted to its Guid, so every row is shifted
            // from its own values.
            foreach (TzDataRow dr in dtRTransIncremented.Rows)
            {
                db.Table = TzTable.RecurrentTransaction;
                // UpdFlt limits the update to the three date columns. All other columns stay as
                // stored.
                db.UpdFlt = db.UpdFlt.Empty | TzRecurrentTransactionFilter.AccrualFrom | TzRecurrentTransactionFilter.AccrualTo | TzRecurrentTransactionFilter.HasBeenPosted;

                // DateTime.AddYears keeps month and day where it can: a 29 February becomes 28
                // February when the target year is not a leap year.
                db.DataRow[TzRecurrentTransactionFilter.AccrualFrom].Value = dr[TzRecurrentTransactionFilter.AccrualFrom].DateValue.AddYears(1);
                db.DataRow[TzRecurrentTransactionFilter.AccrualTo].Value = dr[TzRecurrentTransactionFilter.AccrualTo].DateValue.AddYears(1);
                db.DataRow[TzRecurrentTransactionFilter.HasBeenPosted].Value = dr[TzRecurrentTransactionFilter.HasBeenPosted].DateValue.AddYears(1);

                db.Criteria.Add(TzRecurrentTransactionFilter.RecurrentTransactionID, TzSQLOperator.Equal, dr.Guid);

                // A failed update returns at once. Rows already updated and links already deleted
                // stay as they are.
                err = db.dbUpdate();
                if (err != TzCommandError.SL_NOERROR)
                    return err;
            }

            // When every update succeeds, err holds the last SL_NOERROR.
            return err;
        }
    }
}
