/*
 * Groups balance errors under one abstract base so callers can catch them together; each concrete
 * error passes a fixed message to it.
 */
using System;

namespace Obbenix.Fa.Shared.Utilities.Balances.Exceptions
{
    public abstract class BalanceException : Exception
    {
        public BalanceException(string message) : base(message)
        {
        }
    }

    internal class CantMergeBalancesWithDifferentDates : BalanceException
    {
        public CantMergeBalancesWithDifferentDates() : base("Cant merge balances with different dates") { }
    }

    public class DateValueIsUnknownException : BalanceException
    {
        /// <summary>
        /// Thrown by Date.Value when the Date is one of the fiscal-year markers.
        /// </summary>
        public DateValueIsUnknownException() : base("Value is unknown for this Date") { }
    }

    public class InvalidAccountTypeException : BalanceException
    {
        public InvalidAccountTypeException() : base("Invalid account type") { }
    }
}
