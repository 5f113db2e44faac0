using System;

namespace IxtaVik
{
    /// <summary>Names the kind of settings (and so the filter) a report type takes.</summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class TzReportAttribute : Attribute
    {
        public TzReportAttribute(TzReportSettingsType reportSettingsType)
        {
            ReportSettingsType = reportSettingsType;
        }

        public TzReportSettingsType ReportSettingsType { get; }
    }

    /// <summary>The transaction types as the COM API's entities set them (transactionTypeFID).</summary>
    public enum TzTransactionTypeFID
    {
        /// <summary>A plain transaction of the main journal (TzTransactionType.Simple).</summary>
        Other_Main = 1
    }
}
