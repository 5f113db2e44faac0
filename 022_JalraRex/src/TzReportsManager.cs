/*
 * Server-side command handlers for reports. They list licensed reports, load one report's data set
 * with its filter, read and save stored filter options, and maintain report languages, footer
 * texts and report collections. They also import report definitions and generate report files.
 * Most handlers validate input tables from TZ_CI.ds_in, check access rights, do their work through
 * TzDBManager or an ILegacyReportingService resolved from a scope made by
 * ServerServiceLocator.CreateLegacyModuleScope, and return a TzCommandError, adding results with
 * AddOutTable. The generation path turns stored JSON options into a one-row "ReportFilter" table
 * and merges caller overrides into it. It then runs each report class's data set pipeline on
 * demand per item and passes the collected data to the report service.
 */
using Microsoft.Extensions.DependencyInjection;
using MediatR;
using System;
using System.IO;
using System.Data;
using System.Net.Http;
using System.Text;
using System.Text.Json;
using IxtaVik;
using System.Threading;
using System.Threading.Tasks;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using Obbenix.Fa.Legacy.Types.Shared;
using JalraRex.Action.Reports.ModulesReports;
using JalraRex.Services.Reporting;
using ObbenixException = IxtaVik.ObbenixException;

namespace JalraRex
{
    /// <summary>
    /// Holds only static command handlers and nested records, so no instance state is shared
    /// between calls. The handlers call CheckOnInputValues and CheckOnOptionalInputValues
    /// unqualified and derive from SQLTransaction.
    /// </summary>
    public class TzReportsManager : SQLTransaction
    {
        /// <summary>
        /// Column name in a filter table whose string value names the report language.
        /// GetReportLanguage reads it, and callers fall back to the client's localization language
        /// when the column is missing or blank.
        /// </summary>
        private const string ReportLanguageOption = "reportLanguage";

        /// <summary>
        /// Expects a one-row "Report" table with int reportType and reportGroup columns. It checks
        /// read access for the group, then replaces dtReport with the licensed report list from
        /// SelectReportList and returns that list as an output table.
        /// </summary>
        internal static TzCommandError GetReportList(TzNetClient TZ_CI)
        {
            TzCommandError TRet = TzCommandError.zceNoError;

            if ((TRet = CheckOnInputValues(TZ_CI.ds_in, "Report", 1, "reportType", typeof(int), "reportGroup", typeof(int))) != TzCommandError.zceNoError)
                return TRet;

            System.Data.DataTable dtReport = TZ_CI.ds_in.Tables["Report"];
            TzReportType reportType = (TzReportType)(int)dtReport.Rows[0]["reportType"];
            TzReportGroup repGroup = (TzReportGroup)(int)dtReport.Rows[0]["reportGroup"];

            // Access rule shared with GetReportDataSet. Other, Module and Plugin groups need
            // REPORTING read. Any other group needs read on the area named by its
            // TzLicenseEnumAttribute, or REPORTING read when the enum value carries no such
            // attribute.
            switch (repGroup)
            {
                case TzReportGroup.Other:
                case TzReportGroup.Module:
                case TzReportGroup.Plugin:
                    if (!TZ_CI.Access(TzAccessArea.REPORTING, TzAccessMethod.Read))
                        return TzCommandError.zceNoPermission;
                    break;
                default:
                    TzLicenseEnumAttribute attr = TzAttributProvider.GetAttribute(repGroup, typeof(TzLicenseEnumAttribute)) as TzLicenseEnumAttribute;

                    if (attr != null)
                    {
                        if (!TZ_CI.Access(attr.area, TzAccessMethod.Read))
                            return TzCommandError.zceNoPermission;
                    }
                    else if (!TZ_CI.Access(TzAccessArea.REPORTING, TzAccessMethod.Read))
                        return TzCommandError.zceNoPermission;
                    break;
            }

            // Wraps the single requested type in an array. Passing TzReportType.All makes
            // SelectReportList expand it to every enum value.
            TRet = SelectReportList(TZ_CI, new TzReportType[] { reportType }, ref dtReport);
            if (TRet != TzCommandError.zceNoError)
                return TRet;

            TZ_CI.AddOutTable(dtReport, null, true);

            return TzCommandError.zceNoError;
        }

        /// <summary>
        /// Builds the list of licensed report type numbers and asks the reporting service for
        /// matching reports. It writes them into dtReport through the ref parameter, replacing
        /// whatever table the caller passed, and returns zceNoError whenever no exception is
        /// thrown.
        /// </summary>
        internal static IxtaVik.TzCommandError SelectReportList(TzNetClient TZ_CI, IxtaVik.TzReportType[] reportTypes, ref System.Data.DataTable dtReport)
        {
            var licensedReportTypeInts = new List<int>();
            // An array holding exactly one All is expanded to every TzReportType value. Any other
            // array is used as given. For example, [A, A, B] visits A twice, but the Contains
            // check keeps only one A.
            foreach (var reportType in reportTypes.Length == 1 && reportTypes[0] == TzReportType.All ? Enum.GetValues<TzReportType>().ToList() : new List<TzReportType>(reportTypes))
            {
                // Undefined and All are never sent to the service. Each other type is kept only
                // when its license item, taken from the type's attribute, is licensed for the
                // login in TZ_CI.DBInfo.
                if (licensedReportTypeInts.Contains((int)reportType) == false &&
                    reportType != TzReportType.Undefined &&
                    reportType != TzReportType.All &&
                    TzLicenseManager.IsLicensed(TzAttributProvider.GetLicenseItemType(reportType), TZ_CI.DBInfo.Login))
                {
                    licensedReportTypeInts.Add((int)reportType);
                }
            }

            // The scope is disposed when the method returns, so the service resolved from it is
            // used only inside this method.
            using var scope = ServerServiceLocator.CreateLegacyModuleScope();
            var legacyReportingService = scope.ServiceProvider.GetRequiredService<Obbenix.Fa.Reporting.Contracts.Interfaces.ILegacyReportingService>();

            // Runs the async service call synchronously. GetAwaiter().GetResult() rethrows the
            // service's exception itself rather than an AggregateException. The language code
            // comes from the client's LocLanguageID.
            IReadOnlyList<Obbenix.Fa.Reporting.Contracts.Models.LegacyReportInfoDto> legacyReports = legacyReportingService.GetLegacyReports(
                    TZ_CI.ClientGUID,
                    TZ_CI.Login,
                    licensedReportTypeInts.ToList(),
                    IxtaVik.LocalizationLanguage.FromId(TZ_CI.LocLanguageID).Code,
                    CancellationToken.None)
                .GetAwaiter()
                .GetResult();

            // Rows are built in a TzDataTable of the Report table type so the typed filters can
            // address columns. Export then keeps only the four columns named in the mask, which
            // starts from EmptyFilter.
            var dtReportForHandler = new TzDataTable(TzTable.Report);

            foreach (var report in legacyReports)
            {
                var newRow = dtReportForHandler.AddNewRow();
                newRow[TzReportFilter.ReportID].Value = report.Id;
                newRow[TzReportFilter.ReportType].Value = report.Type;
                newRow[TzReportFrnFilter.Name].Value = report.Name;
                newRow[TzReportFrnFilter.IsFavorite].Value = report.IsFavorite;
            }
            dtReport = dtReportForHandler.Export(TzFilter.EmptyFilter | TzReportFilter.ReportID | TzReportFilter.ReportType | TzReportFrnFilter.Name | TzReportFrnFilter.IsFavorite);

            return IxtaVik.TzCommandError.zceNoError;
        }

        /// <summary>
        /// Loads the data of one report into the client's output. It resolves the report's type and
        /// name, chooses where the filter comes from, then runs GetReportDataSet and logs the
        /// report's ID and type on success.
        /// </summary>
        internal static async Task<TzCommandError> bllGetReportAsync(TzNetClient TZ_CI)
        {
            TzCommandError TRet;
            if ((TRet = CheckOnInputValues(TZ_CI.ds_in, "Report", 1, "reportId", typeof(Guid))) != TzCommandError.zceNoError)
                return TRet;
            var dtReportIn = TZ_CI.ds_in.Tables["Report"];

            // GetSafeValue is given Guid.Empty as its default. An empty id selects the branch that
            // relies on the reportType sent in the input.
            Guid reportId = DataRowHelper.GetSafeValue(dtReportIn.Rows[0], "reportId", Guid.Empty);

            TzReportType reportType = (TzReportType)dtReportIn.Rows[0]["reportType"];
            string reportName = DataRowHelper.GetSafeValue(dtReportIn.Rows[0], "name", string.Empty);
            using var reportingScope = ServerServiceLocator.CreateLegacyModuleScope();
            var reportingService = reportingScope.ServiceProvider.GetRequiredService<Obbenix.Fa.Reporting.Contracts.Interfaces.ILegacyReportingService>();
            byte[] reportBody = null;
            // The client's LocLanguageID is the default. It is replaced only when the optional
            // localizationID column passes the check. A failed check here is not treated as an
            // error, and TRet is overwritten later.
            int localizationID = TZ_CI.LocLanguageID;

            if ((TRet = CheckOnInputValues(TZ_CI.ds_in, "Report", 1, "localizationID", typeof(int))) == TzCommandError.zceNoError)
            {
                localizationID = (int)TZ_CI.ds_in.Tables["Report"].Rows[0]["localizationID"];
            }

            // Without a report id the caller must send an int reportType. The type and name taken
            // from the input then stay in use.
            if (reportId == Guid.Empty)
            {
                if ((TRet = CheckOnInputValues(TZ_CI.ds_in, "Report", 1, "reportType", typeof(int))) != TzCommandError.zceNoError)
                    return TRet;
            }
            else
            {
                // Fetches every report of the client and login (empty type list, null language)
                // and picks the one with the requested id. SingleOrDefault throws if the service
                // returned that id more than once. If no report matches, the method returns
                // zceReportLanguageNotFound.
                Obbenix.Fa.Reporting.Contracts.Models.LegacyReportInfoDto legacyReport =
                    (await reportingService.GetLegacyReports(TZ_CI.ClientGUID, TZ_CI.Login, Array.Empty<int>(), null, CancellationToken.None))
                        .SingleOrDefault(x => x.Id == reportId);

                if (legacyReport == null)
                    return TzCommandError.zceReportLanguageNotFound;

                // The service's values replace the reportType and name read from the input, so a
                // mismatched input type has no effect once an id is given.
                reportType = (TzReportType)legacyReport.Type;
                reportName = legacyReport.Name;
                reportId = legacyReport.Id;
            }

            System.Data.DataTable dtReportFilter = null;
            // The filter comes from one of three sources. The first is a "ReportOptions" table,
            // whose first row holds a JSON string; an empty table yields an empty "ReportFilter".
            // The second is an explicit "ReportFilter" input table. The third is the options
            // stored for the report at the client's start date. Only the last two branches fetch
            // the stored report body; the options branch leaves reportBody null.
            if (TZ_CI.ds_in.Tables.Contains("ReportOptions"))
            {
                if (TZ_CI.ds_in.Tables["ReportOptions"].Rows.Count > 0)
                {
                    dtReportFilter = TzReportsManager.CreateFilterFromOptions(TZ_CI.ds_in.Tables["ReportOptions"].Rows[0]["reportOptions"].ToString());
                }
                else
                {
                    dtReportFilter = new DataTable("ReportFilter");
                }
            }
            else
            {
                var reportBodyResponse = await reportingService.GetReportBody(TZ_CI.ClientGUID, reportId, CancellationToken.None);
                reportBody = reportBodyResponse.Data;

                if (TZ_CI.ds_in.Tables.Contains("ReportFilter"))
                {
                    dtReportFilter = TZ_CI.ds_in.Tables["ReportFilter"];
                }
                else
                {
                    // GetDates fills both dates, but only dateFrom is used. Its date part picks
                    // which stored options apply.
                    DateTime dateFrom = DateTime.MinValue;
                    DateTime dateTo = DateTime.MinValue;

                    if ((TRet = TZ_CI.GetDates(ref dateFrom, ref dateTo)) != TzCommandError.zceNoError)
                        return TRet;

                    dtReportFilter = TzReportsManager.CreateFilterFromOptions(
                        await reportingService.GetLegacyReportOptions(
                            TZ_CI.ClientGUID,
                            reportId,
                            DateOnly.FromDateTime(dateFrom),
                            CancellationToken.None));
                    dtReportFilter.TableName = "ReportFilter";
                }
            }

            // A separate scope is passed to GetReportDataSet so module reports can be initialized
            // with it. The scope lives until this method returns, after the data set has been
            // written to the client's output.
            using var reportDataScope = ServerServiceLocator.CreateLegacyModuleScope();
            var (result, report) = await GetReportDataSet(TZ_CI, reportDataScope, dtReportFilter, reportType, localizationID, reportBody, reportId, reportName);

            TRet = result;
            if (TRet != TzCommandError.zceNoError)
                return TRet;

            // GetReportDataSet sets ID and Type on the report before loading data, so the log line
            // shows the values actually used.
            if (report != null)
            {
                TzServer.LogMessage("Get Report:", $"Report ID:{report.ID} Report Type: {report.Type}", LogEvents.ReportBLL, 0);
            }

            return TRet;
        }

        /// <summary>
        /// Creates the report class for the requested type and asks it to build its filter through
        /// GetFilter, then returns that filter table. It returns zcePrintReportInvalidFilter when
        /// GetFilter succeeds but leaves ReportFilter null.
        /// </summary>
        public static TzCommandError GetLegacyReportFilterData(TzNetClient TZ_CI)
        {
            TzCommandError TRet = CheckOnInputValues(TZ_CI.ds_in, "Report", 1, "reportType", typeof(int));
            if (TRet != TzCommandError.zceNoError)
                return TRet;
            TzReportType reportType = (TzReportType)(int)TZ_CI.ds_in.Tables["Report"].Rows[0]["reportType"];

            using var scope = ServerServiceLocator.CreateLegacyModuleScope();
            // The scope is handed to GetReportByType, which initializes module reports with it. It
            // is disposed when the method returns.
            TzReportBase report = GetReportByType(reportType, scope);

            TRet = report.GetFilter(TZ_CI);
            if (TRet != TzCommandError.zceNoError) return TRet;

            if (report.ReportFilter == null) return TzCommandError.zcePrintReportInvalidFilter;

            TZ_CI.AddOutTable(report.ReportFilter, null, true);

            return TzCommandError.zceNoError;
        }

