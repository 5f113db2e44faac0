/*
 * Fixes a BarCodeEnvironment to use HuffmanEnvironmentConfiguration settings.
 */
namespace DrabeRelCode.Extensions
{
    internal sealed class HuffmanEnvironment : BarCodeEnvironment
    {
        /// <summary>
        /// Each instance passes its own newly created configuration.
        /// </summary>
        public HuffmanEnvironment() : base(new HuffmanEnvironmentConfiguration())
        {
        }
    }
}
