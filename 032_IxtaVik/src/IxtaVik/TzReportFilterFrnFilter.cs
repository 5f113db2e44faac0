/*
 * Lists the values a ReportFilter query reads from other tables through chains of references.
 * fiscalYearFID and filterBody come from ReportFilterBody through reportFilterID. The fiscal year
 * dates and clientGUID go one step further, through TzReportFilterBodyFrnFilter, to the fiscal
 * year. reportType and repLanguageFID come through the report and its body, and linkedClientGUID
 * reads the GUID of the client stored on the filter row itself. So clientGUID names the client of
 * the body's fiscal year, which can differ from linkedClientGUID.
 */
using System.Linq;

namespace IxtaVik
{
   /// <summary>
   /// ReportFilter foreign filter
   /// </summary>
   [TzSetupTable(TzTable.ReportFilter, true)]
   public enum TzReportFilterFrnFilter
   {
      /// <summary>
      /// FiscalYaeFID from body table
      /// </summary>
      [TzReference("fiscalYearFID", TzReportFilterFilter.reportFilterID, TzReportFilterBodyFilter.fiscalYearFID)]
      [TzValidationField]
      [TzValidationSettings(false)]
      fiscalYearFID,

      /// <summary>
      /// Report filter body
      /// </summary>
      [TzReference("filterBody", TzReportFilterFilter.reportFilterID, TzReportFilterBodyFilter.filterBody)]
      [TzValidationField]
      [TzValidationSettings(false)]
      filterBody,

      /// <summary>
      /// ReportType in report table
      /// </summary>
      [TzReference("reportType", "IsNull(<?>, 0)", TzReportFilterFilter.reportFID, TzReportFilter.reportType)]
      reportType,

      /// <summary>
      /// RepLanguageFID
      /// </summary>
      [TzReference("repLanguageFID", TzReportFilterFilter.reportFID, TzReportFrnFilter.repLanguageFID)]
      repLanguageFID,

      /// <summary>
      /// Fiscal year datefrom
      /// </summary>
      [TzReference("fiscalYearDateFrom", TzReportFilterFilter.reportFilterID, TzReportFilterBodyFrnFilter.fiscalYearDateFrom)]
      fiscalYearDateFrom,

      /// <summary>
      /// Fiscal year dateuntil
      /// </summary>
      [TzReference("fiscalYearDateUntil", TzReportFilterFilter.reportFilterID, TzReportFilterBodyFrnFilter.fiscalYearDateUntil)]
      fiscalYearDateUntil,

      /// <summary>
      /// ClientGUID from fiscalYear
      /// </summary>
      [TzReference("clientGUID", TzReportFilterFilter.reportFilterID, TzReportFilterBodyFrnFilter.clientGUID)]
      clientGUID,

      /// <summary>
      /// LinkedClientGUID from ReportFilter.clientFID
      /// </summary>
      [TzReference("linkedClientGUID", TzReportFilterFilter.clientFID, TzClientFilter.GUID)]
      linkedClientGUID,
       /// <summary>
       /// The extra names take explicit values from 8 up, skipping 9, 11 and 24. ClientId,
       /// DefaultClientId, FilterBody, FiscalYearDateFrom, FiscalYearFID and ReportsRppID repeat
       /// existing values, so DefaultClientId equals linkedClientGUID (7). ReportFID is 20 and not
       /// an alias.
       /// </summary>
       Body = 8,
       ClientId = clientGUID,
       DateModif = 10,
       DefaultClientId = linkedClientGUID,
       Empty = 12,
       FilterBody = filterBody,
       FiscalYear = 13,
       FiscalYearDateFrom = fiscalYearDateFrom,
       FiscalYearFID = fiscalYearFID,
       FiscalYearID = 14,
       FRN_ReportLanguage = 15,
       FRN_ReportType = 16,
       PlatformTenantId_New = 17,
       PlatformTenantId_Old = 18,
       RepID = 19,
       ReportFID = 20,
       reportFilterFrnFilter_0 = 21,
       reportFilterFrnFilter_1 = 22,
       reportFilterFrnFilter_2 = 23,
       ReportsRppID = reportType,
       Type = 25,
       TzReportFilterFrnFilter_BODY = 26,
       TzReportFilterFrnFilter_FILE_TYPE = 27,
       TzReportFilterFrnFilter_FISC_YR_ID = 28,
   }
}
