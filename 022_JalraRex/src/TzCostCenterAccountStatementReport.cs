/*
 * Extends the account statement with a costCenterCode filter field whose default is an empty
 * string. The base GetDataMember reads CostCenterCode. An empty code leaves the cost-center ID at
 * -1, while a filled code is looked up for this client and its ID is passed on to the statement
 * query. GetFilter also forces includeCCPostings to true and publishes the client's cost centers
 * that are active, not groups and not deleted, as a filter table the code can be picked from.
 */
using System;
using System.Data;
using IxtaVik;

namespace JalraRex
{
    class TzCostCenterAccountStatementReport : TzAccountStatementReport
    {
        override internal TzReportType Type { get { return TzReportType.CostCenterAccountStatement; } }

        internal override TzCommandError CreateFilter(TzNetClient TZ_CI)
        {
            TzCommandError err = base.CreateFilter(TZ_CI);
            if (err != TzCommandError.None)
                return err;

            // Selektion definieren
            m_reportFilter.Columns.Add("costCenterCode", typeof(string));

            // default Werte
            m_reportFilter.Rows[0]["costCenterCode"] = String.Empty;

            return TzCommandError.None;
        }

        internal override string CostCenterCode
        {
            get
            {
                // Overrides the base value of null; the column value is turned into text, so the
                // default String.Empty means that no cost center is looked up.
                return FilterRow["costCenterCode"].ToString();
            }
        }

        internal override TzCommandError GetFilter(TzNetClient TZ_CI, DataTable dtFilter)
        {
            TzCommandError err = base.GetFilter(TZ_CI, dtFilter);
            if (err != TzCommandError.None)
                return err;

            // This is set after the base GetFilter, so it replaces the default of false from
            // CreateFilter; GetDataMember passes it to the statement as allowCountercharge.
            FilterRow["includeCCPostings"] = true;

            TzDBManager dbMan = new TzDBManager(TZ_CI, false);

            DataTable dtCostCenter = null;
            dbMan.Table = TzTable.COSTCENTER;
            dbMan.SelFlt = dbMan.SelFlt.All;
            dbMan.Criteria.Add(TzCostCenterFilter.ClientFID, TzSQLOperator.Equal, TZ_CI.ClientID);
            dbMan.Criteria.Add(TzCostCenterFilter.IsInactive, TzSQLOperator.Equal, false);
            dbMan.Criteria.Add(TzCostCenterFilter.IsGroup, TzSQLOperator.Equal, false);
            dbMan.Criteria.Add(TzCostCenterFrnFilter.IsDeleted, TzSQLOperator.Equal, false);
            err = dbMan.dbSelect(out dtCostCenter);
            if (err != TzCommandError.None)
                return err;

            // Only cost centers that are not groups are listed, matching codes that GetDataMember
            // can look up directly.
            TzReportBase.AddOutReportFilterTable(TZ_CI, dtCostCenter);

            return TzCommandError.None;
        }
    }
}
