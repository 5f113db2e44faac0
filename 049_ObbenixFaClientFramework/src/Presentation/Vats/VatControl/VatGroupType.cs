namespace Obbenix.Fa.Client.Framework.Presentation.Vats.VatControl
{
    /// <summary>
    /// Tax group kinds; EmptyVat means the posting carries no tax.
    /// </summary>
    public enum VatGroupType
    {
        /// <summary>
        ///     no vat at all
        /// </summary>
        EmptyVat,

        Acquisition,

        Input,

        Sales
    }
}
