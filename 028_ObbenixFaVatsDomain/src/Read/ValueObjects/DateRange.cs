/*
 * Immutable date interval with inclusive containment checks for single dates and whole ranges.
 */
using System;
using Obbenix.Fa.Vats.Domain.Common.ValueObjects;

namespace Obbenix.Fa.Vats.Domain.Read.ValueObjects
{
    public record DateRange(Date DateFrom, Date DateUntil)
    {
        public DateRange(DateOnly dateFrom, DateOnly dateUntil) : this(Date.Of(dateFrom), Date.Of(dateUntil))
        { }

        /// <summary>
        /// A date equal to either bound counts as inside.
        /// </summary>
        public bool Contains(Date date) => date >= DateFrom && date <= DateUntil;

        public bool Contains(DateRange dateRange) => Contains(dateRange.DateFrom) && Contains(dateRange.DateUntil);
    }
}
