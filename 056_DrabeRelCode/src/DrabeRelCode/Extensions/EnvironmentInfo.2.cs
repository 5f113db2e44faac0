/*
 * Collects facts about the running process and its host (application kind, OS version, bitness,
 * target framework, runtime platform, UI culture, deployment kind and an application identifier)
 * and exposes each as a static string. Most properties compute on first read and cache the result
 * in a private static field, reusing it while it is not null or whitespace. TargetFramework and
 * ApplicationId both rely on GetHostAssembly. ApplicationId hashes, via ComputeHash, either a path
 * from GetProjectPath or the assembly's GuidAttribute. Nearly every failure is swallowed, so
 * callers get a fallback string instead of an exception.
 */
namespace DrabeRelCode.Extensions;

using System;
using System.Collections;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Runtime.Versioning;
using System.Web;


internal static class EnvironmentInfo
{
    /// <summary>
    /// The cache fields below start empty or null, which the getters treat as "not yet computed".
    /// </summary>
    private static string applicationKind = "";

    private static string osVersion = "";

    private static string architecture = "";

    private static string targetFramework;

    private static string applicationId;

    /// <summary>
    /// Once set, GetProjectPath returns this for every later call, whatever path is passed in.
    /// </summary>
    private static string projectPath = null;

    private static string runtimePlatform;

    private static string culture = "";

    private static string deploymentKind = "";


    internal static string ApplicationKind
    {
        get
        {
            if (!string.IsNullOrWhiteSpace(applicationKind))
            {
                return applicationKind;
            }
            // Assigned before the try so that if the entry-assembly check throws, this default is
            // the value cached and returned.
            applicationKind = shyhme.dpdmfv("", 58032);
            try
            {
                if (Assembly.GetEntryAssembly() == null)
                {
                    applicationKind = shyhme.dpdmfv("", 57818);
                }
                else
                {
                    applicationKind = shyhme.dpdmfv("", 58620);
                }
            }
            catch
            { }
            return applicationKind;
        }
    }


    /// <summary>
    /// Throws if the assembly is null or its name carries no Version.
    /// </summary>
    internal static string GetAssemblyVersion(Assembly assembly)
    {
        return assembly.GetName().Version.ToString();
    }


    internal static string ProductName
    {
        get
        {
            // Not cached; evaluated on every read.
            return shyhme.dpdmfv("", 63665);
        }
    }


    internal static string OperatingSystemVersion
    {
        get
        {
            if (!string.IsNullOrWhiteSpace(osVersion))
            {
                return osVersion;
            }
            osVersion = Environment.OSVersion.ToString();
            return osVersion;
        }
    }


    /// <summary>
    /// Returns the entry assembly when there is one, otherwise the web application's assembly,
    /// otherwise null; an exception in either lookup just moves on to the next.
    /// </summary>
    internal static Assembly GetHostAssembly()
    {
        try
        {
            if (Assembly.GetEntryAssembly() != null)
            {
                return Assembly.GetEntryAssembly();
            }
        }
        catch
        { }
        try
        {
            if (GetWebApplicationAssembly() != null)
            {
                return GetWebApplicationAssembly();
            }
        }
        catch
        { }
        return null;
    }


    private static Assembly GetWebApplicationAssembly()
    {
        // HttpContext.Current is null outside an ASP.NET request, so this yields null in non-web
        // processes.
        if (HttpContext.Current == null)
        {
            return null;
        }

        HttpApplication httpApplication = HttpContext.Current.ApplicationInstance;
        if (httpApplication == null)
        {
            return null;
        }

        Type type = HttpContext.Current.ApplicationInstance.GetType();
        // Walks up the base types of the runtime application class while each lies in the
        // namespace given by shyhme.dpdmfv(57511), stopping at the first type outside it; if the
        // whole chain is in that namespace, type ends null and null is returned.
        while (type != null)
        {
            if (type.Namespace != shyhme.dpdmfv("", 57511))
            {
                break;
            }

            type = type.BaseType;
        }

        if (type != null)
        {
            return type.Assembly;
        }
        return null;
    }


    /// <summary>
    /// Two running hashes share one seed; each pass mixes the character at index into hashA and the
    /// character at a fixed offset ahead into hashB, then advances by a fixed step. Arithmetic
    /// wraps silently in the default unchecked context, and a null text throws.
    /// </summary>
    internal static int ComputeHash(string text)
    {
        int hashA = shyhmb.dpdmfl(3104);
        int hashB = hashA;
        int index = shyhmb.dpdmfl(3);
        while (index < text.Length)
        {
            // Precedence makes this ((hashA << n) + hashA) ^ character, since + binds tighter than
            // ^.
            hashA = (hashA << shyhmb.dpdmfl(29)) + hashA ^ text[index];
            // Breaks when index equals text.Length minus the same offset hashB adds, just before
            // hashB would read text[index + offset].
            if (index == text.Length - shyhmb.dpdmfl(2))
            {
                break;
            }
            hashB = (hashB << shyhmb.dpdmfl(29)) + hashB ^ text[index + shyhmb.dpdmfl(2)];
            index += shyhmb.dpdmfl(9);
        }
        // If the loop never runs, the result depends only on the seed values.
        return hashA + hashB * shyhmb.dpdmfl(3105);
    }


