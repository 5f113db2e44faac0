/*
 * Wraps a upnpid and exposes three values read from its sklmhg member, two as upnoxu and one as a
 * BigInteger taken from rdhdvp.vxvyqa; tavqmo returns the wrapped key itself.
 */
namespace DrabeRelCode.Extensions
{
    internal sealed class upnonj
    {
        private readonly upnpid key;
        public upnonj(upnpid key)
        {
            this.key = key;
        }
        public upnoxu kaseby
        {
            get { return key.sklmhg.hkhrbx; }
        }
        public upnoxu kasebz
        {
            get { return key.sklmhg.rdhdvo; }
        }
        public Org.BouncyCastle.Math.BigInteger kaseca
        {
            get { return key.sklmhg.rdhdvp.vxvyqa; }
        }
        public upnpid tavqmo()
        {
            return key;
        }
    }
}
