/*
 * Returns the accounts of one account area with their codes, titles, parent element and status
 * fields. Flagged accounts are left out for users without view access.
 */
using System;
using Obbenix.Core.Common;
using IxtaVik;

namespace JalraRex
{
    public partial class TzNetClient
    {
        internal TzCommandError GetAccountStartingBalance()
        {
            TzCommandError error = TzCommandError.AllOK;
            if ((error = CheckOnInputValues(ds_in, "AccountArea", 1,
                "accAreaID", "System.Int32"))
                != TzCommandError.AllOK)
            {
                return error;
            }

            var accAreaID = (int)ds_in.Tables["AccountArea"].Rows[0]["accAreaID"];

            TzDataTable dtb;
            TzDBManager dbm = new TzDBManager(this, TzTable.Account);
            dbm.SelFlt = dbm.SelFlt.Empty | TzAccountFilter.ID | TzAccountFilter.Code
                 | TzAccountFilter.ElmParent | TzAccountFilter.AccTypeFID | TzAccountFilter.Status;
            dbm.FrnFlt = dbm.FrnFlt.Empty | TzAccountFrnFilter.XCode | TzAccountFrnFilter.XTitle
                | TzAccountFrnFilter.ElmParent_Code | TzAccountFrnFilter.ElmParent_Title
                | TzAccountFrnFilter.GraphTypeXTitle | TzAccountFrnFilter.XRenvTitle | TzAccountFrnFilter.TzrStatus;
            dbm.Criteria.Add(TzAccountFrnFilter.AccAreaFID, TzSQLOperator.Equal, accAreaID);
            if ((error = dbm.dbSelect(out dtb)) != TzCommandError.AllOK)
            {
                return error;
            }

            // remove accounts we don't need
            for (int i = 0; i < dtb.Rows.Count; i++)
            {
                // A row is removed when its TzrStatus flag is true and the user lacks the ACCOUNT
                // view right. The same check runs for every row, so a user with that right keeps
                // all rows.
                if (dtb.Rows[i][TzAccountFrnFilter.TzrStatus].BooleanValue &&
                    !Access(TzAccessArea.ACCOUNT, TzAccessMethod.View))
                {
                    dtb.Rows.RemoveAt(i);
                    // Stepping back after RemoveAt rechecks the row that moved into index i. For
                    // example, removing row 0 shifts the next row to 0, and i returns to 0.
                    i--;
                }
            }

            AddOutTable(dtb);

            return TzCommandError.AllOK;
        }
    }
}
