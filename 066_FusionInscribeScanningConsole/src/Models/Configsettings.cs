/*
 * Defines the stored settings row and the fixed text values that the clear-history settings hold.
 * ClearHistroy, ClearHistorySchedule and ClearHistoryType keep plain strings. These are compared
 * with the ClearHistoryItem, ClearScheduleItem and ClearScheduleTypeItem values, so a stored value
 * takes effect only if it matches that text exactly.
 */
using System;

namespace Fusion.Inscribe.Scanning.Console.Models
{
    public class ConfigSettingsRecord
    {
        [SQLite.PrimaryKey, SQLite.AutoIncrement, SQLite.Column("Id")]
        public int? Id { get; set; }
        public string Device { get; set; }
        public string DPI { get; set; }
        public string PaperSize { get; set; }
        public string Scale { get; set; }
        public string X3Folder { get; set; }
        public string InscribeWebSocketURL { get; set; }
        public bool AutoUpload { get; set; }
        public bool UseWS { get; set; }
        public bool IgnoreFirstPage { get; set; }
        public bool ClearPagesOnScan { get; set; }
        public bool ConsolidateMatchingDocuments { get; set; }
        public string SplittingString { get; set; }
        public string ScanFolderLocation { get; set; }
        public string ClearHistroy { get; set; }
        public string ClearHistorySchedule { get; set; }
        public string ClearHistoryType { get; set; }
        /// <summary>
        /// Compared with DateTime.Now by the schedule check. Once this time is reached a clear
        /// runs, and then this value is moved forward by the schedule length.
        /// </summary>
        public DateTime NextClearance { get; set; }
        public bool SkipUploadValidation { get; set; }


    }

    public class ClearHistoryItem
    {
        public static string Never { get { return "Never"; } }
        public static string OnUpload { get { return "On Upload"; } }
        public static string OnSchedule { get { return "On Schedule"; } }

    }

    /// <summary>
    /// None turns scheduled clearing off even when ClearHistroy is On Schedule.
    /// </summary>
    public class ClearScheduleItem
    {
        public static string None { get { return "None"; } }
        public static string TwentyFourHours { get { return "Twenty Four Hours"; } }

        public static string ThreeDays { get { return "Three Days"; } }
        public static string OneWeek { get { return "One Week"; } }

        public static string OneMonth { get { return "One Month"; } }
    }

    public class ClearScheduleTypeItem
    {
        public static string ClearAll { get { return "Clear All"; } }
        public static string ClearUploaded { get { return "Clear Uploaded"; } }
    }
}
