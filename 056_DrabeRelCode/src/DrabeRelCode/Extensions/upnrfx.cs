/*
 * Builds a result from an input's string data when its format matches one of four codes and the
 * data passes luyuvo; otherwise returns null.
 */
using DrabeRelCode.Extensions;

namespace DrabeRelCode.Extensions
{
    internal sealed class upnrfx : upnrfy
    {
        public override upnrfu ymvihh(upnqyi baga)
        {
            var format = baga.wlowds;
            int formatValue = (int)format;
            if (formatValue != upnrho.qvqupb(78)
                && formatValue != upnrho.qvqupb(46)
                && formatValue != upnrho.qvqupb(51)
                && formatValue != upnrho.qvqupb(50))
            {
                return null;
            }

            string data = baga.wlowdp;
            // The null test runs first, so luyuvo never receives null data.
            if (data == null || !luyuvo(data, data.Length))
            {
                return null;
            }

            string formatted = data;
            // Only the first format code, with the length qvqupb(4), gets reformatted; otherwise
            // both values are the raw data.
            if (formatValue == upnrho.qvqupb(78) && data.Length == upnrho.qvqupb(4))
            {
                formatted = upnrcj.ufwcnz(data);
            }

            return new upnrfw(data, formatted);
        }
    }
}
