/*
 * Type tests over shygom nodes, plus unwrapping of nested shygtu wrappers. Every Is* check returns
 * false for a null node, because the is operator is false on null.
 */
namespace DrabeRelCode.Extensions
{
    internal static class NodeExtensions
    {
        public static shygom UnwrapNested(this shygom node)
        {
            // The method recurses through jtxyrt until it reaches a node that is not a wrapper, or
            // reaches null. A chain shygtu → shygtu → shygnz returns the shygnz node, and a null
            // input comes back unchanged.
            if (node != null && IsWrapper(node))
            {
                return UnwrapNested(((shygtu)node).jtxyrt);
            }
            return node;
        }

        public static bool IsTypeNz(this shygom node)
        {
            return node is shygnz;
        }

        public static bool IsTypeOd(this shygom node)
        {
            return node is shygod;
        }

        public static bool IsTypeOn(this shygom node)
        {
            return node is shygon;
        }

        public static bool IsTypeOp(this shygom node)
        {
            return node is shygop;
        }

        public static bool IsTypeOs(this shygom node)
        {
            return node is shygos;
        }

        public static bool IsTypeOu(this shygom node)
        {
            return node is shygou;
        }

        public static bool IsTypeOx(this shygom node)
        {
            return node is shygox;
        }

        public static bool IsTypeNy(this shygom node)
        {
            return node is shygny;
        }

        public static bool IsTypePf(this shygom node)
        {
            return node is shygpf;
        }

        public static bool IsWrapper(this shygom node)
        {
            return node is shygtu;
        }

        public static bool IsTypePi(this shygom node)
        {
            return node is shygpi;
        }
    }
}
