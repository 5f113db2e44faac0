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
        VatRate
    }
}