        /// <summary>
        /// Reads the options stored for reportID at the client's start date, converts them with
        /// CreateFilterFromOptions, and returns the result as a table named "ReportFilter".
        /// REPORTING read access is required.
        /// </summary>
        internal static TzCommandError GetReportFilter(TzNetClient TZ_CI)
        {
            TzCommandError TRet = CheckOnInputValues(TZ_CI.ds_in, "Report", 1, "reportID", typeof(Guid));
            if (TRet != TzCommandError.zceNoError)
                return TRet;

            if (!TZ_CI.Access(TzAccessArea.REPORTING, TzAccessMethod.Read))
                return TzCommandError.zceNoPermission;

            Guid reportId = (Guid)TZ_CI.ds_in.Tables["Report"].Rows[0]["reportID"];
            DateTime dateFrom = DateTime.MinValue;
            DateTime dateTo = DateTime.MinValue;

            TRet = TZ_CI.GetDates(ref dateFrom, ref dateTo);
            if (TRet != TzCommandError.zceNoError)
                return TRet;

            using var scope = ServerServiceLocator.CreateLegacyModuleScope();
            var reportingService = scope.ServiceProvider.GetRequiredService<Obbenix.Fa.Reporting.Contracts.Interfaces.ILegacyReportingService>();
            // Runs the service call synchronously, like SelectReportList.
            var options = reportingService.GetLegacyReportOptions(TZ_CI.ClientGUID, reportId, DateOnly.FromDateTime(dateFrom), CancellationToken.None).GetAwaiter().GetResult();
            DataTable dtReportFilter = TzReportsManager.CreateFilterFromOptions(options);
            dtReportFilter.TableName = "ReportFilter";
            TZ_CI.AddOutTable(dtReportFilter, null, true);

            return TRet;
        }

        /// <summary>
        /// Counterpart of GetReportFilter. It turns the input "ReportFilter" table into a JSON
        /// options string with CreateOptionsFrom and stores it under reportID and the client's
        /// start date. The access check uses TzAccessMethod.Read.
        /// </summary>
        internal static TzCommandError SaveReportFilter(TzNetClient TZ_CI)
        {
            TzCommandError TRet = CheckOnInputValues(TZ_CI.ds_in, "Report", 1, "reportID", typeof(Guid));
            if (TRet != TzCommandError.zceNoError)
                return TRet;

            if (!TZ_CI.Access(TzAccessArea.REPORTING, TzAccessMethod.Read))
                return TzCommandError.zceNoPermission;

            Guid reportId = (Guid)TZ_CI.ds_in.Tables["Report"].Rows[0]["reportID"];
            DataTable dtReportFilter = TZ_CI.ds_in.Tables["ReportFilter"];
            DateTime dateFrom = DateTime.MinValue;
            DateTime dateTo = DateTime.MinValue;

            // Options are saved per start date, so the same report can hold different options for
            // different date ranges selected by the client.
            TRet = TZ_CI.GetDates(ref dateFrom, ref dateTo);
            if (TRet != TzCommandError.zceNoError)
                return TRet;

            using var scope = ServerServiceLocator.CreateLegacyModuleScope();
            var reportingService = scope.ServiceProvider.GetRequiredService<Obbenix.Fa.Reporting.Contracts.Interfaces.ILegacyReportingService>();
            reportingService.SaveLegacyReportOptions(TZ_CI.ClientGUID, reportId, DateOnly.FromDateTime(dateFrom), CreateOptionsFrom(dtReportFilter), CancellationToken.None).GetAwaiter().GetResult();

            return TzCommandError.zceNoError;
        }

        /// <summary>
        /// Runs the data pipeline for one report: create the class, apply the body and identity,
        /// check access, then GetDataSet, FinalyzeDataSet and CleanDataSet in that order. Each step
        /// stops at the first error. The report object is returned with the error so callers can
        /// log it or read Name and IsLabel. The result tables are in tzCI.ds_out, which
        /// CleanDataSet trims.
        /// </summary>
        private static async Task<(TzCommandError Result, TzReportBase Report)> GetReportDataSet(
            TzNetClient tzCI,
            IServiceScope legacyServiceScope,
            DataTable dtReportFilter,
            TzReportType reportType,
            int localizationId,
            byte[] reportBody,
            Guid reportId,
            string reportName)
        {
            TzReportBase report = GetReportByType(reportType, legacyServiceScope);
            // Types with no report class give zcePrintReportUnknownType and a null report.
            if (report == null)
                return (TzCommandError.zcePrintReportUnknownType, report);

            // A null body leaves the body the report class already holds. bllGetReportAsync passes
            // null when its filter came from a "ReportOptions" table.
            if (reportBody != null)
            {
                report.SetClientBody(reportBody);
            }
            // ID, name and language are set before the access check and GetDataSet, so the data
            // step sees the caller's values rather than the class defaults.
            report.ID = reportId;
            report.Name = reportName;

            report.LocLanguage = localizationId;

            // Only read access is needed to produce report data. Group handling matches
            // GetReportList.
            TzAccessMethod accessMethodForReport = TzAccessMethod.Read;
            switch (report.Group)
            {
                case TzReportGroup.Other:
                case TzReportGroup.Module:
                case TzReportGroup.Plugin:
                    if (!tzCI.Access(TzAccessArea.REPORTING, accessMethodForReport))
                        return (TzCommandError.zceNoPermission, report);
                    break;
                default:
                    TzLicenseEnumAttribute attr = TzAttributProvider.GetAttribute(report.Group, typeof(TzLicenseEnumAttribute)) as TzLicenseEnumAttribute;
                    if (attr != null)
                    {
                        if (!tzCI.Access(attr.area, accessMethodForReport))
                            return (TzCommandError.zceNoPermission, report);
                    }
                    else if (!tzCI.Access(TzAccessArea.REPORTING, accessMethodForReport))
                        return (TzCommandError.zceNoPermission, report);
                    break;
            }

            var result1 = await report.GetDataSet(tzCI, false, dtReportFilter);
            if (result1 != TzCommandError.zceNoError)
                return (result1, report);

            // FinalyzeDataSet runs only after GetDataSet succeeded, and column cleanup only after
            // both.
            var result2 = report.FinalyzeDataSet(tzCI);
            if (result2 != TzCommandError.zceNoError)
                return (result2, report);

            // Clean temporary columns
            var result3 = TzReportsManager.CleanDataSet(tzCI, report);
            if (result3 != TzCommandError.zceNoError)
                return (result3, report);

            return (TzCommandError.zceNoError, report);
        }

        /// <summary>
        /// Removes report-specific columns from the output tables. For every table in tzCI.ds_out
        /// except the listed bookkeeping tables, it drops each column whose name ends with any
        /// suffix from GetColumnsForRemove. It returns zceNoError unless an exception is thrown.
        /// </summary>
        private static TzCommandError CleanDataSet(TzNetClient tzCI, TzReportBase report)
        {
            string[] columnsForRemove = report.GetColumnsForRemove();
            foreach (DataTable t in tzCI.ds_out.Tables)
            {
                // Exclude specific tables
                if (t.TableName != "_Report_Report" &&
                    t.TableName != "INFO" &&
                    t.TableName != "DataView" &&
                    t.TableName != "DataViewInfo" &&
                    t.TableName != "SelectField" &&
                    t.TableName != "CriteriaField" &&
                    t.TableName != "OrderField")
                {
                    for (int i = 0; i < t.Columns.Count; i++)
                    {
                        foreach (var columnForRemove in columnsForRemove)
                        {
                            if(t.Columns[i].ColumnName.EndsWith(columnForRemove))
                            {
                                // Removing shifts later columns down one index. The i-- makes the
                                // loop test the column that moved into slot i, and the break stops
                                // checking suffixes for the removed column. Example with suffix
                                // "_x" and columns [a_x, b_x, c]: at i=0 a_x is removed and i
                                // returns to 0; b_x, now at 0, is removed; then c is kept.
                                t.Columns.Remove(t.Columns[i]);
                                i--;
                                break;
                            }
                        }
                    }
                }
            }
            return TzCommandError.zceNoError;
        }

        /// <summary>
        /// Public entry point to CreateFilterFromOptions for callers outside this class.
        /// </summary>
        public static DataTable CreateReportFilterFromOptions(string options)
        {
            return CreateFilterFromOptions(options);
        }

        /// <summary>
        /// Turns a JSON options string into a "ReportFilter" table with at most one row and one
        /// column per key. Each column is typed from its normalized value. Null, whitespace or "{}"
        /// yields a table with no columns and no rows. Text that is not valid JSON makes
        /// JsonDocument.Parse throw a JsonException.
        /// </summary>
        private static DataTable CreateFilterFromOptions(string options)
        {
            DataTable dtReportFilter = new DataTable("ReportFilter");

            if (string.IsNullOrWhiteSpace(options) || options.Trim() == "{}")
            {
                return dtReportFilter;
            }

            // Detect format and convert if needed
            using var doc = System.Text.Json.JsonDocument.Parse(options);
            var root = doc.RootElement;
            // The detector decides whether the root uses the structured preset layout.
            // ConvertToFlat uses that flag to produce flat key/value pairs.
            bool isStructured = Obbenix.Fa.BuildingBlocks.Presets.JsonFormatDetector.IsStructuredFormat(root);

            // Convert structured to flat if needed
            var flatData = Obbenix.Fa.BuildingBlocks.Presets.PresetFormatConverter.ConvertToFlat(
                root,
                isStructured,
                typeof(object));

            if (flatData.Count == 0)
            {
                return dtReportFilter;
            }

            var drFilter = dtReportFilter.NewRow();
            foreach (var kvp in flatData)
            {
                var normalizedValue = Obbenix.Fa.BuildingBlocks.Presets.JsonObjectConverter.NormalizeValue(kvp.Value) as object;
                // Keys whose normalized value is null get no column at all. GetReportLanguage and
                // MergeInto therefore treat them as absent, not as DBNull.
                if (normalizedValue != null)
                {
                    var valueType = normalizedValue.GetType();
                    
                    // Convert DateOnly to DateTime for DataTable compatibility
                    if (valueType == typeof(DateOnly))
                    {
                        // A DateOnly becomes a DateTime at midnight (TimeOnly.MinValue) of the
                        // same day, and the column is typed DateTime.
                        normalizedValue = ((DateOnly)normalizedValue).ToDateTime(TimeOnly.MinValue);
                        valueType = typeof(DateTime);
                    }
                    
                    dtReportFilter.Columns.Add(kvp.Key, valueType);
                    drFilter[kvp.Key] = normalizedValue;
                }
            }
            // The single row is added only after every column exists, because the row was created
            // before the columns and values were set on it as they were added.
            dtReportFilter.Rows.Add(drFilter);
            // RemapTypes returns the table to use from here on, so the name is set again on that
            // result.
            dtReportFilter = IxtaVik.DataTableHelper.RemapTypes(dtReportFilter);
            dtReportFilter.TableName = "ReportFilter";

            return dtReportFilter;
        }

        /// <summary>
        /// Serializes a DataTable to a JSON options string for SaveLegacyReportOptions. Newtonsoft
        /// writes a table as an array of row objects, and the brackets are stripped. A one-row
        /// table [{"a":1}] becomes {"a":1}. An empty table, [], becomes an empty string, which
        /// CreateFilterFromOptions treats as no options.
        /// </summary>
        private static string CreateOptionsFrom(DataTable table)
        {
            var options = Newtonsoft.Json.JsonConvert.SerializeObject(table);
            if (options.StartsWith("[") && options.EndsWith("]"))
            {
                options = options.Substring(1, options.Length - 2);
            }
            return options;
        }

        /// <summary>
        /// Maps the report type, cast to TzInternalReportTypes, to a TzReportBase through its
        /// attribute. The result is null when the type has no report attribute. Module reports
        /// receive the caller's scope through Initialize; the caller keeps ownership of the scope
        /// and disposes it.
        /// </summary>
        internal static TzReportBase GetReportByType(TzReportType reportType, IServiceScope serviceScope)
        {
            TzReportBase report = TzAttributProvider.GetAttribute((TzInternalReportTypes)reportType, typeof(TzReportBase)) as TzReportBase;
            if (report is ModuleReportBase moduleReport)
            {
                moduleReport.Initialize(serviceScope);
            }
            return report;
        }

        /// <summary>
        /// Imports into the client's own database, report language, fiscal year and client. It then
        /// starts ReportSynchronization with the name of the current report language. A
        /// RepLanguageID of zero or less passes an empty name.
        /// </summary>
        internal static TzCommandError ImportReportList(TzNetClient TZ_CI)
        {
            TzCommandError retError = ImportReportList(TZ_CI, TZ_CI, TZ_CI.ds_in, TZ_CI.RepLanguageID, TZ_CI.FiscalYearID, TZ_CI.ClientID);
            if (retError != TzCommandError.zceNoError)
                return retError;

            string sourceRepLanguage = string.Empty;
            if (TZ_CI.RepLanguageID > 0)
            {
                TzDBManager dbManager = new TzDBManager(TZ_CI)
                {
                    Table = TzTable.RepLanguage
                };
                dbManager.SelFlt = dbManager.SelFlt.Empty | TzRepLanguageFilter.RepLanguageID | TzRepLanguageFilter.Name;
                dbManager.Criteria.Add(TzRepLanguageFilter.RepLanguageID, TzSQLOperator.Equal, TZ_CI.RepLanguageID);
                retError = dbManager.dbSelect(out System.Data.DataTable dtSourceRepLaguage);
                if (retError != TzCommandError.zceNoError)
                    return retError;
                sourceRepLanguage = dtSourceRepLaguage.Rows[0]["name"].ToString();
            }
            TZ_CI.ReportSynchronization(null, TZ_CI.sqlHelper.DB, sourceRepLanguage);
            return retError;
        }

