/*
 * Returns one of two integer constants, chosen by the process's pointer size.
 */
namespace Iron.BarCode.Extensions
{
    internal static class cntifk
    {
        internal static int mvmkrn()
        {
            if (System.IntPtr.Size != cntiik.hvdwhi(3))
            {
                return cntiik.hvdwhi(1093);
            }
            return cntiik.hvdwhi(1120);
        }
    }
}
