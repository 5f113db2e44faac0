/*
 * Four sealed kyszjd implementations, each storing one kyszir operand given at construction and,
 * in tlxkro, passing it to a different method of the incoming kyszix (eclasa, eclarz, eclasc or
 * eclasb) and returning that call's result. The operand field is readonly, so each instance
 * applies the same operand to every input.
 */
namespace DrabeRelCode.Extensions;

internal sealed class kyszjf : kyszjd
{
    protected readonly kyszir operand;

    public kyszjf(kyszir value)
    {
        operand = value;
    }

    public kyszix tlxkro(kyszix input)
    {
        return input.eclasa(operand);
    }
}

internal sealed class kyszjg : kyszjd
{
    protected readonly kyszir operand;

    public kyszjg(kyszir value)
    {
        operand = value;
    }

    public kyszix tlxkro(kyszix input)
    {
        return input.eclarz(operand);
    }
}

internal sealed class kyszjh : kyszjd
{
    protected readonly kyszir operand;

    public kyszjh(kyszir value)
    {
        operand = value;
    }

    public kyszix tlxkro(kyszix input)
    {
        return input.eclasc(operand);
    }
}

internal sealed class kyszji : kyszjd
{
    protected readonly kyszir operand;

    public kyszji(kyszir value)
    {
        operand = value;
    }

    public kyszix tlxkro(kyszix input)
    {
        return input.eclasb(operand);
    }
}
