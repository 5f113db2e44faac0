/*
 * Checks a certificate against one stored upnpha status and exposes two of that status's fields.
 */
using System;

namespace DrabeRelCode.Extensions
{
    internal sealed class upnone
    {
        private readonly upnolu digestAlgorithmFinder;
        private readonly upnpha status;
        private static readonly upnolt signatureDigestFinder = new upnolt();

        public upnone(
            upnolu digestAlgorithmFinder,
            upnpha status)
        {
            this.digestAlgorithmFinder = digestAlgorithmFinder;
            this.status = status;
        }

        public upnphw aqdjqv
        {
            get { return status.nfrjtx; }
        }

        public Org.BouncyCastle.Math.BigInteger aqdjqw
        {
            get { return status.tfhqlf.vxvyqa; }
        }

        /// <summary>
        /// Rebuilds the byte value the same way upnond.hwqiur does for a certificate, then returns
        /// upnnak.incdhb's comparison of it with the value held in status.nfrjtw; a finder miss
        /// throws upnonf with the certificate's sugnny appended to the message.
        /// </summary>
        public bool vlmgmd(upnmzh certificate)
        {
            upnovg publicKey = digestAlgorithmFinder.yxkbft(signatureDigestFinder.kfqvhp(certificate.sugnny));
            if (publicKey == null)
                throw new upnonf(upnrhr.qvqupl("", 62762) + certificate.sugnny);

            byte[] encodedKey = upnnfa.qireig(publicKey.udfkrd, certificate.sthevw());

            return upnnak.incdhb(status.nfrjtw.rfjujh(), encodedKey);
        }
    }
}
