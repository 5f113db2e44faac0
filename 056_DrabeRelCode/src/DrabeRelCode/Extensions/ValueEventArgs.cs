/*
 * Event arguments that carry a string value fixed at construction, plus a Handled flag that
 * handlers can set to report they dealt with the event.
 */
using System;

namespace DrabeRelCode.Extensions
{
    internal sealed class ValueEventArgs : EventArgs
    {
        private string value;
        private bool handled;

        public bool Handled
        {
            get
            {
                return handled;
            }
            set
            {
                handled = value;
            }
        }

        public string Value
        {
            get
            {
                return value;
            }
        }

        public ValueEventArgs(string value)
        {
            // The null test yields one of two upnrho.qvqupb values. A zero result throws
            // ArgumentNullException before the field is assigned.
            int isPresent = value != null ? upnrho.qvqupb(2) : upnrho.qvqupb(3);

            if (isPresent == 0)
            {
                throw new ArgumentNullException(upnmti.vjwmtr(upnrhr.qvqupl("\u0379ͼͶͰͻͦͰ͓ͼ\u0379Ͱͅʹ͡ͽ", 58090), upnrho.qvqupb(87)));
            }

            this.value = value;
        }
    }
}
