/*
 * Extension methods for a node hierarchy: one method follows wrapper nodes down to the node they
 * wrap, and the others test a node's concrete type. The type tests look only at the node they are
 * given, so a wrapped node must be unwrapped first to test its inner kind.
 */
namespace DrabeRelCode.Extensions;

internal static class NodeExtensions
{
    public static upnqkc Unwrap(this upnqkc node)
    {
        // Recursion follows nested wrappers until it reaches a node that is not a wrapper, or
        // null, which is returned as is.
        if (node != null && IsWrapper(node))
            return Unwrap(((upnqpk) node).gapkuv);
        return node;
    }

    public static bool IsKindA(this upnqkc node)
    {
        // A null node fails every one of these type tests.
        return node is upnqjp;
    }

    public static bool IsKindB(this upnqkc node)
    {
        return node is upnqjt;
    }

    public static bool IsKindC(this upnqkc node)
    {
        return node is upnqkd;
    }

    public static bool IsKindD(this upnqkc node)
    {
        return node is upnqkf;
    }

    public static bool IsKindE(this upnqkc node)
    {
        return node is upnqki;
    }

    public static bool IsKindF(this upnqkc node)
    {
        return node is upnqkk;
    }

    public static bool IsKindG(this upnqkc node)
    {
        return node is upnqkn;
    }

    public static bool IsKindH(this upnqkc node)
    {
        return node is upnqjo;
    }

    public static bool IsKindI(this upnqkc node)
    {
        return node is upnqkv;
    }

    public static bool IsWrapper(this upnqkc node)
    {
        return node is upnqpk;
    }

    public static bool IsKindJ(this upnqkc node)
    {
        return node is upnqky;
    }
}
