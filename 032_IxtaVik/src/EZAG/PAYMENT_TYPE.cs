/*
 * EZAG payment kinds: NORMAL is 0 and SALARY is 1.
 */
namespace EZAG
{
    public enum PAYMENT_TYPE
    {
        NORMAL,
        SALARY,
    }
}
