/*
 * Wraps another generator: vmbhny stores a key, stream number and seed, and each vmbhnz call
 * reinitializes the inner generator with the seed plus an encoded two-element sequence of key and
 * stream number, then lets it fill the output.
 */
namespace DrabeRelCode.Extensions
{
    /// <seealso cref="wcrjpq"/>
    internal sealed class wcrkjx : wcrjpq
    {
        private readonly wcrjpq innerGenerator;
        private wcrktv key;
        private int streamId;
        private byte[] seed;

        public wcrkjx(wcrjps underlying)
        {
            innerGenerator = new wcrkfb(underlying);
        }

        /// <inheritdoc/>
        public void vmbhny(wcrjpr parameters)
        {
            // Throws InvalidCastException for any other parameter type.
            var settings = (wcrkjv) parameters;

            key = settings.jrenfz;

            streamId = settings.jrenga;

            seed = settings.yjnpts();
        }

        /// <inheritdoc/>
        public wcrjps vpcsjp => innerGenerator.vpcsjp;

        /// <inheritdoc/>
        public int vmbhnz(byte[] output,int offset,int length)
        {
            // Rebuilt on every call, so vmbhny must run first for key and seed to be set.
            var elements = new wcrkrw[2];
            elements[0] = new wcrkvp(key,wcrktt.xkrqfg);
            elements[1] = new wcrkui(true,
                2,
                new wcrktw(wcrjqu.ycaaua((uint)streamId)));

            var sequence = new wcrkua(elements);

            innerGenerator.vmbhny(new wcrkao(seed,sequence.exiojr()));

            return innerGenerator.vmbhnz(output,offset,length);
        }
    }
}
