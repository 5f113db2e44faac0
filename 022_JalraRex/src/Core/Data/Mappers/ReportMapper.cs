/*
 * Maps reports between TzDataRow rows and Report DTOs. A value of -1 in the client or fiscal-year
 * column means the report is not bound to that client or fiscal year.
 */
using IxtaVik;
using Obbenix.Core.Common.DTO.Reports;

namespace JalraRex.Core.Data.Mappers
{
  public class ReportMapper
  {
    /// <summary>
    /// A report counts as dependent when its column holds any value other than -1. For example,
    /// FK_Client 5 gives true and -1 gives false.
    /// </summary>
    public static Report Map(TzDataRow dr)
    {
      return new Report()
      {
        Id = dr[TzReportFilter.Guid].GuidValue,
        ReportType = dr[TzReportFilter.Type].IntValue,
        ClientDependent = dr[TzReportFilter.FK_Client].IntValue != -1,
        FiscalYearDependent = dr[TzReportFilter.FK_FYear].IntValue != -1,
        Name = dr[TzReportFrnFilter.DESCR].StringTrimValue,
        WithoutFrame = dr[TzReportFrnFilter.WithoutFrame].BooleanValue,
        ShowProperties = dr[TzReportFrnFilter.isShowDesignProperties].BooleanValue
      };
    }


    public static TzDataRow Map(TzNetClient TZ_CI, Report report)
    {
      var dr = new TzDataRow(TzTable.Reports);

      dr[TzReportFilter.Guid].Value = report.Id;
      dr[TzReportFilter.Type].Value = report.ReportType;
      // Dependent reports are bound to the current ClientID and FiscalYearID of TZ_CI. Other
      // reports get -1, which the reader turns back into false.
      dr[TzReportFilter.FK_Client].Value = report.ClientDependent ? TZ_CI.ClientID : -1;
      dr[TzReportFilter.FK_FYear].Value = report.FiscalYearDependent ? TZ_CI.FiscalYearID : -1;

      dr[TzReportFrnFilter.DESCR].Value = report.Name;
      // EBENE is filled from the client's RepLanguageID, not from any value on the Report.
      dr[TzReportFrnFilter.EBENE].Value = TZ_CI.RepLanguageID;
      dr[TzReportFrnFilter.WithoutFrame].Value = report.WithoutFrame;
      dr[TzReportFrnFilter.isShowDesignProperties].Value = report.ShowProperties;
      return dr;
    }

    /// <summary>
    /// Builds one row per report in sequence order, and an empty sequence gives a table without
    /// rows.
    /// </summary>
    public static TzDataTable Map(TzNetClient TZ_CI, IEnumerable<Report> reports)
    {
      var dt = new TzDataTable(TzTable.Reports);
      foreach(var report in reports) 
      {
        dt.Rows.Add(Map(TZ_CI, report));
      }

      return dt;
    }
  }
}
