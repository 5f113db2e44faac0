/*
 * An abstract base that holds one public static readonly value, built once when the type
 * initializes.
 */
namespace DrabeRelCode.Extensions
{
    internal abstract class ExtensionBase
    {
        protected ExtensionBase()
        {
        }
        public static readonly wcrisi SharedValue = new wcrisi(wcriuv.qibeqg(wcrmyh.sqfrgm("", 58725), wcrmye.sqfrgc(1907)));
    }
}
