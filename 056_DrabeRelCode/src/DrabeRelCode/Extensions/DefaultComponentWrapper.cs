/*
 * Supplies a ComponentWrapper preloaded with a newly created DefaultComponent.
 */
namespace DrabeRelCode.Extensions
{
    internal sealed class DefaultComponentWrapper : ComponentWrapper
    {
        /// <summary>
        /// Each wrapper creates its own component instance.
        /// </summary>
        public DefaultComponentWrapper() : base(new DefaultComponent()) {}
    }
}
