namespace JalraRex
{
    // The report families' intermediate bases. Each report of a family reads its own data
    // (GetDataMember) and builds its filter on TzReportBase's; the families add nothing of their
    // own that the reports call.

    /// <summary>Base of the general ledger reports (account statement, journals, VAT reports, ...).</summary>
    internal abstract class TzGLReport : TzReportBase
    {
    }

    /// <summary>Base of the other reports (financial reports, capital statement, ...).</summary>
    internal abstract class TzOtherBaseReport : TzReportBase
    {
        /// <summary>The family reads nothing of its own; its reports read their data after this call.</summary>
        internal override TzCommandError GetDataMember(TzNetClient TZ_CI) => TzCommandError.None;
    }

    /// <summary>Base of the party reports (customer and supplier turnover).</summary>
    internal abstract class TzPartyBaseReport : TzReportBase
    {
    }
}
