namespace IxtaVik
{
    /// <summary>
    /// The report helper the client's alias dialog (010 TzFormDSStringAlias) asks for a report's
    /// text builder; the server's own report helpers (022 JalraRex.TzReportUtils) hand out the same.
    /// </summary>
    public static class TzReportUtils
    {
        /// <summary>The builder of a report's texts (its ReportString rows and the report aliases).</summary>
        public static TzDSStringBuilder GetReportStringBuilder(TzReportType reportType) => new TzReportDSStringBuilder();
    }
}
