/*
 * Holds a root value and thirty-three numbered entries, all of type wcrisi, as static readonly
 * fields read through the type name; nothing in this class computes or changes them, and it has no
 * instance members.
 */
namespace DrabeRelCode.Extensions
{
    /// <summary>
    /// Abstract with only static members, so it serves as a holder reached as NameTable.Root or
    /// NameTable.EntryNN rather than something to create.
    /// </summary>
    internal abstract class NameTable
    {
        /// <summary>
        /// Static readonly fields can be written only during type initialization of this class, so
        /// callers see a fixed value afterwards.
        /// </summary>
        public static readonly wcrisi Root;
        public static readonly wcrisi Entry01;
        public static readonly wcrisi Entry02;
        public static readonly wcrisi Entry03;
        public static readonly wcrisi Entry04;
        public static readonly wcrisi Entry05;
        public static readonly wcrisi Entry06;
        public static readonly wcrisi Entry07;
        public static readonly wcrisi Entry08;
        public static readonly wcrisi Entry09;
        public static readonly wcrisi Entry10;
        public static readonly wcrisi Entry11;
        public static readonly wcrisi Entry12;
        public static readonly wcrisi Entry13;
        public static readonly wcrisi Entry14;
        public static readonly wcrisi Entry15;
        public static readonly wcrisi Entry16;
        public static readonly wcrisi Entry17;
        public static readonly wcrisi Entry18;
        public static readonly wcrisi Entry19;
        public static readonly wcrisi Entry20;
        public static readonly wcrisi Entry21;
        public static readonly wcrisi Entry22;
        public static readonly wcrisi Entry23;
        public static readonly wcrisi Entry24;
        public static readonly wcrisi Entry25;
        public static readonly wcrisi Entry26;
        public static readonly wcrisi Entry27;
        public static readonly wcrisi Entry28;
        public static readonly wcrisi Entry29;
        public static readonly wcrisi Entry30;
        public static readonly wcrisi Entry31;
        public static readonly wcrisi Entry32;
        public static readonly wcrisi Entry33;
    }
}
