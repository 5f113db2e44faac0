/*
 * Holds a upnpgv content value, which tmrylh returns unchanged, together with a upnolu finder that
 * the one-argument constructor sets to null.
 */
namespace DrabeRelCode.Extensions
{
    internal sealed class upnonc
    {
        private readonly upnolu digestAlgorithmFinder;
        private readonly upnpgv content;

        public upnonc(
            upnpgv content)
        {
            this.digestAlgorithmFinder = null;
            this.content = content;
        }

        public upnonc(
            upnpgv content,
            upnolu digestAlgorithmFinder)
        {
            this.content = content;
            this.digestAlgorithmFinder = digestAlgorithmFinder;
        }

        public upnpgv tmrylh()
        {
            return content;
        }
    }
}
