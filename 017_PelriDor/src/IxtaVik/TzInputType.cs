namespace IxtaVik
{
    /// <summary>
    /// The kind of value a TzTextBox accepts; it decides the characters let through and the
    /// starting text.
    /// </summary>
    public enum TzInputType
    {
        Text,
        Number,
        SpecialText,
        UID,
        Integer,
        Decimal,
        Amount,
        NoZeroAmount,
        Percent,
        Rate,
        VatRate,
        /// <summary>A decimal number of the grid's number columns; it is typed as Decimal is.</summary>
        Double,
        /// <summary>A salary amount; typed and shown as Amount is, zero shown blank in the grid.</summary>
        Salary,
        /// <summary>A yes/no value held as a number (0 or 1).</summary>
        Bool,
        // The names the grid's number columns use for the kinds above.
        Int = Integer,
        Currency = Amount,
        Numeric = Number,
        /// <summary>A count (of licences, say): a whole number, typed and shown as Integer is.</summary>
        NonNegative = Integer,
        /// <summary>A name (an instance's, say): free text, checked by its owner.</summary>
        name = Text
    }
}
