/*
 * Subclass of upnomi that hands its key work to a upnnoy provider. It is built either from a
 * upnmzh source, whose parts are copied into the base, or from encoded bytes. dakkvm runs data
 * through the provider's wnyypo to produce bytes.
 */
using DrabeRelCode.Extensions;

namespace DrabeRelCode.Extensions
{
    internal sealed class upnnns : upnomi
    {
        private readonly upnnoy provider;

        public upnnns(upnmzh source, upnnoy keyProvider) : base(new upnpfr(source.sugnnw, new upnotj(source.twmhoq)))
        {
            provider = keyProvider;
            nijndg = source.cjhhbk();
            nijndf = source;
        }

        public upnnns(byte[] encoded, upnnoy keyProvider) : base(encoded)
        {
            provider = keyProvider;
        }

        protected override upnovg nijndi
        {
            // The cast throws InvalidCastException whenever the provider's xrdpgx is not a upnovg.
            get { return (upnovg)provider.xrdpgx; }
        }

        protected override byte[] dakkvm(upnnzv data)
        {
            return provider.wnyypo(data.gfoldo()).xtgpbu();
        }
    }
}
