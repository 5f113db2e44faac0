/*
 * Carries one image object's page index, object number, image byte length and pointer, bounds,
 * scale, translation and matrix across the native boundary. Fields are laid out in declaration
 * order. The parameterless constructor applies the initializers, such as scale 1.0 and a final
 * flag of 1.
 */
using System;
namespace Iron.BarCode.Extensions;

internal struct aieusi
{
    internal uint spycrm;
    internal uint spycrn;
    internal int spycro;
    internal IntPtr spycrp;
    internal double spycrq;
    internal double spycrr;
    internal double spycrs;
    internal double spycrt;
    internal double spycru = 1.0;
    internal double spycrv = 1.0;
    internal double spycrw = 0.0;
    internal double spycrx = 0.0;
    internal double spycry;
    internal double spycrz;
    internal double spycsa;
    internal double spycsb;
    internal double spycsc;
    internal double spycsd;
    internal int spycse = 0;
    internal int spycsf = 0;
    internal int spycsg = 0;
    internal int spycsh = 0;
    internal int spycsi = 0;
    internal int spycsj = 0;
    internal int spycsk = 1;

    public aieusi()
    {
    }
}
