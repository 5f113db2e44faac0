/*
 * Declares one operation that writes given payment data to a named file.
 */
using Obbenix.Fa.Legacy.Types.Shared.PaymentOrders.DTA_LSV.Implementation;

namespace IxtaVik.Impl
{
    internal interface PaymentDataGenerator
    {
        public void generate(PaymentData data, string fileName);
    }
}
