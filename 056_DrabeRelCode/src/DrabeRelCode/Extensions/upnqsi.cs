/*
 * An abstract event-argument base that carries a settable upnqkn reference, read and written
 * through ldoxrv.
 */
using System;

namespace DrabeRelCode.Extensions
{
    abstract class upnqsi : System.EventArgs
    {
        private upnqkn owner;

        public upnqkn ldoxrv
        {
            get { return owner; }
            set { owner = value; }
        }
    }
}