        /// <summary>
        /// Imports report definitions into the language described by the required one-row
        /// "RepLanguage" table, which is saved first. Each "ImportItem" row names a source report
        /// and language. The source row comes from the optional "Report" table or from the
        /// database, receives the target id, and is saved with its report strings through
        /// SaveReportItem.
        /// </summary>
        internal static TzCommandError ImportReportList(TzNetClient TZ_CI, IDBInfo dbInfo, System.Data.DataSet ds_in, int currentRepLanguage, int currentFiscalYear, int currentClient)
        {
            System.Data.DataTable dtReport = null;
            TzCommandError TRet = CheckOnOptionalInputValues(ds_in, "Report", -1,
                "reportID", typeof(System.Guid),
                "reportType", typeof(int),
                "name", typeof(string), 255,
                "repLanguageFID", typeof(int));

            if (TRet == TzCommandError.zceNoError)
                dtReport = ds_in.Tables["Report"];

            TRet = TzCommandError.zceNoError;
            TRet = CheckOnOptionalInputValues(ds_in, "ImportItem", -1,
                "sourceReportFID", typeof(System.Guid),
                "sourceRepLanguageFID", typeof(int),
                "targetReportFID", typeof(System.Guid),
                "targetRepLanguageFID", typeof(int));

            // The call fails only when the ImportItem check failed and no usable Report table
            // exists. Without an ImportItem table, dtImportItem is null and the loop below is
            // skipped.
            if (TRet != TzCommandError.zceNoError && dtReport == null)
                return TRet;

            System.Data.DataTable dtImportItem = ds_in.Tables["ImportItem"];

            TRet = CheckOnInputValues(ds_in, "RepLanguage", 1,
                "repLanguageID", typeof(int),
                "code", typeof(string), 10,
                "name", typeof(string), 32,
                "reportTreeConfig", typeof(string), -1,
                "version", typeof(string), 128);
            if (TRet != TzCommandError.zceNoError)
                return TRet;
            TzDataTable dtRepLanguage = new TzDataTable(ds_in.Tables["RepLanguage"]);
            // Passed by ref, so the table is replaced with what the database returned.
            // Rows[0].PKey later yields the stored language id. A blank language name instead
            // updates DBInfo and sets the row's ID to -1, the id GetReportLanguages gives the
            // current template language, so the items then target that language.
            TRet = SaveReportLanguage(dbInfo, ref dtRepLanguage);
            if (TRet != TzCommandError.zceNoError)
                return TRet;

            System.Data.DataTable dtReportStrings = null;
            if (CheckOnOptionalInputValues(ds_in, "ReportString", -1,
                "reportFID", typeof(Guid),
                "stringName", typeof(string), 128,
                "stringValue", typeof(string), -1) == TzCommandError.zceNoError)
            {
                dtReportStrings = ds_in.Tables["ReportString"];
            }

            // Groups string rows by the report they belong to. For example, rows for A, B, A give
            // {A: [row1, row3], B: [row2]}, so each import item picks up its strings in one
            // lookup.
            Dictionary<Guid, List<DataRow>> reportStringsByReportID = new Dictionary<Guid, List<DataRow>>();
            if (dtReportStrings != null)
            {
                foreach (DataRow drReportString in dtReportStrings.Rows)
                {
                    Guid reportId = (Guid)drReportString["reportFID"];
                    List<DataRow> reportStrings = null;
                    if (reportStringsByReportID.ContainsKey(reportId))
                    {
                        reportStrings = reportStringsByReportID[reportId];
                    }
                    else
                    {
                        reportStringsByReportID.Add(reportId, reportStrings = new List<DataRow>());
                    }
                    reportStrings.Add(drReportString);
                }
            }

            // Existing strings are kept unless the optional settings row asks to overwrite them.
            bool overwriteStrings = false;
            if ((TRet = CheckOnOptionalInputValues(ds_in, "ReportImportSettings", 1,
                "overwriteStrings", typeof(bool))) == TzCommandError.zceNoError)
            {
                overwriteStrings = (bool)ds_in.Tables["ReportImportSettings"].Rows[0]["overwriteStrings"];
            }

            if (dtImportItem != null)
            foreach (System.Data.DataRow drImportItem in dtImportItem.Rows)
            {
                Guid sourceReportID = (Guid)drImportItem["sourceReportFID"];
                TzDataRow drSource;
                TRet = GetSourceRow(dbInfo, sourceReportID, (int)drImportItem["sourceRepLanguageFID"], dtReport, out drSource);
                if (TRet != TzCommandError.zceNoError)
                    return TRet;
                // The target id comes from the import item, and the language comes from the
                // RepLanguage row saved above.
                drSource.Guid = (Guid)drImportItem["targetReportFID"];
                drSource[TzReportFrnFilter.RepLanguageFID].Value = dtRepLanguage.Rows[0].PKey.IntValue;

                List<DataRow> reportStrings = null;
                if (reportStringsByReportID.Count > 0 && reportStringsByReportID.ContainsKey(sourceReportID))
                {
                    reportStrings = reportStringsByReportID[sourceReportID];

                    foreach (DataRow drReportString in reportStrings)
                    {
                        // The string rows are changed in place, so they point to the target report
                        // id before SaveReportItem copies them.
                        drReportString["reportFID"] = drSource.Guid;
                    }
                }

                TzReportBase report = null;
                // getCurrentLanguage is false, so the language set on the source row stays. The
                // source id is passed as the fallback id for SaveReportItem.
                TRet = SaveReportItem(TZ_CI, dbInfo, drSource.ExportToFullDataTable(), reportStrings, overwriteStrings, false, currentRepLanguage, currentFiscalYear, currentClient, (Guid)drImportItem["sourceReportFID"], ref report);
                if (TRet != TzCommandError.zceNoError)
                {
                    // An error stops the import only when a report object was created and its type
                    // is not Operator. Otherwise the loop continues, and the last item's result
                    // becomes the return value.
                    if (report != null && report.Type != TzReportType.Operator)
                        return TRet;
                }
            }
            return TRet;
        }

        /// <summary>
        /// Finds the source definition of a report in one language. With no Report input table it
        /// selects all columns, including foreign ones, from the database. Otherwise it takes the
        /// first input row matching id and language, copies it into a one-row clone and converts
        /// its body with ConvertToServerBody. No match gives zceReportLanguageSourceNotFound.
        /// </summary>
        private static TzCommandError GetSourceRow(IDBInfo dbInfo, Guid sourceRepID, int sourceLangID, System.Data.DataTable dtReport, out TzDataRow retRow)
        {
            retRow = new TzDataRow(TzTable.Report);
            TzDataRow drSource = new TzDataRow(TzTable.Report);
            TzCommandError TRet = TzCommandError.zceNoError;
            TzDBManager dbmSource = new TzDBManager(dbInfo);
            System.Data.DataTable dtReportForSource = null;

            if (dtReport == null)
            {
                dbmSource.Table = TzTable.Report;
                dbmSource.SelFlt = dbmSource.SelFlt.All;
                dbmSource.FrnFlt = dbmSource.FrnFlt.All;
                dbmSource.Criteria.Add(TzReportFrnFilter.RepLanguageFID, TzSQLOperator.Equal, sourceLangID);
                dbmSource.Criteria.Add(TzReportFilter.ReportID, TzSQLOperator.Equal, sourceRepID);
                TRet = dbmSource.dbSelect(out dtReportForSource);
                if (TRet != TzCommandError.zceNoError)
                    return TRet;
            }
            else
            {
                foreach (System.Data.DataRow r in dtReport.Rows)
                {
                    if ((Guid)r["reportID"] == sourceRepID && (int)r["repLanguageFID"] == sourceLangID)
                    {
                        dtReportForSource = dtReport.Clone();
                        dtReportForSource.ImportRow(r);

                        TzReportBase.ConvertToServerBody(dtReportForSource.Rows[0]);
                        break;
                    }
                }
            }
            if (dtReportForSource == null || dtReportForSource.Rows.Count == 0)
                return TzCommandError.zceReportLanguageSourceNotFound;

            drSource.Import(dtReportForSource.Rows[0], false);
            retRow.Import(drSource);
            return TRet;
        }

        /// <summary>
        /// Saves one report definition. The report class comes from the row's reportType and
        /// PrepareToSave loads it. If a Report row with the resolved id exists, the method updates;
        /// otherwise it inserts. It checks Insert or Update access, writes the Report row, an
        /// optional private filter and the body row for the report's language, then the strings.
        /// </summary>
        private static TzCommandError SaveReportItem(TzNetClient TZ_CI, IDBInfo dbInfo, System.Data.DataTable dtReport, List<DataRow> reportStrings, bool overwirteString, bool getCurrentLanguage, int currentRepLanguage, int currentFiscalYear, int currentClient, Guid sourceReportID, ref TzReportBase report)
        {
            System.Data.DataTable dtReportStrings = new TzDataTable(TzTable.ReportString).Export();
            if (reportStrings != null)
            {
                foreach (DataRow drReportString in reportStrings)
                {
                    dtReportStrings.ImportRow(drReportString);
                }
            }
            report = null;
            report = TzAttributProvider.GetAttribute((TzInternalReportTypes)(int)dtReport.Rows[0]["reportType"], typeof(TzReportBase)) as TzReportBase;
            if (report == null)
                return TzCommandError.zcePrintReportUnknownType;

            TzCommandError TRet = report.PrepareToSave(TZ_CI, dbInfo, dtReport);
            if (TRet != TzCommandError.zceNoError)
                return TRet;

            System.Data.DataTable dtDummy = null;
            TzDBManager dbm = new TzDBManager(dbInfo);
            if (getCurrentLanguage)
            {
                report.DataRow[TzReportFrnFilter.RepLanguageFID].Value = currentRepLanguage;
            }
            bool insert = true;

            // Id precedence: the report's own id, then sourceReportID, then a new Guid. Only a
            // non-empty id is looked up, so a new Guid always means insert.
            if (report.ID == Guid.Empty && sourceReportID != Guid.Empty)
                report.ID = sourceReportID;

            if (report.ID == Guid.Empty)
            {
                report.ID = Guid.NewGuid();
            }
            else
            {
                dbm.Table = TzTable.Report;
                dbm.SelFlt = dbm.SelFlt.All;
                dbm.Criteria.Add(TzReportFilter.ReportID, TzSQLOperator.Equal, report.ID);
                int count = 0;
                TRet = dbm.dbCount(out count);

                if (TRet != TzCommandError.zceNoError)
                    return TRet;

                if (count > 0)
                    insert = false;
            }

            if (insert)
            {
                // A null TZ_CI skips the access checks. Otherwise REPORTING insert access
                // suffices. Failing that, the group's license area must grant insert, and a group
                // without that attribute is refused.
                if (TZ_CI != null && !TZ_CI.Access(TzAccessArea.REPORTING, TzAccessMethod.Insert))
                {
                    TzLicenseEnumAttribute attr = TzAttributProvider.GetAttribute(report.Group, typeof(TzLicenseEnumAttribute)) as TzLicenseEnumAttribute;
                    if (attr != null)
                    {
                        if (!TZ_CI.Access(attr.area, TzAccessMethod.Insert))
                            return TzCommandError.zceNoPermission;
                    }
                    else
                        return TzCommandError.zceNoPermission;
                }

                dbm.Table = TzTable.Report;
                dbm.DataRow = report.DataRow;
                dbm.SelFlt = dbm.SelFlt.All;
                // The inserted row comes back in dtReport, and RefreshFromTable copies the stored
                // values, including the id, onto the report.
                TRet = dbm.dbInsertWithID(out dtReport);

                if (TRet != TzCommandError.zceNoError)
                    return TRet;
                report.RefreshFromTable(dtReport);

                // For reports with a filtered source, the report's filter is written as XML with
                // schema inside a DataSet named "ReportFilter". It is stored as a private filter
                // of currentClient, and its body row keeps the current fiscal year only when the
                // filter depends on the fiscal year; otherwise the year is -1.
                if (report.FilteredSource)
                {
                    report.RefreshFromTable(dtReport);

                    System.Data.DataTable dtReportFilter = report.ReportFilter.Copy();
                    DataSet dsSingleFilter = new DataSet("ReportFilter");
                    dsSingleFilter.Tables.Add(dtReportFilter);

                    MemoryStream stmFilter = new MemoryStream();
                    dsSingleFilter.WriteXml(stmFilter, XmlWriteMode.WriteSchema);
                    byte[] filterData = stmFilter.ToArray();

                    dbm.Table = TzTable.ReportFilter;
                    // Selecting ReportFilterID makes the insert return the generated id. The body
                    // row below links to the filter through that id.
                    dbm.SelFlt = dbm.SelFlt | TzReportFilterFilter.ReportFilterID;
                    dbm.DataRow[TzReportFilterFilter.IsPrivat].Value = true;
                    dbm.DataRow[TzReportFilterFilter.ClientFID].Value = currentClient;
                    dbm.DataRow[TzReportFilterFilter.ReportFID].Value = report.ID;
                    TRet = dbm.dbInsert(out dtReportFilter);
                    if (TRet != TzCommandError.zceNoError)
                        return TRet;

                    dbm.DataRow = new TzReportFilterBodyDataRow();
                    dbm.DataRow[TzReportFilterBodyFilter.FiscalYearFID].Value = report.IsFiscalYearDependentFilter ? currentFiscalYear : -1;
                    dbm.DataRow[TzReportFilterBodyFilter.ReportFilterData].Value = filterData;
                    dbm.DataRow[TzReportFilterBodyFilter.ReportFilterFID].Value = dtReportFilter.Rows[0]["reportFilterID"];
                    TRet = dbm.dbInsert();
                    if (TRet != TzCommandError.zceNoError)
                        return TRet;
                }

                // Counts body rows for this report and language. Zero means insert; any other
                // count means update of body, name and hash.
                dbm.Table = TzTable.ReportBody;
                dbm.SelFlt = dbm.SelFlt.All;
                dbm.Criteria.Add(TzReportBodyFilter.ReportFID, TzSQLOperator.Equal, report.ID);
                dbm.Criteria.Add(TzReportBodyFilter.RepLanguageFID, TzSQLOperator.Equal, report.RepLanguageFID);
                int iCount = 0;
                TRet = dbm.dbCount(out iCount);
                if (TRet != TzCommandError.zceNoError)
                    return TRet;

                dbm.Table = TzTable.ReportBody;
                // The hash is computed from the body bytes and stored alongside them. New bodies
                // are flagged NotSynchronize.
                dbm.DataRow[TzReportBodyFilter.HashValue].Value = TzReportHashCalculator.CalcHash((byte[])report.Body);
                dbm.DataRow[TzReportBodyFilter.Body].Value = report.Body;
                dbm.DataRow[TzReportBodyFilter.ReportFID].Value = report.ID;
                dbm.DataRow[TzReportBodyFilter.RepLanguageFID].Value = report.RepLanguageFID;
                dbm.DataRow[TzReportBodyFilter.Name].Value = report.Name;
                dbm.DataRow[TzReportBodyFilter.NotSynchronize].Value = true;

                if (iCount == 0)
                {
                    TRet = dbm.dbInsert(out dtDummy);
                    if (TRet != TzCommandError.zceNoError)
                        return TRet;
                }
                else
                {
                    dbm.UpdFlt = dbm.UpdFlt.Empty | TzReportBodyFilter.Body | TzReportBodyFilter.Name | TzReportBodyFilter.HashValue;
                    dbm.Criteria.Add(TzReportBodyFilter.ReportFID, TzSQLOperator.Equal, report.ID);
                    dbm.Criteria.Add(TzReportBodyFilter.RepLanguageFID, TzSQLOperator.Equal, report.RepLanguageFID);
                    TRet = dbm.dbUpdate(out dtDummy);
                    if (TRet != TzCommandError.zceNoError)
                        return TRet;
                }
            }
            else
            {
                // Same access rule as the insert path, checked with Update instead of Insert.
                if (TZ_CI != null && !TZ_CI.Access(TzAccessArea.REPORTING, TzAccessMethod.Update))
                {
                    TzLicenseEnumAttribute attr = TzAttributProvider.GetAttribute(report.Group, typeof(TzLicenseEnumAttribute)) as TzLicenseEnumAttribute;
                    if (attr != null)
                    {
                        if (!TZ_CI.Access(attr.area, TzAccessMethod.Update))
                            return TzCommandError.zceNoPermission;
                    }
                    else
                        return TzCommandError.zceNoPermission;
                }

                int count1 = 0;
                dbm.Table = TzTable.ReportBody;
                dbm.SelFlt = dbm.SelFlt.Empty | TzReportBodyFilter.ReportBodyID;
                dbm.Criteria.Add(TzReportBodyFilter.RepLanguageFID, TzSQLOperator.Equal, report.RepLanguageFID);
                dbm.Criteria.Add(TzReportBodyFilter.ReportFID, TzSQLOperator.Equal, report.ID);
                TRet = dbm.dbCount(out count1);
                if (TRet != TzCommandError.zceNoError)
                    return TRet;

                dbm.Table = TzTable.ReportBody;
                string sHash = TzReportHashCalculator.CalcHash((byte[])report.Body);
                dbm.DataRow[TzReportBodyFilter.HashValue].Value = sHash;
                dbm.DataRow[TzReportBodyFilter.Body].Value = report.Body;
                dbm.DataRow[TzReportBodyFilter.ReportFID].Value = report.ID;
                dbm.DataRow[TzReportBodyFilter.RepLanguageFID].Value = report.RepLanguageFID;
                dbm.DataRow[TzReportBodyFilter.Name].Value = report.Name;

                // On the update path, only ActionFinalTaxStatement bodies are flagged
                // NotSynchronize.
                if (report.Type == TzReportType.ActionFinalTaxStatement)
                {
                    dbm.DataRow[TzReportBodyFilter.NotSynchronize].Value = true;
                }

                if (count1 > 0)
                {
                    dbm.UpdFlt = dbm.UpdFlt.Empty | TzReportBodyFilter.Body | TzReportBodyFilter.Name | TzReportBodyFilter.HashValue;
                    dbm.Criteria.Add(TzReportBodyFilter.RepLanguageFID, TzSQLOperator.Equal, report.RepLanguageFID);
                    dbm.Criteria.Add(TzReportBodyFilter.ReportFID, TzSQLOperator.Equal, report.ID);
                    TRet = dbm.dbUpdate(out dtDummy);
                }
                else
                {
                    TRet = dbm.dbInsert(out dtDummy);
                }

                if (TRet != TzCommandError.zceNoError)
                    return TRet;
            }

            // Strings are saved only when the import supplied some, always in the report's
            // language. overwirteString decides whether existing strings change.
            if (dtReportStrings.Rows.Count > 0)
            {
                TRet = report.SaveStrings(dbm, dtReportStrings, overwirteString, -1, -1, report.RepLanguageFID);
                if (TRet != TzCommandError.zceNoError)
                    return TRet;
            }

            return TzCommandError.zceNoError;
        }

