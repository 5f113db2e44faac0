/*
 * Represents the table tagged "prep" with the private byte array wibgwb. The constructor takes the
 * font's toffgz record for that name and then calls jtbigj.
 */
namespace DrabeRelCode.Extensions
{
    sealed partial class upnqsc : upnqrk
    {
        public const string wibgsp = "prep";

        private byte[] wibgwb;

        public upnqsc(upnqri font) : base(font, upnrhr.qvqupl("", 61483))
        {
            wibgsw.mhvbdv = upnrhr.qvqupl("", 61483);
            wibgsw = font.toffgz[upnrhr.qvqupl("", 61483)];
            jtbigj();
        }
    }
}
