/*
 * Wraps a byte array and an integer, both fixed at construction and exposed through read-only
 * properties, and passes a wbbqci result to one of two helper methods. The helper is chosen from
 * nfhfus.ugdmgl.dbdhsh minus a wbbqdx.ivdtqr value, and its arguments are further ivdtqr values.
 */
using System;
#pragma warning disable CS1591
#pragma warning disable 1591
#pragma warning disable IDE0079
#pragma warning disable IDE1006
#pragma warning disable IDE0090
#nullable enable
namespace DrabeRelCode.Extensions;
internal sealed partial class wbbqcj : wbbpzg
{
    private readonly byte[] data;
    private readonly int size;
    internal int ukglns;


    internal bool ukglnt;
    internal int ukglnu;
    public wbbqcj(byte[] aobl, int aobm)
    {
        // The array reference is stored as given, not copied.
        this.data = aobl;
        this.size = aobm;
    }

    internal void rwxkcm(wbbqci result)
    {
        // Offsets 3 and 4 call rwxkcl with two values plus a flag that is true when ivdtqr returns
        // nonzero; offsets 0 to 2 call rwxkck with one value; any other offset throws.
        switch ((int)nfhfus.ugdmgl.dbdhsh - wbbqdx.ivdtqr(10))
        {
            case 4:
                {
                    this.rwxkcl(wbbqdx.ivdtqr(20), wbbqdx.ivdtqr(4), wbbqdx.ivdtqr(2) != 0, result);
                    break;
                }
            case 3:
                {
                    this.rwxkcl(wbbqdx.ivdtqr(10), wbbqdx.ivdtqr(4), wbbqdx.ivdtqr(3) != 0, result);
                    break;
                }
            case 2:
                {
                    this.rwxkck(wbbqdx.ivdtqr(4), result);
                    break;
                }
            case 1:
                {
                    this.rwxkck(wbbqdx.ivdtqr(10), result);
                    break;
                }
            case 0:
                {
                    this.rwxkck(wbbqdx.ivdtqr(2), result);
                    break;
                }
            default:
                {
                    throw new NotSupportedException();
                }
        }
    }

    public byte[] kjbrnm
    {
        get
        {
            // Returns the stored instance itself, so callers share it.
            return this.data;
        }
    }

    public int kjbrnn
    {
        get
        {
            return this.size;
        }
    }
}
