/*
 * Reads legacy report data from the old SQL store and maps it into migration records: per-tenant
 * report jobs, per-tenant report options, and the per-database list of report definitions. Each
 * public method opens its own net client on the target database. It runs a few selects one after
 * another on a single TzDBManager, changing its table and field filters between them, then joins
 * the resulting row tables in memory. Report types in _notIncludedReportTypes are skipped
 * everywhere, and ids listed in KnownReports are left out of the database list. Results are built
 * synchronously and returned as completed tasks; cancellation is checked only between steps.
 */
using System.Data;
using System.Linq;

using Obbenix.Fa.Reporting.Migration;

using IxtaVik;

using IServer = IxtaVik.IServer;

using TzDataRow = IxtaVik.TzDataRow;

namespace JalraRex.LegacyServices;

public class LegacyReportManager : ILegacyReportManager
{
    /// <summary>
    /// Filled once by the static constructor and only read afterwards; GetReportsFromDb leaves out
    /// any report whose id is in this set.
    /// </summary>
    private static HashSet<Guid> _knownReportIds;

    /// <summary>
    /// Copies KnownReports.IDs into a set so each lookup is constant time; repeated ids collapse
    /// into one entry.
    /// </summary>
    static LegacyReportManager()
    {
        var knownReportsSet = new HashSet<Guid>();

        foreach (var id in KnownReports.IDs)
        {
            knownReportsSet.Add(id);
        }

        _knownReportIds = knownReportsSet;
    }

    private IServer _server;

    /// <summary>
    /// Type codes excluded from jobs, options and the report list through NOT_IN criteria.
    /// </summary>
    private int[] _notIncludedReportTypes = [ 32, 59, 33, 60, 30];
    /// <summary>
    /// Type codes whose reports take their tenant list from report filters, rather than from all
    /// clients, when the report row has no tenant GUID.
    /// </summary>
    private int[] _documentReportTypes = [ 83, 84, 97];

    public LegacyReportManager(IServer server)
    {
        _server = server;
    }

    /// <summary>
    /// Opens a connection on the database named by dbId; an InitSQL error is raised as an exception
    /// before the client is returned.
    /// </summary>
    private TzNetClient CreateNetClient(string dbId)
    {
        var netClient = _server.CreateNetClient() as TzNetClient;
        netClient.CreateSqlHelper();

        netClient.sqlHelper.InitSQL(dbID: dbId).ThrowExceptionIfError();

        return netClient;
    }

    /// <summary>
    /// Works like the dbId overload, but first asks the SQL helper which database holds the given
    /// tenant and initialises on that one.
    /// </summary>
    private TzNetClient CreateNetClient(Guid tenantId)
    {
        var netClient = _server.CreateNetClient() as TzNetClient;
        netClient.CreateSqlHelper();

        var obbenixDb = netClient.sqlHelper.FindDB(tenantId);

        netClient.sqlHelper.InitSQL(obbenixDb).ThrowExceptionIfError();

        return netClient;
    }

