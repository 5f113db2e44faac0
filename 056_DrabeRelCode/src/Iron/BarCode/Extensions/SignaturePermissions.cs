/*
 * FormFillingAndAnnotationsAllowed (3) equals NoChangesAllowed (1) combined bitwise with
 * FormFillingAllowed (2).
 */
namespace Iron.BarCode.Extensions
{
    internal enum SignaturePermissions : int
    {
        NoChangesAllowed = 0b0001,
        FormFillingAllowed = 0b0010,
        FormFillingAndAnnotationsAllowed = 0b0011,
    }
}
