/*
 * Abstract base whose protected constructor lets only derived types create instances.
 */
namespace DrabeRelCode.Extensions
{
    internal abstract class ExtensionBase
    {
        protected ExtensionBase():base()
        {
        }
    }
}
