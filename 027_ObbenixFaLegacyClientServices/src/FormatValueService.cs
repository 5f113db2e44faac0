/*
 * Turns a decimal currency amount into text by passing it to TzFormat.
 */
using Obbenix.Fa.Client.Framework.Framework.Services;
using IxtaVik;

namespace Obbenix.Fa.Legacy.Client.Services;

public class FormatValueService: IFormatValueService
{
    public string ConvertCurrencyToString(decimal value) => TzFormat.ConvertCurrencyToString(value);
}
