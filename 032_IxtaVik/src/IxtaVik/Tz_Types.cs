/*
 * Holds shared types: error codes, license and access item contracts, logging and event delegates,
 * the localization contract with its global mode flag, and enums for tokens, migration actions,
 * bank reconciliation, sort order and window placement. Several enums give extra names to existing
 * values, so two names can compare equal and cannot both appear as case labels in one switch.
 */
using System;
using System.Drawing;

namespace IxtaVik
{
    public enum ObbenixErrors
    {
        EXCEPTION = -1,
        OK = 0,
        /// <summary>
        /// Members without a number continue from OK, so FILE_NOT_FOUND is 1 and
        /// DIRECTORY_NOT_EXIST is 7; NoPermission then takes 8 explicitly, and Ok equals OK at 0.
        /// </summary>
        FILE_NOT_FOUND,
        FILE_CERTIFICATE_NOT_FOUND,
        CERTIFICATE_CHAIN_ERRORS,
        CERTIFICATE_NAME_NOT_OBBENIX,
        PORTABLE_DISALLOW,
        PROCESS_KILLED,
        DIRECTORY_NOT_EXIST,
        NoPermission = 8,
        Ok = OK,
        Path2 = 9,
        Procedure1 = 10,
        ProcedureFail = 11,
    }

    #region TzLicense Interfaces
    public interface ITzLicenseItem
    {
        System.Enum Type { get; }

        bool Licensed { get; set; }
    }

    public interface ITzServerLicenseItem : ITzLicenseItem
    {
        string Code { get; }

        string ProtectCode { get; set; }

        void SetRestriction(string code, int resValue);

        bool IsRestrictionLicense { get; }

        int RestrictionCount { get; }

        string[] LicenseHeaders { get; }

        bool CopyMainRestriction { get; }

        bool IsStandaloneCode { get; }

        bool IsParentCodeDriven { get; }

        bool CheckOnInsertUpdate { get; }

        void Reset();
    }
    #endregion TzLicense

    #region TzAccess Interfaces
    public interface ITzAccessItem
    {
        System.Enum[] ItemEnums { get; }

        bool Accessed { get; }
    }
    #endregion TzAccess

    /// <summary>
    /// Optional parameters on a delegate apply when it is invoked, so a caller may leave out assert
    /// (true), skipFrames (1) or logLevel (0).
    /// </summary>
    public delegate void LogExceptionEventHandler(string source, Exception ex, bool assert = true);
    public delegate void LogExceptionHandler(string source, Exception ex);
    public delegate void LogMessageEventHandler(string source, string message, int skipFrames = 1, int logLevel = 0);
    public delegate void LogMessageHandler(string source, string message, int skipFrames = 1, int logLevel = 0);
    public delegate void StringEventHandler(string message);
    public delegate void TimeSpanEventHandler(TimeSpanEventArgs args);

    public interface ITzLocalization
    {
        ITzLocalization LinkPrev { get; set; }
        ITzLocalization LinkNext { get; set; }
        int LocalizationID { get; set; }
        string Text { get; set; }
        string ToolTipText { get; set; }
        Rectangle LocalizationBounds { get; }
        void Localize(string Text, string ToolTipText);
        void Bind();
        void Unbind();
    }
    public static class LocLanguageHelper
    {
        /// <summary>
        /// As a public static field it holds one value shared across the application, and it starts
        /// as false.
        /// </summary>
        public static bool IsLocalizeMode;
    }

    public enum TokenType
    {
        TT_OPERATOR,
        TT_OPERAND,
    }

    /// <summary>
    /// The values are powers of two and can be combined, e.g. CHANGE | MOVE gives 5; the lower-case
    /// names below are aliases of the same bits.
    /// </summary>
    [Flags]
    public enum MigrationAction
    {
        [TzLocalization(0, "", null)]
        NONE = 0,
        [TzLocalization(309000, "Change code or name", null)]
        CHANGE = 1,
        [TzLocalization(309001, "Delete item", null)]
        DELETE = 2,
        [TzLocalization(309002, "Move item", null)]
        MOVE = 4,
        [TzLocalization(309003, "Create new item", null)]
        NEW = 8,
        // The names the chart-of-accounts migration gives the actions (of accounts and their placements).
        changeAcc = CHANGE,
        remAccVar = DELETE,
        modItem = MOVE,
        addAccVar = NEW,
    }

    public enum ReconciliationTypeEnum
    {
        /// <summary>
        /// NONE is -1, so default(ReconciliationTypeEnum), which is 0, is camt_052 rather than
        /// NONE.
        /// </summary>
        NONE = -1,
        camt_052 = 0,
        camt_053 = 1,
        camt_054 = 2,
    }

    public enum ReconciliationViewTypeEnum
    {
        CAMT = 0,
        ACC_SYNC = 1,
    }

    public enum SortOrder
    {
        None = 0,
        Ascending = 1,
        Descending = 2,
        /// <summary>
        /// ASC (3), Desc (4) and orDescending (5) are values of their own, distinct from Ascending
        /// (1) and Descending (2); DESC and soDesc equal 4, while DESCENDING and eDescending equal
        /// 2.
        /// </summary>
        ASC = 3,
        ASCENDING = Ascending,
        Desc = 4,
        DESC = Desc,
        DESCENDING = Descending,
        eDescending = Descending,
        orDescending = 5,
        soDesc = Desc,
    }

    public enum SpecialWindowHandles
    {
        /// <summary>
        /// These values match the Win32 HWND constants of the same names, which place a window in
        /// the z-order.
        /// </summary>
        HWND_TOP = 0,
        HWND_BOTTOM = 1,
        HWND_TOPMOST = -1,
        HWND_NOTOPMOST = -2,
    }
}