        /// <summary>
        /// Saves one report language in every database of the connection. Language ids can differ
        /// per database, so the name links them. The master database resolves the old name of the
        /// given id. Each database processed after it has the row's id replaced by the id of its
        /// language with that old name. Only the master's result is returned to the client.
        /// </summary>
        internal static TzCommandError SaveReportLanguage(TzNetClient TZ_CI)
        {
            TzCommandError TRet = CheckOnInputValues(TZ_CI.ds_in, "RepLanguage", 1,
                "repLanguageID", typeof(int),
                "code", typeof(string), 10,
                "name", typeof(string), 32,
                "reportTreeConfig", typeof(string), -1,
                "version", typeof(string), 128);

            if (TRet != TzCommandError.zceNoError)
                return TRet;

            string sOldName = null;
            string sMasterId = TZ_CI.sqlHelper.DB.ID;
            List<ObbenixDB> databases = TZ_CI.sqlHelper.GetDatabases().ToList();

            foreach (ObbenixDB db in databases)
            {
                // InitSQL points sqlHelper, and the DBM it hands out, at the database of this
                // pass. An init failure stops the loop.
                TRet = TZ_CI.sqlHelper.InitSQL(db, null, true);
                if (TRet != TzCommandError.zceNoError)
                    return TRet;

                // Rebuilt from the input on each pass, because SaveReportLanguage replaces the
                // table by ref and sets ids for the database just saved.
                TzDataTable dtRepLanguage = new TzDataTable(TZ_CI.ds_in.Tables["RepLanguage"]);

                if (sMasterId == db.ID)
                {
                    int repLanguageID = (int)TZ_CI.ds_in.Tables["RepLanguage"].Rows[0]["repLanguageID"];
                    if (repLanguageID > 0)
                    {
                        TzDBManager dbManager = new TzDBManager(TZ_CI)
                        {
                            Table = TzTable.RepLanguage
                        };
                        dbManager.SelFlt = dbManager.SelFlt.Empty | TzRepLanguageFilter.RepLanguageID | TzRepLanguageFilter.Name;
                        dbManager.Criteria.Add(TzRepLanguageFilter.RepLanguageID, TzSQLOperator.Equal, repLanguageID);
                        TRet = dbManager.dbSelect(out TzDataTable dtOldRepLanguage);
                        if (TRet != TzCommandError.zceNoError)
                            return TRet;
                        if (dtOldRepLanguage.Rows.Count > 0)
                        {
                            sOldName = dtOldRepLanguage.Rows[0][TzRepLanguageFilter.Name].StringTrimValue;
                        }
                    }
                }
                else if (sOldName != null)
                {
                    TzDBManager dbManager = TZ_CI.sqlHelper.DBM;
                    dbManager.Table = TzTable.RepLanguage;
                    dbManager.SelFlt = dbManager.SelFlt.Empty | TzRepLanguageFilter.RepLanguageID;
                    dbManager.Criteria.Add(TzRepLanguageFilter.Name, TzSQLOperator.Equal, sOldName);
                    TRet = dbManager.dbSelect(out TzDataTable dtOldRepLanguage);
                    if (TRet != TzCommandError.zceNoError)
                        return TRet;
                    if (dtOldRepLanguage.Rows.Count > 0)
                    {
                        dtRepLanguage.Rows[0].ID = dtOldRepLanguage.Rows[0].ID;
                    }
                }

                TRet = SaveReportLanguage(TZ_CI, ref dtRepLanguage);
                if (TRet != TzCommandError.zceNoError)
                    return TRet;

                if (db.ID == sMasterId)
                    TZ_CI.AddOutTable(dtRepLanguage);
            }

            return TRet;
        }

        /// <summary>
        /// Saves only the report tree config of a language. For an existing id, name, code and
        /// version are copied from the stored row, so only the tree config changes. For an id of
        /// zero or less, name and code are cleared and the version is taken from DBInfo.MasterID,
        /// which sends SaveReportLanguage into its DBInfo branch.
        /// </summary>
        internal static TzCommandError SaveReportTree(TzNetClient TZ_CI)
        {
            TzCommandError TRet = CheckOnInputValues(TZ_CI.ds_in, "RepLanguage", 1,
                "repLanguageID", typeof(int),
                "reportTreeConfig", typeof(string), -1);

            if (TRet != TzCommandError.zceNoError)
                return TRet;

            TzDataTable dtRepLanguage = new TzDataTable(TZ_CI.ds_in.Tables["RepLanguage"]);
            TzDataRow drRepLanguage = dtRepLanguage.Rows[0];
            if (drRepLanguage.ID > 0)
            {
                TzDBManager dbManager = new TzDBManager(TZ_CI)
                {
                    Table = TzTable.RepLanguage
                };
                dbManager.SelFlt = dbManager.SelFlt.All;
                dbManager.Criteria.Add(TzRepLanguageFilter.RepLanguageID, TzSQLOperator.Equal, drRepLanguage.ID);
                TRet = dbManager.dbSelect(out TzDataTable dtOldRepLanguage);
                if (TRet != TzCommandError.zceNoError)
                    return TRet;
                if (dtOldRepLanguage.Rows.Count > 0)
                {
                    drRepLanguage[TzRepLanguageFilter.Name].Value = dtOldRepLanguage.Rows[0][TzRepLanguageFilter.Name].Value;
                    drRepLanguage[TzRepLanguageFilter.Code].Value = dtOldRepLanguage.Rows[0][TzRepLanguageFilter.Code].Value;
                    drRepLanguage[TzRepLanguageFilter.Version].Value = dtOldRepLanguage.Rows[0][TzRepLanguageFilter.Version].Value;
                }
            }
            else
            {
                TzDBManager dbmInfo = new TzDBManager(TZ_CI)
                {
                    Table = TzTable.DBInfo
                };
                dbmInfo.SelFlt = dbmInfo.SelFlt.Empty | TzDBInfoFilter.MasterID;
                TRet = dbmInfo.dbSelect(out TzDataTable dtDBInfo);
                if (TRet != TzCommandError.zceNoError)
                    return TRet;

                drRepLanguage[TzRepLanguageFilter.Name].Value = string.Empty;
                drRepLanguage[TzRepLanguageFilter.Code].Value = string.Empty;
                drRepLanguage[TzRepLanguageFilter.Version].Value = dtDBInfo.Rows[0][TzDBInfoFilter.MasterID].Value;
            }
            TRet = SaveReportLanguage(TZ_CI, ref dtRepLanguage);
            if (TRet != TzCommandError.zceNoError)
                return TRet;

            TZ_CI.AddOutTable(dtRepLanguage);
            return TRet;
        }

        /// <summary>
        /// Saves a language row. With a non-blank name it updates name, code, tree config and
        /// version when the id exists, or otherwise inserts the row as inactive. The ref table is
        /// replaced with the database result in both cases. A blank name stands for the current
        /// template language kept in DBInfo: version goes to MasterID and tree config to
        /// DBIdentifier.
        /// </summary>
        internal static TzCommandError SaveReportLanguage(IDBInfo dbInfo, ref TzDataTable dtRepLanguage)
        {
            TzCommandError TRet = TzCommandError.zceNoError;
            TzDBManager dbManager = new TzDBManager(dbInfo);
            TzDataRow drRepLanguage = dtRepLanguage.Rows[0];
            if (drRepLanguage[TzRepLanguageFilter.Name].StringTrimValue != string.Empty)
            {
                int currentRepLanID = dtRepLanguage.Rows[0].ID;
                dbManager.Table = TzTable.RepLanguage;
                dbManager.SelFlt = dbManager.SelFlt.All;
                dbManager.Criteria.Add(TzRepLanguageFilter.RepLanguageID, TzSQLOperator.Equal, currentRepLanID);
                // dtRepLanguage now holds the select result, while drRepLanguage still refers to
                // the row from the input.
                TRet = dbManager.dbSelect(out dtRepLanguage);
                if (TRet != TzCommandError.zceNoError)
                    return TRet;
                if (dtRepLanguage.Rows.Count > 0)
                {
                    dbManager.DataRow = drRepLanguage;
                    dbManager.SelFlt = dbManager.SelFlt.All;
                    dbManager.UpdFlt = dbManager.UpdFlt.Empty | TzRepLanguageFilter.Name | TzRepLanguageFilter.Code | TzRepLanguageFilter.ReportTreeConfig | TzRepLanguageFilter.Version;
                    dbManager.Criteria.Add(TzRepLanguageFilter.RepLanguageID, TzSQLOperator.Equal, currentRepLanID);
                    TRet = dbManager.dbUpdate(out dtRepLanguage);
                    return TRet;
                }
                drRepLanguage[TzRepLanguageFilter.Active].Value = false;
                dbManager.DataRow = drRepLanguage;
                dbManager.SelFlt = dbManager.SelFlt.All;
                TRet = dbManager.dbInsert(out dtRepLanguage);
                return TRet;
            }
            dbManager.Table = TzTable.DBInfo;
            dbManager.SelFlt = dbManager.SelFlt.Empty | TzDBInfoFilter.MasterID | TzDBInfoFilter.DBIdentifier;
            dbManager.UpdFlt = dbManager.UpdFlt.Empty;
            dbManager.DataRow[TzDBInfoFilter.MasterID].Value = drRepLanguage[TzRepLanguageFilter.Version].Value;
            // DBIdentifier and MasterID are named for update only when a tree config was sent.
            // With a blank tree config UpdFlt stays empty, and the row is only refreshed from the
            // returned DBInfo values.
            if (drRepLanguage[TzRepLanguageFilter.ReportTreeConfig].StringTrimValue != string.Empty)
            {
                dbManager.DataRow[TzDBInfoFilter.DBIdentifier].Value = drRepLanguage[TzRepLanguageFilter.ReportTreeConfig].Value;
                dbManager.UpdFlt = dbManager.UpdFlt | TzDBInfoFilter.DBIdentifier | TzDBInfoFilter.MasterID;
            }
            TRet = dbManager.dbUpdate(out TzDataTable dtDBInfo);
            if (TRet != TzCommandError.zceNoError)
                return TRet;

            drRepLanguage[TzRepLanguageFilter.ReportTreeConfig].Value = dtDBInfo.Rows[0][TzDBInfoFilter.DBIdentifier].Value;
            drRepLanguage[TzRepLanguageFilter.Version].Value = dtDBInfo.Rows[0][TzDBInfoFilter.MasterID].Value;

            // -1 marks the row as the current template language, matching the row
            // GetReportLanguages adds.
            drRepLanguage.ID = -1;
            return TRet;
        }

