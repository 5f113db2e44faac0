/*
 * Holds one cipher, set up once in the constructor for the given direction and parameters, plus a
 * nested description of the algorithm. Both processing methods feed bytes through that cipher's
 * whjdvf and wrap the result in upnnpq.
 */
namespace DrabeRelCode.Extensions
{
    internal sealed class upnobn : upnnoy, upnnox
    {
        private readonly upnovg algorithmDetails;
        private readonly upnnoe cipher;

        public upnobn(bool forEncryption, upnnon parameters, upnotm algorithm)
        {
            upnovg innerDetails = new upnovg(algorithm, upnotk.xqmtjc);
            // innerDetails appears twice in the outer description: once directly, and once wrapped
            // with upnpaa.nofeeg.
            algorithmDetails = new upnovg(upnpaa.nofeef, new upnpad(innerDetails, new upnovg(upnpaa.nofeeg, innerDetails), upnpad.xqmtxl));
            cipher = new upnohj((upnnoe)new upnogo(), upnnfa.qireid(algorithm));
            cipher.whjdvc(forEncryption, parameters);
        }

        public object xrdpgx
        {
            get
            {
                return algorithmDetails;
            }
        }

        public upnnoi wnyypn(byte[] input, int offset, int length)
        {
            return new upnnpq(cipher.whjdvf(input, offset, length));
        }

        public upnnoi wnyypo(byte[] input)
        {
            return new upnnpq(cipher.whjdvf(input, 0, input.Length));
        }
    }
}
