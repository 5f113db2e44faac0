/*
 * Keeps a level value and offers a stream entry point that forwards to qrksiy with the ldhjpw
 * string of upnpfg.urqrwm. Its nested elsmje stream passes every write straight to an upnnbg. On
 * Close, elsmje hands that stream to upnnar.fbjmvx and then calls tjqhgc on three generators.
 */
using System.IO;

namespace DrabeRelCode.Extensions;

internal sealed partial class upnola
{
    public const string htbaap = "1.2.840.113549.1.9.16.3.8";

    /// <summary>
    /// Stays 0, the int default, until qrksiw is called.
    /// </summary>
    private int htbaaq;

    public void qrksiw(int level)
    {
        htbaaq = level;
    }

    public Stream qrksix(Stream output, string contentType)
    {
        return this.qrksiy(output, upnpfg.urqrwm.ldhjpw, contentType);
    }

    private class elsmje : upnnbk
    {
        internal elsmje(upnnbg innerStream, upnoso firstGenerator, upnoso secondGenerator, upnoso thirdGenerator)
        {
            this.innerStream = innerStream;
            this.firstGenerator = firstGenerator;
            this.secondGenerator = secondGenerator;
            this.thirdGenerator = thirdGenerator;
        }


        public override void WriteByte(byte b)
        {
            this.innerStream.WriteByte(b);
        }


        public override void Write(byte[] bytes, int off, int len)
        {
            this.innerStream.Write(bytes, off, len);
        }


        /// <summary>
        /// The inner stream goes through fbjmvx and the base stream is closed before any generator
        /// runs tjqhgc, which then runs in first, second, third order.
        /// </summary>
        public override void Close()
        {
            upnnar.fbjmvx(this.innerStream);
            base.Close();
            this.firstGenerator.tjqhgc();
            this.secondGenerator.tjqhgc();
            this.thirdGenerator.tjqhgc();
        }


        private upnnbg innerStream;


        private upnoso firstGenerator;


        private upnoso secondGenerator;


        private upnoso thirdGenerator;
    }
}
