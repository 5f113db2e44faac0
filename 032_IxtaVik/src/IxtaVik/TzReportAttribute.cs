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

        /// <summary>A report of the group, whose rows the data view of the type selects (TzDataViewType.none for none).</summary>
        public TzReportAttribute(TzReportSettingsType reportSettingsType, TzReportGroup group, TzDataViewEnum dataViewType) : this(reportSettingsType)
        {
            Group = group;
            DataViewType = dataViewType;
        }

        public TzReportSettingsType ReportSettingsType { get; }
        /// <summary>The group the report is listed, licensed and accessed under.</summary>
        public TzReportGroup Group { get; } = TzReportGroup.NONE;
        public TzDataViewEnum DataViewType { get; } = TzDataViewType.none;
        /// <summary>Whether the report reads data rows (a data member); false for a report of its filter only.</summary>
        public bool HasDataMember { get; set; } = true;
    }

    /// <summary>The data view of a report that reads its rows through none.</summary>
    public static class TzDataViewType
    {
        public const TzDataViewEnum none = TzDataViewEnum.Unknown;
    }

    public static partial class TzAttributProvider
    {
        /// <summary>The report type's attribute; a report without one is of no group and no data view.</summary>
        public static TzReportAttribute GetReport(TzReportType reportType) =>
            GetAttribute<TzReportAttribute>(reportType) ?? new TzReportAttribute(TzReportSettingsType.None);

        /// <summary>The licence item that the report's group needs; NONE (never licensed) for a report of no licensed group.</summary>
        public static TzLicenseItemType GetLicenseItemType(TzReportType reportType) =>
            GetAttribute<TzLicenseEnumAttribute>(GetReport(reportType).Group)?.LicenseItem ?? TzLicenseItemType.NONE;
    }

    /// <summary>The transaction types as the COM API's entities set them (transactionTypeFID).</summary>
    public enum TzTransactionTypeFID
    {
        /// <summary>A plain transaction of the main journal (TzTransactionType.Simple).</summary>
        Other_Main = 1
    }
}
