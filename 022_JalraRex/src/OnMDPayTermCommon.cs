/*
 * Serves the payment-term header commands: reading a client's terms with their details, saving a
 * header alone, saving a header with a replacement set of details, deleting headers, and reading
 * the terms of a client found by GUID. Each handler checks its input, queries through a
 * TzDBManager or TzDataManager, and returns early on the first error. Where both tables are
 * returned, the header table goes out first and the detail table second. bllSaveFullPayertm needs
 * a fixed order: it imports the header first so its ID is known, deletes the old details, inserts
 * the new ones under that ID, then reads them back sorted by dayOrder.
 */
using System;
using System.Data;

using IxtaVik;
using ObbenixUtilites;

namespace JalraRex {

    partial class OnMDPayTermCommon : SQLTransaction {
        /*****************************************************************************************
         * PayTerm Class - Provides Payment Terms supplier and customer side
         * -*****************************************************************************************/
        internal class OnMDPayTerm {

            #region Business Rules

            internal static TzCommandError bllGet(TzNetClient TZ_CI) {
                TzCommandError return_value = TzCommandError.NoError;

                //take the paytermdayes
                TzDBManager db_payTerm = new TzDBManager(TZ_CI, false, null) {
                    Table = TzTable.PayTerm
                };
                // The header query is limited to the calling client before the data view adds its
                // own settings to the manager.
                db_payTerm.Criteria.Add(TzPayTermFilter.clientID, TzSQLOperator.Equal, TZ_CI.ClientID, true);

                // take the defined payTerms
                TzDBDataViewManager dbView = null;
                return_value = TzDBDataViewManager.GetInstance(TZ_CI, TzDataViewEnum.PayTerm, ref dbView);
                if (return_value != TzCommandError.NoError) return return_value;

                return_value = dbView.FillDBManager(db_payTerm, true);
                if (return_value != TzCommandError.NoError) return return_value;

                DataTable dtTerms = null;
                return_value = dbView.FillDBTable(db_payTerm, ref dtTerms);
                if (return_value != TzCommandError.NoError) return return_value;

                // The same manager is reused for the detail query. Its table, select filter and
                // foreign filter are set again, and the client limit is applied through the
                // foreign clientID filter of the detail table.
                db_payTerm.Table = TzTable.PayTermDetail;
                db_payTerm.SelFlt = db_payTerm.SelFlt.All;
                db_payTerm.FrnFlt = db_payTerm.FrnFlt.Empty;
                db_payTerm.Criteria.Add(TzPayTermDetailFrnFilter.clientID, TzSQLOperator.Equal, TZ_CI.ClientID, true);
                // Details come back sorted by dayOrder, so each term's steps arrive in sequence.
                db_payTerm.Order.Add(TzPayTermDetailFilter.dayOrder);
                DataTable dtTermDetails = null;
                return_value = db_payTerm.dbSelect(out dtTermDetails);
                if (return_value != TzCommandError.NoError) return return_value;

                // Output order is fixed: the header table first, then the detail table.
                TZ_CI.AddOutTable(dtTerms, null);
                TZ_CI.AddOutTable(dtTermDetails, null);
                return return_value;
            }

            internal static TzCommandError bllSave(TzNetClient TZ_CI) {
                TzCommandError return_value = TzCommandError.NoError;
                TzDataManager dsManager = new TzDataManager(TZ_CI, true); // with frnDependancies
                TzTable table = TzTable.PayTerm;

                //check input dataSet if it contains the needed fields
                return_value = TzDataManager.CheckInputValues(TZ_CI, table, 1
                      , new TzFilter(typeof(TzPayTermFilter)).All ^ TzPayTermFilter.clientID);
                if (return_value != TzCommandError.NoError) return return_value; // return NET ERROR                

                // The check above required every PayTerm field except clientID, which the XOR
                // removes from the full set, so callers need not send a client ID.
                TzDataRow dataRow = new TzDataRow(TZ_CI.GetDataTableIn(table).Rows[0]);
                return_value = dsManager.ImportLocalRow(dataRow); //TzDesicion = Insert or Update
                if (return_value != TzCommandError.NoError) return return_value; // Return Business Rule Error
                TZ_CI.AddOutTable(dataRow.ExportToDataTable(), null);

                return return_value;
            }

