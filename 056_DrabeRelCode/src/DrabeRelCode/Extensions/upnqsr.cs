/*
 * Plain data holder with three uint fields, six decimal fields and one field of the nested enum,
 * and no behavior of its own.
 */
#pragma warning disable CS1591

namespace DrabeRelCode.Extensions
{
    internal sealed class upnqsr
    {
        /// <summary>
        /// Nine values numbered 0 through 8; a newly created upnqsr has hvtkuy set to yaboou, the 0
        /// value.
        /// </summary>
        internal enum pdkofz
        {
            yaboou = 0,
            yaboov = 1,
            yaboow = 2,
            yaboox = 3,
            yabooy = 4,
            yabooz = 5,
            yabopa = 6,
            yabopb = 7,
            yabopc = 8
        }

        internal uint hvtkut;

        internal uint hvtkuu;

        internal decimal hvtkuv;

        internal decimal hvtkuw;

        internal decimal hvtkux;

        internal upnqsr.pdkofz hvtkuy;

        internal decimal hvtkuz;

        internal decimal hvtkva;

        internal decimal hvtkvb;

        internal uint hvtkvc;
    }
}
