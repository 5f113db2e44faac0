/*
 * E-invoice posting kinds; Rounding is an alias of ROUNDING, and both have the value 5.
 */
namespace IxtaVik
{
    public enum EInvoicePostingType
    {
        NONE = 0,
        NORMAL = 1,
        LINEITEMALLOWANCEANDCHARGE = 2,
        GLOBALALLOWANCEANDCHARGE = 3,
        SHIPPINGANDHANDLING = 4,
        ROUNDING = 5,
        Fee = 6,
        Freight = 7,
        Rounding = ROUNDING,
        Service = 8,
        Unknown = 9,
    }
}