    internal static string Architecture
    {
        get
        {
            if (!string.IsNullOrWhiteSpace(architecture))
            {
                return architecture;
            }
            string processBits = Environment.Is64BitProcess ? shyhme.dpdmfv("", 59024) : shyhme.dpdmfv("", 63007);
            string systemBits = Environment.Is64BitOperatingSystem ? shyhme.dpdmfv("", 59024) : shyhme.dpdmfv("", 63007);
            // Both halves come from the same pair of strings, so process and OS bitness read in
            // the same form, joined by a separator.
            architecture = processBits + shyhme.dpdmfv("", 61762) + systemBits;
            return architecture;
        }
    }


    internal static string TargetFramework
    {
        get
        {
            try
            {
                if (!string.IsNullOrEmpty(targetFramework))
                {
                    return targetFramework;
                }
                // A null host assembly or a missing TargetFrameworkAttribute throws here and falls
                // into the catch, which builds a fallback from Environment.Version.
                targetFramework = ((TargetFrameworkAttribute)GetHostAssembly().GetCustomAttributes(typeof(TargetFrameworkAttribute), shyhmb.dpdmfl(2) != 0)[shyhmb.dpdmfl(3)]).FrameworkName;
            }
            catch
            {
                targetFramework = shyhme.dpdmfv("", 58325);
                try
                {
                    targetFramework = targetFramework + shyhme.dpdmfv("", 58541) + Environment.Version.ToString();
                }
                catch
                { }
            }
            try
            {
                // This prefix is added only on the computing path; the early return above skips it
                // for cached values.
                if (Type.GetType(shyhme.dpdmfv("", 63553)) != null)
                {
                    targetFramework = shyhme.dpdmfv("", 62491) + targetFramework;
                }
            }
            catch
            { }
            return targetFramework;
        }
    }


    internal static string ApplicationId
    {
        get
        {
            if (!string.IsNullOrWhiteSpace(applicationId))
            {
                return applicationId;
            }
            Assembly assembly = null;
            try
            {
                assembly = GetHostAssembly();
            }
            catch
            { }
            if (assembly == null)
            {
                applicationId = shyhme.dpdmfv("", 62290);
                return applicationId;
            }
            try
            {
                // The path is normalised by four replacements before hashing so the hash input
                // depends only on the normalised text.
                string path = GetProjectPath(assembly.Location).Replace(shyhme.dpdmfv("", 57743), shyhme.dpdmfv("", 60667)).Replace(shyhme.dpdmfv("", 58690), shyhme.dpdmfv("", 57566))
                    .Replace(shyhme.dpdmfv("", 59758), shyhme.dpdmfv("", 60667))
                    .Replace(shyhme.dpdmfv("", 62496), shyhme.dpdmfv("", 57566));
                int hash = ComputeHash(path);
                // Hashes twice: the second input is the path, a separator and the first hash in
                // decimal. This result is returned without being stored in applicationId.
                hash = ComputeHash(path + shyhme.dpdmfv("", 58864) + hash.ToString());
                return shyhme.dpdmfv("", 59656) + hash.ToString(shyhme.dpdmfv("", 62168));
            }
            catch
            { }
            try
            {
                // Reached only if the path-based id failed; uses the first GuidAttribute, with the
                // same double hash and a different prefix.
                string guid = ((GuidAttribute)assembly.GetCustomAttributes(typeof(GuidAttribute), shyhmb.dpdmfl(2) != 0)[shyhmb.dpdmfl(3)]).Value;
                if (guid != null)
                {
                    int hash = ComputeHash(guid);
                    hash = ComputeHash(guid + shyhme.dpdmfv("", 58864) + hash.ToString());
                    applicationId = shyhme.dpdmfv("", 58653) + hash.ToString(shyhme.dpdmfv("", 62168));
                    return applicationId;
                }
            }
            catch
            { }
            // Reached when neither the path nor the GUID produced an id.
            applicationId = shyhme.dpdmfv("", 62290);
            return applicationId;
        }
    }


