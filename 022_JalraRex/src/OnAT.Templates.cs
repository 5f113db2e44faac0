/*
 * Serves the template commands: reading one template, listing templates, saving and deleting, each
 * limited to the current client. A template and its records sit in two tables joined by the
 * records' TemplateGuid. Reads return both tables, saving replaces all records of a template and
 * deleting removes both. Save and delete end with TZ_CI.SendTemplates, whose result becomes the
 * command result.
 */
using System;
using System.Data;
using JalraRex.Utils;
using IxtaVik;

namespace JalraRex
{
    partial class OnAT: SQLTransaction
    {
        internal static TzCommandError bllOnGetTemplate(TzNetClient TZ_CI)
        {
            // One Template row with a Guid templateID is required.
            TzCommandError errID = CheckOnInputValues(TZ_CI.ds_in, "Template", 1, "templateID", "System.Guid");
            if (errID != 0)
            {
                return errID;
            }
            string TemplateTableName = TzTableProvider.Instance.GetTableName(TzTable.Template);
            DataTable inTable, outTable;
            inTable = TZ_CI.ds_in.Tables[TemplateTableName];
            TzDataRow inRow = new TzDataRow(inTable.Rows[0]);
            TzDBManager dbm = new TzDBManager(TZ_CI);
            dbm.Table = TzTable.Template;
            dbm.SelFlt = dbm.SelFlt.All;
            // The template and its records are selected by the same Guid, each restricted to this
            // client, so a Guid of another client yields no rows.
            dbm.Criteria.Add(TzTemplateFilter.Guid, TzSQLOperator.eq, inRow.PKey.GuidValue);
            dbm.Criteria.Add(TzTemplateFilter.ClientID, TzSQLOperator.eq, TZ_CI.ClientID);
            errID = dbm.dbSelect(out outTable);
            if (errID != 0)
            {
                return errID;
            }

            DataTable outRecTable;
            dbm.Table = TzTable.TemplateRecord;
            dbm.SelFlt = dbm.SelFlt.All;
            dbm.Criteria.Add(TzTemplateRecordFilter.TemplateGuid, TzSQLOperator.eq, inRow.PKey.GuidValue);
            dbm.Criteria.Add(TzTemplateRecordFrnFilter.clientFID, TzSQLOperator.eq, TZ_CI.ClientID);
            errID = dbm.dbSelect(out outRecTable);
            if (errID != 0)
            {
                return errID;
            }
            // The template table goes out first, then its records; errID is zero here.
            TZ_CI.AddOutTable(outTable);
            TZ_CI.AddOutTable(outRecTable);
            return errID;
        }

        internal static TzCommandError bllOnGetTemplateList(TzNetClient TZ_CI)
        {
            TzCommandError errID = CheckOnInputValues(TZ_CI.ds_in, "Template", 1, "transactionTypeFID", "System.Int32");
            if (errID != 0)
            {
                return errID;
            }
            string TemplateTableName = TzTableProvider.Instance.GetTableName(TzTable.Template);
            DataTable inTable, outTable;
            inTable = TZ_CI.ds_in.Tables[TemplateTableName];
            TzDataRow inRow = new TzDataRow(inTable.Rows[0]);
            TzDBManager dbm = new TzDBManager(TZ_CI);


            // A type of None adds no type filter, so every template of the client is listed.
            TzTransactionType accfid = (TzTransactionType)inRow[TzTemplateFilter.TransactionTypeFID].IntValue;


            dbm.Table = TzTable.Template;
            dbm.SelFlt = dbm.SelFlt.All;
            if (accfid != TzTransactionType.None)
                dbm.Criteria.Add(TzTemplateFilter.TransactionTypeFID, TzSQLOperator.eq, (int)accfid);
            dbm.Criteria.Add(TzTemplateFilter.ClientID, TzSQLOperator.eq, TZ_CI.ClientID);
            // Templates come ordered by code and records by OrderID.
            dbm.Order.Add(TzTemplateFilter.Code);
            errID = dbm.dbSelect(out outTable);
            if (errID != 0)
            {
                return errID;
            }


            DataTable outRecTable;
            dbm.Table = TzTable.TemplateRecord;
            dbm.SelFlt = dbm.SelFlt.All;
            // Records are filtered by the same type through their foreign filter, so the record
            // list matches the template list.
            if (accfid != TzTransactionType.None)
                dbm.Criteria.Add(TzTemplateRecordFrnFilter.TransactionTypeFID, TzSQLOperator.eq, (int)accfid);
            dbm.Criteria.Add(TzTemplateRecordFrnFilter.clientFID, TzSQLOperator.eq, TZ_CI.ClientID);
            dbm.Order.Add(TzTemplateRecordFilter.OrderID);
            errID = dbm.dbSelect(out outRecTable);
            if (errID != 0)
            {
                return errID;
            }


            TZ_CI.AddOutTable(outTable);
            TZ_CI.AddOutTable(outRecTable);
            return errID;
        }

