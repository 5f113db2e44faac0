/*
 * Turns a decimal amount into its currency display string.
 */
namespace Obbenix.Fa.Client.Framework.Framework.Services;

public interface IFormatValueService
{
    string ConvertCurrencyToString(decimal value);
}