        /// <summary>
        /// Deletes a report language in every database. The first database processed must contain
        /// the id, or the method returns zceReportLanguageNotFound. Later databases match by the
        /// name found there and are skipped when they lack it. Each database loses the language's
        /// bodies, the Report rows left without a body and the language row itself. The input table
        /// is echoed back.
        /// </summary>
        internal static TzCommandError DeleteReportLanguage(TzNetClient TZ_CI)
        {
            TzCommandError TRet = CheckOnInputValues(TZ_CI.ds_in, "RepLanguage", 1,
                "repLanguageID", typeof(int));

            if (TRet != TzCommandError.zceNoError)
                return TRet;

            string sOldName = null;
            int iOldRepLanguage = (int)TZ_CI.ds_in.Tables["RepLanguage"].Rows[0]["repLanguageID"];

            List<ObbenixDB> databases = TZ_CI.sqlHelper.GetDatabases().ToList();

            foreach (ObbenixDB db in databases)
            {
                TRet = TZ_CI.sqlHelper.InitSQL(db, null, true);
                if (TRet != TzCommandError.zceNoError)
                    return TRet;

                TzDBManager dbm = TZ_CI.sqlHelper.DBM;

                dbm.Table = TzTable.RepLanguage;
                dbm.SelFlt = dbm.SelFlt.Empty | TzRepLanguageFilter.RepLanguageID | TzRepLanguageFilter.Name;
                if (sOldName == null)
                {
                    dbm.Criteria.Add(TzRepLanguageFilter.RepLanguageID, TzSQLOperator.Equal, iOldRepLanguage);
                }
                else
                {
                    dbm.Criteria.Add(TzRepLanguageFilter.Name, TzSQLOperator.Equal, sOldName);
                }

                TRet = dbm.dbSelect(out System.Data.DataTable dtTempRepLanguage);
                if (TRet != TzCommandError.zceNoError)
                    return TRet;

                if (dtTempRepLanguage.Rows.Count == 0)
                {
                    if (sOldName == null)
                        return TzCommandError.zceReportLanguageNotFound;
                    continue;
                }
                sOldName = dtTempRepLanguage.Rows[0]["name"].ToString();
                // Later steps in this database use its own id for the language, found by name.
                iOldRepLanguage = (int)dtTempRepLanguage.Rows[0]["repLanguageID"];

                dbm.Table = TzTable.ReportBody;
                dbm.Criteria.Add(TzReportBodyFilter.RepLanguageFID, TzSQLOperator.Equal, iOldRepLanguage);
                TRet = dbm.dbDelete();
                if (TRet != TzCommandError.zceNoError)
                    return TRet;

                System.Data.DataTable dtReport = null;
                dbm.Table = TzTable.Report;
                dbm.SelFlt = dbm.SelFlt.Empty | TzReportFilter.ReportID;
                // Report rows whose reportBodyFID comes back DBNull are deleted after the bodies
                // are gone.
                dbm.FrnFlt = dbm.FrnFlt.Empty | TzReportFrnFilter.ReportBodyFID;
                TRet = dbm.dbSelect(out dtReport);
                if (TRet != TzCommandError.zceNoError)
                    return TRet;

                foreach (DataRow dataRow in dtReport.Rows)
                {
                    if (Convert.IsDBNull(dataRow["reportBodyFID"]))
                    {
                        dbm.Table = TzTable.Report;
                        dbm.Criteria.Add(TzReportFilter.ReportID, TzSQLOperator.Equal, (Guid)dataRow["reportID"]);
                        TRet = dbm.dbDelete();
                        if (TRet != TzCommandError.zceNoError)
                            return TRet;
                    }
                }
                // TzRemover deletes the language row selected for this database and writes to the
                // client's output dataset.
                TzRemover tzDuplicate = new TzRemover(dtTempRepLanguage);

                TRet = tzDuplicate.Remove(TZ_CI, TZ_CI.ds_out);
                if (TRet != TzCommandError.zceNoError)
                    return TRet;
            }

            TZ_CI.AddOutTable(TZ_CI.ds_in.Tables["RepLanguage"].Copy(), null, true);
            return TRet;
        }

        /// <summary>
        /// Returns the stored row of the client's current RepLanguageID. The table may have no rows
        /// when no stored language has that id.
        /// </summary>
        internal static TzCommandError GetCurrentReportLanguage(TzNetClient TZ_CI)
        {
            TzCommandError TRet = TzCommandError.zceNoError;
            TzDBManager dbManager = new TzDBManager(TZ_CI);
            System.Data.DataTable dtRepLanguage = null;

            dbManager.Table = TzTable.RepLanguage;
            dbManager.SelFlt = dbManager.SelFlt.All;
            dbManager.Criteria.Add(TzRepLanguageFilter.RepLanguageID, TzSQLOperator.Equal, TZ_CI.RepLanguageID);
            TRet = dbManager.dbSelect(out dtRepLanguage);
            if (TRet != TzCommandError.zceNoError)
                return TRet;

            TZ_CI.AddOutTable(dtRepLanguage, null, true);
            return TRet;
        }

        /// <summary>
        /// Adds all stored languages to ds, with a synthetic first row of id -1 for the current
        /// template language. That row takes its version from DBInfo.MasterID and tree config from
        /// DBInfo.DBIdentifier, the columns SaveReportLanguage writes for blank names. Its name and
        /// code are localized strings and it is marked active.
        /// </summary>
        internal static TzCommandError GetReportLanguages(TzNetClient TZ_CI, System.Data.DataSet ds)
        {
            TzCommandError TRet = TzCommandError.zceNoError;
            TzDBManager dbManager = new TzDBManager(TZ_CI);
            TzDataTable dtRepLanguage;

            dbManager.Table = TzTable.RepLanguage;
            dbManager.SelFlt = dbManager.SelFlt.All;
            TRet = dbManager.dbSelect(out dtRepLanguage);
            if (TRet != TzCommandError.zceNoError)
                return TRet;

            TzDataTable dtDBInfo;

            dbManager.Table = TzTable.DBInfo;
            dbManager.SelFlt = dbManager.SelFlt.Empty | TzDBInfoFilter.DBIdentifier | TzDBInfoFilter.MasterID;
            TRet = dbManager.dbSelect(out dtDBInfo);
            if (TRet != TzCommandError.zceNoError)
                return TRet;

            TzDataRow drCurrentLanguage = dtRepLanguage.NewRow();
            drCurrentLanguage[TzRepLanguageFilter.Version].Value = dtDBInfo.Rows[0][TzDBInfoFilter.MasterID].Value;
            drCurrentLanguage[TzRepLanguageFilter.ReportTreeConfig].Value = dtDBInfo.Rows[0][TzDBInfoFilter.DBIdentifier].Value;
            drCurrentLanguage[TzRepLanguageFilter.Active].Value = true;
            drCurrentLanguage[TzRepLanguageFilter.Name].Value = TZ_CI.LocalizeString((int)TzReportsLocalStrings.tzrsCurrentLanguage);
            drCurrentLanguage[TzRepLanguageFilter.Code].Value = TZ_CI.LocalizeString((int)TzReportsLocalStrings.tzrsTemplateLanguageCode);
            drCurrentLanguage[TzRepLanguageFilter.RepLanguageID].Value = -1;
            dtRepLanguage.Rows.Insert(0, drCurrentLanguage);

            ds.Tables.Add(dtRepLanguage.Export());

            return TRet;
        }

        /// <summary>
        /// Sets the current report language. Needs REPORTING update access. Any id other than -1
        /// must exist. The id is written to the ClientSetting row and to the UserClient row of this
        /// user and client, then applied to the session.
        /// </summary>
        internal static TzCommandError bllSetCurrentReportLanguage(TzNetClient TZ_CI)
        {
            if (!TZ_CI.Access(TzAccessArea.REPORTING, TzAccessMethod.Update))
                return TzCommandError.zceNoPermission;

            System.Data.DataSet dsIn = TZ_CI.ds_in;
            TzDBManager dbManager = new TzDBManager(TZ_CI);
            TzCommandError TRet = TzCommandError.zceError;

            if ((TRet = CheckOnInputValues(dsIn, "Global", 1, "currRepLanguageFID", typeof(int))) != TzCommandError.zceNoError)
                return TRet;

            int repLanguageID = (int)dsIn.Tables["Global"].Rows[0]["currRepLanguageFID"];
            System.Data.DataTable dtRepLanguage = null;
            dbManager.Table = TzTable.RepLanguage;
            dbManager.SelFlt = dbManager.SelFlt.All;
            dbManager.Criteria.Add(TzRepLanguageFilter.RepLanguageID, TzSQLOperator.Equal, repLanguageID);
            TRet = dbManager.dbSelect(out dtRepLanguage);
            if (TRet != TzCommandError.zceNoError)
                return TRet;

            // -1 selects the current template language, which has no RepLanguage row, so an empty
            // select is accepted for it.
            if (repLanguageID != -1)
            {
                if ((dtRepLanguage == null || dtRepLanguage.Rows.Count == 0))
                    return TzCommandError.zceReportLanguageNotFound;
            }

            dbManager.Table = TzTable.ClientSetting;
            dbManager.UpdFlt = dbManager.UpdFlt.Empty | TzIsDefaultFilter.CurrentRepLanguageFID;
            dbManager.DataRow[TzIsDefaultFilter.CurrentRepLanguageFID].Value = repLanguageID;
            dbManager.Criteria.Add(TzIsDefaultFilter.UserFID, TzSQLOperator.Equal, TZ_CI.ClientID);
            TRet = dbManager.dbUpdate();
            if (TRet != TzCommandError.zceNoError)
                return TRet;

            System.Data.DataTable dtDummy = null;
            dbManager.Table = TzTable.UserClient;
            dbManager.UpdFlt = dbManager.UpdFlt.Empty | TzUserClientFilter.RepLanguageFID;
            dbManager.DataRow[TzUserClientFilter.RepLanguageFID].Value = repLanguageID;
            dbManager.Criteria.Add(TzUserClientFilter.UserFID, TzSQLOperator.Equal, TZ_CI.UserID);
            dbManager.Criteria.Add(TzUserClientFilter.ClientFID, TzSQLOperator.Equal, TZ_CI.ClientID);
            TRet = dbManager.dbUpdate(out dtDummy);
            if (TRet != TzCommandError.zceNoError)
                return TRet;

            TZ_CI.RepLanguageID = repLanguageID;
            return TRet;
        }

        /// <summary>
        /// Returns footer texts for the client's language and client. An optional reportTypeID
        /// narrows the result to one type; without it reportType stays All and no type criterion is
        /// added.
        /// </summary>
        internal static TzCommandError GetReportFooterText(TzNetClient TZ_CI)
        {
            TzCommandError TRet = CheckOnOptionalInputValues(TZ_CI.ds_in, "ReportType", 1, "reportTypeID", typeof(int));

            TzReportType reportType = TzReportType.All;
            if (TRet == TzCommandError.zceNoError)
            {
                reportType = (TzReportType)(int)TZ_CI.ds_in.Tables["ReportType"].Rows[0]["reportTypeID"];
            }

            System.Data.DataTable dtFooterText = null;
            TzDBManager dbManager = new TzDBManager(TZ_CI);
            dbManager.Table = TzTable.ReportTypeFooterText;
            dbManager.SelFlt = dbManager.SelFlt.All;
            if (reportType != TzReportType.All)
            {
                dbManager.Criteria.Add(TzReportTypeFilter.ReportTypeID, TzSQLOperator.Equal, (int)reportType);
            }
            dbManager.Criteria.Add(TzReportTypeFilter.RepLanguageID, TzSQLOperator.Equal, TZ_CI.RepLanguageID);
            dbManager.Criteria.Add(TzReportTypeFilter.ClientID, TzSQLOperator.Equal, TZ_CI.ClientID);
            TRet = dbManager.dbSelect(out dtFooterText);
            if (TRet != TzCommandError.zceNoError)
                return TRet;

            TZ_CI.AddOutTable(dtFooterText, null, true);
            return TzCommandError.zceNoError;
        }

