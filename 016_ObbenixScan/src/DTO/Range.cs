namespace Obbenix.Scan.DTO;

using System;

/// <summary>
/// This is a basic Range class.
/// There is no validation so make shure you don't use it in a place where validation is required.
/// In case the range is backwards then IsValid will help you find this bug.
/// </summary>
/// <typeparam name="T">The type of range</typeparam>
public partial class Range<T> where T : IComparable<T>
{
    #region Constructors

    /// <summary>
    /// Leaves both bounds at their defaults, which can be null for reference types.
    /// </summary>
    public Range()
    {
    }

    public Range(T minimum, T maximum)
    {
        this.Minimum = minimum;
        this.Maximum = maximum;
    }

    /// <summary>
    /// A range of one value, with both bounds equal.
    /// </summary>
    public Range(T singleValue) : this(singleValue, singleValue)
    {
    }

    #endregion

    #region Properties

    public T? Minimum { get; set; }

    public T? Maximum { get; set; }

    #endregion

    #region Methods.Public

    /// <summary>
    /// Formats as "[min - max]", e.g. "[1 - 5]".
    /// </summary>
    public override string ToString()
    {
        return string.Format("[{0} - {1}]", this.Minimum, this.Maximum);
    }

    /// <summary>
    /// The range is valid if minimum <= maximum
    /// </summary>
    /// <returns>True if the range is valid, false otherwise</returns>
    public bool IsValid()
    {
        // Throws when Minimum is null, since CompareTo is called on it.
        return this.Minimum!.CompareTo(this.Maximum) <= 0;
    }

    /// <summary>
    /// Check if the current range is inside the given range, e.g. it has at least two values and both values are inside the given range.<br />
    /// Since it's a biverval, we only have to check if the two values are inside the range.
    /// </summary>
    /// <param name="range">The range to use for comparison</param>
    /// <returns>True if inside the given range, else otherwise</returns>
    public bool IsInsideRange(Range<T> range)
    {
        // Both ranges must be valid, and both bounds of this one must fall within the other.
        return this.IsValid() && range.IsValid() && range.ContainsValue(this.Minimum!) && range.ContainsValue(this.Maximum!);
    }

    /// <summary>
    /// Check if the range contains the given range<br />
    /// Note that from two to zero values can be contained by the range. Zero because the range could exist without containing any values,
    /// which would make it impossible to check if the contained values are indeed inside the contained range.
    /// </summary>
    /// <param name="range">The range to use for comparison</param>
    /// <returns>True if the current range contains the given range, false otherwise</returns>
    public bool ContainsRange(Range<T> range)
    {
        // The mirror of IsInsideRange; ContainsValue is not shown here, so whether it includes the
        // bounds is set there.
        return this.IsValid() && range.IsValid() && this.ContainsValue(range.Minimum!) && this.ContainsValue(range.Maximum!);
    }

    #endregion
}
