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
        private readonly DateTime beginDate;
        private readonly DateTime endDate;

        public TzDateTimeJockerManager(DateTime beginDate, DateTime endDate)
        {
            this.beginDate = beginDate;
            this.endDate = endDate;
        }

        /// <summary>The date of the joker, or of a plain date text; false (and today) when it is neither.</summary>
        public bool GetDate(string joker, out DateTime date)
        {
            if (DateTime.TryParse(joker, out date))
                return true;
            ParseResult result = DateJokerHelper.Parse(joker ?? string.Empty, beginDate, endDate);
            date = result.Date;
            return result.Success;
        }
    }
}
