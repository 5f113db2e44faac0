/*
 * Abstract base with two match tests, one on a name and one on a member, plus a settable flag.
 */
namespace DrabeRelCode.Extensions
{
    abstract class upnpin
    {
        abstract internal bool ybttrk(string name);

        abstract internal bool ybttrk(upnpkz member);

        private bool xjdxiw;

        internal virtual bool ubkdhe { get { return xjdxiw; } set { xjdxiw = value; } }

        /// <summary>
        /// Calls to this trace method are dropped unless the SelectorTrace symbol is defined.
        /// </summary>
        [System.Diagnostics.Conditional("SelectorTrace")]
        static protected void lgdrop(string format, params object[] args)
        {
        }
    }
}
