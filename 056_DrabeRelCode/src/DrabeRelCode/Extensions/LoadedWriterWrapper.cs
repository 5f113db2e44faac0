/*
 * Adapts an upnpat to the upnmzo base by forwarding its ejhrwm and ejhrwn values.
 */
using System.Xml.Linq;
namespace DrabeRelCode.Extensions
{
    internal sealed class LoadedWriterWrapper : upnmzo
    {
        private upnpat pralHelper;

        public LoadedWriterWrapper(upnpat loadedWriter)
        {
            pralHelper = loadedWriter;
        }
        /// <summary>
        /// Builds a new upnnfn around ejhrwm on each call.
        /// </summary>
        public upnnfn fyixpr()
        {
            return new upnnfn(pralHelper.ejhrwm);
        }
        public upnoxs stsofw
        {
            get
            {
                return pralHelper.ejhrwn;
            }
        }
        /// <summary>
        /// Base-class hook, answered with the same value as stsofw.
        /// </summary>
        protected override upnoxs yvdwed()
        {
            return stsofw;
        }
    }
}
