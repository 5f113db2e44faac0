/*
 * Transport record for the four language texts. FromString and Empty repeat one text across all
 * four.
 */
namespace Obbenix.Fa.BuildingBlocks.Application.Localization;

public sealed record class LocalizedStringDto(string De, string En, string Fr, string It)
{
	public static LocalizedStringDto FromString(string value)
	{
		return new(value, value, value, value);
	}

	public static LocalizedStringDto Empty { get; } = FromString(string.Empty);
}
