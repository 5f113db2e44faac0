/*
 * Offers two fixed account areas, Balance (Id 1) and Nominal (Id 2). The private constructor
 * allows no others.
 */
namespace Obbenix.Fa.Cockpits.Domain.Entities.Common;

public record AccountArea
{
    private AccountArea(int id) => Id = id;

    public int Id { get; }
    
    public static AccountArea Balance { get; } = new(1);
    public static AccountArea Nominal { get; } = new(2);
}
