/*
 * Returns the account given by accountID in the Account input table, together with the chain of
 * chart-of-accounts tree rows from the account's tree item up to the root. The walk issues one
 * query per level on a shared TzDBManager.
 */
using Obbenix.Core.Common;
using IxtaVik;

namespace JalraRex
{
    public partial class TzNetClient
    {
        internal TzCommandError GetAccountCOAParents()
        {
            TzCommandError error = TzCommandError.AllOK;
            // INPUT:
            //  <Files>
            //     <Account>
            //       <accountID>...</accountID>
            //     </Account>
            // OUTPUT:
            //     <COAParents>{Where account COA code is, and its parents}
            //     <Account>accountID

            TzDataTable dts;
            TzDataTable dtb;

            if ((error = CheckOnInputValues(ds_in, "Account", 1,
                "accountID", typeof(int))) != TzCommandError.AllOK)
            {
                return error;
            }

            TzDBManager dbm = new TzDBManager(this, false);

            dbm.Table = TzTable.Account;
            dbm.SelFlt = dbm.SelFlt.All;

            dbm.Criteria.Add(TzAccountFilter.ID, TzSQLOperator.Equal, ds_in.Tables["Account"].Rows[0]["accountID"]);

            error = dbm.dbSelect(out dts);
            if (error != TzCommandError.AllOK)
            {
                return error;
            }

            // find tree
            var tree = new TzDataTable(TzTable.COATreeView);
            TzDataRow dr = null;

            // go up the tree
            while (dr == null || dr[TzCOATreeViewFilter.Parent].IntValue != -1)
            {
                dbm.Table = TzTable.COATreeView;
                dbm.SelFlt = dbm.SelFlt.All;

                // 1st
                if (dr == null)
                {
                    // The first step finds the account's tree item, restricted by the ClientFID
                    // criterion; later steps follow the Parent ID of the row just found.
                    dbm.Criteria.Add(TzCOATreeViewFilter.AccountFID, TzSQLOperator.Equal, ds_in.Tables["Account"].Rows[0]["accountID"]);
                    dbm.Criteria.Add(TzCOATreeViewFrnFilter.ClientFID, TzSQLOperator.Equal, true);
                }// The rest
                else
                {
                    dbm.Criteria.Add(TzCOATreeViewFilter.ID, TzSQLOperator.Equal, dr[TzCOATreeViewFilter.Parent].Value);
                }

                error = dbm.dbSelect(out dtb);
                if (error != TzCommandError.AllOK)
                {
                    return error;
                }

                // if found, keep first row
                if (dtb.Rows.Count > 0)
                {
                    // Only the first match is kept at each level.
                    dr = dtb.Rows[0];
                    tree.Rows.Add(dr);
                }

                // else break, should not happen
                else
                {
                    dr = null;
                    break;
                }
            }

            // The account table is added first, then the tree chain.
            AddOutTable(dts);
            AddOutTable(tree);

            return TzCommandError.AllOK;
        }
    }
}
