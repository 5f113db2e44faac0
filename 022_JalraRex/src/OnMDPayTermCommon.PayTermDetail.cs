/*
 * Handles the get, save and delete commands for payment-term detail rows. Each method takes its
 * input from the client's incoming table and appends its result to the client's output tables.
 * Each one first checks the input through CheckInputValues and returns that error code at once, so
 * nothing is read or written when the check fails. bllGet reads all details of one parent term,
 * bllSave inserts or updates one row, and bllDelete removes the rows named by ID and echoes them
 * back.
 */
using System;
using System.Collections.Generic;
using System.Data;

using IxtaVik;
using ObbenixUtilites;

namespace JalraRex {
    /*****************************************************************************************
     * PayTerm Details Class - Provides Payment Terms details
     * -*****************************************************************************************/
    partial class OnMDPayTermCommon {
        internal class OnMDPayTermDet {
            #region Business Rules

            internal static TzCommandError bllGet(TzNetClient TZ_CI) {
                TzCommandError return_value = TzCommandError.NoError;
                TzTable table = TzTable.PayTermDetail;
                String tableName = TzTableProvider.Instance.GetTableName(table);

                // criteria : TZ_CI.DataTableIn -> FINDER with PayTermFID
                return_value = TzDataManager.CheckInputValues(TZ_CI, table, 1
                    , TzFilter.EmptyFilter | TzPayTermDetailFilter.payTermFID); // other params = 0
                if (return_value != TzCommandError.NoError) return return_value; // return NET ERROR

                // Get payterm details for input paytermID
                DataTable dtInput = TZ_CI.GetDataTableIn(table);
                // Only the first input row is used, and any further rows are ignored. The cast
                // assumes payTermFID holds an int, which the check above is relied on to have
                // ensured.
                int paytermID = (int)dtInput.Rows[0]["payTermFID"];
                // All fields are selected, and the single equality criterion limits the rows to
                // the one parent term.
                TzDBManager dsManager = new TzDBManager(TZ_CI, false, null) { Table = TzTable.PayTermDetail };
                dsManager.SelFlt = dsManager.SelFlt.All;
                dsManager.Criteria.Add(TzPayTermDetailFilter.payTermFID, TzSQLOperator.Equal, paytermID, true);                
                // dtInput is reused as the out target, so from here on it refers to the selected
                // detail rows and not to the input table.
                return_value = dsManager.dbSelect(out dtInput);
                if (return_value != TzCommandError.NoError) return return_value;

                // Give it to OUT tables
                TZ_CI.AddOutTable(dtInput, null);                

                return TzCommandError.NoError;
            }

            internal static TzCommandError bllSave(TzNetClient TZ_CI) {
                TzCommandError return_value = TzCommandError.NoError;
                TzDataManager dsManager = new TzDataManager(TZ_CI, true); // with frnDependancies
                TzTable table = TzTable.PayTermDetail;

                //check input dataSet if it contains the needed fields
                return_value = TzDataManager.CheckInputValues(TZ_CI, table, 1
                      , new TzFilter(typeof(TzPayTermDetailFilter)).All);
                if (return_value != TzCommandError.NoError) return return_value; // return NET ERROR

                // Only the first input row is saved. ImportLocalRow is also what
                // bllSaveFullPayertm uses to decide between insert and update for a row.
                TzDataRow dataRow = new TzDataRow(TZ_CI.GetDataTableIn(table).Rows[0]);
                return_value = dsManager.ImportLocalRow(dataRow); //TzDesicion = Insert or Update
                if (return_value != TzCommandError.NoError) return return_value; // Return Business Rule Error
                // The row is exported after the import, so the reply carries the row as
                // ImportLocalRow left it.
                TZ_CI.AddOutTable(dataRow.ExportToDataTable(), null);


                return return_value;
            }

            internal static TzCommandError bllDelete(TzNetClient TZ_CI) {
                TzCommandError return_value = TzCommandError.NoError;
                TzTable table = TzTable.PayTermDetail;
                String tableName = TzTableProvider.Instance.GetTableName(table);

                // criteria : TZ_CI.DataTableIn -> FINDER with ID
                return_value = TzDataManager.CheckInputValues(TZ_CI, table, -1
                  , TzFilter.EmptyFilter | TzPayTermDetailFilter.ID); // other params = 0
                if (return_value != TzCommandError.NoError) return return_value; // return NET ERROR

                DataTable db_dataTable = TZ_CI.GetDataTableIn(table);
                // A count of -1 was passed to the check, so the input may hold several ID rows,
                // and the remover receives the whole table in one call.
                TzRemover remover = new TzRemover(db_dataTable);
                return_value = remover.Remove(TZ_CI, TZ_CI.ds_out);
                if (return_value != TzCommandError.NoError) return return_value; // Return Business Rule Error

                // The reply is a copy of the input table, which confirms which IDs were removed.
                TZ_CI.AddOutTable(db_dataTable.Copy(), null);

                return return_value;
            }


            #endregion
        }
    }
}
