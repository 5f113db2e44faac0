/*
 * Holds an account reference, a code and three decimal amounts, with defaults of -1, an empty
 * string and zero.
 */
using System.Runtime.InteropServices;

namespace PelvaTor
 {
    /// <summary>
    /// 
    /// </summary>
    [ComVisible (false)]
    public class CCDataAmount
    {
        public int  accountFID  =-1;
        public string code      =string.Empty;
        public decimal  balAmount=0.0m;
        public decimal  balFcAmount=0.0m;
        public decimal budgetAmount=0.0m;
        public CCDataAmount()
        {
        }
    }
}
