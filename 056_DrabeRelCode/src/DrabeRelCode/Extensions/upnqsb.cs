/*
 * Represents the table tagged "fpgm". The constructor takes the font's toffgz record for that name
 * as wibgsw and then reads it through qykbmy.
 */
namespace DrabeRelCode.Extensions
{
    sealed partial class upnqsb : upnqrk
    {
        public const string wibgsp = "fpgm";

        private byte[] program;

        public upnqsb(upnqri font) : base(font, upnrhr.qvqupl("", 59959))
        {
            wibgsw.mhvbdv = upnrhr.qvqupl("", 59959);
            wibgsw = font.toffgz[upnrhr.qvqupl("", 59959)];
            qykbmy();
        }
    }
}