    /// <summary>
    /// Builds the tenant's report jobs. Collections owned by the tenant become jobs, and their
    /// items, filtered by the same tenant and the excluded types, become ReportJobItems. The client
    /// is disposed when the method returns, after both tables are read.
    /// </summary>
    public Task<IReadOnlyList<ReportJob>> GetTenantReportJobs(Guid tenantId, CancellationToken cancellationToken)
    {
        using var netClient = CreateNetClient(tenantId);
        cancellationToken.ThrowIfCancellationRequested();

        var dbm = new TzDBManager(netClient, false);
        dbm.Table = TzTable.tzReportCollection;
        dbm.SelFlt = (TzFilter.EmptyFilter
                        | TzReportCollectionFilter.ID
                        | TzReportCollectionFilter.Name
                        | TzReportCollectionFilter.description);
        dbm.FrnFlt = (TzFilter.EmptyFilter | TzReportCollectionFrnFilter.ClientId);
        dbm.Criteria.Add(TzReportCollectionFrnFilter.ClientId, TzSQLOperator.Equal, tenantId, true);
        dbm.dbSelect(out TzDataTable rowCollection).ThrowExceptionIfError();

        cancellationToken.ThrowIfCancellationRequested();

        dbm.Table = TzTable.tzReportCollectionItem;
        dbm.SelFlt = (TzFilter.EmptyFilter
                        | TzReportCollectionItemFilter.ReportCollectionFID
                        | TzReportCollectionItemFilter.ReportFID
                        | TzReportCollectionItemFilter.reportFilterFID
                        | TzReportCollectionItemFilter.reportOrder);
        // Items of excluded report types are dropped here, in SQL, before the join.
        dbm.Criteria.Add(TzReportCollectionItemFrnFilter.ReportType, TzSQLOperator.NOT_IN, _notIncludedReportTypes, true);
        dbm.Criteria.Add(TzReportCollectionItemFrnFilter.ClientId, TzSQLOperator.Equal, tenantId, true);
        //new types of reports can be excluded with TzReportsTypes 

        dbm.dbSelect(out TzDataTable rowItems).ThrowExceptionIfError();

        cancellationToken.ThrowIfCancellationRequested();

        // Items are matched to collections by ReportCollectionFID against the collection row ID; an
        // item with no matching collection is dropped.
        var result = rowCollection.Rows
                                  .GroupJoin(rowItems.Rows,
                                             dr => dr.ID,
                                             dr => dr[TzReportCollectionItemFilter.ReportCollectionFID].IntValue,
                                             (drCollection, drItems) => new ReportJob(
                                                                 Name: drCollection[TzReportCollectionFilter.Name].StringTrimValue,
                                                                 Description: drCollection[TzReportCollectionFilter.description].StringTrimValue,
                                                                 Items: drItems.Select(dr => new ReportJobItem(
                                                                                 ReportId: dr[TzReportCollectionItemFilter.ReportFID].GuidValue,
                                                                                 ReportOptionsId: dr[TzReportCollectionItemFilter.reportFilterFID].IntValue,
                                                                                 Order: dr[TzReportCollectionItemFilter.reportOrder].IntValue))
                                                                              .ToList()))
                                  .ToList();

        // A collection with no items still yields a job with an empty Items list. Items keep the
        // order of the item table, and Order is carried as a field, not applied.
        cancellationToken.ThrowIfCancellationRequested();

        return Task.FromResult<IReadOnlyList<ReportJob>>(result);
    }

    /// <summary>
    /// Returns the tenant's saved report options. A filter row matches when either its old or its
    /// new platform tenant id equals tenantId, and each filter's bodies become its dated value
    /// sets.
    /// </summary>
    public Task<IReadOnlyList<ReportOption>> GetTenantReportOptions(Guid tenantId, CancellationToken cancellationToken)
    {
        using var netClient = CreateNetClient(tenantId);

        cancellationToken.ThrowIfCancellationRequested();

        var dbm = new TzDBManager(netClient, false);
        dbm.Table = TzTable.tzReportFilter;
        dbm.SelFlt = (TzFilter.EmptyFilter
                        | TzReportFilterFilter.ID
                        | TzReportFilterFilter.Name
                        | TzReportFilterFilter.IsDefault
                        | TzReportFilterFilter.ReportFID);
        dbm.FrnFlt = (TzFilter.EmptyFilter
                        | TzReportFilterFrnFilter.PlatformTenantId_Old
                        | TzReportFilterFrnFilter.PlatformTenantId_New
                        | TzReportFilterFrnFilter.Type);
        // The criteria read as: Type NOT IN excluded AND (PlatformTenantId_Old = tenantId OR
        // PlatformTenantId_New = tenantId). The group stops the OR from overriding the type check,
        // which would happen as (A AND B) OR C.
        dbm.Criteria.Add(TzReportFilterFrnFilter.Type, TzSQLOperator.NOT_IN, _notIncludedReportTypes, true);
        dbm.Criteria.GroupOperator(TzSQLGroupOperator.AND);
        dbm.Criteria.BeginGroup();
        dbm.Criteria.Add(TzReportFilterFrnFilter.PlatformTenantId_Old, TzSQLOperator.Equal, tenantId, true);
        dbm.Criteria.GroupOperator(TzSQLGroupOperator.OR);
        dbm.Criteria.Add(TzReportFilterFrnFilter.PlatformTenantId_New, TzSQLOperator.Equal, tenantId, true);
        dbm.Criteria.EndGroup();
        dbm.dbSelect(out TzDataTable rowFilters).ThrowExceptionIfError();
        cancellationToken.ThrowIfCancellationRequested();

        // Bodies are read with their fiscal-year start date and are later attached to filters by
        // ReportFilterFID.
        dbm.Table = TzTable.tzReportFilterBody;
        dbm.SelFlt = (TzFilter.EmptyFilter
                        | TzReportFilterBodyFilter.ReportFilterFID
                        | TzReportFilterBodyFilter.FilterBody);
        dbm.FrnFlt = (TzFilter.EmptyFilter
                        | TzReportFilterBodyFrnFilter.fiscalYearDateFrom);

        dbm.dbSelect(out TzDataTable rowBodies).ThrowExceptionIfError();

        cancellationToken.ThrowIfCancellationRequested();
        var maxId = 0;

        // Each filter row becomes one ReportOption. A filter with no bodies gets an empty Values
        // list, and a body whose ReportFilterFID matches no selected filter is dropped.
        var result = rowFilters.Rows
                                .GroupJoin(rowBodies.Rows,
                                           dr => dr.ID,
                                           dr => dr[TzReportFilterBodyFilter.ReportFilterFID].IntValue,
                                           (drFilter, drBodies) =>
                                           {
                                               if (drFilter.ID > maxId)
                                               {
                                                   maxId = drFilter.ID;
                                               }
                                               // A body holds the option's values for one fiscal year, so
                                               // they apply from that year's start.
                                               return new ReportOption(
                                                              Id: drFilter.ID,
                                                              ReportId: drFilter[TzReportFilterFilter.ReportFID].GuidValue,
                                                              Name: drFilter[TzReportFilterFilter.Name].StringTrimValue,
                                                              IsDefault: drFilter[TzReportFilterFilter.IsDefault].BooleanValue,
                                                              Values: drBodies.Select(dr => new ReportOptionValue(
                                                                                      ValidFromDate: dr[TzReportFilterBodyFrnFilter.fiscalYearDateFrom].DateTimeValue,
                                                                                      Values: DatatableToDictionary(dr[TzReportFilterBodyFilter.FilterBody].BytesValue)))
                                                                              .ToList());
                                           })
                                .ToList();

        return Task.FromResult<IReadOnlyList<ReportOption>>(result);
    }

