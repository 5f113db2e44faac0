/*
 * EZAG transaction type codes; each member's value equals the number in its name.
 */
namespace EZAG
{
    public enum TRANSACTION_TYPE
    {
        T00 = 0,
        T22 = 22,
        T24 = 24,
        T27 = 27,
        T28 = 28,
        T37 = 37,
        T97 = 97
    }
}
