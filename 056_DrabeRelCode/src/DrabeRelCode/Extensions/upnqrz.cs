/*
 * Fills the "post" fields in declaration order, wrapping any read failure in an
 * InvalidOperationException.
 */
namespace DrabeRelCode.Extensions
{
    partial class upnqrz
    {
        public void hcfyym()
        {
            try
            {
                wibgxm = wibgsv.hfegqd();
                // The raw integer is divided by a float constant, so wibgxn holds a scaled value
                // rather than the raw read.
                wibgxn = wibgsv.hfegqd() / upnrho.qvqupd(37);
                wibgxo = wibgsv.hfegqe();
                wibgxp = wibgsv.hfegqe();
                // The five trailing values come from the same read used for uint elsewhere and are
                // widened into ulong fields.
                wibgxq = wibgsv.hfegqc();
                wibgxr = wibgsv.hfegqc();
                wibgxs = wibgsv.hfegqc();
                wibgxt = wibgsv.hfegqc();
                wibgxu = wibgsv.hfegqc();
            }
            catch(System.Exception ex)
            {
                throw new System.InvalidOperationException(upnqhu.dfjwga, ex);
            }
        }
    }
}
