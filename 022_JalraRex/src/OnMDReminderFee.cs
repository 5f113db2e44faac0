using System;
using System.Collections.Generic;
using System.Data;

using IxtaVik;
using ObbenixUtilites;

namespace JalraRex
{
    /// <summary>
    /// Reminder fee levels per client. dayOrder numbers them 1..n without gaps; bllDelete restores
    /// that sequence and bllSave extends it.
    /// </summary>
    class OnMDReminderFee : SQLTransaction
    {
        #region Business Rules

        ///<summary>
        /// <I> PARAMETERS TYPE : </I><BR>
        ///     Input    : Table IN <BR>
        ///	    Output   : Table OUT <BR>
        /// <I> TECHNICAL DETAILS: </I><BR>
        ///   GET REMINDER FEE RECORDS FROM DATABASE.
        /// </summary>
        internal static TzCommandError bllGet(TzNetClient TZ_CI)
        {
            //declare variables
            TzCommandError return_value = TzCommandError.GenericErr;
            TzDBManager db = new TzDBManager(TZ_CI, TzTable.ReminderFee);
            db.Criteria.Add(TzReminderFeeFilter.clientID, TzSQLOperator.Equal, TZ_CI.ClientID, true);
            
            TzDBDataViewManager oDataView = null;
            return_value = TzDBDataViewManager.GetInstance(TZ_CI, TzDataViewEnum.ReminderFee, ref oDataView);
            if (return_value != TzCommandError.NoError) return return_value;
            oDataView.FillDBManager(db, true); // force filling of frn flt and args

            DataTable db_ReminderFee = null;
            return_value = oDataView.FillDBTable(db, ref db_ReminderFee);
            if (return_value != TzCommandError.NoError) return return_value;

            //return values
            TZ_CI.AddOutTable(db_ReminderFee, null);
            return return_value;
        }

        ///<summary>
        /// <I> PARAMETERS TYPE : </I><BR>
        ///	    Input    : Table IN <BR>
        ///	    Output   : Table OUT <BR>
        /// <I> TECHNICAL DETAILS: </I><BR>
        ///   DELETE A REMINDER FEE FROM DATABASE.
        /// </summary>
        internal static TzCommandError bllDelete(TzNetClient TZ_CI, DataSet ds_in, DataSet ds_out)
        {
            TzCommandError return_value = TzCommandError.GenericErr;

            //check input parameters
            string tableName = "ReminderFee";
            // With row count -1, several reminderfeeID rows may be deleted in one call.
            return_value = CheckOnInputValues(ds_in, tableName, -1
                , new object[] { "reminderfeeID", "System.Int32" }); //all params = 0
            if (return_value != TzCommandError.NoError) return return_value; // NET Error

            //do remove
            TzRemover remover = new TzRemover(TZ_CI.InTables[tableName]);
            return_value = remover.Remove(TZ_CI, TZ_CI.ds_out);
            if (return_value != TzCommandError.NoError) return return_value; // Business Error

            // now reorder the remining reminder fee days
            DataTable dt_ReminderFee = null;
            TzDBManager db = new TzDBManager(TZ_CI, false, null);
            db.Table = TzTable.ReminderFee;
            // Only reminderFeeID and dayOrder are selected, so the cloned return table carries
            // just these two columns.
            db.SelFlt = db.SelFlt.Empty | TzReminderFeeFilter.reminderFeeID | TzReminderFeeFilter.dayOrder;
            db.Criteria.Add(TzReminderFeeFilter.clientID, TzSQLOperator.Equal, TZ_CI.ClientID, true);
            db.Order.Add(TzReminderFeeFilter.dayOrder, SortOrder.ASC);
            return_value = db.dbSelect(out dt_ReminderFee);
            if (return_value != TzCommandError.NoError) return return_value;

            // allocate new table for reporting to client
            DataTable dtReturnReminderFee = dt_ReminderFee.Clone();            

            //+ change the dayOrder for all reminds starting from 1
            int dayOrder = 1;
            // Renumbers the remaining fees in their current order. For example, orders 1, 3, 4
            // left after deleting 2 become 1, 2, 3.
            foreach (DataRow r in dt_ReminderFee.Rows)
            {
                // The in-memory row is updated too, so the returned copy shows the new order.
                r["dayOrder"] = dayOrder;
                // The manager is reset for every row before its table, value and criterion are set
                // again.
                db.Reset();
                db.Table = TzTable.ReminderFee;
                db.DataRow[TzReminderFeeFilter.dayOrder].Value = dayOrder;
                db.UpdFlt = db.UpdFlt.Empty | TzReminderFeeFilter.dayOrder;
                db.Criteria.Add(TzReminderFeeFilter.reminderFeeID, TzSQLOperator.Equal,
                    (int)r["reminderFeeID"], true);
                return_value = db.dbUpdate();
                if (return_value != TzCommandError.NoError) return return_value;

                dtReturnReminderFee.ImportRow(r);

                dayOrder++;
            }

            //+ check how many ReminderFee records we have now
            TzDataTable dt_Reminders = null;
            // Takes the client's reminder with the largest dueDate (top 1, descending). Its
            // dueDate is compared as an integer with the number of remaining fees, dayOrder - 1.
            // With 3 fees left, a dueDate of 4 returns ReminderFeeInUse. This check runs after the
            // removal and the renumbering have been written.
            db.Table = TzTable.Reminder;
            db.SelFlt = db.SelFlt.Empty | TzReminderFilter.dueDate;
            db.TopValue = 1;
            db.Criteria.Add(TzReminderFrnFilter.clientID, TzSQLOperator.Equal, TZ_CI.ClientID, true);
            db.Order.Add(TzReminderFilter.dueDate, SortOrder.DESC);
            return_value = db.dbSelect(out dt_Reminders);
            if (return_value != TzCommandError.NoError) return return_value;
            
            //+ check if there are any remindersregistered with day order greater than reminderfee records
            if(dt_Reminders.Rows.Count > 0 && dt_Reminders.Rows[0][TzReminderFilter.dueDate].IntValue > dayOrder - 1)
                return TzCommandError.ReminderFeeInUse;

            // The output holds the renumbered remaining fees, not the deleted rows.
            TZ_CI.AddOutTable(dtReturnReminderFee, null);
            return return_value;
        }

