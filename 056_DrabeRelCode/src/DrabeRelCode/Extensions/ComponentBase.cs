/*
 * Empty abstract base; its protected constructor limits construction to derived classes.
 */
namespace DrabeRelCode.Extensions
{
    internal abstract class ComponentBase {
        protected ComponentBase() {
        }
    }
}
