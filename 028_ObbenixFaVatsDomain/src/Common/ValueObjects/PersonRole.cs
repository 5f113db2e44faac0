/*
 * Person roles are fixed shared instances of a private sealed subtype, and Of turns a stored id
 * back into one of them.
 */
namespace Obbenix.Fa.Vats.Domain.Common.ValueObjects;

public abstract record PersonRole(int Value)
{
    private static readonly PersonRoleImpl UnknownValue = new(1);
    private static readonly PersonRoleImpl DebtorValue = new(2);
    private static readonly PersonRoleImpl CreditorValue = new(3);

    public static PersonRole Unknown => UnknownValue;
    public static PersonRole Debtor => DebtorValue;
    public static PersonRole Creditor => CreditorValue;


    /// <summary>
    /// Only 2 and 3 map to their own roles; null, 1 and every other id give Unknown, so Of(99)
    /// returns the same instance as Of(1).
    /// </summary>
    public static PersonRole Of(int? id)
    {
        return id switch
        {
            2 => Debtor,
            3 => Creditor,
            _ => Unknown
        };
    }

    private sealed record PersonRoleImpl(int Value)
        : PersonRole(Value);
}