        /// <summary>
        /// Upserts one footer text per input row, keyed by report type, the client's language and
        /// the client. Existing rows get only FooterText updated. Needs REPORTING update access,
        /// and stops at the first failing row.
        /// </summary>
        internal static TzCommandError SaveReportFooterText(TzNetClient TZ_CI)
        {
            TzCommandError TRet = CheckOnInputValues(TZ_CI.ds_in, "ReportType", -1,
                "reportTypeID", typeof(int), "footerText", typeof(string), -1);
            if (TRet != TzCommandError.zceNoError)
                return TRet;

            if (!TZ_CI.Access(TzAccessArea.REPORTING, TzAccessMethod.Update))
                return TzCommandError.zceNoPermission;

            TzDBManager dbManager = new TzDBManager(TZ_CI);
            foreach (System.Data.DataRow r in TZ_CI.ds_in.Tables["ReportType"].Rows)
            {
                TzDataRow drReportTypeFooter = new TzDataRow(TzTable.ReportTypeFooterText);
                drReportTypeFooter.Import(r, false);
                drReportTypeFooter[TzReportTypeFilter.RepLanguageID].Value = TZ_CI.RepLanguageID;
                drReportTypeFooter[TzReportTypeFilter.ClientID].Value = TZ_CI.ClientID;
                int count = 0;

                // Reset clears criteria and state left by the previous row, so each row's count
                // and write see only their own key.
                dbManager.Reset();
                dbManager.Table = TzTable.ReportTypeFooterText;
                // The footer row's primary key is the report type id taken from the input row.
                dbManager.Criteria.Add(TzReportTypeFilter.ReportTypeID, TzSQLOperator.Equal, drReportTypeFooter.PKey.IntValue);
                dbManager.Criteria.Add(TzReportTypeFilter.RepLanguageID, TzSQLOperator.Equal, TZ_CI.RepLanguageID);
                dbManager.Criteria.Add(TzReportTypeFilter.ClientID, TzSQLOperator.Equal, TZ_CI.ClientID);
                TRet = dbManager.dbCount(out count);
                if (TRet != TzCommandError.zceNoError)
                    return TRet;

                dbManager.DataRow = drReportTypeFooter;
                if (count == 0)
                {
                    TRet = dbManager.dbInsertWithID();
                }
                else
                {
                    dbManager.UpdFlt = dbManager.UpdFlt.Empty | TzReportTypeFilter.FooterText;
                    dbManager.Criteria.Add(TzReportTypeFilter.ReportTypeID, TzSQLOperator.Equal, drReportTypeFooter.PKey.IntValue);
                    dbManager.Criteria.Add(TzReportTypeFilter.RepLanguageID, TzSQLOperator.Equal, TZ_CI.RepLanguageID);
                    dbManager.Criteria.Add(TzReportTypeFilter.ClientID, TzSQLOperator.Equal, TZ_CI.ClientID);
                    TRet = dbManager.dbUpdate();
                }
                if (TRet != TzCommandError.zceNoError)
                    return TRet;
            }
            return TzCommandError.zceNoError;
        }

        /// <summary>
        /// Lists the report collections of one language and client. The language defaults to the
        /// session's and can be overridden by repLanguageFID. An optional clientName switches the
        /// connection's client through SetClient, and the new client's id comes from the client
        /// cache.
        /// </summary>
        internal static TzCommandError GetReportCollections(TzNetClient TZ_CI)
        {
            TzCommandError TRet = TzCommandError.zceNoError;
            System.Data.DataTable dtRetCollection = null;
            int repLanguageID = TZ_CI.RepLanguageID;
            if ((TRet = CheckOnOptionalInputValues(TZ_CI.ds_in, "Report", 1, "repLanguageFID", typeof(int))) == TzCommandError.zceNoError)
            {
                repLanguageID = (int)TZ_CI.ds_in.Tables["Report"].Rows[0]["repLanguageFID"];
            }

            int clientID = TZ_CI.ClientID;
            if ((TRet = CheckOnOptionalInputValues(TZ_CI.ds_in, "Report", 1, "clientName", typeof(string), -1)) == TzCommandError.zceNoError)
            {
                System.Guid clientGUID;
                TRet = TZ_CI.GetClientID((string)TZ_CI.ds_in.Tables["Report"].Rows[0]["clientName"], out clientGUID);
                if (TRet != TzCommandError.zceNoError)
                    return TRet;

                TRet = TZ_CI.SetClient(clientGUID, null, false, null);
                if (TRet != TzCommandError.zceNoError)
                    return TRet;
                TzDataRow cd = TZ_CI.sqlHelper.ClientCache.FindClient(clientGUID);
                clientID = cd.ID;
            }


            TzDBManager dbManager = new TzDBManager(TZ_CI);

            dbManager.Table = TzTable.ReportCollection;
            dbManager.SelFlt = dbManager.SelFlt.All;
            dbManager.Criteria.Add(TzReportCollectionFilter.RepLanguageID, TzSQLOperator.Equal, repLanguageID);
            dbManager.Criteria.Add(TzReportCollectionFilter.ClientID, TzSQLOperator.Equal, clientID);
            TRet = dbManager.dbSelect(out dtRetCollection);
            if (TRet != TzCommandError.zceNoError)
                return TRet;

            TZ_CI.AddOutTable(dtRetCollection, null, true);
            return TzCommandError.zceNoError;
        }

        /// <summary>
        /// Returns the items of one collection, ordered by OrderPos, that apply to the session.
        /// </summary>
        internal static TzCommandError GetReportCollection(TzNetClient TZ_CI)
        {
            TzCommandError TRet = CheckOnInputValues(TZ_CI.ds_in, "ReportCollection", 1, "reportCollectionID", typeof(int));
            if (TRet != TzCommandError.zceNoError)
                return TRet;

            int collectionID = (int)TZ_CI.ds_in.Tables["ReportCollection"].Rows[0]["reportCollectionID"];

            TzDBManager dbManager = new TzDBManager(TZ_CI);

            System.Data.DataTable dtRetCollectionItem = null;
            dbManager.Table = TzTable.ReportCollectionItem;
            dbManager.SelFlt = dbManager.SelFlt.All;
            dbManager.FrnFlt = dbManager.FrnFlt.All;
            // Builds ((client is -1 or current) AND (fiscal year is -1 or current) AND (LinkToKey
            // is -1 or the link's fiscal year is -1 or current, or the link's client is current)
            // AND item and report language equal the session language) OR ReportFID is empty, all
            // AND collection id. Items without a report therefore pass every session test.
            dbManager.Criteria.BeginGroup();
            dbManager.Criteria.BeginGroup();

            dbManager.Criteria.BeginGroup();
            dbManager.Criteria.Add(TzReportCollectionItemFrnFilter.ClientID, TzSQLOperator.Equal, -1);
            dbManager.Criteria.GroupOperator(TzSQLGroupOperator.Or);
            dbManager.Criteria.Add(TzReportCollectionItemFrnFilter.ClientID, TzSQLOperator.Equal, TZ_CI.ClientID);
            dbManager.Criteria.EndGroup();

            dbManager.Criteria.GroupOperator(TzSQLGroupOperator.And);

            dbManager.Criteria.BeginGroup();
            dbManager.Criteria.Add(TzReportCollectionItemFrnFilter.FiscalYearFID, TzSQLOperator.Equal, -1);
            dbManager.Criteria.GroupOperator(TzSQLGroupOperator.Or);
            dbManager.Criteria.Add(TzReportCollectionItemFrnFilter.FiscalYearFID, TzSQLOperator.Equal, TZ_CI.FiscalYearID);
            dbManager.Criteria.EndGroup();

            dbManager.Criteria.GroupOperator(TzSQLGroupOperator.And);

            dbManager.Criteria.BeginGroup();
            dbManager.Criteria.Add(TzReportCollectionItemFilter.LinkToKey, TzSQLOperator.Equal, -1);
            dbManager.Criteria.GroupOperator(TzSQLGroupOperator.Or);
            dbManager.Criteria.Add(TzReportCollectionItemFrnFilter.LinkToKeyFiscalYearID, TzSQLOperator.Equal, -1);
            dbManager.Criteria.GroupOperator(TzSQLGroupOperator.Or);
            dbManager.Criteria.Add(TzReportCollectionItemFrnFilter.LinkToKeyFiscalYearID, TzSQLOperator.Equal, TZ_CI.FiscalYearID);
            dbManager.Criteria.GroupOperator(TzSQLGroupOperator.Or);
            dbManager.Criteria.Add(TzReportCollectionItemFrnFilter.LinkToKeyClientID, TzSQLOperator.Equal, TZ_CI.ClientID);
            dbManager.Criteria.EndGroup();

            dbManager.Criteria.GroupOperator(TzSQLGroupOperator.And);

            dbManager.Criteria.Add(TzReportCollectionItemFrnFilter.RepLanguageFID, TzSQLOperator.Equal, TZ_CI.RepLanguageID);
            dbManager.Criteria.Add(TzReportCollectionItemFrnFilter.ReportRepLanguageFID, TzSQLOperator.Equal, TZ_CI.RepLanguageID);
            dbManager.Criteria.EndGroup();

            dbManager.Criteria.GroupOperator(TzSQLGroupOperator.Or);

            dbManager.Criteria.Add(TzReportCollectionItemFilter.ReportFID, TzSQLOperator.Equal, Guid.Empty);

            dbManager.Criteria.EndGroup();

            dbManager.Criteria.GroupOperator(TzSQLGroupOperator.And);

            dbManager.Criteria.Add(TzReportCollectionItemFilter.ReportCollectionFID, TzSQLOperator.Equal, collectionID);

            dbManager.Order.Add(TzReportCollectionItemFilter.OrderPos);
            TRet = dbManager.dbSelect(out dtRetCollectionItem);
            if (TRet != TzCommandError.zceNoError)
                return TRet;

            TZ_CI.AddOutTable(dtRetCollectionItem, null, true);

            return TzCommandError.zceNoError;
        }

        /// <summary>
        /// Saves a collection and, when item rows are sent, replaces its items. The collection row
        /// is validated with every column except ClientID and RepLanguageID, because the XOR
        /// removes those two bits from the All mask. Both are then forced to the session's values.
        /// An ID of -1 inserts; any other ID updates all columns but the key.
        /// </summary>
        internal static TzCommandError SaveReportCollection(TzNetClient TZ_CI)
        {
            TzCommandError TRet = TzCommandError.zceNoError;
            TzTable tz = TzTable.ReportCollection;

            TRet = TzDataManager.CheckInputValues(TZ_CI, tz, 1,
                new TzFilter(typeof(TzReportCollectionFilter)).All
                ^ TzReportCollectionFilter.ClientID
                ^ TzReportCollectionFilter.RepLanguageID 
                );

            if (TRet != TzCommandError.zceNoError)
                return TRet;

            System.Data.DataTable dtReportCollection = TZ_CI.GetDataTableIn(tz);
            TzDataRow drReportCollection = new TzDataRow(dtReportCollection.Rows[0]);

            TzDBManager dbManager = new TzDBManager(TZ_CI);
            dbManager.Table = TzTable.ReportCollection;
            dbManager.DataRow = drReportCollection;
            dbManager.DataRow[TzReportCollectionFilter.ClientID].Value = TZ_CI.ClientID;
            dbManager.DataRow[TzReportCollectionFilter.RepLanguageID].Value = TZ_CI.RepLanguageID;
            dbManager.SelFlt = dbManager.SelFlt.All;

            if (drReportCollection.ID == -1)
            {
                TRet = dbManager.dbInsert(out dtReportCollection);
                if (TRet != TzCommandError.zceNoError)
                    return TRet;
            }
            else
            {
                dbManager.UpdFlt = dbManager.UpdFlt.All ^ TzReportCollectionFilter.ReportCollectionID;
                dbManager.Criteria.Add(TzReportCollectionFilter.ReportCollectionID, TzSQLOperator.Equal, drReportCollection.ID);

                TRet = dbManager.dbUpdate(out dtReportCollection);
                if (TRet != TzCommandError.zceNoError)
                    return TRet;
            }

            tz = TzTable.ReportCollectionItem;
            TRet = TzDataManager.CheckOptionalInputValues(TZ_CI, tz, -1,
                new TzFilter(typeof(TzReportCollectionItemFilter)).Empty
                | TzReportCollectionItemFilter.ReportFID
                | TzReportCollectionItemFilter.ReportFID
                | TzReportCollectionItemFilter.Parameter
                );
            if (TRet == TzCommandError.zceNoError)
            {
                TzDataTable dtCollectionItem = new TzDataTable(TZ_CI.GetDataTableIn(tz));

                dbManager.Table = TzTable.ReportCollectionItem;
                // Existing items are deleted before the new ones are inserted, so positions come
                // only from the input order.
                dbManager.Criteria.Add(TzReportCollectionItemFilter.ReportCollectionFID, TzSQLOperator.Equal, drReportCollection.ID);
                TRet = dbManager.dbDelete();
                if (TRet != TzCommandError.zceNoError)
                    return TRet;

                int pos = 0;
                foreach (TzDataRow drCollectionItem in dtCollectionItem.Rows)
                {
                    // An item that points to a report stores an empty Parameter. An item with
                    // neither a report nor a non-blank Parameter is rejected. For example, (report
                    // R, "x") is stored as (R, ""), and (empty, "  ") returns
                    // zceReportCollectionBadItem.
                    if (drCollectionItem[TzReportCollectionItemFilter.ReportFID].GuidValue != Guid.Empty)
                    {
                        drCollectionItem[TzReportCollectionItemFilter.Parameter].Value = string.Empty;
                    }
                    if (drCollectionItem[TzReportCollectionItemFilter.ReportFID].GuidValue == Guid.Empty && drCollectionItem[TzReportCollectionItemFilter.Parameter].StringTrimValue == String.Empty)
                    {
                        return TzCommandError.zceReportCollectionBadItem;
                    }
                    dbManager.Table = TzTable.ReportCollectionItem;
                    dbManager.DataRow = drCollectionItem;
                    dbManager.DataRow[TzReportCollectionItemFilter.ReportCollectionFID].Value = drReportCollection.ID;
                    // Positions are renumbered 0, 1, 2… in input order, whatever OrderPos the
                    // input held.
                    dbManager.DataRow[TzReportCollectionItemFilter.OrderPos].Value = pos;

                    TRet = dbManager.dbInsert();
                    if (TRet != TzCommandError.zceNoError)
                        return TRet;
                    pos++;
                }
            }

            TZ_CI.AddOutTable(dtReportCollection, null, true);

            return TzCommandError.zceNoError;
        }

        /// <summary>
        /// Deletes the collections listed in the input through TzRemover and echoes a copy of the
        /// input table.
        /// </summary>
        internal static TzCommandError DeleteReportCollection(TzNetClient TZ_CI)
        {
            TzCommandError TRet = TzCommandError.zceNoError;
            TzTable tz = TzTable.ReportCollection;
            IxtaVik.TzTableProvider.Instance.GetTableName(tz);

            TRet = TzDataManager.CheckInputValues(TZ_CI, tz, -1, TzFilter.EmptyFilter
                | TzReportCollectionFilter.ReportCollectionID
                );

            if (TRet != TzCommandError.zceNoError)
                return TRet;

            System.Data.DataTable dtReportCollection = TZ_CI.GetDataTableIn(tz);
            TzRemover tzDuplicate = new TzRemover(dtReportCollection);
            TRet = tzDuplicate.Remove(TZ_CI, TZ_CI.ds_out);

            if (TRet != TzCommandError.zceNoError)
                return TRet;

            TZ_CI.AddOutTable(dtReportCollection.Copy(), null, true);
            return TRet;
        }

