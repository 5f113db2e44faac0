/*
 * Identifies an invoice by a number and a PersonRole, and Of returns Empty for any unusable input.
 */
namespace Obbenix.Fa.Vats.Domain.Common.ValueObjects;

public record InvoiceId
{
    public int Number { get; init; }
    public PersonRole PersonRole { get; init; }

    public bool IsEmpty => this == Empty;

    public static InvoiceId Empty => new(0, PersonRole.Unknown);

    public InvoiceId(int Number, PersonRole PersonRole)
    {
        this.Number = Number;
        this.PersonRole = PersonRole;
    }

    public static InvoiceId Of(int? number, int? personRoleValue)
    {
        var personRole = PersonRole.Of(personRoleValue);
        if (personRole == PersonRole.Unknown)
            return Empty;
        // A null number becomes 0, so Of(null, role) and Of(0, role) both return Empty.
        if (number.GetValueOrDefault() < 1)
            return Empty;

        // number.Value is non-null here, because the check above already returned for null.
        return new(number.Value, personRole);
    }

    /// <summary>
    /// Passes the role's Value back through Of, so the same number and role checks apply.
    /// </summary>
    public static InvoiceId DebtorOf(int? number)
    {
        return Of(number, PersonRole.Debtor.Value);
    }

    public static InvoiceId CreditorOf(int? number)
    {
        return Of(number, PersonRole.Creditor.Value);
    }

    public void Deconstruct(out int Number, out PersonRole PersonRole)
    {
        Number = this.Number;
        PersonRole = this.PersonRole;
    }
}
