/*
 * Wraps an integer account id, with Empty (id -1) standing for no account.
 */
namespace Obbenix.Fa.Vats.Domain.Common.ValueObjects;

public record AccountId(int Id)
{
	public static AccountId Empty { get; } = new AccountId(-1);

	public static AccountId Of(int? id)
	{
		// Null, zero and negative ids all yield Empty, while Of(5) gives AccountId(5).
		return id is >= 1
				   ? new AccountId(id.GetValueOrDefault())
				   : Empty;
	}
}