        internal static TzCommandError bllOnSaveTemplate(TzNetClient TZ_CI)
        {
            // The template row is checked for its fields and types, with 22 and 128 given with
            // code and description.
            TzCommandError errID = CheckOnInputValues(TZ_CI.ds_in, "Template", 1, 
                "templateID", "System.Guid",
                "transactionTypeFID", "System.Int32",
                "code", "System.String", 22,
                "description", "System.String", 128);
            if (errID != 0)
            {
                return errID;
            }

            // The record table is checked the same way, with -1 as its row count.
            errID = CheckOnInputValues(TZ_CI.ds_in, "TemplateRecord", -1,
                "sessionIndex", "System.Int32",
                "orderID", "System.Int32",
                "controlID", "System.Int32",
                "controlValue", "System.String", 128,
                "actionID", "System.Int32");
            if (errID != 0)
            {
                return errID;
            }

            string TemplateTableName = TzTableProvider.Instance.GetTableName(TzTable.Template);
            DataTable inTable, outTable;

            inTable = TZ_CI.ds_in.Tables[TemplateTableName];
            TzDataRow inRow = new TzDataRow(inTable.Rows[0]);

            // ClientID comes from the session and overrides the input, so the template is saved
            // under the current client.
            inRow[TzTemplateFilter.ClientID].Value = TZ_CI.ClientID;

            TzDBManager dbm = new TzDBManager(TZ_CI, inRow);
            dbm.SelFlt = dbm.SelFlt.All;
            // An empty Guid means a new template, which needs insert rights and inserts all
            // fields; any other Guid needs update rights.
            if (inRow.PKey.GuidValue == Guid.Empty)
            {
                if (!TZ_CI.Access(TzAccessArea.TRANSACTION_TEMPLATES, TzAccessMethod.Insert))
                {
                    return TzCommandError.UserNoAccessRight;
                }
                errID = dbm.dbInsert(out outTable);
                if (errID != 0)
                {
                    return errID;
                }

            }
            else
            {
                if (!TZ_CI.Access(TzAccessArea.TRANSACTION_TEMPLATES, TzAccessMethod.Update))
                {
                    return TzCommandError.UserNoAccessRight;
                }
                // An update changes only code and description, so a saved template keeps its
                // transaction type.
                dbm.UpdFlt = dbm.UpdFlt.Empty | TzTemplateFilter.Code | TzTemplateFilter.Description;
                dbm.Criteria.Add(TzTemplateFilter.Guid, TzSQLOperator.eq, inRow.PKey.GuidValue);
                dbm.Criteria.Add(TzTemplateFilter.ClientID, TzSQLOperator.eq, TZ_CI.ClientID);
                errID = dbm.dbUpdate(out outTable);
                if (errID != 0)
                {
                    return errID;
                }
                // No updated row means no template with that Guid for this client, and the command
                // stops before any record is touched.
                if (outTable.Rows.Count == 0)
                {
                    return TzCommandError.C_DB_NO_RECORDS_AFFECTED;
                }

                // Old records are deleted so that the input record set replaces them.
                dbm.Table = TzTable.TemplateRecord;
                dbm.Criteria.Add(TzTemplateRecordFilter.TemplateGuid, TzSQLOperator.eq, inRow.PKey.GuidValue);
                errID = dbm.dbDelete();
                if (errID != 0)
                {
                    return errID;
                }
            }
            DataTable inRecTable, outRecTable;
            inRecTable = TZ_CI.ds_in.Tables["TemplateRecord"];
			//Insert All Template Records
            foreach(DataRow recrow in inRecTable.Rows)
            {
                TzDataRow row = new TzDataRow(TzTable.TemplateRecord);
                row.Import(recrow, false);
                // Each record is tied to the template's Guid whatever TemplateGuid it carried, and
                // inserted one by one.
                row[TzTemplateRecordFilter.TemplateGuid].Value = inRow.PKey.GuidValue;
                dbm.Table = TzTable.TemplateRecord;
                dbm.DataRow = row;
                errID = dbm.dbInsert(out outRecTable);
                if (errID != 0)
                {
                    return errID;
                }
            }

            // Records are selected again so the output shows what was stored.
            dbm.Table = TzTable.TemplateRecord;
            dbm.SelFlt = dbm.SelFlt.All;
            dbm.Criteria.Add(TzTemplateRecordFilter.TemplateGuid, TzSQLOperator.eq, inRow.PKey.GuidValue);
            errID = dbm.dbSelect(out inRecTable);
            if (errID != 0)
            {
                return errID;
            }

            TZ_CI.AddOutTable(inRecTable);
            TZ_CI.AddOutTable(outTable);

            errID = TZ_CI.SendTemplates();
            return errID;
        }

