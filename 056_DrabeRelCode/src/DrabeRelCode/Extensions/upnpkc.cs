/*
 * Exposes a COM-visible, late-bound (AutoDispatch) object whose methods forward their arguments to
 * static methods of upnpkb and pass back any result unchanged, so COM or script clients can reach
 * those static members through an instance.
 */
#pragma warning disable
using System;
using System.Runtime.InteropServices;
using DrabeRelCode.Extensions;
namespace DrabeRelCode.Extensions
{
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.AutoDispatch)]
    [Guid("ebc25cf6-9120-4283-b972-0e5520d0000F")]
    internal sealed class upnpkc
    {
        public bool vfmmnu(string key)
        {
            return upnpkb.ykqqmk(key);
        }
        public bool vfmmnv(string key)
        {
            // The flag passed on is true exactly when upnrho.qvqupb(2) returns nonzero.
            return upnpkb.ykqqml(key, (upnrho.qvqupb(2)) != 0);
        }
        public bool vfmmnw(string key)
        {
            return upnpkb.ykqqko(key);
        }
        public bool vfmmnx(string first, string second)
        {
            return upnpkb.ykqqkr(first, second);
        }
        public void vfmmny(string key)
        {
            upnpkb.ykqqkq(key);
        }
        public string vfmmnz()
        {
            // Returns the string form of upnpkb.rcdnvg as given by ToString.
            return upnpkb.rcdnvg.ToString();
        }
    }
}
#pragma warning restore
