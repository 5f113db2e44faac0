/*
 * Loads the saved official VAT reports for the client's current fiscal year and turns each one
 * into a VatOfficialReport with one amount per VAT code. Get queries the saved-report table and
 * then deserializes each row's stored filter body. From the first row of that filter table it
 * builds a VatGroupAmount for every column whose name starts with net_, using GetDecimalValue to
 * read values in which null counts as zero.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using JalraRex.Action.Reports.VAT.VatCalulators;
using JalraRex.Action.Reports.VAT.VatCalulators.Model;
using IxtaVik;

namespace JalraRex.Action.Reports.VAT;

public class VatOffcialSavedReportSource(TzNetClient TZ_CI) : IVatOffcialSavedReportSource
{
    private readonly TzNetClient _TZ_CI = TZ_CI;

    public IReadOnlyCollection<VatOfficialReport> Get()
    {
        DataTable dtReportFilter = null;
        TzDBManager dbm = new(_TZ_CI)
        {
            Table = TzTable.TzReportSaved
        };
        dbm.FrnFlt = dbm.FrnFlt.Empty | TzReportFilterFrnFilter.TzReportFilterFrnFilter_BODY;
        dbm.Criteria.Add(TzReportFilterFrnFilter.TzReportFilterFrnFilter_FILE_TYPE, TzSQLOperator.TzOperatorEqual, 59);
        dbm.Criteria.Add(TzReportFilterFrnFilter.TzReportFilterFrnFilter_FISC_YR_ID, TzSQLOperator.TzOperatorEqual, _TZ_CI.FiscalYearID);
        dbm.dbSelect(out dtReportFilter).ThrowExceptionIfError();

        List<VatOfficialReport> list = new();
        foreach (DataRow item in dtReportFilter.Rows)
        {
            string currency = string.Empty;
            DataTable dtFilter = null;
            // The serialized filter body is rebuilt into a DataTable named ReportFilter, and only
            // its first row is read.
            SQLTransaction.GetTableFromBytes((byte[])item["filterBody"], "ReportFilter", ref dtFilter);
            DataRow drFilter = dtFilter.Rows[0];
            // An older saved filter without a currencyCode column leaves the currency as an empty
            // string.
            if (dtFilter.Columns.Contains("currencyCode"))
            {
                currency = drFilter["currencyCode"] as string;
            }
            // Each VAT code is found by stripping the net_ prefix. For example, columns net_A, A
            // and rate_A give code A with net net_A, tax A and rate Rate(rate_A, 100).
            List<string> net_VatCodes = dtFilter.Columns.Cast<DataColumn>().Where(c => c.ColumnName.StartsWith("net_")).Select(c => c.ColumnName.Substring(4)).ToList();
            List<VatGroupAmount> groups = new();

            foreach (var vatCode in net_VatCodes)
            {
                    var group = new VatGroup(vatCode);
                    var amount = new Amount(
                        GetDecimalValue("net_" + vatCode, drFilter),
                        GetDecimalValue(vatCode, drFilter),
                        new Rate(GetDecimalValue("rate_" + vatCode, drFilter), 100));
                    var vg = new VatGroupAmount(group, amount);
                    groups.Add(vg);
                }
            // The currency carries ID -1 and 1 as its decimal value, because the saved filter
            // holds only the currency code.
            list.Add(new VatOfficialReport(new Currency(-1, currency, 1), groups.ToArray()));
        }
        return list;
    }

    /// <summary>
    /// Returns 0 for a null cell, so a VAT code with missing values still yields an amount.
    /// </summary>
    private decimal GetDecimalValue(string columndName, DataRow drSavedGroup)
    {
        if (drSavedGroup.IsNull(columndName))
        {
            return 0m;
        }
        return (decimal)drSavedGroup[columndName];
    }
}
