/*
 * Enumerations for DTA, LSV and EZAG payment data: file status, transaction type codes whose
 * values equal the numbers in their names, data format, and the payment kind for TA_827.
 */
namespace Obbenix.Fa.Legacy.Types.Shared.PaymentOrders.DTA_LSV
{
    public enum STATUS_CODE
    {
        TEST,
        TEST_ACCOUNT_UPDATE,
        PRODUCTIVE
    }

    public enum TRANSACTION_TYPE
    {
        TA_826 = 826,
        TA_827 = 827,
        TA_828 = 828,
        TA_829 = 829,
        TA_830 = 830,
        TA_831 = 831,
        TA_832 = 832,
        TA_836 = 836,
        TA_870 = 870,
        TA_890 = 890
    }

    public enum PAYMENT_DATA_TYPE
    {
        DTA,
        LSV,
        EZAG
    }

    public enum TA_827_PAYMENT
    {
        BANK,
        POSTAL
    };
}
