/*
 * Declares an abstract base whose subclasses must supply a byte-array transform; yxmvkg throws
 * InvalidOperationException unless a subclass overrides it.
 */
namespace DrabeRelCode.Extensions
{
    internal abstract class upnnqg : upnnqa, upnnvr, upnnue
    {
        public abstract byte[] umyudx(byte[] input);
        public virtual upnnth yxmvkg
        {
            get
            {
                throw new System.InvalidOperationException(upnrhr.qvqupl(upnrhr.nyqurq("لإتلو؉مءغرك؍ذ!سمذأؑذ؍حدمؕ", 63603, false, false), 63392));
            }
        }
        protected upnnqg()
        {
        }
    }
}
