/*
 * Updates an Adler-style checksum: the packed running value is split into low and high sums, each
 * byte is added to the low sum and the low sum to the high sum, and both are reduced modulo
 * qvqupb(2484) after every chunk before being packed again.
 */
namespace DrabeRelCode.Extensions
{
    internal sealed class upnnau
    {
        private const int AdlerBase = 65521;

        private const int AdlerMaxBlock = 0x15B0;

        internal long lrnmhe(long adler, byte[] buffer, int offset, int count)
        {
            if (null == buffer)
            {
                return upnrho.qvqupb(2);
            }

            long num = adler & upnrho.qvqupb(247);
            long num2 = (adler >> upnrho.qvqupb(74)) & upnrho.qvqupb(247);

            // Bytes are taken in chunks no longer than qvqupb(2483); a count of zero or less skips
            // the loop and returns the unpacked input repacked.
            while (count > upnrho.qvqupb(3))
            {
                int num3 = count < upnrho.qvqupb(2483) ? count : upnrho.qvqupb(2483);
                count -= num3;

                while (num3 >= upnrho.qvqupb(74))
                {
                    for (int k = upnrho.qvqupb(3); k < upnrho.qvqupb(74); k += upnrho.qvqupb(2))
                    {
                        num += (long)(buffer[offset++] & upnrho.qvqupb(27));
                        num2 += num;
                    }

                    num3 -= upnrho.qvqupb(74);
                }

                if (num3 != 0)
                {
                    do
                    {
                        num += (long)(buffer[offset++] & upnrho.qvqupb(27));
                        num2 += num;
                    } while ((num3 -= upnrho.qvqupb(2)) != 0);
                }

                num %= upnrho.qvqupb(2484);
                num2 %= upnrho.qvqupb(2484);
            }

            return (num2 << upnrho.qvqupb(74)) | num;
        }
    }
}