        internal static TzCommandError bllOnDeleteTemplate(TzNetClient TZ_CI)
        {
            TzCommandError errID = CheckOnInputValues(TZ_CI.ds_in, "Template", 1, "templateID", "System.Guid");
            if (errID != 0)
            {
                return errID;
            }
            string templateTableName = TzTableProvider.Instance.GetTableName(TzTable.Template);
            DataTable inTable;
            inTable = TZ_CI.ds_in.Tables[templateTableName];
            TzDataRow inRow = new TzDataRow(inTable.Rows[0]);
            TzDBManager dbm = new TzDBManager(TZ_CI, inRow);
            DataTable clientTemplates;
            dbm.Table = TzTable.Template;
            dbm.SelFlt = dbm.SelFlt.All;
            dbm.Criteria.Add(TzTemplateFilter.Guid, TzSQLOperator.eq, inRow.PKey.GuidValue);
            dbm.Criteria.Add(TzTemplateFilter.ClientID, TzSQLOperator.eq, TZ_CI.ClientID);
            errID = dbm.dbSelect(out clientTemplates);
            if (errID != 0)
            {
                return errID;
            }
            // Deletion happens only when the template exists for this client; otherwise nothing is
            // deleted, but the input is still echoed and templates are sent.
            if (clientTemplates != null && clientTemplates.Rows.Count > 0)
            {
                dbm.Table = TzTable.Template;
                dbm.Criteria.Add(TzTemplateFilter.Guid, TzSQLOperator.eq, inRow.PKey.GuidValue);
                dbm.Criteria.Add(TzTemplateFilter.ClientID, TzSQLOperator.eq, TZ_CI.ClientID);
                // The template is deleted first, then its records by template Guid.
                errID = dbm.dbDelete();
                if (errID != 0)
                {
                    return errID;
                }
                dbm.Table = TzTable.TemplateRecord;
                dbm.Criteria.Add(TzTemplateRecordFilter.TemplateGuid, TzSQLOperator.eq, inRow.PKey.GuidValue);
                errID = dbm.dbDelete();
                if (errID != 0)
                {
                    return errID;
                }
            }
            // A copy of the input template table is returned as the output.
            TZ_CI.AddOutTable(inTable.Copy());

            errID = TZ_CI.SendTemplates();
            return errID;
        }
        
    }
}
