/*
 * Represents the table tagged "GSUB". Construction takes the font's toffgz record for that name as
 * wibgsw and then runs nxnptw.
 */
namespace DrabeRelCode.Extensions
{
    sealed partial class upnqsd : upnqrk
    {
        public const string wibgsp = "GSUB";

        public upnqsd(upnqri font) : base(font, upnrhr.qvqupl("", 60936))
        {
            wibgsw.mhvbdv = upnrhr.qvqupl("", 60936);
            wibgsw = font.toffgz[upnrhr.qvqupl("", 60936)];
            nxnptw();
        }
    }
}