        /// <summary>
        /// Copies the listed collections of the session's client to each destination client.
        /// dbManager, created before any client switch, reads each collection and its items.
        /// dbmSrc, created after SetClientDB for the destination, inserts copies with the
        /// destination client's id and renumbered positions. At the end the source client's
        /// database is selected again.
        /// </summary>
        internal static TzCommandError CopyReportCollection(TzNetClient TZ_CI)
        {
            TzCommandError TRet = TzCommandError.zceNoError;
            TzTable tz2 = TzTable.ReportCollection;
            IxtaVik.TzTableProvider.Instance.GetTableName(tz2);

            TRet = TzDataManager.CheckInputValues(TZ_CI, TzTable.Client, -1, TzFilter.EmptyFilter
                | TzClientFilter.GUID
                );

            if (TRet != TzCommandError.zceNoError)
                return TRet;

            TRet = TzDataManager.CheckInputValues(TZ_CI, TzTable.ReportCollection, -1, TzFilter.EmptyFilter
                | TzReportCollectionFilter.ReportCollectionID
                );

            if (TRet != TzCommandError.zceNoError)
                return TRet;

            System.Data.DataTable dtClient = TZ_CI.GetDataTableIn(TzTable.Client);
            Guid sourceClientGUID = TZ_CI.ClientGUID;

            TzDBManager dbManager = new TzDBManager(TZ_CI);

            foreach (DataRow drLC in dtClient.Rows)
            {
                Guid destClientGUID = (Guid)drLC["GUID"];
                System.Data.DataTable dtReportCollection = TZ_CI.GetDataTableIn(TzTable.ReportCollection);
                TRet = TZ_CI.sqlHelper.SetClientDB(destClientGUID, null, true);
                if (TRet != TzCommandError.zceNoError)
                    return TRet;

                TzDBManager dbmSrc = new TzDBManager(TZ_CI);
                foreach (DataRow drCollection in dtReportCollection.Rows)
                {
                    TzDataRow tzDataRow = new TzDataRow(drCollection);
                    int collectionID = tzDataRow.ID;
                    System.Data.DataTable dtCollection = null;
                    dbManager.Table = TzTable.ReportCollection;
                    dbManager.SelFlt = dbManager.SelFlt.All;
                    dbManager.Criteria.Add(TzReportCollectionFilter.ClientID, TzSQLOperator.Equal, TZ_CI.ClientID);
                    dbManager.Criteria.Add(TzReportCollectionFilter.ReportCollectionID, TzSQLOperator.Equal, collectionID);
                    TRet = dbManager.dbSelect(out dtCollection);
                    if (TRet != TzCommandError.zceNoError)
                        return TRet;

                    // A collection id that does not belong to the session's client returns
                    // zceReportLanguageNotFound.
                    if (dtCollection.Rows.Count == 0)
                        return TzCommandError.zceReportLanguageNotFound;

                    TzDataTable dtCollectionItem = null;
                    dbManager.Table = TzTable.ReportCollectionItem;
                    dbManager.SelFlt = dbManager.SelFlt.All;
                    dbManager.Criteria.Add(TzReportCollectionItemFilter.ReportCollectionFID, TzSQLOperator.Equal, collectionID);
                    dbManager.Criteria.Add(TzReportCollectionItemFilter.LinkToKey, TzSQLOperator.Equal, -1);
                    dbManager.Criteria.Add(TzReportCollectionItemFrnFilter.ReportDescription, TzSQLOperator.Equal, -1);
                    dbManager.Criteria.Add(TzReportCollectionItemFrnFilter.ReportName, TzSQLOperator.Equal, -1);
                    dbManager.Order.Add(TzReportCollectionItemFilter.OrderPos);
                    TRet = dbManager.dbSelect(out dtCollectionItem);
                    if (TRet != TzCommandError.zceNoError)
                        return TRet;

                    tzDataRow = new TzDataRow(dtCollection.Rows[0]);
                    dbmSrc.Table = TzTable.ReportCollection;
                    dbmSrc.DataRow = tzDataRow;
                    dbmSrc.DataRow[TzReportCollectionFilter.ClientID].Value = TZ_CI.sqlHelper.ClientCache.FindClient(destClientGUID).ID;
                    dbmSrc.SelFlt = dbmSrc.SelFlt.All;

                    TRet = dbmSrc.dbInsert(out dtCollection);
                    if (TRet != TzCommandError.zceNoError)
                        return TRet;

                    // The inserted copy has a new id, and the copied items link to it instead of
                    // the source id.
                    collectionID = new TzDataRow(dtCollection.Rows[0]).ID;

                    int pos = 0;
                    foreach (TzDataRow drItem in dtCollectionItem.Rows)
                    {
                        drItem[TzReportCollectionItemFilter.ReportCollectionFID].Value = collectionID;
                        drItem[TzReportCollectionItemFilter.OrderPos].Value = pos++;

                        dbmSrc.DataRow = drItem;
                        TRet = dbmSrc.dbInsert();
                        if (TRet != TzCommandError.zceNoError)
                            return TRet;
                    }
                }
            }

            TRet = TZ_CI.sqlHelper.SetClientDB(sourceClientGUID, null, true);
            return TRet;
        }

        /// <summary>
        /// Generates a report file for the given reports, using their stored options merged with <paramref name="dtReportFilter"/>.
        /// </summary>
        /// <param name="TZ_CI">The client connection.</param>
        /// <param name="previewInfo">The preview and export settings.</param>
        /// <param name="reportIds">The reports to generate.</param>
        /// <param name="dtReportFilter">Filter values that override the stored options.</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        /// <returns>The command error and the generation result.</returns>
        public static async Task<(TzCommandError CommandError, Result Result)> GenerateReportFile(
            TzNetClient TZ_CI,
            PreviewInfo previewInfo,
            Guid[] reportIds,
            DataTable dtReportFilter,
            CancellationToken cancellationToken)
        {
            // Returned unchanged with the error when something fails before generation.
            var result = new Result(false, string.Empty, "Not generated");

            using var reportingScope = ServerServiceLocator.CreateLegacyModuleScope();
            var reportingService = reportingScope.ServiceProvider.GetRequiredService<Obbenix.Fa.Reporting.Contracts.Interfaces.ILegacyReportingService>();
            DateTime dateFrom = DateTime.MinValue;
            DateTime dateTo = DateTime.MinValue;

            var result1 = TZ_CI.GetDates(ref dateFrom, ref dateTo);
            if (result1 != TzCommandError.zceNoError)
                return (result1, result);

            // Each report gets its options stored for the start date, overridden column by column
            // by dtReportFilter through MergeInto.
            var filters = new Dictionary<Guid, DataTable>();
            foreach (Guid reportId in reportIds)
            {
                cancellationToken.ThrowIfCancellationRequested();
                DataTable reportFilter = TzReportsManager.CreateFilterFromOptions(
                            await reportingService.GetLegacyReportOptions(
                                TZ_CI.ClientGUID,
                                reportId,
                                DateOnly.FromDateTime(dateFrom),
                                cancellationToken));
                reportFilter.TableName = "ReportFilter";
                MergeInto(reportFilter, dtReportFilter);
                filters[reportId] = reportFilter;
            }

            // For a single report, a reportLanguage option in its filter replaces the preview
            // language. With several reports the caller's language stays.
            if (reportIds.Length == 1)
            {
                string languageCode = GetReportLanguage(filters[reportIds[0]])?.RegionalCode;
                if (languageCode != null)
                {
                    previewInfo = previewInfo with { LanguageCode = languageCode };
                }
            }

            // The service list drives the result, so ids the service does not know are dropped and
            // the order follows the service, not reportIds.
            var reportsWithFilter = (await reportingService.GetLegacyReports(
                TZ_CI.ClientGUID,
                TZ_CI.Login,
                Array.Empty<int>(),
                previewInfo.LanguageCode,
                cancellationToken))
                .Where(x => filters.ContainsKey(x.Id))
                .Select(x => (new ReportInfo(x.Id, x.Name, (TzReportType)x.Type, null), filters[x.Id]))
                .ToList();

            return await GenerateReportFile(TZ_CI, previewInfo, reportingService, reportsWithFilter, cancellationToken);
        }

        /// <summary>
        /// Generates one file for all printable items of a report job at the client's start date.
        /// Each item uses only the options stored on the item, turned into a filter by
        /// CreateReportJobItemWithFilter.
        /// </summary>
        public static async Task<(TzCommandError CommandError, Result Result)> GenerateReportJobFile(
            TzNetClient TZ_CI,
            PreviewInfo previewInfo,
            Guid reportJobId,
            CancellationToken cancellationToken)
        {
            var result = new Result(false, string.Empty, "Not generated");

            DateTime fromDate = DateTime.MinValue;
            DateTime toDate = DateTime.MinValue;

            TzCommandError TRet = TZ_CI.GetDates(ref fromDate, ref toDate);
            if (TRet != TzCommandError.zceNoError)
                return (TRet, result);

            using var reportingScope = ServerServiceLocator.CreateLegacyModuleScope();
            var reportingService = reportingScope.ServiceProvider.GetRequiredService<Obbenix.Fa.Reporting.Contracts.Interfaces.ILegacyReportingService>();
            var reportsWithFilter = (await reportingService.GetLegacyReportJobPrintableItems(
                    TZ_CI.ClientGUID,
                    reportJobId,
                    DateOnly.FromDateTime(fromDate),
                    previewInfo.LanguageCode,
                    cancellationToken
                )).Select(CreateReportJobItemWithFilter).ToList();

            return await GenerateReportFile(TZ_CI, previewInfo, reportingService, reportsWithFilter, cancellationToken);
        }

        /// <summary>
        /// Like GenerateReportJobFile but for one item of the job. An item id not found in the job
        /// details returns zceReportLanguageNotFound.
        /// </summary>
        public static async Task<(TzCommandError CommandError, Result Result)> GenerateReportJobItemFile(
            TzNetClient TZ_CI,
            PreviewInfo previewInfo,
            Guid reportJobId,
            Guid reportJobItemId,
            CancellationToken cancellationToken)
        {
            var result = new Result(false, string.Empty, "Not generated");

            DateTime fromDate = DateTime.MinValue;
            DateTime toDate = DateTime.MinValue;

            TzCommandError TRet = TZ_CI.GetDates(ref fromDate, ref toDate);
            if (TRet != TzCommandError.zceNoError)
                return (TRet, result);

            using var reportingScope = ServerServiceLocator.CreateLegacyModuleScope();
            var reportingService = reportingScope.ServiceProvider.GetRequiredService<Obbenix.Fa.Reporting.Contracts.Interfaces.ILegacyReportingService>();
            var reportJobItem = (await reportingService.GetLegacyReportJobDetails(
                TZ_CI.ClientGUID,
                reportJobId,
                DateOnly.FromDateTime(fromDate),
                previewInfo.LanguageCode,
                cancellationToken)).SingleOrDefault(x => x.ItemId == reportJobItemId);
            if (reportJobItem is null)
            {
                return (TzCommandError.zceReportLanguageNotFound, result);
            }

            var reportsWithFilter = new List<(ReportInfo, DataTable)>(1) { CreateReportJobItemWithFilter(reportJobItem) };

            return await GenerateReportFile(TZ_CI, previewInfo, reportingService, reportsWithFilter, cancellationToken);
        }
        /// <summary>
        /// Generates a file for a stored attachment. Its template's options at the start date are
        /// merged with the attachment's own options, which win. The item is typed ActionDocument
        /// and carries the attachment id, so GetReportData also writes the attachment body to a
        /// temporary PDF.
        /// </summary>
        public static async Task<(TzCommandError CommandError, Result Result)> GenerateAttachmentFile(
            TzNetClient TZ_CI,
            PreviewInfo previewInfo,
            Guid attahmentId,
            CancellationToken cancellationToken)
        {
            var result = new Result(false, string.Empty, "Not generated");

            DateTime dateFrom = DateTime.MinValue;
            DateTime dateTo = DateTime.MinValue;

            TzCommandError TRet = TZ_CI.GetDates(ref dateFrom, ref dateTo);
            if (TRet != TzCommandError.zceNoError)
                return (TRet, result);

            using var reportingScope = ServerServiceLocator.CreateLegacyModuleScope();
            var reportingService = reportingScope.ServiceProvider.GetRequiredService<Obbenix.Fa.Reporting.Contracts.Interfaces.ILegacyReportingService>();
            var response = await reportingService.GetAttachment(TZ_CI.ClientGUID, attahmentId, cancellationToken);

            DataTable reportFilter = TzReportsManager.CreateFilterFromOptions(
                await reportingService.GetLegacyReportOptions(
                    TZ_CI.ClientGUID,
                    response.TemplateId,
                    DateOnly.FromDateTime(dateFrom),
                    cancellationToken));
            reportFilter.TableName = "ReportFilter";
            MergeInto(reportFilter, CreateFilterFromOptions(response.Options));

            var reportsWithFilter = new List<(ReportInfo, DataTable)>(1) { new(new ReportInfo(response.TemplateId, response.Name, TzReportType.ActionDocument, attahmentId), reportFilter) };

            return await GenerateReportFile(TZ_CI, previewInfo, reportingService, reportsWithFilter, cancellationToken);
        }

        /// <summary>
        /// Turns a job item into report info and filter. With an attachment, the template id
        /// becomes the report id (Guid.Empty if missing) and the attachment id is kept. Without
        /// one, ReportId is used and AttachmentId is Guid.Empty.
        /// </summary>
        private static (ReportInfo, DataTable) CreateReportJobItemWithFilter(Obbenix.Fa.Reporting.Contracts.Models.LegacyReportJobItemDto reportJobItem)
        {
            var reportJobAttachmentId = reportJobItem.AttachmentId ?? Guid.Empty;
            var reportJobReportTemplateReportId = reportJobItem.TemplateId ?? Guid.Empty;
            var reportInfo = new ReportInfo(
                reportJobAttachmentId == Guid.Empty ? reportJobItem.ReportId : reportJobReportTemplateReportId,
                reportJobItem.Name,
                (TzReportType)reportJobItem.Type,
                reportJobAttachmentId);
            var reportFilter = TzReportsManager.CreateFilterFromOptions(reportJobItem.Options);
            reportFilter.TableName = "ReportFilter";

            return (reportInfo, reportFilter);
        }

