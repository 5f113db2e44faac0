/*
 * A mutable holder of six properties; the constructor gives the three object-typed ones fresh
 * instances and leaves the string, the shycnt value and the flag at their defaults.
 */
namespace DrabeRelCode.Extensions;

internal sealed class shycla
{
    public shyckx pctict
    {
        get;
        set;
    }

    public shycky pcticu
    {
        get;
        set;
    }

    public shyckz pcticv
    {
        get;
        set;
    }

    public string pcticw
    {
        get;
        set;
    }

    public shycnt pcticx
    {
        get;
        set;
    }

    public bool pcticy
    {
        get;
        set;
    }

    public shycla()
    {
        pctict = new shyckx();
        pcticu = new shycky();
        pcticv = new shyckz();
    }
}