            internal static TzCommandError bllSaveFullPayertm(TzNetClient TZ_CI) {
                TzCommandError return_value = TzCommandError.NoError;
                TzTable table = TzTable.PayTerm;

                //check input dataSet if it contains the needed fields
                return_value = TzDataManager.CheckInputValues(TZ_CI, table, 1
                      , new TzFilter(typeof(TzPayTermFilter)).All ^ TzPayTermFilter.clientID);
                if (return_value != TzCommandError.NoError) return return_value; // return NET ERROR                

                TzDataManager dsManager = new TzDataManager(TZ_CI, true); // with frnDependancies
                TzDataRow dataRow = new TzDataRow(TZ_CI.GetDataTableIn(table).Rows[0]);
                // The header is imported before any detail work, because dataRow.ID is used below
                // as the parent key for the details.
                return_value = dsManager.ImportLocalRow(dataRow); //TzDesicion = Insert or Update
                if (return_value != TzCommandError.NoError) return return_value; // Return Business Rule Error

                TzDBManager db = new TzDBManager(TZ_CI, false, null);
                db.Table = TzTable.PayTermDetail;
                // All stored details of this header are deleted, so the stored set ends up
                // matching the input exactly. For a newly inserted header there is nothing to
                // delete.
                db.Criteria.Add(TzPayTermDetailFilter.payTermFID, TzSQLOperator.Equal, dataRow.ID, true);
                return_value = db.dbDelete();
                if (return_value != TzCommandError.NoError) return return_value;

                //check input dataSet if it contains the needed fields
                return_value = TzDataManager.CheckInputValues(TZ_CI, TzTable.PayTermDetail, -1
                    , TzFilter.EmptyFilter | TzPayTermDetailFilter.payTermFID);
                // The detail input may hold any number of rows, and each must carry payTermFID,
                // although that value is overwritten below.
                if (return_value != TzCommandError.NoError) return return_value; // return NET ERROR

                TzDataTable dtPtdt = new TzDataTable(TZ_CI.GetDataTableIn(TzTable.PayTermDetail));
                foreach (TzDataRow r in dtPtdt.Rows) {
                    // Setting ID to -1 marks the row as a new record, so it is inserted even if
                    // the client sent an existing ID. The matching old rows were already deleted
                    // above.
                    r.ID = -1; /*new databaseRecord*/
                    // The parent key always comes from the saved header, so a mismatched
                    // payTermFID in the input cannot attach a detail row to another term.
                    r[TzPayTermDetailFilter.payTermFID].Value = dataRow.ID;
                    return_value = dsManager.ImportLocalRow(r); //TzDesicion = Insert or Update
                    if (return_value != TzCommandError.NoError) return return_value; // Return Business Rule Error
                }
                
                //get payterm dets
                DataTable dtDets = null;
                db.Table = TzTable.PayTermDetail;
                db.SelFlt = db.SelFlt.All;
                db.FrnFlt = db.FrnFlt.Empty;
                // The manager still holds the payTermFID criterion from the delete. This one
                // repeats the same value, so the selection is unchanged.
                db.Criteria.Add(TzPayTermDetailFilter.payTermFID, TzSQLOperator.Equal, dataRow.ID, true);
                db.Order.Add(TzPayTermDetailFilter.dayOrder);
                // The details are read back from the database rather than echoed from the input,
                // so the reply shows the stored rows in dayOrder.
                return_value = db.dbSelect(out dtDets);
                if (return_value != TzCommandError.NoError) return return_value;


                TZ_CI.AddOutTable(dataRow.ExportToDataTable(), null);
                TZ_CI.AddOutTable(dtDets, null);
                return return_value;

            }

