/*
 * Builds two kinds of date period from a fiscal year: the year just before it, or a from/until
 * range clamped inside it.
 */
using System;

namespace JalraRex
{
  internal static class TzPreviousYearPeriod
  {
    internal readonly struct Period
    {
      internal Period(DateTime from, DateTime until)
      {
        From = from;
        Until = until;
      }

      internal DateTime From { get; }

      internal DateTime Until { get; }
    }

    internal static Period BeforeFirstFiscalYear(DateTime fiscalYearFrom, DateTime fiscalYearUntil)
    {
      // Stepping back a year below DateTime.MinValue would throw, so for such early years the
      // fiscal year itself is returned.
      if (fiscalYearFrom < DateTime.MinValue.AddYears(1))
        return new Period(fiscalYearFrom, fiscalYearUntil);

      return new Period(fiscalYearFrom.AddYears(-1), fiscalYearFrom.AddDays(-1));
    }

    internal static Period Within(DateTime from, DateTime until,
      DateTime fiscalYearFrom, DateTime fiscalYearUntil)
    {
      if (from < fiscalYearFrom || from > fiscalYearUntil)
        from = fiscalYearFrom;
      if (until < fiscalYearFrom || until > fiscalYearUntil)
        until = fiscalYearUntil;
      // Example: with a fiscal year starting 1 Jan, from 1 Mar and until 1 Feb give 1 Jan to 1
      // Feb.
      if (from > until)
        from = fiscalYearFrom;
      return new Period(from, until);
    }
  }
}
