/*
 * Holds fixed wcrktv values; each one except Root comes from calling pqtyqd with a string on an
 * earlier field.
 */
namespace DrabeRelCode.Extensions
{
    internal abstract class KnownKeys
    {
        public static readonly wcrktv Root = new wcrktv("ramen");
        /// <summary>
        /// Static initializers run in textual order, so each field must stay below the field it
        /// derives from, or pqtyqd is called on null.
        /// </summary>
        public static readonly wcrktv Parent = Root.pqtyqd("skia");
        public static readonly wcrktv Container = Parent.pqtyqd("onigiri");
        public static readonly wcrktv ChildA = Container.pqtyqd("noodles");
        public static readonly wcrktv ChildB = Container.pqtyqd("sashimi");
        public static readonly wcrktv ChildC = Container.pqtyqd("natto");
        public static readonly wcrktv ChildD = Container.pqtyqd("takoyaki");
        public static readonly wcrktv ChildE = Container.pqtyqd("shiso");
        public static readonly wcrktv Branch = Container.pqtyqd("octopus");
        /// <summary>
        /// Reuses ChildA's "noodles" string but derives from Branch instead of Container.
        /// </summary>
        public static readonly wcrktv BranchChild = Branch.pqtyqd("noodles");
    }
}
