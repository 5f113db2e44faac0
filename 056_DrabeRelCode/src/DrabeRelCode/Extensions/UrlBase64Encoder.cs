/*
 * After the wcrjdm base constructor runs, overwrites two entries near the end of sorljk, sets
 * sorljl, and then calls udhpps.
 */
namespace DrabeRelCode.Extensions
{
    internal sealed class UrlBase64Encoder : wcrjdm
    {
        public UrlBase64Encoder() : base()
        {
            sorljk[sorljk.Length - wcrmye.sqfrgc(9)] = (byte)wcrmye.sqfrgc(36);
            sorljk[sorljk.Length - wcrmye.sqfrgc(2)] = (byte)wcrmye.sqfrgc(255);
            sorljl = (byte)wcrmye.sqfrgc(180);
            udhpps();
        }
    }
}
