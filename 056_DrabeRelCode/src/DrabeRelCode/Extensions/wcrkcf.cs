/*
 * Sets up an engine, chosen by the digest identifier, for wrapping or unwrapping, and records a
 * nested algorithm description. Both processing methods then run the key bytes through that engine
 * and wrap its output.
 */
namespace DrabeRelCode.Extensions
{
    internal sealed class wcrkcf : wcrjpy, wcrjpx
    {
        public wcrkcf(bool forWrapping, wcrjpo parameters, wcrktv digestOid)
        {
            wcrkvp digestAlgorithm = new wcrkvp(digestOid, wcrktt.xkrqfg);
            // The digest description appears twice: once directly and once inside a second
            // identifier.
            algorithmDetails = new wcrkvp(wcrlaf.frtkqg, new wcrlai(digestAlgorithm, new wcrkvp(wcrlaf.frtkqh, digestAlgorithm), wcrlai.xkrqti));
            engine = new wcrkhu(new wcrkgz(), wcrjgl.aqhyek(digestOid));
            engine.ykdevs(forWrapping, parameters);
        }
        public object yuegqg
        {
            get
            {
                return algorithmDetails;
            }
        }
        private readonly wcrkvp algorithmDetails;
        private readonly wcrjpf engine;
        public wcrjpj vuhgyc(byte[] keyData, int offset, int length)
        {
            return new wcrjqp(engine.ykdevv(keyData, offset, length));
        }
        public wcrjpj vuhgyd(byte[] keyData)
        {
            // Processes the whole array, so a null array throws on its Length.
            return new wcrjqp(engine.ykdevv(keyData, 0, keyData.Length));
        }
    }
}
