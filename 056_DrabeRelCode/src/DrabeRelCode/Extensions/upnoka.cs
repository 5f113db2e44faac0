/*
 * Implements upnoke by passing the source's udfkrd to static helper methods.
 */
namespace DrabeRelCode.Extensions
{
    internal sealed class upnoka : upnoke
    {
        public upnnor ysumgx(upnovg source)
            => upnnfa.qireid(source.udfkrd);

        /// <summary>
        /// Same forwarding as ysumgx, but through upnnfd.byhyvv, returning upnnoz.
        /// </summary>
        public upnnoz ysumgy(upnovg source)
            => upnnfd.byhyvv(source.udfkrd);
    }
}
