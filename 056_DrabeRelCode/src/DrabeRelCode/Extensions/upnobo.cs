/*
 * Keeps one algorithm and hands it to a new upnobn on each tieryv call, so each call gets its own
 * initialized cipher.
 */
namespace DrabeRelCode.Extensions
{
    internal sealed class upnobo : upnobm
    {
        private readonly upnotm algorithm;

        internal upnobo(upnotm algorithm)
        {
            this.algorithm = algorithm;
        }

        object upnobm.tieryv(bool forEncryption, upnnon parameters)
        {
            return new upnobn(forEncryption, parameters, algorithm);
        }
    }
}
