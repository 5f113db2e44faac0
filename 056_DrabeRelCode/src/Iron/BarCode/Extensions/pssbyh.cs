/*
 * Holds the cached result of an online license check as a record serialized with Newtonsoft.Json.
 * The constructor fills in the key, a Response marker, the product name and the update time, then
 * stores a digest of those fields in okqwml. ximcrx later recomputes the digest through ybbjjs and
 * compares it with the stored one. okqwmr measures the record's age in seconds against one of two
 * limits, chosen by the Response marker.
 */
using System;
using Newtonsoft.Json;

namespace Iron.BarCode.Extensions;
#nullable enable
[psscae("OnlineValidation")]
[psscaf(true)]
internal class pssbyh : psscad<pssbyh>
{
    /// <summary>
    /// These are the two Response markers: the constructor writes usxhjh when isOnline is true and
    /// usxhji when it is false.
    /// </summary>
    public static readonly string usxhjh = psscez.kwbmiq(16015);
    public static readonly string usxhji = psscez.kwbmiq(16005);
    private static readonly int usxhjf = psscfa.kwbmit(1086);
    private static readonly int usxhjg = psscfa.kwbmit(1087);

    [JsonIgnore]
    public override bool ximcrx
    {
        get
        {
            // Every required field must be present and the stored digest must equal a freshly
            // computed one, so changing any formatted field without recomputing okqwml makes this
            // check fail.
            if (!string.IsNullOrEmpty(okqwmh) && !string.IsNullOrEmpty(mbdtap) && !string.IsNullOrEmpty(okqwmi) && okqwmj != null && !string.IsNullOrEmpty(okqwml) && okqwml == ybbjjs())
            {
                if (!(mbdtap == usxhjh))
                {
                    return mbdtap == usxhji;
                }
                return psscfa.kwbmit(0) != 0;
            }
            return psscfa.kwbmit(1) != 0;
        }
    }
    [JsonIgnore]
    public override bool okqwmr
    {
        get
        {
            DateTime? okqwmk = this.okqwmk;
            if (okqwmk.HasValue)
            {
                // A null or usxhji Response is aged against usxhjf seconds and a usxhjh Response
                // against usxhjg seconds; any other Response value skips the time comparison and
                // returns a constant.
                if (mbdtap != null && mbdtap != usxhji)
                {
                    if (!(mbdtap != usxhjh))
                    {
                        DateTime? nullable = this.okqwmk;
                        DateTime? nullable2 = ((nullable == null) ? ((DateTime?)null) : new DateTime?(nullable.GetValueOrDefault().AddSeconds(usxhjg)));
                        return DateTime.UtcNow > nullable2;
                    }
                    return psscfa.kwbmit(0) != 0;
                }
                DateTime? nullable5 = this.okqwmk;
                DateTime? nullable6 = ((nullable5 == null) ? ((DateTime?)null) : new DateTime?(nullable5.GetValueOrDefault().AddSeconds(usxhjf)));
                return DateTime.UtcNow > nullable6;
            }
            return psscfa.kwbmit(0) != 0;
        }
    }
    [JsonProperty("Response")]
    public string mbdtap
    {
        get;
        set;
    }
    [JsonProperty("MachineId")]
    public string mbdtaq
    {
        get;
        set;
    }
    [JsonProperty("ProjectId")]
    public string mbdtar
    {
        get;
        set;
    }
    [JsonProperty("Location")]
    public string mbdtas
    {
        get;
        set;
    }
    [JsonProperty("NumberOfConnectionsFailed")]
    public int? mbdtat
    {
        get;
        set;
    }

    public pssbyh()
    {
    }
    
    public pssbyh(string appKey, bool isOnline, string iwanttouselicense, DateTime lastUpdate, int? numberOfConnectionFailed = null)
    {
        okqwmh = appKey;
        mbdtap = isOnline ? usxhjh : usxhji;
        okqwmi = iwanttouselicense;
        okqwmj = lastUpdate;
        // The digest is taken after the fields it reads are assigned. mbdtat is not a format
        // argument, so setting it afterwards leaves the digest unchanged.
        okqwml = ybbjjs();
        if (numberOfConnectionFailed.HasValue)
        {
            mbdtat = numberOfConnectionFailed;
        }
    }

    public override string ybbjjs()
    {
        string format = psscez.kwbmiq(16106);
        // Each field goes into the slot index returned by psscfa.kwbmit, so the placeholders in
        // the format string must match those indices. mbdtat is not among the arguments.
        object?[] args = new object?[psscfa.kwbmit(19)];
        args[psscfa.kwbmit(1)] = okqwmh;
        args[psscfa.kwbmit(0)] = mbdtaq;
        args[psscfa.kwbmit(2)] = mbdtar;
        args[psscfa.kwbmit(4)] = mbdtas;
        args[psscfa.kwbmit(3)] = mbdtap;
        args[psscfa.kwbmit(64)] = okqwmi;
        args[psscfa.kwbmit(72)] = okqwmj;
        args[psscfa.kwbmit(54)] = okqwmk;
        string input = string.Format(format, args);
        return pssbyw.kcjaqy(input);
    }
}
