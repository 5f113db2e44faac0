namespace Obbenix.Scan.DTO;

using System;

public partial class Range<T> where T : IComparable<T>
{
    /// <summary>
    /// True when the value lies between the bounds, both bounds included, so a range of one value
    /// contains that value.
    /// </summary>
    public bool ContainsValue(T value)
    {
        return this.Minimum!.CompareTo(value) <= 0 && value.CompareTo(this.Maximum!) <= 0;
    }
}
