/*
 * Base type for named entries. The name is fixed at construction in ekdxny, and most numeric
 * properties can be set only by derived classes. Its static helpers build lowercase lookup keys
 * from a name and style flags, and jkvlwl and jkvlwm default to false unless overridden.
 */
using System;

namespace DrabeRelCode.Extensions;

internal class kytdee {
    protected kytdee(string name) {
        ekdxny = name;
    }

    internal static string oirfgn(kytdhl source) {
        return source.thgcmc.qtimgh;
    }

    internal static string oirfgo(string name) {
        return name.ToLowerInvariant();
    }

    /// <summary>
    /// Each flag counts as set only when every bit of its mask is present in style, and the two
    /// results become the bold and italic arguments.
    /// </summary>
    internal static string oirfgp(string name, kytdgb style) {
        return oirfgq(name, ((int)style & kytdkl.bpqynq(2)) == kytdkl.bpqynq(2), ((int)style & kytdkl.bpqynq(9)) == kytdkl.bpqynq(9));
    }

    /// <summary>
    /// Builds the invariant-lowercase name, then one separator, then a bold suffix and an italic
    /// suffix, each replaced by an empty string when its flag is false. With both flags false the
    /// key is just the lowered name plus the separator.
    /// </summary>
    internal static string oirfgq(string name, bool bold, bool italic) {
        return name.ToLowerInvariant() + kytdko.bpqyoa("_", 59206) + (bold ? kytdko.bpqyoa("_b", 62471) : string.Empty) +
               (italic ? kytdko.bpqyoa("_i", 62944) : string.Empty);
    }

    public int ekdxnq { get; protected set; }

    public int ekdxnr { get; protected set; }

    public int ekdxns { get; protected set; }

    public string ekdxnt { get; }

    public int ekdxnu { get; }

    public string ekdxnv { get; protected set; }

    public virtual bool jkvlwl => false;

    public bool ekdxnw { get; }

    public virtual bool jkvlwm => false;

    public float ekdxnx { get; protected set; }

    public string ekdxny { get; }

    public int ekdxnz { get; protected set; }

    public int ekdxoa { get; protected set; }

    public int ekdxob { get; protected set; }

    public int ekdxoc { get; protected set; }

    public int ekdxod { get; protected set; }

    public int ekdxoe { get; protected set; }

    public int ekdxof { get; protected set; }

    public int ekdxog { get; protected set; }

    public string ekdxoh { get; }

    public string ekdxoi { get; }

    public int ekdxoj { get; protected set; }

    public int ekdxok { get; protected set; }

    public int ekdxol { get; protected set; }

    public int ekdxom { get; protected set; }

    public int ekdxon { get; protected set; }
}
