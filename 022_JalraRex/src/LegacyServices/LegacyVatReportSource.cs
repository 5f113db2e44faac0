/*
 * Reads a tenant's stored VAT report filters from the legacy database and turns each one into a
 * VatReport. It opens the tenant's database, selects the filter rows, then selects the client row
 * with its two VAT flags. For each filter it deserialises the stored body table and reads its
 * first row. VAT groups are found from column naming, the date range and reconciliation flag come
 * from the same row, and the client flags are copied onto every report.
 */
using System.Data;

using Obbenix.Fa.Vats.Migrations;

using IxtaVik;

namespace JalraRex.LegacyServices;
using IServer = IxtaVik.IServer;



public class LegacyVatReportSource : ILegacyVatReportSource
{
    private IServer _server;

    public LegacyVatReportSource(IServer server)
    {
        _server = server;
    }

    /// <summary>
    /// Builds one VatReport per stored type 59 filter of the tenant, using the client's VAT
    /// method (simplified, payment based).
    /// </summary>
    public Task<IReadOnlyList<VatReport>> GetLegacyVatReports(
        Guid tenantId,
        CancellationToken cancellationToken)
    {
        // The client is disposed at method end; all rows are read and copied into records before
        // then.
        using var netClient = _server.CreateNetClient() as TzNetClient;
        netClient.CreateSqlHelper();

        var obbenixDb = netClient.sqlHelper.FindDB(tenantId, out int dbId);

        netClient.sqlHelper.InitSQL(obbenixDb).ThrowExceptionIfError();

        cancellationToken.ThrowIfCancellationRequested();

        var vatReports = new List<VatReport>();

        var dbm = new TzDBManager(netClient, false);
        dbm.Table = TzTable.tzReportFilter;
        dbm.SelFlt = (TzFilter.EmptyFilter
                        | TzReportFilterFilter.ReportFID);
        dbm.FrnFlt = (TzFilter.EmptyFilter
                        | TzReportFilterFrnFilter.FilterBody);
        // Only filters stored under the old platform tenant id are matched, unlike the report
        // option query, which also checks the new id.
        dbm.Criteria.Add(TzReportFilterFrnFilter.Type, TzSQLOperator.Equal, 59, true);
        dbm.Criteria.Add(TzReportFilterFrnFilter.PlatformTenantId_Old, TzSQLOperator.Equal, tenantId, true);
        dbm.dbSelect(out DataTable rowFilters).ThrowExceptionIfError();

        cancellationToken.ThrowIfCancellationRequested();
        
        dbm.Table = TzTable.tzClient;
        dbm.SelFlt = (TzFilter.EmptyFilter
                       | TzClientFilter.VatSimplefied
                       | TzClientFilter.VATPaymentBased);
        dbm.Criteria.Add(TzClientFilter.ID,
                        TzSQLOperator.Equal,
                        tenantId,
                        true);
        // The VAT flags are read from the first returned client row, so the tenant must exist as a
        // client row.
        dbm.dbSelect(out TzDataTable rowCustomers).ThrowExceptionIfError();

        cancellationToken.ThrowIfCancellationRequested();

        foreach (DataRow drFilter in rowFilters.Rows)
        {

            DataTable dtFilterBody = null;
            SQLTransaction.GetTableFromBytes((byte[])drFilter["filterBody"], "ReportFilter", ref dtFilterBody).ThrowExceptionIfError();
            cancellationToken.ThrowIfCancellationRequested();

            // Only the first body row is used; the body table is expected to hold at least one
            // row.
            var drBody = dtFilterBody.Rows[0];

            //resolve vatGroups
            var allDecimalColumns = dtFilterBody.Columns
                                            .Cast<DataColumn>()
                                            .Where(x => x.DataType == typeof(decimal) && !drBody[x].Equals(DBNull.Value))
                                            .Select(x => x.ColumnName)
                                            .ToHashSet();
            // A decimal column X counts as a VAT type only when non-null decimal columns net_X and
            // rate_X also exist. Example: columns A, net_A and rate_A give group A, while net_A
            // itself would need net_net_A, so it is not a group.
            var vatTypeColumns = allDecimalColumns
                                    .Where(x => allDecimalColumns.Contains($"net_{x}") && allDecimalColumns.Contains($"rate_{x}"))
                                    .ToList();

            var vatGroups = new List<VatGroup>();

            #region repor table in disabled macro mode
            /*
                Attention! Report table may contain also these columns caused by a bug in report editor,
                which are eliminated by vatTypeColumns above.
                [bool]true	net_true	"1,50000000000000000000000000"
                [bool]false	net_false	"20,00000000000000000000000000"
                [bool]false	net_false	0
                [bool]true	net_true	"60,00000000000000000000000000"
                [dec]"0,00000000000000000000000000"	net_0	"367,02000000000000000000000000"
                [bool]false	net_false	"3,50000000000000000000000000"
                [bool]true	net_true	"3,50000000000000000000000000"
                [bool]false	net_false	"9,50000000000000000000000000"
            */
            #endregion
            foreach (var vat in vatTypeColumns)
            {
                // Example: rate_A 20, A 40 and net_A 200 give VatGroup(A, 20, 200, 40); when both
                // net and tax are zero, the group is left out.
                var rate = (decimal)drBody[$"rate_{vat}"];
                var vatTax = (decimal)drBody[vat];
                var net = (decimal)drBody[$"net_{vat}"];
                if (net != decimal.Zero || vatTax != decimal.Zero)  //filter uninteresting rows
                {
                    vatGroups.Add(new VatGroup(
                       vat, rate, net, vatTax));
                }
            }

            // A body without the isReconciliation column yields false.
            var isReport = false;
            if (drBody.Table.Columns.Contains("isReconciliation"))
            {
                isReport = (bool)drBody["isReconciliation"];
            }

            // Dates are cut to DateOnly, dropping any time of day; the generation date is taken
            // from the same body row by LegacyVatReportGenerationDate.
            vatReports.Add(new VatReport(
                LegacyReportId: (Guid)drFilter["reportFID"],
                DateFrom: DateOnly.FromDateTime((DateTime)drBody["dateFrom"]),
                DateUntil: DateOnly.FromDateTime((DateTime)drBody["dateUntil"]),
                GenerationDate: LegacyVatReportGenerationDate.Resolve(drBody),
                VatSimplified: rowCustomers.Rows[0][TzClientFilter.VatSimplefied].BooleanValue,
                VatPaymentBased: rowCustomers.Rows[0][TzClientFilter.VATPaymentBased].BooleanValue,
                Reconciliation: isReport,
                VatGroups: vatGroups));
        }

        return Task.FromResult<IReadOnlyList<VatReport>>(vatReports);
    }
}
