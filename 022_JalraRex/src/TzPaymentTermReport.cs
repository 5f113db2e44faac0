using System.Data;
using IxtaVik;

namespace JalraRex;

/// <summary>
/// Loads payment terms through their data view, then their detail rows, linked by payment term ID.
/// </summary>
internal class TzPaymentTermReport : TzMDReport
{
    internal override TzReportType Type => TzReportType.PayTerm;

    internal override TzCommandError GetDataMember(TzNetClient TZ_CI)
    {
        TzCommandError tzCmdError = TzCommandError.GeneralError;

        TzDBManager dbManager = new(TZ_CI, TzTable.tblPayTerm);

        // Add criterion
        dbManager.Criteria.Add(TzPayTermFilter.ClientID, TzSQLOperator.Equal, TZ_CI.ClientID);

        // Retrieving the dataview for getting the neccesary collated translations
        TzDBDataViewManager m_dataViewManager = null;
        tzCmdError = TzDBDataViewManager.GetInstance(TZ_CI, TzDataViewEnum.PayTerm, ref m_dataViewManager);
        if (tzCmdError != TzCommandError.OK)
        {
            return tzCmdError;
        }
        // Withholding Tax FID is the ID : Withholding tax Object
        // and Oginal terms is just the default value for no-text results
        tzCmdError = m_dataViewManager.FillDBManager(dbManager, true);
        if (tzCmdError != TzCommandError.OK)
        {
            return tzCmdError;
        }
        // Payment terms loaded to m_dataMember
        tzCmdError = m_dataViewManager.FillDBTable(dbManager, ref m_dataMember);
        if (tzCmdError != TzCommandError.OK)
        {
            return tzCmdError;
        }

        // Define the DataTable and SelectFilter and ForeignFilter currently in the dataview new filter concept is needed
        DataTable dtDetail = null;
        dbManager.Table = TzTable.tblPayTermDetail;
        dbManager.SelFlt = new TzFilter(typeof(TzPayTermDetailFilter)).All;
        dbManager.FrnFlt = TzFilter.EmptyFilter | TzPayTermDetailFrnFilter.DueDateFID;
        // Retrieving the dataview won't work any longer so do it here manuelly
        if (m_dataMember.Rows.Count > 0)
        {
            // Details are limited to the loaded terms' IDs; with no terms, the -1 ID keeps the
            // detail table empty instead of using an empty IN list.
            dbManager.Criteria.Add(TzPayTermDetailFilter.PayTermFID, TzSQLOperator.In, SQLTransaction.TableColumnToArray(m_dataMember, "payTermID"));
        }
        else
        {
            dbManager.Criteria.Add(TzPayTermDetailFilter.PayTermFID, TzSQLOperator.Equal, -1);
        }
        // Details are ordered by entry date, then by detail ID as a tie-breaker.
        dbManager.Order.Add(TzPayTermDetailFrnFilter.EntryDate);
        dbManager.Order.Add(TzPayTermDetailFilter.PayTermDetailID);
        tzCmdError = dbManager.dbSelect(out dtDetail);
        if (tzCmdError != TzCommandError.OK)
        {
            return tzCmdError;
        }

        // Add table relation so the payment term detail dataview can raise filtering on the payment term main data
        m_dataMember.Columns["payTermID"].ColumnName = "payTermRel";

        dtDetail.Columns["payTermFID"].ColumnName = "payTermRel";

        // Add table relation to the main table
        AddRelation(m_dataMember.Columns["payTermRel"], dtDetail.Columns["payTermRel"]);

        // Add to the list of tables which gets prepared to transfer through network
        AddOutReportTable(TZ_CI, dtDetail);

        return tzCmdError;
    }
}