    /// <summary>
    /// Deserialises a stored filter body into a DataTable and returns its first row as a map from
    /// column name to value, leaving out DBNull columns. Example: a row with A=5 and B=DBNull gives
    /// {A: 5}. A table with no rows gives null, since FirstOrDefault over an empty sequence returns
    /// the default.
    /// </summary>
    private IDictionary<string, object> DatatableToDictionary(byte[] filterBody)
    {
        System.Data.DataTable dt = null;

        SQLTransaction.GetTableFromBytes(filterBody, "ReportFilter", ref dt).ThrowExceptionIfError();

        return dt.Rows                                //DataRows
              .Cast<System.Data.DataRow>()
              .Take(1)
              .Select(row =>
                          dt.Columns                //DataColumns
                            .Cast<System.Data.DataColumn>()
                            .Where(col => !row[col].Equals(DBNull.Value))
                            .ToDictionary(col => col.ColumnName,
                                          col => row[col]))
              .FirstOrDefault();
    }
    /// <summary>
    /// Maps each report id to the distinct non-empty tenant GUIDs found on filters of the document
    /// report types. Each filter row contributes both its old and new tenant ids; for example, rows
    /// (R, A, empty) and (R, A, B) give R -&gt; [A, B]. Runs on the caller's manager, replacing its
    /// Table and field filters.
    /// </summary>
    private ILookup<Guid, Guid> GetDocumentReportFilterTenants(TzDBManager dbm)
    {
        dbm.Table = TzTable.tzReportFilter;
        dbm.SelFlt = (TzFilter.EmptyFilter
                        | TzReportFilterFilter.ReportFID);
        dbm.FrnFlt = (TzFilter.EmptyFilter
                        | TzReportFilterFrnFilter.PlatformTenantId_Old
                        | TzReportFilterFrnFilter.PlatformTenantId_New);
        dbm.Criteria.Add(TzReportFilterFrnFilter.Type, TzSQLOperator.IN, _documentReportTypes, true);
        dbm.dbSelect(out TzDataTable rowFilters).ThrowExceptionIfError();

        var result = rowFilters.Rows
                               .SelectMany(dr => new[] {
                                                dr[TzReportFilterFrnFilter.PlatformTenantId_Old].GuidValue,
                                                dr[TzReportFilterFrnFilter.PlatformTenantId_New].GuidValue }
                                                    .Select(tenantId => (reportId: dr[TzReportFilterFilter.ReportFID].GuidValue, tenantId: tenantId)))
                               .Where(x => x.tenantId != Guid.Empty)
                               .Distinct()
                               .ToLookup(x => x.reportId, x => x.tenantId);
        return result;
    }


