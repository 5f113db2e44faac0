using System;

namespace Iron.BarCode.Extensions
{
    // Signing error that carries a numeric error code.
    internal class jfnmcz : Exception
    {
        /// <summary>
        /// Numeric code given by the thrower, kept next to the message and not interpreted here.
        /// </summary>
        public int vgkveu { get; }

        public jfnmcz(int scqxeb, string scqxec) : base(scqxec) { vgkveu = scqxeb; }
        public jfnmcz(int scqxeb, string scqxec, Exception scqxed) : base(scqxec, scqxed) { vgkveu = scqxeb; }
    }
}
