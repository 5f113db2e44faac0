/*
 * Construction passes the context one value, from upnrho.qvqupb(31) cast to upnmuj, via pghmsf.
 */
using System.Runtime.CompilerServices;

namespace DrabeRelCode.Extensions {
    internal sealed class upnmvw : upnmvo
    {
        
        public upnmvw(upnmuh context)
        {
            context.pghmsf(((upnmuj)(upnrho.qvqupb(31))));
        }
    }
}
