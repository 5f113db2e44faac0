/*
 * Posting kinds are numbered 1 to 8, and each kind is a shared instance of a private sealed
 * subtype. The public static properties return those instances. Of maps a stored integer back to
 * one of them, and record equality compares them by Id.
 */
namespace Obbenix.Fa.Vats.Domain.Common.ValueObjects;

public abstract record PostingType(int Id)
{
    private static readonly PostingTypeImpl GlValue = new(1);
    private static readonly PostingTypeImpl InvoiceValue = new(2);
    private static readonly PostingTypeImpl PaymentValue = new(3);
    private static readonly PostingTypeImpl WriteOffValue = new(4);
    private static readonly PostingTypeImpl DiscountValue = new(5);
    private static readonly PostingTypeImpl FeeValue = new(6);
    private static readonly PostingTypeImpl DifferenceValue = new(7);
    private static readonly PostingTypeImpl SubPostingValue = new(8);

    public static PostingType Gl => GlValue;
    public static PostingType Invoice => InvoiceValue;
    public static PostingType Payment => PaymentValue;
    public static PostingType WriteOff => WriteOffValue;
    public static PostingType Discount => DiscountValue;
    public static PostingType Fee => FeeValue;
    public static PostingType Difference => DifferenceValue;
    public static PostingType SubPosting => SubPostingValue;

    /// <summary>
    /// Of never throws for an unknown id: 0, 9 and negative ids all return Gl, so after mapping
    /// they look the same as a real id of 1.
    /// </summary>
    public static PostingType Of(int id)
    {
        return id switch
        {
            1 => GlValue,
            2 => InvoiceValue,
            3 => PaymentValue,
            4 => WriteOffValue,
            5 => DiscountValue,
            6 => FeeValue,
            7 => DifferenceValue,
            8 => SubPostingValue,
            _ => GlValue
        };
    }

    /// <summary>
    /// This is the only concrete subtype declared here, and the static fields above are its only
    /// instances.
    /// </summary>
    private sealed record PostingTypeImpl(int Id)
        : PostingType(Id);
}
