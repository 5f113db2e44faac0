/*
 * Defines a sealed wcrkgx subclass whose parameterless constructor supplies a new wcrkfu.
 */
namespace DrabeRelCode.Extensions
{
    internal sealed class DefaultExtension : wcrkgx
    {
        /// <summary>
        /// Each instance gets its own wcrkfu, not a shared one.
        /// </summary>
        public DefaultExtension() : base(new wcrkfu())
        {
        }
    }
}
