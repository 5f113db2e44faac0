/*
 * Holds either a concrete calendar day or one of two markers for the beginning and end of a fiscal
 * year, which carry no day of their own.
 */
using System;
using Obbenix.Fa.Shared.Utilities.Balances.Exceptions;

namespace Obbenix.Fa.Shared.Utilities.Balances
{
    public record Date
    {
        public static Date BeginingOfFiscalYear { get; } = new(isBegining: true, isEnd: false);
        public static Date EndOfFiscalYear { get; } = new(isBegining: false, isEnd: true);
        public static Date MinValue { get; } = new(DateOnly.MinValue);
        public static Date MaxValue { get; } = new(DateOnly.MaxValue);

        /// <summary>
        /// Left null by the private constructor, which only the two fiscal-year markers use.
        /// </summary>
        DateOnly? _value;
        bool _isBeginingOfFiscalYear;
        bool _isEndOfFiscalYear;

        public Date(DateOnly value)
        {
            _value = value;
        }

        Date(bool isBegining, bool isEnd)
        {
            _isBeginingOfFiscalYear = isBegining;
            _isEndOfFiscalYear = isEnd;
        }

        public DateOnly Value
        {
            get
            {
                // Markers have no calendar day, so reading Value on them throws instead of
                // returning a default date.
                if (!_value.HasValue)
                {
                    throw new DateValueIsUnknownException();
                }

                return _value.Value;
            }
        }
    }
}