            internal static TzCommandError bllDelete(TzNetClient TZ_CI) {
                TzCommandError return_value = TzCommandError.NoError;
                TzTable table = TzTable.PayTerm;
                String tableName = TzTableProvider.Instance.GetTableName(table);

                // criteria : TZ_CI.DataTableIn -> FINDER with ID
                return_value = TzDataManager.CheckInputValues(TZ_CI, table, -1
                  , TzFilter.EmptyFilter | TzPayTermFilter.ID); // other params = 0
                if (return_value != TzCommandError.NoError) return return_value; // return NET ERROR

                DataTable db_dataTable = TZ_CI.GetDataTableIn(table);
                // CheckIfEntitiesExists runs before the remover, and any error it returns stops
                // the delete with no rows removed.
                return_value = CheckIfEntitiesExists(TZ_CI, db_dataTable);
                if (return_value != TzCommandError.NoError) return return_value;

                TzRemover remover = new TzRemover(db_dataTable);
                return_value = remover.Remove(TZ_CI, TZ_CI.ds_out);
                if (return_value != TzCommandError.NoError) return return_value; // Return Business Rule Error

                TZ_CI.AddOutTable(db_dataTable.Copy(), null);

                return return_value;
            }


            internal static TzCommandError bllGetByClientID(TzNetClient TZ_CI) {
                // Requires a "Client" table with exactly one row whose clientGUID column is a
                // Guid.
                TzCommandError return_value = CheckOnInputValues(TZ_CI.ds_in
                 , "Client", 1, new object[] { "clientGUID", "System.Guid" });
                if (return_value != TzCommandError.NoError) return return_value;

                Guid clientGuid = (Guid)TZ_CI.ds_in.Tables["Client"].Rows[0]["clientGuid"];

                ObbenixDB db = TZ_CI.sqlHelper.FindDB(clientGuid);
                // An unknown GUID is not treated as an error: the method returns NoError with no
                // output tables added.
                if (db == null) return TzCommandError.NoError; // no error -> no payterms are defined

                // The helper is prepared with the database that was found, and the queries below
                // run only if this succeeds.
                return_value = TZ_CI.sqlHelper.InitSQL(db);

                if (return_value != TzCommandError.NoError) return return_value;
                
                DataTable dtPayTerms = null;
                TzDBManager dbmgr = new TzDBManager(TZ_CI, TzTable.PayTerm);                
                // All header fields except clientID are selected, and only the absolute and
                // payDayType foreign fields are joined.
                dbmgr.SelFlt = dbmgr.SelFlt.All ^ TzPayTermFilter.clientID;
                dbmgr.FrnFlt = dbmgr.FrnFlt.Empty | TzPayTermFrnFilter.absolute | TzPayTermFrnFilter.payDayType;
                dbmgr.Criteria.Add(TzPayTermFilter.clientID, TzSQLOperator.Equal, 
                    TZ_CI.sqlHelper.ClientCache.FindClient(clientGuid).ID, true);
                // The grouped pair is joined with OR, so a term qualifies when either flag is
                // true. For example, a term with payDayType false and absolute true is still
                // returned.
                dbmgr.Criteria.BeginGroup();
                    dbmgr.Criteria.Add(TzPayTermFrnFilter.payDayType, TzSQLOperator.Equal, true, true);
                    dbmgr.Criteria.GroupOperator(TzSQLGroupOperator.OrGroup);
                    dbmgr.Criteria.Add(TzPayTermFrnFilter.absolute, TzSQLOperator.Equal, true, true);
                dbmgr.Criteria.EndGroup();
                return_value = dbmgr.dbSelect(out dtPayTerms);
                if (return_value != TzCommandError.NoError) return return_value;

                dbmgr.Table = TzTable.PayTermDetail;
                dbmgr.SelFlt = dbmgr.SelFlt.All;
                dbmgr.FrnFlt = dbmgr.FrnFlt.Empty | TzPayTermDetailFrnFilter.payTermFext | TzPayTermDetailFrnFilter.dueDateTypeFext;
                // payTermFID is compared with the array of IDs collected from dtPayTerms, so only
                // the details of the headers just selected are read.
                dbmgr.Criteria.Add(TzPayTermDetailFilter.payTermFID, TzSQLOperator.Equal,
                    TableColumnToArray(dtPayTerms, TzPayTermFilter.ID), true);
                TzDataTable dtDets;
                return_value = dbmgr.dbSelect(out dtDets);
                if (return_value != TzCommandError.NoError) return return_value;

                // Headers are added to the output before details, in the same order bllGet uses.
                TZ_CI.AddOutTable(dtPayTerms);
                TZ_CI.AddOutTable(dtDets);
                return return_value;
            }            
            
            #endregion
        }
    }
}
