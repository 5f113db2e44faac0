namespace IxtaVik
{
    /// <summary>
    /// A posting kind, where None is the default value 0 of the enum. Stored or compared values
    /// depend on this declaration order, so new kinds belong at the end.
    /// </summary>
    public enum TzPostingType { None, Compound, Invoice, Payment, WriteOff, Discount, Fee, Difference, SubPosting }
}