        /// <summary>
        /// Core generation. CreateReport receives the item count and a callback that builds an
        /// item's data by index, so items are loaded only when the service asks. All items share
        /// TZ_CI's datasets, and the copy made in GetReportData keeps each item's tables. Culture
        /// comes from UiLanguageCode.
        /// </summary>
        private static async Task<(TzCommandError CommandError, Result Result)> GenerateReportFile(
            TzNetClient TZ_CI,
            PreviewInfo previewInfo,
            Obbenix.Fa.Reporting.Contracts.Interfaces.ILegacyReportingService reportingService,
            List<(ReportInfo, DataTable)> reportsWithFilter,
            CancellationToken cancellationToken)
        {
            var cultureInfo = System.Globalization.CultureInfo.GetCultureInfo(previewInfo.UiLanguageCode);
            var fetchedReportData = new List<ReportData>();

            var result = new Result(false, string.Empty, "Not generated");
            using var serviceScope = ServerServiceLocator.CreateLegacyModuleScope();
            ObbenixException retrievalException = null;

            async Task<ReportData> generateReportDataOnDemand(int index, CancellationToken cancellationToken)
            {
                // Clears the previous item's input and output tables, because GetReportDataSet
                // writes into ds_out and the copy must hold only this item.
                TZ_CI.ds_in.Tables.Clear();
                TZ_CI.ds_out.Tables.Clear();

                (var error, var reportData) = await GetReportData(TZ_CI, serviceScope, reportsWithFilter[index].Item1, reportsWithFilter[index].Item2, reportingService, cancellationToken);
                if (error != TzCommandError.zceNoError)
                {
                    // The exception is also stored so the catch below handles only this retrieval
                    // failure and returns its command error. Any other exception propagates.
                    throw retrievalException = new ObbenixException($"Failed to retrieve report data for item {index}.", error);
                }

                fetchedReportData.Add(reportData);
                return reportData;
            }

            try
            {
                // A null numeric target selects the overload that takes MIME types. Otherwise the
                // numeric target is passed.
                if (previewInfo.ExportTarget.Target is null)
                {
                    result = ServerServiceLocator.ReportService.CreateReport(
                        previewInfo.TenantId,
                        previewInfo.PrintSessionId,
                        ServerServiceLocator.CreateReportNotificationService(),
                        previewInfo.ExportTarget.MimeTypes,
                        cultureInfo,
                        (msg) => TzServer.LogMessage(msg, 0),
                        reportsWithFilter.Count,
                        generateReportDataOnDemand,
                        cancellationToken);
                }
                else
                {
                    result = ServerServiceLocator.ReportService.CreateReport(
                        previewInfo.TenantId,
                        previewInfo.PrintSessionId,
                        ServerServiceLocator.CreateReportNotificationService(),
                        previewInfo.ExportTarget.Target.Value,
                        cultureInfo,
                        (msg) => TzServer.LogMessage(msg, 0),
                        reportsWithFilter.Count,
                        generateReportDataOnDemand,
                        cancellationToken);
                }
            }
            catch (ObbenixException obbenixEx) when (obbenixEx == retrievalException)
            {
                return (obbenixEx.CommandError, result);
            }
            finally
            {
                // Disposes every data set handed out by the callback, on success and on failure,
                // so their data is not available after CreateReport returns.
                while (fetchedReportData.Count > 0)
                {
                    var item = fetchedReportData[0];
                    fetchedReportData.RemoveAt(0);
                    item.DataSet?.Dispose();
                }
            }

            return (TzCommandError.zceNoError, result);
        }

        /// <summary>
        /// Builds one item's ReportData. It fetches the report body, picks the language from the
        /// filter or the client, runs GetReportDataSet, and writes the body to a new temporary .lst
        /// or .lbl file. It writes an attachment body to a temporary .pdf when an attachment id is
        /// set. It bundles a copy of ds_out with options, localization strings and flags.
        /// </summary>
        private static async Task<(TzCommandError CommandError, ReportData ReportData)> GetReportData(
            TzNetClient TZ_CI,
            IServiceScope serviceScope,
            ReportInfo reportInfo,
            DataTable dtReportFilter,
            Obbenix.Fa.Reporting.Contracts.Interfaces.ILegacyReportingService reportingService,
            CancellationToken cancellationToken)
        {
            ReportData reportData = null;
            TzReportType reportType = reportInfo.Type;

            TzCommandError TRet = TzCommandError.zceNoError;

            var repBytes = await reportingService.GetReportBody(TZ_CI.ClientGUID, reportInfo.Id, cancellationToken);
            cancellationToken.ThrowIfCancellationRequested();
            // The filter's reportLanguage option wins, and the client's localization language is
            // the fallback.
            LocalizationLanguage language = GetReportLanguage(dtReportFilter) ?? IxtaVik.LocalizationLanguage.FromId(TZ_CI.LocLanguageID);

            (TRet, TzReportBase report) = await GetReportDataSet(TZ_CI, serviceScope, dtReportFilter, reportType, language.Id, repBytes.Data, reportInfo.Id, reportInfo.Name);
            if (TRet != TzCommandError.zceNoError)
                return (TRet, reportData);

            string extension = report.IsLabel ? ".lbl" : ".lst";
            // A fresh Guid names each file, and FileMode.CreateNew throws rather than overwrite an
            // existing file.
            var fileName = TzTypesSettings.GetTempFileFullPath(Guid.NewGuid().ToString() + extension);

            using (var fs = new FileStream(fileName, FileMode.CreateNew, FileAccess.ReadWrite))
            using (var sw = new StreamWriter(fs, new UnicodeEncoding(false, false)))
            {
                // The write ignores the method's token, so once started the file is written
                // completely. Cancellation was checked right after the body fetch.
                await fs.WriteAsync(repBytes.Data, CancellationToken.None);
            }

            var attachmentFileName = string.Empty;
            if (reportInfo.AttachmentId.GetValueOrDefault() != Guid.Empty)
            {
                attachmentFileName = TzTypesSettings.GetTempFileFullPath(Guid.NewGuid().ToString() + ".pdf");
                var attBytes = await reportingService.GetAttachmentBody(TZ_CI.ClientGUID, reportInfo.AttachmentId.GetValueOrDefault(), cancellationToken);

                using (var fs = new FileStream(attachmentFileName, FileMode.CreateNew, FileAccess.ReadWrite))
                using (var sw = new StreamWriter(fs))
                {
                    await fs.WriteAsync(attBytes.Data, CancellationToken.None);
                }
            }

            // A second report object from TzReportUtils is used only for HasDataMember.
            var report2 = TzReportUtils.GetReport(reportType);

            // The final-tax-statement flag covers both the standard and A4 types. The LCID comes
            // from the chosen language's regional code.
            reportData = new ReportData(report.Name, fileName, TZ_CI.ds_out.Copy(), CreateOptionsFromFilter(dtReportFilter),
                repBytes.LocalizationStrings
                    .Select(x => new Services.Reporting.LocalizationString(
                        x.Id,
                        new LocalizationValue(
                            x.Value.De,
                            x.Value.En,
                            x.Value.Fr,
                            x.Value.It)))
                    .ToList(),
                report2.HasDataMember,
                report.IsLabel,
                reportType == TzReportType.ActionFinalTaxStatement || reportType == TzReportType.ActionFinalTaxStatementA4,
                reportType == TzReportType.ActionDocument,
                attachmentFileName,
                System.Globalization.CultureInfo.GetCultureInfo(language.RegionalCode).LCID
                );
            return (TzCommandError.zceNoError, reportData);
        }

        /// <summary>
        /// Returns the language named in the filter's reportLanguage column. It returns null when
        /// the filter is null, has no rows or no such column, or holds a value that is not a
        /// non-blank string; the as cast makes non-string values null.
        /// </summary>
        public static LocalizationLanguage GetReportLanguage(DataTable dtReportFilter)
        {
            if (dtReportFilter is not null
                && dtReportFilter.Rows.Count > 0
                && dtReportFilter.Columns.Contains(ReportLanguageOption)
            )
            {
                var languageCode = dtReportFilter.Rows[0][ReportLanguageOption] as string;

                if (!string.IsNullOrWhiteSpace(languageCode))
                {
                    return IxtaVik.LocalizationLanguage.FromCode(languageCode);
                }
            }
            return null;
        }
        /// <summary>
        /// Copies the first source row onto the first target row, adding missing columns typed as
        /// object. Existing target columns keep their type, so a value that cannot convert to it
        /// makes the assignment throw. Example: target {a:1, b:2} merged with source {b:5, c:"x"}
        /// gives {a:1, b:5, c:"x"}. A null or empty source changes nothing, and an empty target
        /// first gets a blank row.
        /// </summary>
        public static void MergeInto(DataTable target, DataTable source)
        {
            if (source is null || source.Rows.Count == 0)
                return;

            if (target.Rows.Count == 0)
            {
                target.Rows.Add(target.NewRow());
            }

            var targetRow = target.Rows[0];
            var sourceRow = source.Rows[0];

            foreach (DataColumn column in source.Columns)
            {
                if (!target.Columns.Contains(column.ColumnName))
                {
                    target.Columns.Add(column.ColumnName, typeof(object));
                }

                targetRow[column.ColumnName] = sourceRow[column];
            }
        }

        /// <summary>
        /// Turns the first filter row into a case-insensitive dictionary, leaving out DBNull
        /// columns. For example, {Year:2, Note:DBNull} gives {"Year":2}, and "year" finds the same
        /// entry.
        /// </summary>
        private static IDictionary<string, object> CreateOptionsFromFilter(DataTable dtReportFilter)
        {
            var result = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);

            if (dtReportFilter is null || dtReportFilter.Rows.Count == 0)
                return result;

            var row = dtReportFilter.Rows[0];
            foreach (DataColumn col in dtReportFilter.Columns)
            {
                if (!row.IsNull(col))
                {
                    result[col.ColumnName] = row[col];
                }
            }
            return result;
        }

        /// <summary>
        /// Exports one report to a file attachment. It needs an int exportTarget and a Report row
        /// with reportID and reportFilterFID, and returns zceReportLanguageNotFound without them.
        /// An optional ReportFilter table overrides stored options. A generation failure is logged,
        /// added as an error message and returned as zceError.
        /// </summary>
        internal static async Task<TzCommandError> bllExportReportFileAsync(TzNetClient TZ_CI, CancellationToken cancellationToken)
        {
            TzCommandError TRet;

            if ((TRet = CheckOnInputValues(TZ_CI.ds_in, "ReportSettings", 1,
                "exportTarget", typeof(int))) != TzCommandError.zceNoError)
                return TRet;

            List<Guid> reportGuidList = new List<Guid>();
            if (CheckOnOptionalInputValues(TZ_CI.ds_in, "Report", 1,
                "reportID", typeof(Guid),
                "reportFilterFID", typeof(int)) == TzCommandError.zceNoError)
            {
                TzDataRow dr = new TzDataRow(TzTable.ReportFilter);
                dr[TzReportFilterFilter.ReportFID].Value = TZ_CI.ds_in.Tables["Report"].Rows[0]["reportID"];
                dr[TzReportFilterFilter.ReportFilterID].Value = TZ_CI.ds_in.Tables["Report"].Rows[0]["reportFilterFID"];
                reportGuidList.Add((System.Guid)TZ_CI.ds_in.Tables["Report"].Rows[0]["reportID"]);
            }
            else
                return TzCommandError.zceReportLanguageNotFound;

            int exportTarget = (int)TZ_CI.ds_in.Tables["ReportSettings"].Rows[0]["exportTarget"];
            Guid[] reportGuids = reportGuidList.ToArray();
            string fileName = string.Empty;
            // The regional code of the client's localization language, or "de-CH" when the id is
            // not in the language list.
            string languageCode = IxtaVik.TzLocalization.Languages.SingleOrDefault(x => x.languageID == TZ_CI.LocLanguageID)?.RegionalCode ?? "de-CH";

            DataTable dtReportFilter = null;
            if (TZ_CI.ds_in.Tables.Contains("ReportFilter"))
                dtReportFilter = TZ_CI.ds_in.Tables["ReportFilter"].Copy();

            // The client GUID serves as tenant id and a new Guid as print session id. The same
            // language code is used for report language and UI culture.
            var (result, generatedReportResult) = await TzReportsManager.GenerateReportFile(
                TZ_CI,
                new PreviewInfo(
                    TZ_CI.ClientGUID,
                    Guid.NewGuid(),
                    ExportTarget.FromCode(exportTarget),
                    languageCode,
                    languageCode),
                reportGuids,
                dtReportFilter,
                cancellationToken);
            TRet = result;
            if (TRet != TzCommandError.zceNoError)
                return TRet;
            fileName = generatedReportResult.FileName;

            if (!generatedReportResult.Success)
            {
                string sMessage = "Report was not generated: " + generatedReportResult.Message;
                TzServer.LogMessage("TzNetClient.PrintListReportInAttachment", sMessage, LogEvents.ReportBLL);
                TZ_CI.AddErrorMessage(sMessage);
                return TzCommandError.zceError;
            }

            // The generated file is attached under the name "report" and marked removable.
            var q = new TzQueryAttachment("report", fileName, false, 0)
            {
                removable = true
            };

            TZ_CI.sendQuery.Attachments.Add(q);
            return TRet;
        }

        /// <summary>
        /// AttachmentId null or Guid.Empty means the item has no attachment file.
        /// </summary>
        private record ReportInfo(Guid Id, string Name, TzReportType Type, Guid? AttachmentId);

        /// <summary>
        /// LanguageCode selects report names and language. UiLanguageCode sets the culture passed
        /// to report creation.
        /// </summary>
        public record PreviewInfo(Guid TenantId, Guid PrintSessionId, ExportTarget ExportTarget, string LanguageCode, string UiLanguageCode);

        /// <summary>
        /// The factories set exactly one of the two fields. GenerateReportFile chooses the
        /// CreateReport overload by whether Target is null.
        /// </summary>
        public record ExportTarget(int? Target, string MimeTypes)
        {
            public static ExportTarget FromCode(int target) => new(target, null);
            public static ExportTarget FromMime(string mimeType) => new(null, mimeType);
        }
    }
}
