/*
 * Gathers facts about the running process and its host into static string properties: application
 * id, bitness, target framework, host kind, platform, OS version, culture and whether development
 * conditions hold. Most properties compute their value on first read, store it in a matching
 * private field, and return the stored value on later reads. The application id starts from
 * FindEntryAssembly, which tries the entry assembly and then the assembly of the web application.
 * FindProjectPath turns that assembly's location into a path, and ComputeHash reduces the path to
 * a number. Most lookups that can fail are wrapped in empty catches, so fallback values come back
 * instead of exceptions.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Globalization;
using System.Runtime.Versioning;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace DrabeRelCode.Extensions
{
    internal static class EnvironmentInfo
    {
        /// <summary>
        /// These fields cache the properties below. A blank value means the property has not been
        /// computed yet, so a property whose computed result is blank is computed again on every
        /// read.
        /// </summary>
        private static string hostKind;
        private static string operatingSystemVersion;
        private static string architecture;
        private static string targetFramework;
        private static string applicationId;
        private static string projectPath;
        private static string platform;
        private static string culture;
        private static string usageEnvironment;

        // Walks up from the type of the running web application past the types of one namespace
        // to find the assembly of the application. Used only when there is no entry assembly.
        private static Assembly FindWebApplicationAssembly()
        {
            var context = System.Web.HttpContext.Current;
            // Outside an HTTP request there is no current context, so the web fallback yields null
            // there.
            if (context == null || System.Web.HttpContext.Current.ApplicationInstance == null)
            {
                return null;
            }

            var type = System.Web.HttpContext.Current.ApplicationInstance.GetType();
            while (type != null && type.Namespace == upnrhr.qvqupl("", 59773))
            {
                type = type.BaseType;
            }

            return type != null ? type.Assembly : null;
        }
        /// <summary>
        /// Keeps two running hashes that start from the same seed and walks the text by a fixed
        /// step. Each round folds one character into each hash, taking the character for the second
        /// hash a fixed offset further on. The result combines the two hashes with a multiplier.
        /// Arithmetic is on int, so large values wrap in the default unchecked context.
        /// </summary>
        internal static int ComputeHash(string text)
        {
            int first = upnrho.qvqupb(3104);
            int second = first;

            for (int index = upnrho.qvqupb(3); index < text.Length; index += upnrho.qvqupb(9))
            {
                // Addition binds tighter than XOR, so this is ((first << n) + first) ^ character.
                first = (first << upnrho.qvqupb(29)) + first ^ text[index];
                // At this index, adding the same offset for the second read would reach
                // text.Length, which is past the end. The loop stops before that read.
                if (index == text.Length - upnrho.qvqupb(2))
                {
                    break;
                }

                second = (second << upnrho.qvqupb(29)) + second ^ text[index + upnrho.qvqupb(2)];
            }

            return first + second * upnrho.qvqupb(3105);
        }
        /// <summary>
        /// Tries three ways to derive a path and stores the first one it gets in projectPath, which
        /// later calls return directly. First it reads the assembly file as text and looks for a
        /// marker. Next it tries a substituted file name, accepted only under a debugger when the
        /// file exists. Last it applies two unconditional substitutions.
        /// </summary>
        private static string FindProjectPath(string assemblyPath)
        {
            if (!string.IsNullOrWhiteSpace(projectPath))
            {
                return projectPath;
            }

            try
            {
                string content = File.ReadAllText(assemblyPath);
                int marker = content.IndexOf(upnrhr.qvqupl("", 58367),
                    (StringComparison)upnrho.qvqupb(20));
                if (marker == -1)
                {
                    // A missing marker is thrown on purpose, so the empty catch below moves on to
                    // the next attempt.
                    throw new System.Exception(upnrhr.qvqupl("", 63319));
                }

                // Finds the last occurrence of a given character before the marker. The path is
                // taken as the text between that character and the marker, extended by a fixed
                // length.
                int start = content.Substring(upnrho.qvqupb(3), marker).LastIndexOf((char)upnrho.qvqupb(3));
                projectPath = Path.GetFullPath(content.Substring(start + upnrho.qvqupb(2), marker - start + upnrho.qvqupb(20)));
                return projectPath;
            }
            catch
            {
            }

            try
            {
                string candidate =
                    ReplaceLast(assemblyPath, upnrhr.qvqupl("", 57980), upnrhr.qvqupl("", 58367));
                // This candidate is used only while a debugger is attached and the file actually
                // exists. Otherwise control falls through to the unconditional rewrite.
                if (System.Diagnostics.Debugger.IsAttached &&
                    File.Exists(candidate))
                {
                    projectPath = Path.GetFullPath(candidate);
                    return projectPath;
                }
            }
            catch
            {

            }

            // This step never fails over to anything else. When neither search string occurs,
            // ReplaceLast returns its input, so the assembly path itself becomes the project path.
            projectPath = ReplaceLast(ReplaceLast(assemblyPath, upnrhr.qvqupl("", 57980), upnrhr.qvqupl("", 58367)),
                upnrhr.qvqupl("", 61772), upnrhr.qvqupl("", 58367));
            return projectPath;
        }
        /// <summary>
        /// Replaces only the final occurrence of oldValue and returns text unchanged when there is
        /// none. For example, ReplaceLast("a/b/a", "a", "c") finds the last "a" at index 4 and
        /// gives "a/b/c".
        /// </summary>
        internal static string ReplaceLast(string text, string oldValue, string newValue)
        {
            var index = text.LastIndexOf(oldValue, (StringComparison)upnrho.qvqupb(20));

            if (index == -1)
            {
                return text;
            }

            return text.Remove(index, oldValue.Length).Insert(index, newValue);
        }
        internal static Assembly FindEntryAssembly()
        {
            try
            {
                // Exceptions from either probe are swallowed, so callers see null when neither
                // source yields an assembly.
                if (Assembly.GetEntryAssembly() != null) {
    return Assembly.GetEntryAssembly();
}
            }
            catch
            {

            }

            try
            {
                if (FindWebApplicationAssembly() != null) {
    return FindWebApplicationAssembly();
}
            }
            catch
            {

            }

            return null;
        }
        /// <summary>
        /// Returns true on the first match while enumerating. Three variable names count by being
        /// present, and a fourth counts only with one specific value. Any exception during
        /// enumeration yields false.
        /// </summary>
        private static bool HasDevelopmentVariables()
        {
            try
            {
                foreach (System.Collections.DictionaryEntry variable in System.Environment.GetEnvironmentVariables())
                    if (variable.Key.ToString() == upnrhr.qvqupl("", 58772))
                        return true;
                    else if (variable.Key.ToString() == upnrhr.qvqupl("", 63385))
                        return true;
                    else if (variable.Key.ToString() == upnrhr.qvqupl("", 60351))
                        return true;
                    else if (variable.Key.ToString() == upnrhr.qvqupl("", 58458))
                        if (variable.Value.ToString() == upnrhr.qvqupl("", 59669))
                            return true;

                return false;
            }
            catch
            {
                return false;
            }
        }
        internal static string GetAssemblyVersion(Assembly assembly)
        {
            // Returns the version from the assembly's name, formatted by Version.ToString.
            return assembly.GetName().Version.ToString();
        }
        internal static string ApplicationId
        {
            get
            {
                // The hashed-path result further down is returned without being stored here. Only
                // the GUID and fallback results fill this cache.
                if (!string.IsNullOrWhiteSpace(applicationId))
                {
                    return applicationId;
                }

                Assembly assembly = null;

                try
                {
                    assembly = FindEntryAssembly();
                }
                catch
                {
                }

                if (assembly == null)
                {
                    applicationId = upnrhr.qvqupl("", 62086);
                    return applicationId;
                }

                try
                {
                    // The path passes through four Replace calls before hashing. Paths that differ
                    // only in the substituted pieces therefore give the same id.
                    string path = FindProjectPath(assembly.Location)
                        .Replace(upnrhr.qvqupl("", 63217), upnrhr.qvqupl("", 57520))
                        .Replace(upnrhr.qvqupl("", 57765), upnrhr.qvqupl("", 60680))
                        .Replace(upnrhr.qvqupl("", 57802), upnrhr.qvqupl("", 57520))
                        .Replace(upnrhr.qvqupl("", 60505), upnrhr.qvqupl("", 60680));

                    int hash = ComputeHash(path);
                    // The second pass hashes the path together with a separator and the first
                    // hash, so the id depends on both passes.
                    hash = ComputeHash(path + upnrhr.qvqupl("", 62638) + hash);
                    return upnrhr.qvqupl("", 61260) + hash.ToString(upnrhr.qvqupl("", 60308));
                }
                catch
                {
                }

                try
                {
                    // Reaching here means the path-based id failed. The id then comes from the
                    // first GuidAttribute on the assembly, hashed the same two-pass way. A missing
                    // attribute throws on indexing and is caught below.
                    string guid = ((GuidAttribute)assembly.GetCustomAttributes(typeof(GuidAttribute), upnrho.qvqupb(2) != 0)[upnrho.qvqupb(3)]).Value;

                    if (guid != null)
                    {
                        string prefix = upnrhr.qvqupl("", 58837);
                        int hash = ComputeHash(guid);
                        hash = ComputeHash(guid + upnrhr.qvqupl("", 62638) + hash);
                        applicationId = prefix + hash.ToString(upnrhr.qvqupl("", 60308));
                        return applicationId;
                    }
                }
                catch
                {
                }

                // Both the null-assembly case and the case where every attempt fails end with this
                // same value.
                applicationId = upnrhr.qvqupl("", 62086);
                return applicationId;
            }
        }
        internal static string Architecture
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(architecture))
                {
                    return architecture;
                }

                // Both the process bitness and the operating-system bitness are recorded. A 32-bit
                // process on a 64-bit OS therefore gives a different string from a native 64-bit
                // process.
                string process = System.Environment.Is64BitProcess ? upnrhr.qvqupl("", 61396) : upnrhr.qvqupl("", 60664), system = System.Environment.Is64BitOperatingSystem ? upnrhr.qvqupl("", 61396) : upnrhr.qvqupl("", 60664);
                architecture = process + upnrhr.qvqupl("", 57940) + system;
                return architecture;
            }
        }
        internal static string TargetFramework
        {
            get
            {
                try
                {
                    // A cached value returns from inside the try. The prefix step below therefore
                    // runs only when a value is newly computed, so the prefix is never added
                    // twice.
                    if (!string.IsNullOrEmpty(targetFramework))
                    {
                        return targetFramework;
                    }

                    // Reads the first TargetFrameworkAttribute of the entry assembly. A null
                    // assembly or a missing attribute throws into the fallback, which builds a
                    // value from a fixed string and the runtime version.
                    targetFramework = ((TargetFrameworkAttribute)FindEntryAssembly()
                        .GetCustomAttributes(typeof(TargetFrameworkAttribute), upnrho.qvqupb(2) != 0)[upnrho.qvqupb(3)])
                        .FrameworkName;
                }
                catch
                {
                    targetFramework = upnrhr.qvqupl("", 60711);
                    try
                    {
                        targetFramework += upnrhr.qvqupl("", 58611) + System.Environment.Version.ToString();
                    }
                    catch
                    {

                    }
                }

                try
                {
                    // When a named type can be loaded, a prefix is put in front of whatever value
                    // was chosen above.
                    if (Type.GetType(upnrhr.qvqupl("", 62255)) != null)
                        targetFramework = upnrhr.qvqupl("", 60785) + targetFramework;
                }
                catch
                {
                }

                return targetFramework;
            }
        }
        internal static string HostKind
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(hostKind))
                {
                    return hostKind;
                }

                // This default is kept when the entry-assembly check throws. Otherwise the
                // presence of an entry assembly picks one of two values.
                hostKind = upnrhr.qvqupl("", 61693);
                try
                {
                    if (System.Reflection.Assembly.GetEntryAssembly() == null)
                    hostKind =
                            upnrhr.qvqupl("", 62294);
                    else
                        hostKind =
                            upnrhr.qvqupl("", 61705);
                }
                catch
                {
                }

                return hostKind;
            }
        }
        internal static string ProductIdentifier
        {
            get
            {
                // Returns a constant and has no cache field.
                return upnrhr.qvqupl("", 58202);
            }
        }
        internal static string OperatingSystemVersion
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(operatingSystemVersion))
                {
                    return operatingSystemVersion;
                }

                // Uses Environment.OSVersion.ToString(), which combines the platform and version
                // number.
                operatingSystemVersion = System.Environment.OSVersion.ToString();
                return operatingSystemVersion;
            }
        }
        internal static string Platform
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(platform))
                    return platform;

                string name = upnrhr.qvqupl("", 60554);
                // Both type probes run before the comparison. The four combinations map to four
                // names, and the default name applies when neither type loads.
                bool firstFound = Type.GetType(upnrhr.qvqupl("", 62616)) != null;
                bool secondFound = Type.GetType(upnrhr.qvqupl("", 62949)) != null;

                if (firstFound & secondFound)
                    name = upnrhr.qvqupl("", 63032);
                else if (firstFound)
                    name = upnrhr.qvqupl("", 59732);
                else if (secondFound)
                    name = upnrhr.qvqupl("", 62764);

                platform = name;
                return name;
            }
        }
        internal static string Culture
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(culture))
                {
                    return culture;
                }

                // InstalledUICulture is the UI culture the operating system was installed with,
                // not the culture of the current thread.
                culture = System.Globalization.CultureInfo.InstalledUICulture.Name;
                return culture;
            }
        }
        internal static string UsageEnvironment
        {
            get
            {
                if (string.IsNullOrWhiteSpace(usageEnvironment) == false)
                    return usageEnvironment;

                try
                {
                // An attached debugger alone decides the value, and the environment is enumerated
                // only without one. If anything throws, a third value is used.
                usageEnvironment =
                    System.Diagnostics.Debugger.IsAttached || HasDevelopmentVariables()
                        ? upnrhr.qvqupl("", 62256)
                        : upnrhr.qvqupl("", 62405);
            }
            catch
            {
                usageEnvironment = upnrhr.qvqupl(
                    "", 61075);
            }

            return usageEnvironment;
            }
        }
    }
}