    /// <summary>
    /// Lists the report definitions in the database named by dbId, each with the tenants it applies
    /// to. Rows repeated for the same report and tenant key are dropped, and known reports are
    /// skipped. A report id reused under another tenant key gets a fresh id.
    /// </summary>
    public Task<DbReportInfo> GetReportsFromDb(string dbId, CancellationToken cancellationToken)
    {
        using var netClient = CreateNetClient(dbId);
        cancellationToken.ThrowIfCancellationRequested();

        var dbm = new TzDBManager(netClient, false);
        dbm.Table = TzTable.tzReport;
        dbm.SelFlt = (TzFilter.EmptyFilter
                        | TzReportFilter.ID
                        | TzReportFilter.Type);
        dbm.FrnFlt = (TzFilter.EmptyFilter
                        | TzReportFrnFilter.Name
                        | TzReportFrnFilter.TemplateBody
                        | TzReportFrnFilter.PlatformTenantId_Old
                        | TzReportFrnFilter.TenantGuid);
        dbm.Criteria.Add(TzReportFilter.Type, TzSQLOperator.NOT_IN, _notIncludedReportTypes, true);

        dbm.dbSelect(out TzDataTable rowReports).ThrowExceptionIfError();

        cancellationToken.ThrowIfCancellationRequested();

        dbm.Table = TzTable.tzClient;
        dbm.SelFlt = (TzFilter.EmptyFilter | TzClientFilter.ID);
        // All client ids in this database; used as the tenant list for reports that have no tenant
        // GUID and are not document types.
        dbm.dbSelect(out TzDataTable rowTenants).ThrowExceptionIfError();

        cancellationToken.ThrowIfCancellationRequested();

        // Computed once before the loop, so document-type reports can look up their tenants
        // without another select per row.
        var documentReportFilterTenants = GetDocumentReportFilterTenants(dbm);

        cancellationToken.ThrowIfCancellationRequested();

        var tenantIds = rowTenants.Rows.Select(x => x[TzClientFilter.ID].GuidValue).ToList();

        var reports = new Dictionary<Guid, Report>();
        // Holds keys already handled, in the form reportId-oldTenantText-tenantGuid; a second row
        // with the same three values is skipped entirely.
        var seen = new HashSet<string>();
        foreach (var drReport in rowReports.Rows)
        {
            var reportId = drReport[TzReportFilter.ID].GuidValue;
            var dedupKey = $"{reportId}-{drReport[TzReportFrnFilter.PlatformTenantId_Old].StringTrimValue}-{drReport[TzReportFrnFilter.TenantGuid].GuidValue}";
            if (!seen.Add(dedupKey))
            {
                continue;
            }

            var tenantGuid = drReport[TzReportFrnFilter.TenantGuid].GuidValue;
            var filterBodyType = drReport[TzReportFilter.Type].IntValue;
            // Tenants are chosen in this order. First, the row's own TenantGuid if it is set.
            // Otherwise, for a document type, the tenants from its filters; this list is empty
            // when there are none, because a lookup returns an empty sequence for a missing key.
            // Otherwise, every client in the database.
            IReadOnlyList<Guid> tenants = tenantGuid != Guid.Empty
                                            ? [tenantGuid]
                                            : _documentReportTypes.Contains(filterBodyType)
                                                ? documentReportFilterTenants[reportId].ToList()
                                                : tenantIds;

            // Ids in KnownReports are not added here, though they still count toward
            // de-duplication above.
            if (!_knownReportIds.Contains(reportId))
            {
                if (!reports.ContainsKey(reportId))
                {
                    reports.Add(reportId, new Report(
                        reportId,
                        drReport[TzReportFrnFilter.Name].StringTrimValue,
                        filterBodyType,
                        drReport[TzReportFrnFilter.TemplateBody].BytesValue,
                        tenants
                    ));
                }
                else
                {
                    // A later row with the same id but a different tenant key gets a new random
                    // id, and its name is suffixed with the original id. Both then survive as
                    // separate reports keyed uniquely in the dictionary.
                    var newId = Guid.NewGuid();
                    reports.Add(newId, new Report(
                        newId,
                        drReport[TzReportFrnFilter.Name].StringTrimValue + $"duplication ({reportId}) ",
                        filterBodyType,
                        drReport[TzReportFrnFilter.TemplateBody].BytesValue,
                        tenants
                    ));
                }
            }
        }

        return Task.FromResult<DbReportInfo>(new DbReportInfo(reports.Values.ToList()));
    }
}
