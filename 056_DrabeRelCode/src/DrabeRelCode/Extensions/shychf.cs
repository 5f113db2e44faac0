/*
 * Checks whether a type is licensed by finding the license provider its LicenseProviderAttribute
 * names and asking that provider for a license. Providers are cached both per licensed type and
 * per provider type, in two lazily built dictionaries guarded by one lock, so each provider type
 * is instantiated once. The public entry points all go through ValidateInternal, differing only in
 * whether failures throw and whether the license is returned or disposed. When no instance is
 * given, validation continues up the base-type chain, and the result of the deepest base checked
 * is returned.
 */
using System;
using System.Security.Cryptography;
using System.ComponentModel;
using System.Collections.Generic;

using DrabeRelCode;

namespace DrabeRelCode.Extensions
{
    internal sealed partial class shychf
    {
        /// <summary>
        /// Keyed by provider runtime type, so types whose attributes name the same provider type
        /// share one instance.
        /// </summary>
        private static volatile Dictionary<Type, Object> providerInstances;
        /// <summary>
        /// Keyed by licensed type; a null value is stored when a type has no provider attribute.
        /// </summary>
        private static volatile Dictionary<Type, shycje> providers;

        public static shycjc opebnn
        {
            // The context handed to every validation started through ValidateInternal.
            get { return shycjt.bakvqr.lgbwih; }
        }

        public static void oeckwr(Type type, shycje provider)
        {
            CacheProvider(type, provider);
        }

        /// <summary>
        /// Throws shyche on failure; on success the license is only disposed, not returned.
        /// </summary>
        public static void oeckws(Type type)
        {
            shycod context;

            if (!ValidateInternal(type, null, true, out context))
            {
                throw new shyche(type);
            }

            if (context is IDisposable) {
                 ((IDisposable)context).Dispose();
            }
        }

        /// <summary>
        /// Throws on failure; the caller owns the returned license and must dispose it.
        /// </summary>
        public static shycod oeckwt(Type type, Object instance)
        {
            shycod context;

            if (!ValidateInternal(type, instance, true, out context))
            {
                throw new shyche(type, instance);
            }

            return context;
        }

        /// <summary>
        /// Never throws from provider failures: a provider exception just yields false.
        /// </summary>
        public static bool oeckwu(Type type)
        {
            shycod context;
            var isValid = ValidateInternal(type, null, false, out context);
            if (context is IDisposable) {
                 ((IDisposable)context).Dispose();
            }

            return isValid;
        }

        public static bool oeckwv(Type type)
        {
            shycod context;
            var isValid = ValidateInternal(type, null, false, out context);
            if (context is IDisposable) {
                 ((IDisposable)context).Dispose();
            }

            return isValid;
        }

        /// <summary>
        /// Non-throwing variant whose license is handed to the caller undisposed.
        /// </summary>
        public static bool oeckww(Type type, Object instance, out shycod license)
        {
            return ValidateInternal(type, instance, false, out license);
        }

        private static bool ValidateInternal(Type type, Object instance, bool allowExceptions, out shycod license)
        {
            return ValidateInternalRecursive(opebnn, type, instance, allowExceptions, out license);
        }

        private static bool ValidateInternalRecursive(shycjc context, Type type, Object instance, bool allowExceptions, out shycod license)
        {
            // The out parameter must be set before any return, including the early false result.
            license = default(shycod);
            // First check the local cache of providers.
            //
            shycje prov = GetCachedProvider(type);
            // A null from the cache can mean either not looked up yet or cached as having no
            // provider, so oeckxb is also consulted before searching again.
            if (prov == null && !oeckxb(type))
            {
                System.ComponentModel.LicenseProviderAttribute attr = (System.ComponentModel.LicenseProviderAttribute)
                                                       shycmx.kmynqc(type, typeof(System.ComponentModel.LicenseProviderAttribute), false);

                // Without the attribute prov stays null and this type needs no license.
                if (attr != null)
                {
                    Type licenseType = attr.LicenseProvider;

                    // Reuses an instance created earlier for the same provider type before making
                    // a new one.
                    prov = GetCachedProviderInstance(licenseType);
                    if (prov == null)
                    {
                        prov = (shycje)shycmx.kmynqa(licenseType);
                    }
                }

                // Caches the result even when null, so later calls skip the attribute search.
                CacheProvider(type, prov);
            }

            if (prov != null)
            {
                try
                {
                    license = prov.GetLicense(context, type, instance);
                }
                catch (Exception)
                {
                    // When exceptions are not allowed the error is swallowed, license stays null
                    // and the check fails below.
                    if (allowExceptions) { throw; }
                }

                // A provider that grants no license fails the type; a type without a provider
                // passes.
                if (license == null)
                {
                    return false;
                }
            }

            // Without an instance, the base types are validated as well, up to but not including Object.
            //
            if (instance == null)
            {
                Type baseType = type.BaseType;

                // Stops at object or at a type with no base; for C : B : A : object with no
                // instance, C, B and A are checked and A returns true.
                if (baseType != typeof(object) && baseType != null)
                {
                    if (license is IDisposable) {
                        ((IDisposable)license).Dispose();
                    }
                    // The license of this level is already disposed, and the base level's license
                    // is disposed and cleared too, so only the boolean leaves a recursive check.
                    var isValid = ValidateInternalRecursive(context, baseType, null, allowExceptions, out license);
                    if (license is IDisposable) {
                        ((IDisposable)license).Dispose();
                    }
                    license = null;
                    return isValid;
                }
            }

            return true;
        }

        private static shycje GetCachedProviderInstance(Type providerType)
        {
            lock(syncRoot)
            {
                if (providerInstances == null)
                {
                    return null;
                }
                else
                {
                    object o;
                    providerInstances.TryGetValue(providerType, out o);
                    return (shycje)(o);
                }
            }
        }

        private static void CacheProvider(Type type, shycje provider)
        {
            lock (syncRoot)
            {
                // Construct the dictionary if it hasn't been constructed yet
                if (providers == null)
                {
                    providers = new Dictionary<Type, shycje>();
                }
                providers[type] = provider;

                if (provider != null)
                {
                    if (providerInstances == null)
                    {
                        providerInstances = new Dictionary<Type, object>();
                    }
                    // Registers the provider under its runtime type for the lookup in
                    // GetCachedProviderInstance.
                    providerInstances[provider.GetType()] = provider;
                }
            }
        }

        private static shycje GetCachedProvider(Type type)
        {
            lock (syncRoot)
            {
                if (providers == null)
                {
                    return null;
                }
                else
                {
                    shycje o;
                    providers.TryGetValue(type, out o);
                    return o;
                }
            }
        }

        /// <summary>
        /// Guards both dictionaries and their lazy creation.
        /// </summary>
        private static readonly Object syncRoot = new object();
    }
}
