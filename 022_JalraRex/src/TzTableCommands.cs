using System;
using System.Data;
using System.Linq;
using IxtaVik;

namespace JalraRex
{
    /// <summary>
    /// The read, save and delete steps that the master data commands share: a table's rows of the
    /// caller's client (those the request names by key, else all), the request's rows imported one
    /// by one and echoed back, and the request's rows removed once nothing refers to them.
    /// </summary>
    internal static class TzTableCommands
    {
        /// <summary>The table's rows of the caller's client; narrowed to the keys of the request's rows of that table.</summary>
        internal static TzCommandError Get(TzNetClient TZ_CI, TzTable table, Action<TzDBManager> criteria = null)
        {
            TzCommandError err = Select(TZ_CI, table, out DataTable dt, criteria);
            if (err != TzCommandError.NoError)
                return err;
            TZ_CI.AddOutTable(dt);
            return TzCommandError.NoError;
        }

        internal static TzCommandError Select(TzNetClient TZ_CI, TzTable table, out DataTable dt, Action<TzDBManager> criteria = null)
        {
            dt = null;
            TzTableInfo info = TzTableProvider.Instance[table];
            TzDBManager dbm = new TzDBManager(TZ_CI, table);
            dbm.SelFlt = dbm.SelFlt.All;
            if (info.enumClientFID != null)
                dbm.Criteria.Add(info.enumClientFID, TzSQLOperator.Equal, TZ_CI.ClientID, true);
            object[] keys = RequestKeys(TZ_CI, table, info);
            if (keys.Length > 0)
                dbm.Criteria.Add(info.IDColumn, TzSQLOperator.TSO_IN, keys);
            criteria?.Invoke(dbm);
            TzCommandError err = dbm.dbSelect(out dt);
            if (err == TzCommandError.NoError)
                dt.TableName = info.TableName;
            return err;
        }

        /// <summary>Imports each row the request holds for the table and answers with the rows as stored.</summary>
        internal static TzCommandError Save(TzNetClient TZ_CI, TzTable table)
        {
            DataTable input = TZ_CI.GetDataTableIn(table);
            if (input == null || input.Rows.Count == 0)
                return TzCommandError.InvalidArguments;
            TzDataManager dataManager = new TzDataManager(TZ_CI, true);
            DataTable saved = null;
            foreach (DataRow row in input.Rows)
            {
                TzDataRow tzRow = new TzDataRow(row);
                TzCommandError err = dataManager.ImportLocalRow(tzRow);
                if (err != TzCommandError.NoError)
                    return err;
                DataTable one = tzRow.ExportToDataTable();
                if (saved == null)
                    saved = one;
                else
                    saved.Merge(one);
            }
            TZ_CI.AddOutTable(saved);
            return TzCommandError.NoError;
        }

        /// <summary>Removes the rows the request names for the table (by key) unless other rows still refer to them.</summary>
        internal static TzCommandError Delete(TzNetClient TZ_CI, TzTable table)
        {
            TzTableInfo info = TzTableProvider.Instance[table];
            TzCommandError err = TzDataManager.CheckInputValues(TZ_CI, table, -1, TzFilter.EmptyFilter | info.IDColumn);
            if (err != TzCommandError.NoError)
                return err;
            DataTable rows = TZ_CI.GetDataTableIn(table);
            err = SQLTransaction.CheckIfEntitiesExists(TZ_CI, rows);
            if (err != TzCommandError.NoError)
                return err;
            err = new TzRemover(rows).Remove(TZ_CI, TZ_CI.ds_out);
            if (err != TzCommandError.NoError)
                return err;
            TZ_CI.AddOutTable(rows.Copy());
            return TzCommandError.NoError;
        }

        static object[] RequestKeys(TzNetClient TZ_CI, TzTable table, TzTableInfo info)
        {
            DataTable input = TZ_CI.GetDataTableIn(table);
            string key = info.IDColumnName;
            if (input == null || key == null || !input.Columns.Contains(key))
                return new object[0];
            return input.Rows.Cast<DataRow>().Select(r => r[key]).Where(v => v != DBNull.Value).Distinct().ToArray();
        }
    }
}
