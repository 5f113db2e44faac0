/*
 * Account kinds in the EZAG namespace: bank account, yellow account or IPI_IBAN.
 */
namespace EZAG
{
    public enum AccountType
    {
        bankAccount,
        yellowAccount,
        IPI_IBAN
    }
}
