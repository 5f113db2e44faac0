using System;
using Obbenix.Fa.Shared.Utilities.DateJokers;

namespace IxtaVik
{
    /// <summary>
    /// Reads date jokers (relative dates such as "01.&lt;.&gt;") against the begin and end date of
    /// a fiscal year or view, through the shared joker parser.
    /// </summary>
    public class TzDateTimeJockerManager
    {
        /// <summary>The begin of the fiscal year the jokers read against; the client resets it when the year changes.</summary>
        public DateTime BeginFYDate { get; set; }

        /// <summary>The end of that fiscal year.</summary>
        public DateTime EndFYDate { get; set; }

        public TzDateTimeJockerManager(DateTime beginDate, DateTime endDate)
        {
            BeginFYDate = beginDate;
            EndFYDate = endDate;
        }

        /// <summary>
        /// The date of the joker, or of a plain date text (day first, as jokers are: "01.06.2025" is
        /// 1 June in every culture; other shapes are read in the current culture); false (and today)
        /// when it is neither.
        /// </summary>
        public bool GetDate(string joker, out DateTime date)
        {
            ParseResult result = DateJokerHelper.Parse(joker ?? string.Empty, BeginFYDate, EndFYDate);
            if (!result.Success && DateTime.TryParse(joker, out date))
                return true;
            date = result.Date;
            return result.Success;
        }

        /// <summary>
        /// Reads a date filter: one joker or date, a bound ("&gt;x", "&gt;=x", "&lt;x", "&lt;=x") or a range
        /// ("a-b"). values gets the texts and dates the dates they stand for, each as value, lower and
        /// upper bound (null and MinValue where there is none). An inclusive bound or a range sets
        /// isEqual. False when the text is none of these.
        /// </summary>
        public bool GetDateRange(string text, ref string[] values, ref DateTime[] dates, ref bool isEqual)
        {
            values = new string[3];
            dates = new DateTime[3];
            text = (text ?? string.Empty).Trim();
            // A joker may itself begin with '<' or '>' and carry '-' offsets, so a text that is a
            // date as a whole is one value before it is read as a bound or a range.
            if (GetDate(text, out dates[0]))
            {
                values[0] = text;
                return true;
            }
            dates[0] = DateTime.MinValue;
            if (text.Length > 1 && (text[0] == '>' || text[0] == '<'))
            {
                int index = text[0] == '>' ? 1 : 2;
                string bound = text.Substring(1).Trim();
                bool equal = bound.StartsWith("=");
                if (equal)
                    bound = bound.Substring(1).Trim();
                if (GetDate(bound, out dates[index]))
                {
                    values[index] = bound;
                    isEqual |= equal;
                    return true;
                }
                dates[index] = DateTime.MinValue;
            }
            for (int pos = text.IndexOf(TzTypesSettings.SeparatorFilterFromTo); pos > 0; pos = text.IndexOf(TzTypesSettings.SeparatorFilterFromTo, pos + 1))
            {
                string from = text.Substring(0, pos).Trim();
                string until = text.Substring(pos + 1).Trim();
                if (GetDate(from, out DateTime dateFrom) && GetDate(until, out DateTime dateUntil))
                {
                    values[1] = from;
                    values[2] = until;
                    dates[1] = dateFrom;
                    dates[2] = dateUntil;
                    isEqual = true;
                    return true;
                }
            }
            return false;
        }

        /// <summary>The text of a plain date, as a joker writes one.</summary>
        public string GetString(DateTime date)
        {
            return date.ToString("dd.MM.yyyy", System.Globalization.CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Fits a joker to a date the user chose: each of its day, month and year parts that still
        /// gives that part of the date stays, the others become the date's number. False when the
        /// joker is none, or when the fitted joker does not give the date.
        /// </summary>
        public bool TryToChangeJoker(DateTime date, string joker, ref string newJoker)
        {
            if (string.IsNullOrEmpty(joker) || !GetDate(joker, out DateTime old))
                return false;
            string[] parts = joker.Split(DateJokerHelper.JockerSplitters);
            if (parts.Length != 3)
                return false;
            int[] had = { old.Day, old.Month, old.Year };
            int[] wanted = { date.Day, date.Month, date.Year };
            for (int i = 0; i < parts.Length; i++)
            {
                if (had[i] != wanted[i])
                    parts[i] = wanted[i].ToString(i == 2 ? "0000" : "00");
            }
            string fitted = string.Join(".", parts);
            if (!GetDate(fitted, out DateTime result) || result.Date != date.Date)
                return false;
            newJoker = fitted;
            return true;
        }
    }
}
