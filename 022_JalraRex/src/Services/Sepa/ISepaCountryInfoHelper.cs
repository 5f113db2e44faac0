/*
 * A single predicate reporting whether a country ISO code supports SEPA.
 */
namespace JalraRex.Services.Sepa
{
    public interface ISepaCountryInfoHelper
    {
        bool IsSepaSupported(string countryIsoCode);
    }
}