    private static string GetProjectPath(string assemblyPath)
    {
        if (!string.IsNullOrWhiteSpace(projectPath))
        {
            return projectPath;
        }
        try
        {
            // Reads the assembly file as text and looks for a marker string; when it is missing,
            // the thrown exception sends control to the next strategy.
            string content = File.ReadAllText(assemblyPath);
            int end = content.IndexOf(shyhme.dpdmfv("", 61943), (StringComparison)shyhmb.dpdmfl(20));
            if (end == -1)
            {
                throw new Exception(shyhme.dpdmfv("", 62881));
            }
            // Searches only the text before the marker for the last occurrence of a delimiter
            // character, then takes the span from just after that delimiter through the marker as
            // the path.
            int start = content.Substring(shyhmb.dpdmfl(3), end).LastIndexOf((char)shyhmb.dpdmfl(3));
            projectPath = Path.GetFullPath(
                  content.Substring(start + shyhmb.dpdmfl(2), end - start + shyhmb.dpdmfl(20)));
            return projectPath;
        }
        catch
        { }
        try
        {
            string candidate = ReplaceLast(assemblyPath, shyhme.dpdmfv("", 58549), shyhme.dpdmfv("", 61943));
            // This derived candidate is accepted only when a debugger is attached and the file
            // exists.
            if (Debugger.IsAttached && File.Exists(candidate))
            {
                projectPath = Path.GetFullPath(candidate);
                return projectPath;
            }
        }
        catch
        { }
        // Last resort: two successive replacements, with no existence check, and the result is
        // cached like the others.
        projectPath = ReplaceLast(ReplaceLast(assemblyPath, shyhme.dpdmfv("", 58549), shyhme.dpdmfv("", 61943)), shyhme.dpdmfv("", 59331), shyhme.dpdmfv("", 61943));
        return projectPath;
    }


    /// <summary>
    /// Replaces only the last occurrence of oldValue and returns text unchanged when it is absent;
    /// the comparison mode comes from shyhmb.dpdmfl(20).
    /// </summary>
    internal static string ReplaceLast(string text, string oldValue,
    string newValue)
    {
        int index = text.LastIndexOf(oldValue, (StringComparison)shyhmb.dpdmfl(20));
        if (index == -1)
        {
            return text;
        }
        return text.Remove(index, oldValue.Length).Insert(index, newValue);
    }


    internal static string RuntimePlatform
    {
        get
        {
            if (!string.IsNullOrWhiteSpace(runtimePlatform))
            {
                return runtimePlatform;
            }
            string text = shyhme.dpdmfv("", 63498);
            bool firstTypeFound = Type.GetType(shyhme.dpdmfv("", 58321)) != null;
            bool secondTypeFound = Type.GetType(shyhme.dpdmfv("", 61508)) != null;
            // Probes two type names; each of the four found/not-found combinations maps to its own
            // string, with the initial value kept when neither resolves.
            if (firstTypeFound & secondTypeFound)
            {
                text = shyhme.dpdmfv("", 59786);
            }
            else if (firstTypeFound)
            {
                text = shyhme.dpdmfv("", 58146);
            }
            else if (secondTypeFound)
            {
                text = shyhme.dpdmfv("", 60727);
            }
            runtimePlatform = text;
            return text;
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
            // InstalledUICulture reflects the operating system's installed UI language, not the
            // current thread's culture.
            culture = CultureInfo.InstalledUICulture.Name;
            return culture;
        }
    }


    internal static string DeploymentKind
    {
        get
        {
            if (!string.IsNullOrWhiteSpace(deploymentKind))
            {
                return deploymentKind;
            }
            try
            {
                // One value when no debugger is attached and no build-environment variable is
                // found, another otherwise; an exception yields a third.
                deploymentKind = (!Debugger.IsAttached && !IsBuildEnvironment()) ? shyhme.dpdmfv("", 59893) : shyhme.dpdmfv("", 61693);
            }
            catch
            {
                deploymentKind = shyhme.dpdmfv("", 59727);
            }
            return deploymentKind;
        }
    }


    private static bool IsBuildEnvironment()
    {
        try
        {
            // Scans all environment variables and returns on the first match. The first three keys
            // match on presence alone, while the fourth also needs a specific value; == compares
            // ordinally and case-sensitively.
            foreach (DictionaryEntry entry in Environment.GetEnvironmentVariables())
            {
                if (entry.Key.ToString() == shyhme.dpdmfv("", 62842))
                {
                    return shyhmb.dpdmfl(2) != 0;
                }

                if (entry.Key.ToString() == shyhme.dpdmfv("", 61973))
                {
                    return shyhmb.dpdmfl(2) != 0;
                }

                if (entry.Key.ToString() == shyhme.dpdmfv("", 57827))
                {
                    return shyhmb.dpdmfl(2) != 0;
                }

                if (entry.Key.ToString() == shyhme.dpdmfv("", 58836) && entry.Value.ToString() == shyhme.dpdmfv("", 61823))
                {
                    return shyhmb.dpdmfl(2) != 0;
                }
            }
            return shyhmb.dpdmfl(3) != 0;
        }
        catch
        {
            // A failure reading the environment gives the same result as finding no match.
            return shyhmb.dpdmfl(3) != 0;
        }
    }
}
