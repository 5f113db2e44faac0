using System;

namespace Iron.BarCode.Extensions
{
    // Error raised when external signing fails.
    internal class jfnmcu : Exception
    {
        public jfnmcu(string scqxeb) : base(scqxeb) { }
        /// <summary>
        /// Keeps the cause as InnerException, so the root failure survives the wrap.
        /// </summary>
        public jfnmcu(string scqxeb, Exception scqxec) : base(scqxeb, scqxec) { }
    }
}
