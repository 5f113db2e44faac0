/*
 * Callback signature carrying an amount, its foreign-currency amount and the exchange rate.
 */
namespace PelriDor
{
    public delegate void AmountChangedEventHandler(decimal amount, decimal fcAmount, decimal exchangeRate);
}