        /// <summary>
        /// Only the first input row is saved, and it must carry reminderfeeID, days and fee.
        /// </summary>
        internal static TzCommandError bllSave(TzNetClient TZ_CI, DataSet ds_in, DataSet ds_out)
        {
            TzCommandError return_value = TzCommandError.GenericErr;

            //check input parameters
            string tableName = "ReminderFee";
            return_value = CheckOnInputValues(ds_in, tableName, 1
                , new object[] { "reminderfeeID", "System.Int32"
                , "days", "System.Int32"
                , "fee", "System.Decimal" }); //all params = 0
            if (return_value != TzCommandError.NoError) return return_value; // NET Error          

            TzDataRow inTable = new TzDataRow(TZ_CI.InTables[tableName].Rows[0]);
            // The session client overrides any clientID in the input.
            inTable[TzReminderFeeFilter.clientID].Value = TZ_CI.ClientID;
            TzDBManager db = new TzDBManager(TZ_CI, false, null);
            db.Table = TzTable.ReminderFee;
            
            //insert into database
            if (inTable.PKey.IntValue == -1)
            {
                //determine order
                int result = 0;
                // PKey -1 marks a new fee, which is appended last. With 3 fees stored for the
                // client, the count is 3 and the new dayOrder is 4.
                db.Criteria.Add(TzReminderFeeFilter.clientID, TzSQLOperator.Equal, TZ_CI.ClientID, true);
                return_value = db.dbCount(out result);
                if (return_value != TzCommandError.NoError) return return_value;
                inTable[TzReminderFeeFilter.dayOrder].Value = ++result;
                
                db.DataRow = inTable;
                return_value = db.dbInsert();
                if (return_value != TzCommandError.NoError) return return_value; // Business Error
            }
                //update into database
            else
            {
                db.DataRow = inTable;
                // An update writes only days and fee, so dayOrder and clientID stay as stored. The
                // clientID criterion limits the update to the session client's rows.
                db.UpdFlt = db.UpdFlt.Empty | TzReminderFeeFilter.days | TzReminderFeeFilter.fee;
                db.Criteria.Add(TzReminderFeeFilter.reminderFeeID, TzSQLOperator.Equal, inTable.PKey.IntValue, true);
                db.Criteria.Add(TzReminderFeeFilter.clientID, TzSQLOperator.Equal, TZ_CI.ClientID, true);
                return_value = db.dbUpdate();
                if (return_value != TzCommandError.NoError) return return_value; // Business Error
            }
            // The output carries the forced clientID and, on insert, the computed dayOrder.
            TZ_CI.AddOutTable(inTable.ExportToDataTable(), null);
            return return_value;
        }
        #endregion
    }
}
