/*
 * Event data holding a payload fixed at construction and a boolean flag that handlers may read and
 * set.
 */
using System;

namespace DrabeRelCode.Extensions
{
    internal sealed class upnmga : System.EventArgs
    {
        readonly upnmhb payload;
        bool isHandled;
        public upnmhb gjidfl => payload;

        public bool gjidfm
        {
            get => isHandled;
            set => isHandled = value;
        }
        public upnmga(upnmhb value)
        {
            payload = value;
        }
    }
}
