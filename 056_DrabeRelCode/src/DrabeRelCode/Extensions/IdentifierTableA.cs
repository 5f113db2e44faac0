/*
 * Groups twenty-three upnotm values as static readonly fields on an abstract type, so callers read
 * them through the class name rather than through an instance.
 */
namespace DrabeRelCode.Extensions
{
    abstract class IdentifierTableA
    {
        /// <summary>
        /// No field here has an initializer and the class has no static constructor, so each field
        /// keeps the default value of upnotm, and readonly stops any later assignment.
        /// </summary>
        public static readonly upnotm Identifier01;
        public static readonly upnotm Identifier02;
        public static readonly upnotm Identifier03;
        public static readonly upnotm Identifier04;
        public static readonly upnotm Identifier05;
        public static readonly upnotm Identifier06;
        public static readonly upnotm Identifier07;
        public static readonly upnotm Identifier08;
        public static readonly upnotm Identifier09;
        public static readonly upnotm Identifier10;
        public static readonly upnotm Identifier11;
        public static readonly upnotm Identifier12;
        public static readonly upnotm Identifier13;
        public static readonly upnotm Identifier14;
        public static readonly upnotm Identifier15;
        public static readonly upnotm Identifier16;
        public static readonly upnotm Identifier17;
        public static readonly upnotm Identifier18;
        public static readonly upnotm Identifier19;
        public static readonly upnotm Identifier20;
        public static readonly upnotm Identifier21;
        public static readonly upnotm Identifier22;
        public static readonly upnotm Identifier23;
        /// <summary>
        /// Only derived types can call this protected constructor, and the abstract modifier blocks
        /// creating IdentifierTableA itself.
        /// </summary>
        protected IdentifierTableA()
        {
        }
    }
}
