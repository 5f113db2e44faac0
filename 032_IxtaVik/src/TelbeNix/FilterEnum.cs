/*
 * Comparison operators for filters, each tagged with a numeric text ID and an English label.
 */
namespace TelbeNix
{
    public enum FilterEnum
    {
        [IxtaVik.TzLocalization(312000, "Equal")]
        equal = 0,

        [IxtaVik.TzLocalization(312001, "Not Equal")]
        NotEqual = 1,

        [IxtaVik.TzLocalization(312002, "Greater Equal")]
        greateEqual = 2,

        [IxtaVik.TzLocalization(312003, "Less Equal")]
        lessEqual = 3
    }
}
