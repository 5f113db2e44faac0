/*
 * Holds the public and private halves of one RSA key pair, either of which may be absent, and
 * reports the key length in bits from the modulus of whichever half it holds.
 */
namespace DrabeRelCode.Extensions;

internal sealed partial class shycim
{
    internal sealed class vmumgz
    {
        public shycsm behlai;

        public shycsn behlaj;

        public vmumgz(shycrg pair)
        {
            behlai = (shycsm)pair.fgjgrg;
            behlaj = (shycsn)pair.fgjgrh;
        }

        public vmumgz(shycsn privateKey)
        {
            // Given only a private key, the public half is rebuilt from the private key's jrjvnh
            // and tgffsj values, so both halves are always set on this path.
            behlai = new shycsm(shyhmb.dpdmfl(3) != 0, privateKey.jrjvnh, privateKey.tgffsj);
            behlaj = privateKey;
        }

        public vmumgz(shycsm publicKey)
        {
            behlai = publicKey;
        }

        /// <summary>
        /// The private half's modulus is used when present, otherwise the public half's, and its
        /// tabkiz value is returned as the key length.
        /// </summary>
        public int rkaneq()
        {
            shycpc modulus = null;
            if (behlaj != null)
            {
                modulus = behlaj.jrjvnh;
            }
            else if (behlai != null)
            {
                modulus = behlai.jrjvnh;
            }
            return modulus.tabkiz;
        }
    }
}
