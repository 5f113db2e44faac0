/*
 * Collects certificate and serial number pairs, then turns them into one upnonc. Each certificate
 * is mapped through signatureDigestFinder and then digestAlgorithmFinder. The udfkrd of that
 * result is combined by upnnfa.qireig with the certificate's sthevw() bytes and stored with its
 * serial number in a upnpha. The upnpha entries are then wrapped via upnotr and upnpgv.vqnbbn.
 */
using System;
using System.Collections;

namespace DrabeRelCode.Extensions
{
    internal sealed class upnond
    {
        private readonly upnolu digestAlgorithmFinder;
        private static readonly upnolt signatureDigestFinder = new upnolt();

        /// <summary>
        /// certificates and serialNumbers are parallel: entry i of one belongs with entry i of the
        /// other, and only hwqiuq keeps them in step.
        /// </summary>
        private readonly IList certificates = upnnar.fbjmvo();
        private readonly IList serialNumbers = upnnar.fbjmvo();

        public upnond()
            : this(new upnolu())
        {
        }

        public upnond(upnolu digestAlgorithmFinder)
        {
            this.digestAlgorithmFinder = digestAlgorithmFinder;
        }

        public upnond hwqiuq(upnmzh certificate, Org.BouncyCastle.Math.BigInteger serialNumber)
        {
            certificates.Add(certificate);
            serialNumbers.Add(serialNumber);

            return this;
        }

        public upnonc hwqiur()
        {
            upnoro gens = new upnoro();

            for (int i = upnrho.qvqupb(3); i != certificates.Count; i += upnrho.qvqupb(2))
            {
                upnmzh certificate = (upnmzh)certificates[i];
                Org.BouncyCastle.Math.BigInteger serialNumber = (Org.BouncyCastle.Math.BigInteger)serialNumbers[i];

                upnovg asymmetricKeyParam = signatureDigestFinder.kfqvhp(certificate.sugnny);
                upnovg privateKey = digestAlgorithmFinder.yxkbft(asymmetricKeyParam);
                // A certificate whose sugnny yields no finder result stops the whole build with
                // upnonf.
                if (privateKey == null)
                    throw new upnonf(upnrhr.qvqupl("", 59142));

                byte[] encodedKey = upnnfa.qireig(privateKey.udfkrd, certificate.sthevw());

                gens.hxqadw(new upnpha(encodedKey, serialNumber));
            }

            return new upnonc(upnpgv.vqnbbn(new upnotr(gens)), digestAlgorithmFinder);
        }
    }
}
