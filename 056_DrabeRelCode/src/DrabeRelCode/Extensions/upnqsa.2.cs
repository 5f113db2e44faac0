/*
 * Represents the table tagged "cvt ". The constructor takes the font's toffgz record for that name
 * as wibgsw, then loads values through voqlup.
 */
namespace DrabeRelCode.Extensions
{
    sealed partial class upnqsa : upnqrk
    {
        public const string wibgsp = "cvt ";

        private short[] controlValues;

        public upnqsa(upnqri font) : base(font, upnrhr.qvqupl("", 58765))
        {
            wibgsw.mhvbdv = upnrhr.qvqupl("", 58765);
            wibgsw = font.toffgz[upnrhr.qvqupl("", 58765)];
            voqlup();
        }
    }
}
