namespace Obbenix.Fa.BuildingBlocks.PostingsStream;

/// <summary>
/// Posting type as exposed by Legacy's Posting entity (0..8). Not necessarily identical to Fa's PostingType enum.
/// </summary>
public enum PostingType
{
    /// <summary>
    /// Values are cast straight from legacy integers, so renumbering them would silently change the
    /// meaning of stored postings.
    /// </summary>
    None = 0,
    Compound = 1,
    Invoice = 2,
    Payment = 3,
    WriteOff = 4,
    Discount = 5,
    Fee = 6,
    Difference = 7,
    SubPosting = 8
}
