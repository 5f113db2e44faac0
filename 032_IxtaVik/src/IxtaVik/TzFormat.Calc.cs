using System;

namespace IxtaVik
{
    /// <summary>The amount arithmetic of postings: the VAT split and the foreign-currency amount.</summary>
    public static partial class TzFormat
    {
        /// <summary>
        /// Splits an amount into net and VAT at the VAT percent. An inclusive amount holds the VAT
        /// (net = amount - VAT), an exclusive one is the net. The quote is the deductible share of the
        /// VAT and does not change the split. Rounding takes the VAT to 0.05 (Swiss rounding), else
        /// to the cent. Returns the VAT.
        /// </summary>
        public static decimal CalcVATAmount(decimal amount, decimal vatPercent, decimal vatQuote, bool isInclusive, bool isRounding, out decimal netAmount, out decimal vatAmount)
        {
            vatAmount = isInclusive ? amount * vatPercent / (100m + vatPercent) : amount * vatPercent / 100m;
            vatAmount = isRounding ? decimal.Round(vatAmount * 20m, MidpointRounding.AwayFromZero) / 20m : decimal.Round(vatAmount, 2, MidpointRounding.AwayFromZero);
            netAmount = isInclusive ? amount - vatAmount : amount;
            return vatAmount;
        }

        /// <summary>
        /// The foreign-currency amount of an amount in the client's currency, at a rate given per
        /// unit of the foreign currency (e.g. 1.08 per 1 EUR, 0.70 per 100 JPY); 0 when the rate is 0.
        /// </summary>
        public static decimal CalcFCAmount(decimal amount, decimal rate, decimal unit)
        {
            return rate == 0m ? 0m : amount * unit / rate;
        }

        /// <summary>The foreign-currency amount as CalcFCAmount gives it; value gets it too (as CalcRate hands on the rate).</summary>
        public static decimal CalcFCAmount(decimal amount, decimal rate, decimal unit, ref decimal value)
        {
            value = CalcFCAmount(amount, rate, unit);
            return value;
        }

        /// <summary>The local amount of a foreign one as CalcAmount gives it; value gets it too.</summary>
        public static decimal CalcAmount(decimal amount, decimal rate, decimal unit, bool isRounding, ref decimal value)
        {
            value = CalcAmount(amount, rate, unit, isRounding);
            return value;
        }
    }
}
