/*
 * Form field flag bits. ReadOnly, Required and NoExport use the three lowest bits, and the
 * remaining flags run from 4096 (bit 12) to 67108864 (bit 26), each a single bit, so bits 3 to 11
 * stay unused.
 */
using System;

namespace Iron.BarCode.Extensions
{

    [Flags]
    internal enum FormFieldFlags : int
    {
        None = 0,
        ReadOnly = 1,
        Required = 2,
        NoExport = 4,
        Multiline = 4096,
        Password = 8192,
        NoToggleToOff = 16384,
        Radio = 32768,
        Pushbutton = 65536,
        Combo = 131072,
        Edit = 262144,
        Sort = 524288,
        FileSelect = 1048576,
        MultiSelect = 2097152,
        DoNotSpellCheck = 4194304,
        DoNotScroll = 8388608,
        Comb = 16777216,
        RadiosInUnison = 33554432,
        CommitOnSelectionChange = 67108864,
    }
}
