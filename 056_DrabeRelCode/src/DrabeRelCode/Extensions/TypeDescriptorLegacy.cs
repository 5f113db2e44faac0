/*
 * Resolves licenses for component types through two cooperating classes. TypeDescriptorLegacy
 * finds a type's license provider from its LicenseProviderAttribute and keeps it in static, lazily
 * built caches, so the attribute is read once per type and one provider instance is shared per
 * provider type. LicenseManagerLegacy.GetLicense first tries the key saved in the LicenseContext,
 * then reads license text from a stream found by an ordered search of resources, files and
 * directories, and validates the text through LicenseLegacy. Static settings (BuiltInLicense,
 * LicensePath, AdditionalSearchPaths) are shared by every manager and steer that search, while
 * ContextLegacy belongs to each instance.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.IO;
using System.Security;
using System.Windows.Markup;

namespace DrabeRelCode.Extensions
{
    internal sealed class TypeDescriptorLegacy
    {
        /// <summary>
        /// Maps a component type to its resolved provider; a stored null means the type was already
        /// checked and has no provider.
        /// </summary>
        private static Dictionary<Type, object> _cache;
        /// <summary>
        /// Maps a provider's runtime type to its instance, so component types naming the same
        /// provider type reuse one object.
        /// </summary>
        private static Dictionary<Type, LicenseProvider> _providers;

        /// <summary>
        /// Returns null both for types not yet cached and for types cached as having no provider;
        /// IsInCache tells the two apart.
        /// </summary>
        private static LicenseProvider LookupProvider(Type type)
        {
            if (_cache != null && _cache.ContainsKey(type))
            {
                return (LicenseProvider)_cache[type];
            }
            return null;
        }

        private static Boolean IsInCache(Type type)
        {
            return (_cache != null && _cache.ContainsKey(type));
        }

        private static LicenseProvider GetProvider(Type type)
        {
            if (_providers != null && _providers.ContainsKey(type))
            {
                return _providers[type];
            }
            return null;
        }

        /// <summary>
        /// Caches null results too, so later calls skip the reflection lookup; only non-null
        /// providers are registered by their runtime type.
        /// </summary>
        private static void CacheProvider(Type type, LicenseProvider provider)
        {
            if (_cache == null)
            {
                _cache = new Dictionary<Type, object>();
            }
            _cache[type] = provider;
            if (provider == null)
            {
                return;
            }
            if (_providers == null)
            {
                _providers = new Dictionary<Type, LicenseProvider>();
            }
            _providers[provider.GetType()] = provider;
        }

        /// <summary>
        /// Example: for type A marked [LicenseProvider(typeof(P))], the first call finds nothing
        /// cached, reads the attribute, finds no P instance, creates one and caches A-&gt;P and
        /// P-&gt;instance; a later type B with the same attribute reuses that instance. A type
        /// without the attribute is cached as null and yields a null license.
        /// </summary>
        public static ComponentLicense GetLicense(String key, LicenseContext context, Type type, Object instance)
        {
            LicenseProvider _provider;
            LicenseProviderAttribute Marks;
            _provider = LookupProvider(type);
            if (_provider == null)
            {
                if (!IsInCache(type))
                {
                    // Passing false means only an attribute on the type itself counts, not one on
                    // a base class.
                    Marks = (LicenseProviderAttribute)Attribute.GetCustomAttribute(type, typeof(LicenseProviderAttribute), false);
                    if (Marks != null)
                    {
                        Type providerType = Marks.LicenseProvider;
                        _provider = GetProvider(providerType);
                        if (_provider == null)
                        {
                            // Activator.CreateInstance needs a public parameterless constructor on
                            // the provider type and throws otherwise.
                            _provider = (LicenseProvider)Activator.CreateInstance(providerType);
                        }
                    }
                    CacheProvider(type, _provider);
                }
            }
            ComponentLicense license = null;
            if (_provider != null)
            {
                license = _provider.GetLicense(key, type, instance);
            }
            return license;
        }
    }

    internal sealed class LicenseManagerLegacy : LicenseManager
    {
        private LicenseContextLegacy contextLegacy = null;

        /// <summary>
        /// Holds the name of an environment variable whose value is a license file path, not a path
        /// itself.
        /// </summary>
        private static String[] additionalSearchPaths;
        private static String builtInLicense;
        private static String licensePath;

        public static String[] AdditionalSearchPaths
        {
            get { return additionalSearchPaths; }
            set { additionalSearchPaths = value; }
        }

        public static String BuiltInLicense
        {
            get { return builtInLicense; }
            set { builtInLicense = value; }
        }
        public static String LicensePath
        {
            get { return licensePath; }
            set { licensePath = value; }
        }
        public LicenseContextLegacy ContextLegacy
        {
            get { return contextLegacy; }
            set { contextLegacy = value; }
        }

        public LicenseManagerLegacy() { }

        /// <summary>
        /// The parameterless constructor leaves ContextLegacy null, in which case
        /// GetLicenseInternalPoll attaches no context to the LicenseLegacy it builds.
        /// </summary>
        public LicenseManagerLegacy(LicenseContextLegacy context)
        {
            if (context == null)
            {
                throw new ArgumentNullException(nameof(context));
            }
            this.contextLegacy = context;
        }

        /// <summary>
        /// The context must be non-null because its saved key is read directly. When text read from
        /// a file or resource produces a license, that text is saved to the context, so the next
        /// call succeeds on the first branch without searching again.
        /// </summary>
        public override License GetLicense(LicenseContext context, Type type, Object instance)
        {
            License license = null;
            try
            {
                String licenseString = context.GetSavedLicenseKey(type);
                if (licenseString != null)
                {
                    license = GetLicenseInternalPoll(licenseString, context, type, instance);
                }
                if (license == null)
                {
                    // The reader disposes the found stream; a failed search throws
                    // FileNotFoundException, which the catch below wraps.
                    using (StreamReader r = new StreamReader(GetResourceStreamExtentionPrevent(context, type)))
                    {
                        licenseString = r.ReadToEnd();
                    }

                    if (licenseString != null)
                    {
                        license = GetLicenseInternalPoll(licenseString, context, type, instance);
                    }
                }

                if (license != null)
                {
                    context.SetSavedLicenseKey(type, licenseString);
                }
            }
            catch (Exception msg)
            {
                // A LicenseException is rethrown unchanged; any other failure is wrapped with the
                // type and instance so callers see one exception type.
                if (msg is LicenseException)
                {
                    throw;
                }
                throw new LicenseException(type, instance, msg.Message, msg);
            }
            return license;
        }
        protected License GetLicenseInternalPoll(String key, LicenseContext context, Type type, Object instance)
        {
            LicenseLegacy legacy = LicenseLegacy.CreateWithContext(key);
            if (ContextLegacy != null)
            {
                legacy.ContextLegacy = ContextLegacy;
            }
            return legacy.GetLicense(key, context, type, instance);
        }
        /// <summary>
        /// Sources are tried in order and the first existing one wins: an embedded resource named
        /// after the type's full name plus ".licx", the BuiltInLicense file, the file named by the
        /// LicensePath environment variable, the AppDomain license file, then the collected
        /// directories.
        /// </summary>
        Stream GetResourceStreamExtentionPrevent(LicenseContext extRun2, Type type)
        {
            Stream stream = type.Assembly.GetManifestResourceStream(type.FullName + ".licx");
            if (stream != null)
            {
                return stream;
            }

            String strLicensePath = builtInLicense;
            if (IsValidPathInternal(strLicensePath))
            {
                return new FileStream(strLicensePath, FileMode.Open, FileAccess.Read, FileShare.Read);
            }

            String text = licensePath;
            if (text != null && !String.IsNullOrEmpty(text))
            {
                String strLicensePathEnv = Environment.GetEnvironmentVariable(text);
                if (IsValidPathInternal(strLicensePathEnv))
                {
                    return new FileStream(strLicensePathEnv, FileMode.Open, FileAccess.Read, FileShare.Read);
                }
            }

            AppDomainSetup setupInformation = AppDomain.CurrentDomain.SetupInformation;
            if (setupInformation != null && IsValidPathInternal(setupInformation.LicenseFile))
            {
                return new FileStream(setupInformation.LicenseFile, FileMode.Open, FileAccess.Read, FileShare.Read);
            }

            // Configured AdditionalSearchPaths come first, so they take precedence over the
            // assembly and module directories added below.
            List<String> lstExtraPath = new List<String>();
            if (AdditionalSearchPaths != null)
            {
                lstExtraPath.AddRange(AdditionalSearchPaths);
            }

            ITypeResolutionService typeResService;
            if (extRun2 != null)
            {
                typeResService = (ITypeResolutionService)extRun2.GetService(typeof(ITypeResolutionService));
                if (typeResService != null)
                {
                    String text2 = typeResService.GetPathOfAssembly(type.Assembly.GetName());
                    if (text2 != null && text2.Length > 0)
                    {
                        lstExtraPath.Add(Path.GetDirectoryName(text2));
                    }
                }
            }

            String fullName = type.Module.FullyQualifiedName;
            if (fullName != null)
            {
                String fullPathName = Path.GetDirectoryName(fullName);
                if (fullPathName != null && fullPathName.Length > 0)
                {
                    lstExtraPath.Add(fullPathName);
                }
            }

            // Keeps the last failure from probing a directory, such as a bad path in Path.Combine
            // or an open error, as the inner exception; the remaining directories are still tried.
            Exception ex2 = null;
            String licFileName = type.Assembly.GetName().Name;
            foreach (String text3 in lstExtraPath)
            {
                try
                {
                    Boolean flag = false;
                    // Example: for an assembly named Foo and directory dir, the loop probes
                    // dir\Foo.licx and then dir\Foo.lic.
                    for (int i = 0; i <= 1; i++)
                    {
                        String text4 = Path.Combine(text3, licFileName);
                        if (i == 0)
                        {
                            text4 += ".licx";
                        }
                        else if (i == 1)
                        {
                            text4 += ".lic";
                        }
                        if (IsValidPathInternal(text4))
                        {
                            flag = true;
                            return new FileStream(text4, FileMode.Open, FileAccess.Read, FileShare.Read);
                        }
                    }
                }
                catch (Exception ex3)
                {
                    ex2 = ex3;
                }
            }

            // Reaching this point means no source matched, so a FileNotFoundException is thrown.
            if (stream == null)
            {
                throw new FileNotFoundException(SR.LicFileNotFound, ex2);
            }
            return stream;
        }
        /// <summary>
        /// Returns false for null or empty input; File.Exists also returns false instead of
        /// throwing for invalid paths or missing permission. The file can still vanish before it is
        /// opened, and then the FileStream constructor throws.
        /// </summary>
        private Boolean IsValidPathInternal(String path2)
        {
            if (String.IsNullOrEmpty(path2))
            {
                return false;
            }
            if (!File.Exists(path2))
            {
                return false;
            }
            return true;
        }
    }
}
