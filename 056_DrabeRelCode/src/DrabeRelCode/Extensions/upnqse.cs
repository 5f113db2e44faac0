/*
 * Writes through the base class upnqqv to a stream, adding yycydn, which emits four characters of
 * a tag as single bytes.
 */
using System.IO;

namespace DrabeRelCode.Extensions
{
    sealed partial class upnqse : upnqqv
    {
        public upnqse(System.IO.Stream stream) : base(stream)
        {
        }

        public void yycydn(string tag)
        {
            // Each cast keeps only a char's low 8 bits, so 'O' (0x4F) is written as 0x4F. A tag
            // too short for these indexes throws IndexOutOfRangeException.
            qaejsv((byte) tag[upnrho.qvqupb(3)]);
            qaejsv((byte) tag[upnrho.qvqupb(2)]);
            qaejsv((byte) tag[upnrho.qvqupb(9)]);
            qaejsv((byte) tag[upnrho.qvqupb(20)]);
        }
    }
}
