/*
 * Holds one named integer constant, zero, reached through the abstract type's name.
 */
namespace DrabeRelCode.Extensions
{
    internal abstract class DoubleUtilities
    {
        public const int ZERO = 0;
    }
}
