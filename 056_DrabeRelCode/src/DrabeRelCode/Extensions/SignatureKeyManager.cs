/*
 * Builds key pairs from parameters supplied at construction: each GenerateKeyPair call creates a
 * new upnmop, initialises it with parameters.xthfyy and the manager's own upnmmv, takes the
 * produced pair and stores each half, encoded by jlgwit, in a fresh upnmje.
 */
namespace DrabeRelCode.Extensions
{
    internal sealed class SignatureKeyManager
    {
        private upnmmv random;
        private upnmds parameters;
        public upnmds Parameters
        {
            get { return parameters; }
        }
        public SignatureKeyManager(upnmds keyParameters)
        {
            random = new upnmmv();
            parameters = keyParameters;
        }
        public upnmje GenerateKeyPair()
        {
            upnmop generator = new upnmop();
            upnmoh generationParameters = new upnmoh(parameters.xthfyy, random);
            generator.prnpox(generationParameters);
            upnmmx keyPair = generator.prnpoy();
            upnmje result;
            result = default(upnmje);
            upnmji encoder = new upnmji();
            // Each cast throws InvalidCastException if the pair's half is of another type.
            upnmoj publicKey = (upnmoj)keyPair.cjbtwu;
            result.klekiw = encoder.jlgwit(publicKey.gqoson.dnhjyv());
            upnmok privateKey = (upnmok)keyPair.cjbtwt;
            result.klekiv = encoder.jlgwit(privateKey.ikvnfg.syahli());
            return result;
        }
    }
}
