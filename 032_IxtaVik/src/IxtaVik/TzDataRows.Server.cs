namespace IxtaVik
{
    /// <summary>A record of the Posting table.</summary>
    public class TzPostingDataRow : TzDataRow
    {
        public TzPostingDataRow() : base(TzTable.Posting) { }
    }

    /// <summary>A record of the Report table (a report with its saved filter).</summary>
    public class TzReportDataRow : TzDataRow
    {
        public TzReportDataRow() : base(TzTable.Report) { }
    }
}
