/*
 * Wraps a upnphs message, given directly or parsed from bytes through upnors.hauraz then
 * upnphs.vjwcrg, and exposes its ssvukb and ssvukc parts.
 */
namespace DrabeRelCode.Extensions
{
    internal sealed class upnong
    {
        private readonly upnphs message;

        private static upnphs Parse(byte[] encoding)
        {
            return upnphs.vjwcrg(upnors.hauraz(encoding));
        }

        public upnong(
            upnphs message)
        {
            this.message = message;
        }

        public upnong(byte[] encoding)
            : this(Parse(encoding))
        {
        }

        public upnphq xsnjsw
        {
            get { return message.ssvukb; }
        }

        public upnphm xsnjsx
        {
            get { return message.ssvukc; }
        }

        /// <summary>
        /// upnonh's constructor that takes this class throws ArgumentException when this is false.
        /// </summary>
        public bool xsnjsy
        {
            get { return message.bawrdl != null; }
        }

        public upnphs quirmt()
        {
            return message;
        }
    }
}
