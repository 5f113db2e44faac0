/*
 * Defines four byte constants, 0 through 3, on an abstract class used only to group them.
 */
namespace DrabeRelCode.Extensions
{
    internal abstract class ModeCodes
    {

        public const byte Code0 = ((byte)(0));

        public const byte Code1 = ((byte)(1));

        public const byte Code2 = ((byte)(2));

        public const byte Code3 = ((byte)(3));
    }
}
