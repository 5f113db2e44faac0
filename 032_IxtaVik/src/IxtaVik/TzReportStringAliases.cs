/*
 * Lists string aliases for reports, each tied to a localized caption and to names under "Report".
 * The numbering starts at 3.
 */
using IxtaVik;

namespace IxtaVik
{
   public enum TzReportStringAliases
   {
      /// <summary>
      /// Name of current fiscal year
      /// </summary>
      [TzLocalization(537103, "Current fiscal year name", null)]
      [TzDSStringAlias(TzReportStringAliases.fiscalYearName, "Report", "fiscalYearName", "FiscalYearName")]
      [TzAliasLocName(537102, "FiscalYearName")]
      fiscalYearName = 3,

      /// <summary>
      /// reportJobName takes the value 4, one past fiscalYearName.
      /// </summary>
      [TzLocalization(537351, "Report Job Name", null)]
      [TzDSStringAlias(TzReportStringAliases.reportJobName, "Report", "jobName", "JobName")]
      [TzAliasLocName(537350, "JobName")]
      reportJobName
   }
}
