/*
 * Positional record that carries the four language values with init-only properties. Of copies a
 * LocalizedString field by field and turns null into the shared Empty instance.
 */
namespace Obbenix.Fa.Cockpits.Utilities.Localization;

public record LocalizedStringDto(string De, string En, string Fr, string It)
{
    public static LocalizedStringDto Empty
    {
        get;
    } = new LocalizedStringDto(string.Empty, string.Empty, string.Empty, string.Empty);

    public static LocalizedStringDto Of(LocalizedString localizedString)
        => localizedString != null
            ? new LocalizedStringDto(  localizedString.DeValue,
                localizedString.EnValue,
                localizedString.FrValue,
                localizedString.ItValue)
            : Empty;
}
