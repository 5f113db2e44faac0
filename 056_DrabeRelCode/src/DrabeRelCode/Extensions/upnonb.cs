/*
 * Wraps one fixed upnpfa value and returns it from ocbicy, ignoring the context dictionary it
 * receives.
 */
using System.Collections;

namespace DrabeRelCode.Extensions
{
    internal sealed class upnonb
        : upnokp
    {
        private readonly upnpfa value;

        public upnonb(
            upnpfa value)
        {
            this.value = value;
        }

        public upnpfa ocbicy(IDictionary context)
        {
            return value;
        }
    }
}
