/*
 * Collects key parts into an inner upnpei through chained setters, then builds a upnpid from it
 * and returns that wrapped in upnonj.
 */
namespace DrabeRelCode.Extensions
{
    internal sealed class upnonk
    {
        private readonly upnpei keyBuilder = new upnpei();
        public upnonk cixpik(upnoxa value)
        {
            // The while with an immediate break acts as a single if: a null value is skipped and
            // leaves the builder unchanged.
            while (value != null)
            {
                keyBuilder.qfyojt(value);
                break;
            }

            return this;
        }
        public upnonk cixpil(upnoxu value)
        {
            while (value != null)
            {
                keyBuilder.qfyojq(value);
                break;
            }

            return this;
        }
        public upnonk cixpim(Org.BouncyCastle.Math.BigInteger value)
        {
            while (value != null)
            {
                // The BigInteger is wrapped in upnotj before it reaches the builder.
                keyBuilder.qfyojo(new upnotj(value));
                break;
            }

            return this;
        }
        public upnonk cixpin(upnoxu value)
        {
            while (value != null)
            {
                keyBuilder.qfyojs(value);
                break;
            }

            return this;
        }
        public upnonj cixpio()
        {
            return new upnonj(
                new upnpid(keyBuilder.qfyojx()));
        }
    }
}
