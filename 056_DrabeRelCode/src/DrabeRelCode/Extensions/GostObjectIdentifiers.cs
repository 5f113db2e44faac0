/*
 * Groups a string prefix constant with twenty-three static read-only wbbnps fields on an abstract
 * class, so callers read them through the type name instead of creating an instance.
 */
using System.Security;
using System.Security.Cryptography.X509Certificates;
using System.Xml.Linq;

namespace DrabeRelCode.Extensions
{
    internal abstract class GostObjectIdentifiers
    {
        /// <summary>
        /// Protected, so only derived classes can call it; with the class abstract, no plain
        /// instance of it can be made.
        /// </summary>
        protected GostObjectIdentifiers()
        {
        }

        /// <summary>
        /// Being const, its value is compiled into each caller, so changing it requires rebuilding
        /// those callers.
        /// </summary>
        public const string GostPrefix = "1.2.643.2.2";

        /// <summary>
        /// Static read-only, like every field below, so it can be assigned only in this class's
        /// static initializers or static constructor.
        /// </summary>
        public static readonly wbbnps Identifier01;

        public static readonly wbbnps Identifier02;

        public static readonly wbbnps Identifier03;

        public static readonly wbbnps Identifier04;

        public static readonly wbbnps Identifier05;

        public static readonly wbbnps Identifier06;

        public static readonly wbbnps Identifier07;

        public static readonly wbbnps Identifier08;

        public static readonly wbbnps Identifier09;

        public static readonly wbbnps Identifier10;

        public static readonly wbbnps Identifier11;

        public static readonly wbbnps Identifier12;

        public static readonly wbbnps Identifier13;

        public static readonly wbbnps Identifier14;

        public static readonly wbbnps Identifier15;

        public static readonly wbbnps Identifier16;

        public static readonly wbbnps Identifier17;

        public static readonly wbbnps Identifier18;

        public static readonly wbbnps Identifier19;

        public static readonly wbbnps Identifier20;

        public static readonly wbbnps Identifier21;

        public static readonly wbbnps Identifier22;

        public static readonly wbbnps Identifier23;
    }
}
