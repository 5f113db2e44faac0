/*
 * Internal parser contract that reads a payment data file, given its name, into PaymentData.
 */
namespace Obbenix.Fa.Legacy.Types.Shared.PaymentOrders.DTA_LSV.Implementation.Parser
{
    interface PaymentDataParser
    {
        PaymentData parse(string fileName);
    }
}
