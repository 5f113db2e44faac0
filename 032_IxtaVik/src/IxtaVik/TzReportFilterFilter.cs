/*
 * Describes the ReportFilter table, where each row is a named saved filter for one report and one
 * client. The report and client joins use the Auto remove constraint. The integer key links to
 * ReportFilterBody rows, which hold the filter body for each fiscal year.
 */
namespace IxtaVik
{
   /// <summary>
   /// ReportFilter filter
   /// </summary>
   [TzSetupTable(TzTable.ReportFilter)]
   public enum TzReportFilterFilter
   {
      /// <summary>
      /// ReportFilter unique identifier
      /// </summary>
      [TzField("reportFilterID", TzFieldType.Integer1m)]
      [TzJoin(TzReportFilterBodyFilter.reportFilterFID)]
      [TzValidationSettings(false)]
      reportFilterID,

      /// <summary>
      /// ReportFID
      /// </summary>
      [TzField("reportFID", TzFieldType.Guid)]
      [TzJoin(TzReportFilter.reportID, TzRemoveConstraint.Auto)]
      [TzXmlReportIDReplaceField(TzReportFilterFilter.reportFID)]
      reportFID,

      /// <summary>
      /// ClientFID
      /// </summary>
      [TzField("clientFID", TzFieldType.Integer1m)]
      [TzJoin(TzClientFilter.clientID, TzRemoveConstraint.Auto)]
      clientFID,

      /// <summary>
      /// Name
      /// </summary>
      [TzField("name", TzFieldType.String, 0, 255)]
      name,

      /// <summary>
      /// IsDefault
      /// </summary>
      [TzField("isDefault", TzFieldType.False)]
      isDefault,

      /// <summary>
      /// IsShowProperties
      /// </summary>
      [TzField("isShowProperties", TzFieldType.False)]
      isShowProperties,
       /// <summary>
       /// The new names take explicit values 6 to 15, after isShowProperties (5). ClientFID,
       /// IsDefault, Name, ReportFID and ReportFilterID repeat column values, so ReportFilterID
       /// equals reportFilterID (0).
       /// </summary>
       ClientFID = clientFID,
       Empty = 6,
       FilterName = 7,
       FRN_Client = 8,
       GUID = 9,
       ID = 10,
       IsDefault = isDefault,
       IsLayout = 11,
       IsPrivat = 12,
       IsTextSelect = 13,
       Name = name,
       Report = 14,
       ReportFID = reportFID,
       ReportFilter = 15,
       ReportFilterID = reportFilterID,
   }
}
