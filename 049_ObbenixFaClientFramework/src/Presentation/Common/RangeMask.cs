/*
 * Immutable named day-and-month range with a shared empty None value and a check that compares
 * both bounds against a given pair.
 */
using System;
using Obbenix.Fa.Shared.Utilities;

using Obbenix.Fa.Shared.Utilities.DateJokers;

namespace Obbenix.Fa.Client.Framework.Presentation.Common;

public record RangeMask(string Name, DayMonth DayMonthFrom, DayMonth DayMonthUntil)
{
    public static RangeMask None { get; } = new RangeMask(String.Empty, DayMonth.None, DayMonth.None);

    public bool DayMonthEquals(DayMonth from, DayMonth until)
    {
        return from == DayMonthFrom && until == DayMonthUntil;
    }
}
