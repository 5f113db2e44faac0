using System;
using System.Globalization;
using IxtaVik;

namespace JalraRex
{
    /// <summary>Month names in the session's language (1 English, 2 German, 3 French, 4 Italian).</summary>
    internal static class DateHelper1
    {
        internal static string LocalizeMonth(DateTime date, IDBInfo TZ_CI) => Culture(TZ_CI).DateTimeFormat.GetMonthName(date.Month);

        internal static string LocalizeMonthWithYear(DateTime date, IDBInfo TZ_CI) => LocalizeMonth(date, TZ_CI) + " " + date.Year;

        static CultureInfo Culture(IDBInfo TZ_CI) => TZ_CI.LocLanguageID switch
        {
            2 => CultureInfo.GetCultureInfo("de-CH"),
            3 => CultureInfo.GetCultureInfo("fr-CH"),
            4 => CultureInfo.GetCultureInfo("it-CH"),
            _ => CultureInfo.GetCultureInfo("en-GB"),
        };
    }
}
