/*
 * Gathers and caches facts about the host program and machine as strings: whether it is web or
 * native, OS, language, bitness, runtime, how the library was distributed, whether it runs under a
 * debugger or a hosted environment, and a token that identifies the project. Most properties
 * compute their value on first read, store it in a static field, and return the stored value
 * afterwards. FirstAssembly finds the program's own assembly from the entry assembly or, failing
 * that, from the current ASP.NET application, and ProjectRuntime and ProjectToken both build on
 * it. ProjectToken hashes a path found by ffile with GetDeterministicHashCode, so the same project
 * gives the same token on every run.
 */
using System;
using System.Globalization;
using System.IO;
using System.Reflection;
using ZXing.Aztec.Internal;
using System.Collections;
using System.Diagnostics;
using ZXing.Common.ReedSolomon;
using System.Runtime.Versioning;
using System.Runtime.InteropServices;
using System.Management;
using System.Collections.Generic;
using System.Web;

namespace DrabeRelCode.Extensions
{
    static class wbboii
    {
        #region fields
        /// <summary>
        /// Empty or whitespace fields count as "not computed yet"; each getter refills its field
        /// whenever it finds it blank.
        /// </summary>
        static string _AppType = ""; 
        static string _ClientOperatingSystem = "";
        static string _ProjectRuntime;
        static string _ProjectToken;
        static string _ProcessBittyness = "";
        static string _ReferenceFile = null;
        static string _Source;
        static string _SystemLanguage = "";
        static string _UseCase = "";
        #endregion

