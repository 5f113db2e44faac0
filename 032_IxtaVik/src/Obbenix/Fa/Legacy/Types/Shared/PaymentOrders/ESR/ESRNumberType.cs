/*
 * ESR number kinds, each valued by the number in its name; ESR_NOTHING is 0.
 */
namespace Obbenix.Fa.Legacy.Types.Shared.PaymentOrders.ESR
{
    public enum ESRNumberType
    {
        ESR_NOTHING = 0,
        ESR15 = 15,
        ESR16 = 16,
        ESR27 = 27,
    }
}
