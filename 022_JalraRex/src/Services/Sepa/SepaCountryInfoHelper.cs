/*
 * Decides whether a country supports SEPA by checking an ISO code against a set of non-SEPA
 * countries built once in the constructor. The set comes from an optional JSON file whose
 * dictionary keys are the country codes, or from a built-in list when no usable file is found.
 * Lookups ignore case.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace JalraRex.Services.Sepa
{
    public class SepaCountryInfoHelper : ISepaCountryInfoHelper
    {
        /// <summary>
        /// Built-in non-SEPA codes, used when the configuration file is absent, empty, unreadable
        /// or not accessible.
        /// </summary>
        private static readonly IReadOnlyCollection<string> FallbackNonSepaCountries =
        [
            "AL", "AM", "AZ", "BY", "BA", "GE", "KZ", "MD", "MK", "RU", "RS", "TR", "UA"
        ];

        public SepaCountryInfoHelper(string configFilePath = null)
        {
            _nonSepaCountries = LoadNonSepaCountries(configFilePath);
        }

        public bool IsSepaSupported(string countryIsoCode)
        {
            // Blank or null codes count as unsupported; other codes are trimmed and matched
            // case-insensitively, so "ru " matches RU and gives false.
            if (string.IsNullOrWhiteSpace(countryIsoCode))
                return false;

            return !_nonSepaCountries.Contains(countryIsoCode.Trim());
        }

        private static HashSet<string> LoadNonSepaCountries(string configFilePath)
        {
            if (!string.IsNullOrWhiteSpace(configFilePath) && File.Exists(configFilePath))
            {
                try
                {
                    string json = File.ReadAllText(configFilePath);
                    var configObject = JsonSerializer.Deserialize<NonSepaCountriesConfiguration>(json);

                    // An empty dictionary falls back to the built-in list; only the keys are used
                    // and the values are ignored.
                    if (configObject != null && configObject.FallbackNonSepaCountries.Count > 0)
                    {
                        return new HashSet<string>(
                            configObject.FallbackNonSepaCountries.Select(x => x.Key),
                            StringComparer.OrdinalIgnoreCase);
                    }
                }
                catch (IOException)
                {
                }
                catch (UnauthorizedAccessException)
                {
                }
            }

            return new HashSet<string>(FallbackNonSepaCountries, StringComparer.OrdinalIgnoreCase);
        }

        private readonly HashSet<string> _nonSepaCountries;
    }

    public sealed class NonSepaCountriesConfiguration
    {
        public Dictionary<string, string> FallbackNonSepaCountries { get; set; } = [];
    }
}
