/*
 * Collects facts about the running process and host: entry assembly, OS version, process and OS
 * bitness, target framework, a hashed project token, UI language and a usage class. Most getters
 * return a static cache when it is not null or whitespace, and otherwise compute the value, store
 * it and return it. Failures inside try blocks are swallowed and leave a fallback string from
 * kytdko.bpqyoa. FirstAssembly feeds ProjectRuntime and ProjectToken, and ProjectToken also runs
 * the assembly path through GetPathToExecutableAssembly and GetDeterministicHashCode.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Runtime.Versioning;
using System.Web;

namespace DrabeRelCode.Extensions
{
    internal static class EnvironmentInfo
    {
        private static string cachedAppType = "";
        private static string cachedClientOperatingSystem = "";
        private static string cachedProcessBittyness = "";
        private static string cachedProjectRuntime;
        private static string cachedProjectToken;
        private static string cachedExecutablePath = null;
        private static string cachedSource;
        private static string cachedSystemLanguage = "";
        private static string cachedUseCase = "";
        internal static string AppType
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(cachedAppType))
                {
                    return cachedAppType;
                }
                // The fallback is stored before the try, so if GetEntryAssembly throws, this value
                // is what gets cached and returned.
                cachedAppType = kytdko.bpqyoa("", 61120);
                try
                {
                    // GetEntryAssembly returns null when the process was not started from a
                    // managed executable, as under some hosts, so this picks between two labels.
                    if (Assembly.GetEntryAssembly() == null)
                    {
                        cachedAppType = kytdko.bpqyoa("", 59157);
                    }
                    else
                    {
                        cachedAppType = kytdko.bpqyoa("", 58364);
                    }
                }
                catch
                {
                }
                return cachedAppType;
            }
        }
        internal static string AssemblyBuildVersion(Assembly assemblyToAnalyze)
        {
            // Throws if the argument is null; no exception is caught here.
            return assemblyToAnalyze.GetName().Version.ToString();
        }
        internal static string BuildFramework
        {
            get
            {
                return kytdko.bpqyoa("", 59482);
            }
        }
        internal static string ClientOperatingSystem
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(cachedClientOperatingSystem))
                {
                    return cachedClientOperatingSystem;
                }
                cachedClientOperatingSystem = System.Environment.OSVersion.ToString();
                return cachedClientOperatingSystem;
            }
        }
        /// <summary>
        /// Probes the managed entry assembly first, then the ASP.NET application type, and returns
        /// null if neither yields one. Exceptions from either probe are swallowed so that the next
        /// probe still runs.
        /// </summary>
        internal static Assembly FirstAssembly()
        {
            try
            {
                if (Assembly.GetEntryAssembly() != null)
                {
                    return Assembly.GetEntryAssembly();
                }
            }
            catch
            {
            }
            try
            {
                if (GetAspNetEntryPointAssembly() != null)
                {
                    return GetAspNetEntryPointAssembly();
                }
            }
            catch
            {
            }
            return null;
        }
        private static Assembly GetAspNetEntryPointAssembly()
        {
            // Outside an ASP.NET request HttpContext.Current is null, so this probe returns null
            // rather than throwing.
            if (HttpContext.Current == null)
            {
                return null;
            }
            if (HttpContext.Current.ApplicationInstance == null)
            {
                return null;
            }
            System.Type appType = HttpContext.Current.ApplicationInstance.GetType();
            // Walks up the base-type chain while the type's namespace equals the given string and
            // stops at the first type outside it. If every type in the chain matches, appType ends
            // as null and null is returned.
            while (appType != null)
            {
                if(appType.Namespace != kytdko.bpqyoa("", 60818))
                {
                    break;
                }
                appType = appType.BaseType;
            }
            if (appType != null)
            {
                return appType.Assembly;
            }
            return null;
        }
        /// <summary>
        /// Gives a hash that is the same across runs, unlike string.GetHashCode, which may be
        /// randomized per process on .NET Core. Characters at even indexes feed hash1 and odd ones
        /// feed hash2, both starting from 352,654,597, which is (5381 &lt;&lt; 16) + 5381.
        /// </summary>
        internal static int GetDeterministicHashCode(string str)
        {
            int hash1 = (5381 << 16) + 5381;
            int hash2 = hash1;

            for (int i = 0; i < str.Length; i += 2)
            {
                hash1 = ((hash1 << 5) + hash1) ^ str[i];
                // For an odd length the last character has no partner, so only hash1 takes it; a
                // one-character string leaves hash2 at its seed. An empty string skips the loop
                // and combines the two seeds.
                if (i == str.Length - 1)
                    break;
                hash2 = ((hash2 << 5) + hash2) ^ str[i + 1];
            }
            // Arithmetic here and in the loop wraps on overflow in the default unchecked context
            // instead of throwing.
            return hash1 + (hash2 * 1566083941);
        }
        internal static string ProcessBittyness
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(cachedProcessBittyness))
                {
                    return cachedProcessBittyness;
                }
                string processBittyness = Environment.Is64BitProcess ? kytdko.bpqyoa("", 63170) : kytdko.bpqyoa("", 62911);
                string osBittyness = Environment.Is64BitOperatingSystem ? kytdko.bpqyoa("", 63170) : kytdko.bpqyoa("", 62911);
                // Joins the process bitness and the OS bitness with a separator, for example a
                // 32-bit process on a 64-bit OS gives the 32-bit label, the separator, then the
                // 64-bit label.
                cachedProcessBittyness = processBittyness + kytdko.bpqyoa("", 57561) + osBittyness;
                return cachedProcessBittyness;
            }
        }
        internal static string ProjectRuntime
        {
            get
            {
                try
                {
                    if (!string.IsNullOrEmpty(cachedProjectRuntime))
                    {
                        return cachedProjectRuntime;
                    }
                    // Throws when FirstAssembly returns null or the assembly has no
                    // TargetFrameworkAttribute; the catch then builds a fallback from a constant
                    // and the CLR version.
                    cachedProjectRuntime = ((TargetFrameworkAttribute)FirstAssembly().GetCustomAttributes(typeof(System.Runtime.Versioning.TargetFrameworkAttribute), false)[0]).FrameworkName;
                }
                catch
                {
                    cachedProjectRuntime = kytdko.bpqyoa("", 58009);
                    try
                    {
                        cachedProjectRuntime = cachedProjectRuntime + kytdko.bpqyoa("", 61692) + Environment.Version.ToString();
                    }
                    catch
                    {
                    }
                }
                try
                {
                    // Runs after either branch above and adds a prefix only when a type with this
                    // name can be resolved.
                    if (System.Type.GetType(kytdko.bpqyoa("", 63648)) != null)
                    {
                        cachedProjectRuntime = kytdko.bpqyoa("", 61085) + cachedProjectRuntime;
                    }
                }
                catch
                {
                }
                return cachedProjectRuntime;
            }
        }
        internal static string ProjectToken
        {
            get
            {
                string projectToken = "";
                if (!string.IsNullOrWhiteSpace(cachedProjectToken))
                {
                    return cachedProjectToken;
                }
                Assembly assembly = null;
                try
                {
                    assembly = FirstAssembly();
                }
                catch
                {
                }
                if (assembly == null)
                {
                    cachedProjectToken = kytdko.bpqyoa("", 61453);
                    return cachedProjectToken;
                }
                var assemblyLocation = "";
                try
                {
                    // Normalizes the path with four Replace calls before hashing, so that pairs of
                    // different substrings map to the same two replacements and give the same
                    // token.
                    assemblyLocation = GetPathToExecutableAssembly(assembly.Location).Replace(kytdko.bpqyoa("", 58818), kytdko.bpqyoa("", 59709)).Replace(kytdko.bpqyoa("", 61932), kytdko.bpqyoa("", 58224)).Replace(kytdko.bpqyoa("", 61971), kytdko.bpqyoa("", 59709)).Replace(kytdko.bpqyoa("", 61149), kytdko.bpqyoa("", 58224));
                    int hash1 = GetDeterministicHashCode(assemblyLocation);

                    // Hashes a second time over the path, a separator and the first hash, so the
                    // token depends on both.
                    hash1 = GetDeterministicHashCode(assemblyLocation + kytdko.bpqyoa("", 62952) + hash1);

                    projectToken = kytdko.bpqyoa("", 63244) + hash1.ToString(kytdko.bpqyoa("", 58025));
                }
                catch
                {
                    try
                    {
                        // Used when the path step throws: the first GuidAttribute on the assembly
                        // is hashed the same way under a different prefix. A missing attribute
                        // throws here and ends in the fixed fallback below.
                        string guidValue = ((GuidAttribute)assembly.GetCustomAttributes(typeof(System.Runtime.InteropServices.GuidAttribute), false)[0]).Value;
                        if (guidValue != null)
                        {
                            int hashGuid = GetDeterministicHashCode(guidValue);

                            hashGuid = GetDeterministicHashCode(guidValue + kytdko.bpqyoa("", 62952) + hashGuid);

                            cachedProjectToken = kytdko.bpqyoa("", 61873) + hashGuid.ToString(kytdko.bpqyoa("", 58025));
                            return cachedProjectToken;
                        }
                    }
                    catch
                    {
                    }
                    cachedProjectToken = kytdko.bpqyoa("", 61453);
                    return cachedProjectToken;
                }

                // This success result is returned without being written to cachedProjectToken, so
                // each call on this path recomputes it.
                return projectToken;
            }
        }
        /// <summary>
        /// Once a path is cached it is returned for every later call, whatever afrs is passed.
        /// </summary>
        private static string GetPathToExecutableAssembly(string afrs)
        {
            if (!string.IsNullOrWhiteSpace(cachedExecutablePath))
            {
                return cachedExecutablePath;
            }
            try
            {
                // Reads the assembly file itself as text and looks for a marker string in its
                // content.
                string path = File.ReadAllText(afrs);
                int index = path.IndexOf(kytdko.bpqyoa("", 59461), System.StringComparison.OrdinalIgnoreCase);
                if (index == -1)
                {
                    throw new System.Exception(kytdko.bpqyoa("", 59477));
                }

                int sepratorPos = path.Substring(0, index).LastIndexOf('=');
                // Takes the text after the last '=' before the marker, up to and including the
                // marker's first four characters. For example, with '=' at 10 and the marker at
                // 20, it takes indexes 11 to 23.
                cachedExecutablePath = System.IO.Path.GetFullPath(path.Substring(sepratorPos + 1, index - sepratorPos + 3));
                return cachedExecutablePath;
            }
            catch
            {
            }
            try
            {
                string candidatePath = ReplaceLastOccurrenceCaseInsenstive(afrs, kytdko.bpqyoa("", 60160), kytdko.bpqyoa("", 59461));

                // This candidate is used only while a debugger is attached and the file exists;
                // otherwise the last fallback applies.
                if (System.Diagnostics.Debugger.IsAttached && File.Exists(candidatePath))
                {
                    cachedExecutablePath = System.IO.Path.GetFullPath(candidatePath);
                    return cachedExecutablePath;
                }

            }
            catch
            {
            }
            // The last fallback does two last-occurrence replacements and caches the result
            // without checking that the file exists.
            cachedExecutablePath = ReplaceLastOccurrenceCaseInsenstive(ReplaceLastOccurrenceCaseInsenstive(afrs, kytdko.bpqyoa("", 60160), kytdko.bpqyoa("", 59461)), kytdko.bpqyoa("", 57776), kytdko.bpqyoa("", 59461));
            return cachedExecutablePath;
        }
        internal static string ReplaceLastOccurrenceCaseInsenstive(string Source, string Find, string Replace)
        {
            // Matches ignore case under ordinal rules and only the last match is replaced; for
            // example, Source "abcABC", Find "abc" and Replace "x" give "abcx". When nothing
            // matches, Source is returned unchanged.
            int Place = Source.LastIndexOf(Find, StringComparison.OrdinalIgnoreCase);
            if (Place == -1)
                return Source;
            return Source.Remove(Place, Find.Length).Insert(Place, Replace);
        }
        internal static string Source
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(cachedSource))
                {
                    return cachedSource;
                }
                string mode = kytdko.bpqyoa("", 58167);
                // Checks whether two types can be resolved by name, giving four outcomes: both,
                // only the first, only the second, or neither, which keeps the default mode.
                bool hasCore = System.Type.GetType(kytdko.bpqyoa("", 58189)) != null;
                bool hasWeb = System.Type.GetType(kytdko.bpqyoa("", 58053)) != null;

                if (hasCore && hasWeb)
                {
                    mode = kytdko.bpqyoa("", 59108);
                }
                else if (hasCore)
                {
                    mode = kytdko.bpqyoa("", 58395);
                }
                else if (hasWeb)
                {
                    mode = kytdko.bpqyoa("", 58141);
                }

                cachedSource = mode;
                return cachedSource;
            }
        }
        internal static string SystemLanguage
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(cachedSystemLanguage))
                {
                    return cachedSystemLanguage;
                }
                cachedSystemLanguage = System.Globalization.CultureInfo.InstalledUICulture.Name;
                return cachedSystemLanguage;
            }
        }
        internal static string UseCase
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(cachedUseCase))
                {
                    return cachedUseCase;
                }
                try
                {
                    // An attached debugger or a matching environment variable selects one label,
                    // any other case selects a second, and an exception selects a third.
                    cachedUseCase = (System.Diagnostics.Debugger.IsAttached || IsServerEnvironmentCheck()) ? kytdko.bpqyoa("", 61160) : kytdko.bpqyoa("", 62718);
                }
                catch
                {
                    cachedUseCase = kytdko.bpqyoa("", 62328);
                }
                return cachedUseCase;
            }
        }
        private static bool IsServerEnvironmentCheck()
        {
            try
            {
                var enumerator = System.Environment.GetEnvironmentVariables().GetEnumerator();
                try
                {
                    while (enumerator.MoveNext())
                    {
                        System.Collections.DictionaryEntry variable = (System.Collections.DictionaryEntry)enumerator.Current;
                        // Keys are compared exactly and with case, against three names that match
                        // on their own and a fourth that must also carry a given value.
                        if (variable.Key.ToString() == kytdko.bpqyoa("", 61392) ||
                            variable.Key.ToString() == kytdko.bpqyoa("", 57751) ||
                            variable.Key.ToString() == kytdko.bpqyoa("", 58231) ||
                            (variable.Key.ToString() == kytdko.bpqyoa("", 60949) && variable.Value.ToString() == kytdko.bpqyoa("", 57587)))
                        {
                            return true;
                        }
                    }
                }
                finally
                {
                    // The enumerator is disposed only if it implements IDisposable; any exception,
                    // including one from a null value, makes the check return false.
                    if (enumerator is System.IDisposable)
                        ((System.IDisposable)enumerator).Dispose();
                }
                return false;
            }
            catch
            {
                return false;
            }
        }
    }
}
