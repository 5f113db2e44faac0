/*
 * Two event-argument types, each carrying a required name and a result slot that a handler can
 * fill in. upnmdq's slot holds an upnmhj and upnmdr's slot holds an upnmfe.
 */
using System;

namespace DrabeRelCode.Extensions
{
    sealed class upnmdq : EventArgs
    {

        string name;
        /// <summary>
        /// Stays null until a value is assigned through vdcfjl.
        /// </summary>
        upnmhj result;
        public string vdcfjk
        {
            get
            {
                return name;
            }
        }
        public upnmhj vdcfjl
        {
            get
            {
                return result;
            }
            set
            {
                result = value;
            }
        }
        /// <summary>
        /// A null name is refused with ArgumentNullException, so vdcfjk never returns null.
        /// </summary>
        public upnmdq(string name)
        {
            if (name == null) throw new ArgumentNullException(upnmti.vjwmtr(upnrhr.qvqupl("\x0001", 58199), upnrho.qvqupb(323)));
            this.name = name;
        }
    }
    sealed class upnmdr : EventArgs
    {

        string name;
        /// <summary>
        /// Stays null until a value is assigned through vnwwbr.
        /// </summary>
        upnmfe result;
        public string vnwwbq
        {
            get
            {
                return name;
            }
        }
        public upnmfe vnwwbr
        {
            get
            {
                return result;
            }
            set
            {
                result = value;
            }
        }
        /// <summary>
        /// A null name is refused here, so vnwwbq never returns null.
        /// </summary>
        public upnmdr(string name)
        {
            if (name == null) throw new ArgumentNullException(upnmti.vjwmtr(upnrhr.qvqupl("\x0001", 62842), upnrho.qvqupb(324)));
            this.name = name;
        }
    }
}
