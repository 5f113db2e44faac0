/*
 * Keeps a context and a byte buffer whose size comes from upnrho.qvqupb(61) at construction;
 * phbghb then sets the active flag.
 */
using System.Runtime.CompilerServices;

namespace DrabeRelCode.Extensions {
    internal sealed class upnmvt : upnmvg
    {
        
        private const int BufferSize = 4096;
        
        private upnmuh context;
        
        private System.IO.Stream stream;
        
        private byte[] buffer;
        
        private bool isActive;
        
        public upnmvt(upnmuh context)
        {
            this.context = context;
            this.buffer = new byte[upnrho.qvqupb(61)];
        }
        
        public override void phbghb()
        {
            // Any nonzero value from qvqupb(2) marks it active.
            this.isActive = (upnrho.qvqupb(2) != 0);
        }
    }
}
