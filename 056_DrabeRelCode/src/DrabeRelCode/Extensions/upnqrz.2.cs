/*
 * Holds the fields of the table tagged "post". The constructor passes the font and a looked-up
 * name to the base class, then parses at once through hcfyym.
 */
namespace DrabeRelCode.Extensions
{
    sealed partial class upnqrz : upnqrk
    {
        public const string wibgsp = "post";

        public int wibgxm;

        public float wibgxn;

        public short wibgxo;

        public short wibgxp;

        public ulong wibgxq;

        public ulong wibgxr;

        public ulong wibgxs;

        public ulong wibgxt;

        public ulong wibgxu;

        public upnqrz(upnqri font) : base(font, upnrhr.qvqupl("", 57870))
        {
            hcfyym();
        }
    }
}
