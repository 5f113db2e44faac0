/*
 * Finds a license key for a type and turns it into a license object. GetLicense first tries a key
 * already cached in the context. Failing that, it reads a key from an embedded resource or from
 * the first accepted file found in a fixed search order. Any key that produced a license is stored
 * back in the context. Each candidate file is raised through the aeirpk event before it is opened.
 * The search path list, explicit file path and environment variable name are static, so all
 * instances share them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.IO;
using System.Reflection;

namespace DrabeRelCode.Extensions
{
    internal sealed partial class wcried : wcrigi
    {
        /// <summary>
        /// Copied onto each key object built in CreateKeyInfo; when null, the key object keeps
        /// whatever provider it already had.
        /// </summary>
        private wcrigp provider;
        private static String[] searchPaths;
        private static String licenseFilePath;
        private static String environmentVariableName;
        public event EventHandler<wcriec> aeirpk;
        public static String[] ufidxx { get { return searchPaths; } set { searchPaths = value; } }
        public static String ufidxy { get { return licenseFilePath; } set { licenseFilePath = value; } }
        public static String ufidxz { get { return environmentVariableName; } set { environmentVariableName = value; } }
        public wcrigp ufidya { get { return provider; } set { provider = value; } }

        public wcried()
        {
        }

        public wcried(wcrigp provider)
        {
            // The parameterless constructor leaves the provider null, but this overload refuses
            // null outright.
            if (provider == null) throw new ArgumentNullException("gryimgfti");
            this.provider = provider;
        }

        /// <summary>
        /// Returns null only when a found key fails validation; a missing key file surfaces as a
        /// wcriei wrapping the FileNotFoundException.
        /// </summary>
        public wcrilh GetLicense(wcrigg context, Type type, Object instance)
        {
            wcrilh license = null;

            try
            {
                var key = context.wsycxt(type);
                var obj = key == null;

                if (!obj)
                {
                    // A cached key that validates to null is not final: the code falls through and
                    // reads the key again from a stream.
                    license = ValidateKey(key, context, type, instance);
                }

                if (license == null)
                {
                    using (var stream = OpenLicenseStream(context, type))
                    {
                        // The entire stream text is taken as the key.
                        key = new StreamReader(stream).ReadToEnd();
                    }

                    if (key != null)
                    {
                        license = ValidateKey(key, context, type, instance);
                    }
                }

                if (license != null)
                {
                    // Stored only on success, so the next call for the same type takes the cached
                    // branch.
                    context.wsycxu(type, key);
                }
            }
            catch (Exception exception)
            {
                // A wcriei is rethrown unchanged so it is not wrapped twice; any other exception
                // is wrapped with the type, instance and original message.
                if (exception is wcriei)
                {
                    throw;
                }

                throw new wcriei(type, instance, exception.Message, exception);
            }

            return license;
        }

        protected wcrilh ValidateKey(String licenseKey, wcrigg context, Type type, Object instance)
        {
            var keyInfo = CreateKeyInfo(licenseKey);
            return keyInfo.tvvtiu(licenseKey, context, type, instance);
        }

        protected void OnFileFound(wcriec e)
        {
            // Copying the delegate to a local keeps the null check and the call on the same value
            // even if a handler is removed in between.
            var handler = aeirpk;

            if (handler != null)
            {
                handler(this, e);
            }
        }

        private wcriky CreateKeyInfo(String key)
        {
            var result = wcriky.tvvtim(key);

            if (ufidya != null)
            {
                result.oykejq = ufidya;
            }

            return result;
        }

        private Stream OpenLicenseStream(wcrigg context, Type type)
        {
            // An embedded resource, named from the type's full name plus a suffix, wins over every
            // file source.
            var stream = type.Assembly.GetManifestResourceStream(type.FullName + ofiafihinvlnwqwj());
            if (stream != null)
            {
                return stream;
            }

            // Try the explicitly set file path first.
            var path = ufidxy;
            if (IsAcceptedFile(path))
            {
                return new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read);
            }

            // Try the environment variable next.
            var environment = ufidxz;
            string variable = null;
            if (!String.IsNullOrEmpty(environment))
            {
                variable = Environment.GetEnvironmentVariable(environment);
                if (IsAcceptedFile(variable))
                {
                    return new FileStream(variable, FileMode.Open, FileAccess.Read, FileShare.Read);
                }
            }

            // Try the AppDomain license file next.
            var setup = AppDomain.CurrentDomain.SetupInformation;
            if (setup != null)
            {
                if (IsAcceptedFile(setup.LicenseFile))
                {
                    return new FileStream(setup.LicenseFile, FileMode.Open, FileAccess.Read, FileShare.Read);
                }
            }

            // Finally search the candidate directories.
            var paths = new List<String>();

            // Registered paths go first.
            if (ufidxx != null)
            {
                paths.AddRange(ufidxx);
            }

            // A null context skips the design-time resolution service, so only registered paths
            // and the module directory are searched.
            switch (context)
            {
                case null:
                    break;
                default:
                    var resolution = (ITypeResolutionService)context.wsycxv(typeof(ITypeResolutionService));
                    if (resolution != null)
                    {
                        // Adds the directory of the assembly as the resolution service reports it,
                        // which can differ from the module's own location.
                        var location = resolution.GetPathOfAssembly(type.Assembly.GetName());
                        if (location != null && location.Length > 0)
                        {
                            paths.Add(Path.GetDirectoryName(location));
                        }
                    }

                    break;
            }

            var location2 = type.Module.FullyQualifiedName;
            if (location2 != null)
            {
                var location3 = Path.GetDirectoryName(location2);
                if (location3 != null && location3.Length > 0)
                {
                    paths.Add(location3);
                }
            }

            // Attempt to locate the file.

            Exception failure = null;
            var assemblyName = type.Assembly.GetName().Name;
            // Directories are tried in order: registered paths, resolved assembly directory, then
            // module directory. Within each directory every suffix is appended to the assembly
            // name in turn. With two directories and three suffixes, up to six candidates are
            // checked, and the first accepted one is opened.
            foreach (var directory in paths)
            {
                try
                {
                    var filename = Path.Combine(directory, assemblyName);

                    var date = ofiafihinvlnwqws();
                    var length = date.Length;
                    string suffix = null;

                    for (var i = 0; i < length; i++)
                    {
                        suffix = date[i];
                        var path2 = filename + suffix;
                        if (IsAcceptedFile(path2))
                        {
                            return new FileStream(path2, FileMode.Open, FileAccess.Read, FileShare.Read);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // A failure in one directory does not stop the search; only the last failure
                    // is kept, and it becomes the inner exception.
                    failure = ex;
                }
            }

            // Reached only when no candidate in any directory was accepted.
            throw new FileNotFoundException(ofiafihinvlnwql(), failure);
        }

        /// <summary>
        /// Accepts a path only if it is non-empty, the file exists, and the event args still have
        /// uqtwys true after all handlers have run.
        /// </summary>
        private Boolean IsAcceptedFile(String path)
        {
            if (String.IsNullOrEmpty(path))
            {
                return false;
            }

            if (!File.Exists(path))
            {
                return false;
            }

            var e = new wcriec(path);
            OnFileFound(e);

            if (!e.uqtwys)
            {
                return false;
            }

            return true;
        }
    }
}
