/*
 * Builds a per-account cost-center report for one cost-center code and date range. It locates the
 * client database by GUID, fetches balance amounts and budget amounts through TzReportCalculator,
 * and merges both into one table keyed by accountFID. Zero amounts become nulls, and accounts that
 * have only a budget get their own row. The result is sorted by code and published as CCAmounts.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Obbenix.Core.Common;
using IxtaVik;

namespace JalraRex
{
    public partial class TzNetClient
    {
        /// <summary>
		/// Finds the total amount for CostCenters given in ccKVP
        /// </summary>
        // INPUT:
        //  <Files>
        //     <CC>
        //       <clientGUID>C5502734-5D43-42CF-B8FA-302C631B3D29</clientGUID>
        //       <ccCode>1</ccCode>
        //       <dateFrom>07-07-07</dateFrom>
        //       <dateUntil>07-09-14</dateUntil>
        //     </CC>
        //   </Files>
        // OUTPUT:
        //  <Files>
        //     <CCAmounts>
        //       <accountFID>...</accountFID>
        //       <code>...</code>
        //       <balAmount>...</balAmount>
        //       <balFcAmount>...</balFcAmount>
        //       <budgetAmount>...</budgetAmount>
        internal TzCommandError bllGetCCAmounts()
        {
            TzCommandError error = TzCommandError.AllOK;

            error = CheckOnInputValues(ds_in, "CC", 1,
                "clientGUID", "System.Guid",
                "ccCode", "System.String", -1,
                "dateFrom", "System.DateTime",
                "dateUntil", "System.DateTime");

            if (error != TzCommandError.AllOK)
            {
                return error;
            }

            // find database
            var cc = ds_in.Tables["CC"];
            Guid cltGUID = (Guid)cc.Rows[0]["clientGUID"];
            // ccCode is passed below as both the start and the end of the code range.
            string ccCode = (string)cc.Rows[0]["ccCode"];
            DateTime dateFrom = (DateTime)cc.Rows[0]["dateFrom"];
            DateTime dateUntil = (DateTime)cc.Rows[0]["dateUntil"];
            int sqldb_id = -1;
            ObbenixDB db = sqlHelper.FindDB(cltGUID, out sqldb_id);

            error = sqlHelper.InitSQL(db, null, true, null, false, false, true, null, true, false, null, false, null);
            if (error != TzCommandError.AllOK)
            {
                return error;
            }

            DataTable ccAmounts = null;
            error = TzReportCalculator.GetCostCenterAmount(this, null, ccCode, ccCode, string.Empty,
                dateFrom, dateUntil, sqldb_id, ref ccAmounts);

            if (error != TzCommandError.AllOK)
            {
                return error;
            }

            DataTable ccBudget = null;
            error = TzReportCalculator.GetCostCenterBudget(this, null, ccCode, ccCode, -1,
                dateFrom, dateUntil, sqldb_id, ref ccBudget);
            if (error != TzCommandError.AllOK)
            {
                return error;
            }

            // prepare output tbl
            ccAmounts.Columns["amount"].ColumnName = "balAmount";
            // Columns are renamed to their output names. The defaults of 0 apply to rows created
            // later with NewRow wherever a value is not set.
            ccAmounts.Columns["balAmount"].DefaultValue = 0;

            ccAmounts.Columns["fcAmount"].ColumnName = "balFcAmount";
            ccAmounts.Columns["balFcAmount"].DefaultValue = 0;

            ccAmounts.Columns.Add("budgetAmount", typeof(decimal)).DefaultValue = 0;

            var hashAccFID = new Dictionary<int, DataRow>();

            foreach (DataRow dr in ccAmounts.Rows)
            {
                // Dictionary.Add throws on a repeated accountFID, so the amount table must hold
                // one row per account. The map lets budget rows find their account row below.
                hashAccFID.Add((int)dr["accountFID"], dr);

                var balAmount = (decimal)dr["balAmount"];
                var balFcAmount = (decimal)dr["balFcAmount"];

                // make zeros DbNull
                dr["balAmount"] = balAmount == decimal.Zero ? DBNull.Value : balAmount as object;
                dr["balFcAmount"] = balFcAmount == decimal.Zero ? DBNull.Value : balFcAmount as object;
            }

            // now merge budget amounts
            foreach (DataRow dr in ccBudget.Rows)
            {
                // Budget rows are matched by accountFID. For example, account 17 with balance 0
                // and budget 500 ends with balAmount null and budgetAmount 500. An account present
                // only in the budget is added with both balance columns null.
                var accFID = (int)dr["accountFID"];
                DataRow drAcc;

                // an account that has only a budget amount gets a new row
                if (!hashAccFID.ContainsKey(accFID))
                {
                    // add new row
                    drAcc = ccAmounts.NewRow();
                    drAcc["accountFID"] = dr["accountFID"];
                    drAcc["code"] = dr["code"];

                    drAcc["balAmount"] = DBNull.Value;
                    drAcc["balFcAmount"] = DBNull.Value;

                    ccAmounts.Rows.Add(drAcc);
                    // Registering the new row means a second budget row for the same account
                    // updates it instead of adding another row.
                    hashAccFID.Add(accFID, drAcc);
                }

                var amount = (decimal)dr["amount"];
                hashAccFID[accFID]["budgetAmount"] = amount == decimal.Zero ? DBNull.Value : amount as object;
            }

            // Sorting the default view and copying it with ToTable yields a new table in code
            // order, named CCAmounts for the output.
            ccAmounts.DefaultView.Sort = "code";
            ccAmounts = ccAmounts.DefaultView.ToTable("CCAmounts");

            AddOutTable(ccAmounts);
            return error;
        }
    }
}
