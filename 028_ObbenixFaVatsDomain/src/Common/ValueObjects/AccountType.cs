/*
 * Fixed set of four account types, each carrying a Debit flag, exposed as shared static instances.
 * Of maps codes 1 to 4 onto those instances and throws UnknownAccountTypeException for any other
 * code.
 */
using Obbenix.Fa.Vats.Domain.Exceptions;

namespace Obbenix.Fa.Vats.Domain.Common.ValueObjects;

public abstract record AccountType(bool Debit)
{
	public static AccountType Assets { get; } = new AccountTypeImpl(1, true);

	public static AccountType Liabilities { get; } = new AccountTypeImpl(2, false);

	public static AccountType Revenue { get; } = new AccountTypeImpl(3, true);

	public static AccountType Costs { get; } = new AccountTypeImpl(4, false);

	public static AccountType Of(int type)
	{
		return type switch
		{
			1 => Assets,
			2 => Liabilities,
			3 => Revenue,
			4 => Costs,
			_ => throw new UnknownAccountTypeException("Unknown account type")
		};
	}
	/// <summary>
	/// Keeps the numeric code so that types with the same Debit value, such as Assets and Revenue,
	/// still compare unequal.
	/// </summary>
	private sealed record AccountTypeImpl(int Type, bool Debit): AccountType(Debit);
}