        #region properties
        //Detect the application type for instance Web or native application
        internal static string AppType
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(_AppType))
                    return _AppType;
                // "Unknown" survives only if the check below throws.
                _AppType = "Unknown";
                try
                {
                    // A null entry assembly is taken to mean the code is hosted by ASP.NET rather
                    // than launched as an executable.
                    _AppType = Assembly.GetEntryAssembly() == null ? "Web" : "Native";
                }
                catch
                {

                }
                return _AppType;
            }
        }

        //Get the version of the given assembly
        internal static string AssemblyBuildVersion(Assembly assemblyToAnalyze)
        {
            // Throws if the argument is null or its name carries no version.
            return assemblyToAnalyze.GetName().Version.ToString();
        }

        //The framework this library was built for
        internal static string BuildFramework
        {
            get
            {
                return "netstandard2.0";
            }
        }

        //Get the operating system of the client machine
        internal static string ClientOperatingSystem
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(_ClientOperatingSystem))
                    return _ClientOperatingSystem;
                _ClientOperatingSystem = Environment.OSVersion.ToString();
                return _ClientOperatingSystem;
            }
        }

        /// <summary>
        /// This is a reliable way to get the source assembly.
        /// </summary>
        internal static Assembly FirstAssembly()
        {
            try
            {
                // Each lookup is wrapped in its own try so a failure in one falls through to the
                // next; null means neither source found an assembly.
                if (Assembly.GetEntryAssembly() != null)
                {
                    return Assembly.GetEntryAssembly();
                }
            }
            catch
            { }

            try
            {
                if (GetHttpApplicationAssembly() != null)
                {
                    return GetHttpApplicationAssembly();
                }
            }
            catch
            { }
            return null;
        }

        static Assembly GetHttpApplicationAssembly()
        {
            if (HttpContext.Current == null || HttpContext.Current.ApplicationInstance == null)
                return null;
            Type type = HttpContext.Current.ApplicationInstance.GetType();
            // Types in the "ASP" namespace are skipped by walking up BaseType, so the result is
            // the assembly of the first base class outside that namespace.
            while (type != null && type.Namespace == "ASP")
            {
                type = type.BaseType;
            }
            return type == null ? null : type.Assembly;
        }

        /// <summary>
        /// Unlike string.GetHashCode, this gives the same value on every run, which keeps tokens
        /// stable. Two running hashes take turns over even and odd characters; for "a", hash1
        /// absorbs 'a' and the loop breaks before hash2 changes. For an empty string both stay at
        /// 5381 * 8193 = 44086533. A null argument throws.
        /// </summary>
        internal static int GetDeterministicHashCode(string str)
        {
            // Shifts and multiplications are meant to wrap around without raising
            // OverflowException.
            unchecked
            {
                int hash1 = (5381 << 13) + 5381;
                int hash2 = hash1;

                for (int i = 0; i < str.Length; i += 2)
                {
                    hash1 = ((hash1 << 13) + hash1) ^ str[i];
                    if (i == str.Length - 1)
                        break;
                    hash2 = ((hash2 << 13) + hash2) ^ str[i + 1];
                }

                return hash1 + (hash2 * 1566083941);
            }
        }

        //Determines the bitness of the running process and of the operating system.
        internal static string ProcessBittyness
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(_ProcessBittyness))
                    return _ProcessBittyness;
                // Despite its name, this holds whether the process is 64-bit; the first half of
                // the result describes the process, the second the operating system, e.g.
                // "x86-x64" for a 32-bit process on 64-bit Windows.
                bool runningUnder32bitOperatingSystem = Environment.Is64BitProcess;
                bool isAble64bitOperatingSystem = Environment.Is64BitOperatingSystem;
                string assemblyBitness = runningUnder32bitOperatingSystem ? "x64" : "x86";
                string operatingSystemBitness = isAble64bitOperatingSystem ? "x64" : "x86";
                string bitness = assemblyBitness + "-" + operatingSystemBitness;
                _ProcessBittyness = bitness;
                return _ProcessBittyness;
            }
        }

        //Attempts to determine the target framework of the calling project and whether it runs on Mono
        internal static string ProjectRuntime
        {
            get
            {
                try
                {
                    if (!string.IsNullOrEmpty(_ProjectRuntime))
                        return _ProjectRuntime;
                    // Throws, and so falls to the catch, when FirstAssembly returns null or the
                    // assembly has no TargetFrameworkAttribute.
                    _ProjectRuntime = ((TargetFrameworkAttribute)FirstAssembly().GetCustomAttributes(typeof(TargetFrameworkAttribute), true)[0]).FrameworkName;
                }
                catch
                {
                    _ProjectRuntime = "Assuming Standard .NET Framework";
                    try { _ProjectRuntime = _ProjectRuntime + " Running on: " + Environment.Version.ToString(); }
                    catch { }
                }
                try
                {
                    // A runtime type named Mono.Runtime exists only under Mono, so its presence
                    // prefixes the value with "Mono ".
                    if (Type.GetType("Mono.Runtime") != null)
                        _ProjectRuntime = "Mono " + _ProjectRuntime;
                }
                catch { }
                return _ProjectRuntime;
            }
        }

        const string Prefix_Project = "LED-";
        const string Prefix_User = "LEU-";

        /// <summary>
        /// Identifies entire projects, rather than individual users.
        /// 
        /// This way, individual usage counts do not impact developer 
        /// projects that may have multiple users.
        /// </summary>
        internal static string ProjectToken
        {
            // Order of attempts: a hash of the path from ffile, then a hash of the assembly's
            // GuidAttribute, then a random GUID with the user prefix.
            get
            {
                string machineToken;
                if (!string.IsNullOrWhiteSpace(_ProjectToken))
                    return _ProjectToken;

                Assembly assembly = null;
                try
                {
                    assembly = FirstAssembly();
                }
                catch { }
                if (assembly == null)
                {
                    // Without an assembly there is nothing stable to hash, so a random per-run
                    // token is used and cached.
                    _ProjectToken = Prefix_User + Guid.NewGuid().ToString();
                    return _ProjectToken;
                }
                try
                {
                    // Lower-case "\debug\" paths are mapped to "\release\" so debug and release
                    // builds of one project give the same hash.
                    var assemblyLocation = ffile(assembly.Location).Replace(".dll", "\\").Replace("\\debug\\netcore", "\\release\\").Replace(".dll", "\\").Replace("\\debug\\", "\\release\\");
                    var hashCode = GetDeterministicHashCode(assemblyLocation);
                    hashCode = GetDeterministicHashCode("IronCoream" + assemblyLocation + hashCode);
                    machineToken = Prefix_Project + hashCode.ToString("x2");
                    // This result is not stored in _ProjectToken, so each read repeats the work
                    // here, though ffile returns its cached path.
                    return machineToken;
                }
                catch { }
                try
                {
                    {
                        // Throws, and falls to the final fallback, when the assembly carries no
                        // GuidAttribute.
                        var assemblyGuid = ((System.Runtime.InteropServices.GuidAttribute)assembly.GetCustomAttributes(typeof(System.Runtime.InteropServices.GuidAttribute), true)[0]).Value;
                        if (assemblyGuid != null)
                        {
                            var hashCode = GetDeterministicHashCode(assemblyGuid);
                            hashCode = GetDeterministicHashCode("IronCoreuhoa" + assemblyGuid + hashCode);
                            _ProjectToken = Prefix_Project + hashCode.ToString("x2");
                            machineToken = _ProjectToken;
                            return machineToken;
                        }
                    }
                }
                catch { }
                _ProjectToken = Prefix_User + Guid.NewGuid().ToString();
                return _ProjectToken;
            }
        }

        /// <summary>
        /// Whatever path is found first is cached, so later calls ignore their argument.
        /// </summary>
        private static string ffile(string assemblyPath)
        {

            if (!string.IsNullOrWhiteSpace(_ReferenceFile))
                return _ReferenceFile;

            try
            {
                // The assembly file is read as text to find the marker string near a preceding
                // null character.
                var readAllText = File.ReadAllText(assemblyPath);
                var lastIndexOf = readAllText.IndexOf("Ironcoreaihq", StringComparison.OrdinalIgnoreCase);
                if (lastIndexOf == -1) throw new Exception("Can't find weird strings");
                var startIndex = readAllText.Substring(0, lastIndexOf).LastIndexOf((char)0);
                // The substring runs from just after that null character to six characters into
                // the marker; with the null at 10 and the marker at 20 it covers indices 11 to 25.
                // With no null before the marker, LastIndexOf gives -1 and the substring starts at
                // 0.
                _ReferenceFile = (Path.GetFullPath(readAllText.Substring(startIndex + 1, lastIndexOf - startIndex + 5)));
                return _ReferenceFile;
            }
            catch { }
            try
            {

                // The marker is swapped in for the last ".dll", and the guess is used only when a
                // debugger is attached and such a file exists.
                var manualGuess = ReplaceLastOccurrenceCaseInsenstive(assemblyPath, ".dll", "Ironcoreaihq");
                if (Debugger.IsAttached)
                {
                    if (File.Exists(manualGuess))
                    {
                        _ReferenceFile = (Path.GetFullPath(manualGuess));


                        return _ReferenceFile;
                    }

                }
            }
            catch
            { }

            // Last resort when no file was read: the same ".dll" swap, then the last
            // "\debug\netstandard2.0\" is also replaced by the marker, both case-insensitive.
            _ReferenceFile = ReplaceLastOccurrenceCaseInsenstive(ReplaceLastOccurrenceCaseInsenstive(assemblyPath, ".dll", "Ironcoreaihq"), "\\debug\\netstandard2.0\\", "Ironcoreaihq");

            return _ReferenceFile;
        }

        internal static string ReplaceLastOccurrenceCaseInsenstive(string Source, string Find, string Replace)
        {
            // Returns Source unchanged when Find is absent; otherwise only its last match,
            // compared case-insensitively, is replaced.
            int place = Source.LastIndexOf(Find, StringComparison.OrdinalIgnoreCase);

            if (place == -1)
                return Source;
            return Source.Remove(place, Find.Length).Insert(place, Replace);
        }

        //Determines how the library was distributed, based on which of its types are present.
        internal static string Source
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(_Source))
                    return _Source;

                string builder = "NuGet";
                // Type.GetType with a name that has no assembly part searches only the calling
                // assembly and the core library. Both types present gives "Compiled", exactly one
                // gives "Custom" or "Pro", and neither leaves "NuGet".
                var custom = Type.GetType("DrabeRelCode.Core.Results.BarcodeReadResult") != null;
                var pro = Type.GetType("DrabeRelCode.Extensions.ForReadResult") != null;
                if (custom && pro)
                {
                    builder = "Compiled";
                }
                else
                {
                    if (custom && !pro)
                    {
                        builder = "Custom";
                    }
                    if (pro && !custom)
                    {
                        builder = "Pro";
                    }
                }
                _Source = builder;
                return _Source;
            }
        }

        //Determines the System language of the client machine
        internal static string SystemLanguage
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(_SystemLanguage))
                    return _SystemLanguage;
                _SystemLanguage = CultureInfo.InstalledUICulture.Name;
                return _SystemLanguage;
            }
        }

        //Characterises the use case: debugging or hosted environment, otherwise live production
        internal static string UseCase
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(_UseCase))
                    return _UseCase;
                try
                {
                    // A hosted-environment match in FunctionTask counts as "Debug" even without a
                    // debugger.
                    _UseCase = Debugger.IsAttached || FunctionTask() ? "Debug" : "Live Production";
                }
                catch
                {
                    _UseCase = "NA";
                }
                return _UseCase;
            }
        }

        static bool FunctionTask()
        {
            try
            {
                // True when any of three variable names is present, or when "ICS" holds one exact
                // value; any exception, such as a null value, yields false.
                foreach (DictionaryEntry en in Environment.GetEnvironmentVariables())
                {
                    if (en.Key.ToString() == "ACCELERATE_KEY") return true;
                    if (en.Key.ToString() == "HTTP_AWS_LAMBDA_ARN") return true;
                    if (en.Key.ToString() == "IISEXPRESS_HOSTADMINPIPENAME") return true;
                    if (en.Key.ToString() == "ICS") if (en.Value.ToString() == "K_20200202.0") return true;
                }
                return false;
            }
            catch
            {
                return false;
            }
        }
        #endregion
    }

    static class wbboij
    {
        //The base directory of the current application domain
        public static String tcptok => AppDomain.CurrentDomain.BaseDirectory;
    }

}
