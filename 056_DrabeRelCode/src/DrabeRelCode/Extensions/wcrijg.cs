/*
 * Parses license text into a wcrijl store built over a new wcriix and validates only the first
 * parsed entry. Validate checks in order: the store's aygtfc flag against juolhc, the uetskc date,
 * then each uetskk condition, returning the first failing result. vvidmh reduces this to a bool,
 * while vvidmi hands the result to wcrila.afrwkz and returns the license.
 */
using System;

namespace DrabeRelCode.Extensions
{
    internal sealed class wcrijg
    {
        public string juolhc { get; set; }

        public bool vvidmh(string licenseText)
        {
            if (licenseText == null)
            {
                throw new ArgumentNullException(nameof(licenseText));
            }

            // Empty text skips parsing and gives false; any exception from parsing or validation
            // is swallowed and also gives false.
            if (licenseText.Length > 0)
            {
                try
                {
                    wcrijl store = new wcrijl(new wcriix());

                    store.wjmkzv(licenseText);

                    if (store.aygtfe.Count > 0)
                    {
                        return this.Validate(store, store.aygtfe[0]).nsrnin();
                    }
                }
                catch (Exception)
                {
                }
            }
            return false;
        }

        public wcrijh vvidmi(string licenseText, System.Type targetType = null, object targetInstance = null)
        {
            if (licenseText == null)
            {
                throw new ArgumentNullException(nameof(licenseText));
            }

            var store = new wcrijl(new wcriix());

            store.wjmkzv(licenseText);

            // No parsed entry throws the exception built by wcrila.qommfk.nsrnio.
            if (store.aygtfe.Count == 0)
            {
                throw wcrila.qommfk.nsrnio(null);
            }
            
            // An entry that is not a wcrijh throws InvalidCastException here.
            wcrijh license = (wcrijh)store.aygtfe[0];

            wcrila.afrwkz(this.Validate(store, license, targetType, targetInstance));

            return license;
        }

        private wcrikz Validate(wcrijl store, wcrilh license, System.Type targetType = null, object targetInstance = null)
        {
            if (store.aygtfc)
            {
                // With aygtfc set, an empty juolhc yields qommfo, and fqyagx returning false or
                // throwing yields qommfm.
                if (string.IsNullOrEmpty(this.juolhc))
                {
                    return wcrila.qommfo;
                }

                try
                {
                    if (false == new wcrifo().fqyagx(this.juolhc, store.aygtfa, store.aygtfb))
                    {
                        return wcrila.qommfm;
                    }
                }
                catch (Exception)
                {
                    return wcrila.qommfm;
                }
            }
            else
            {
                // Without aygtfc, a non-empty juolhc is itself a mismatch.
                if (false == string.IsNullOrEmpty(this.juolhc))
                {
                    return wcrila.qommfm;
                }
            }

            if (license.uetskc.HasValue)
            {
                DateTime today = DateTime.UtcNow;
                // Only UTC calendar days are compared: a uetskc on 10 June UTC passes all of that
                // day and fails from 11 June.
                if (today.Date > license.uetskc.Value.ToUniversalTime().Date)
                {
                    return wcrila.qommfn;
                }
            }

            if (license.uetskk.Count > 0)
            {
                var context = wcrigx.cosdmd.jggpos;
                foreach (var condition in license.uetskk)
                {
                    if (string.IsNullOrEmpty(condition.tudxvw))
                    {
                        // This writes into the license's own condition, so the default stays after
                        // validation.
                        condition.tudxvw = license.uetsjz;
                    }

                    var outcome = condition.ywxeqx(context, targetType, targetInstance);
                    var result = wcrikz.nsrnik(condition, outcome);
                    if (result.nsrnin())
                    {
                        continue;
                    }

                    return result;
                }
            }

            // Reached only when every check passed.
            return wcrila.qommfh;
        }
    }
}
