/*
 * Four static readonly wcrisi entries, reached through the type name on a non-instantiable class.
 */
namespace DrabeRelCode.Extensions
{
    internal abstract class SecondaryNameTable
    {
        public static readonly wcrisi Entry1;
        public static readonly wcrisi Entry2;
        public static readonly wcrisi Entry3;
        public static readonly wcrisi Entry4;
    }
}
