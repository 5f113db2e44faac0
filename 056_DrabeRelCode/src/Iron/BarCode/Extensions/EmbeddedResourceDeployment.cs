/*
 * Builds native-library deployment targets for an embedded resource. GetCandidatePaths lazily
 * yields directories in priority order: runtimes/os-arch/native under the base path, the same for
 * the platform's OS name when it differs, one per OS variant, and finally the base path itself.
 * Deploy wraps each candidate in the library's EmbeddedResourceDeployment, along with the resource
 * name and version fixed by the constructor.
 */
using System;
using System.IO;
using System.Reflection;
using System.Collections.Generic;
using IronSoftware;
using IronSoftware.Deployment;

namespace Iron.BarCode.Extensions
{
    internal class EmbeddedResourceDeployment : DeploymentBase
    {
        string Sourcename;
        string _currentVersion;

        /// <summary>
        /// Example: base "/app", OS "linux" and architecture "x64" yield
        /// "/app/runtimes/linux-x64/native" first and "/app" last.
        /// </summary>
        public static IEnumerable<string> GetCandidatePaths(string baselibPath)
        {
            string architecture = RuntimeDetector.GetArchitecture();
            string osName = RuntimeDetector.GetOsName();
            yield return Path.Combine(baselibPath, "runtimes", osName + "-" + architecture, "native");
            PlatformInfo platformInfo = RuntimeDetector.GetPlatformInfo();
            if (platformInfo.OsName != osName)
            {
                yield return Path.Combine(baselibPath, "runtimes", platformInfo.OsName + "-" + architecture, "native");
            }
            foreach (string variant in RuntimeDetector.GetOsVariants(platformInfo))
            {
                yield return Path.Combine(baselibPath, "runtimes", platformInfo.OsName + StringTable.Get(39887) + variant + "-" + architecture, "native");
            }
            yield return baselibPath;
        }

        public EmbeddedResourceDeployment(string sourcename, string currentVersion) 
        {
            if (string.IsNullOrWhiteSpace(sourcename))
                throw new ArgumentException($"Will not use {sourcename} for deployment.", nameof(sourcename));
            if (string.IsNullOrWhiteSpace(currentVersion))
                throw new ArgumentException(StringTable.Get(39693) + currentVersion + StringTable.Get(39128), nameof(sourcename));
            Sourcename = sourcename;
            _currentVersion = currentVersion;
        }

        /// <summary>
        /// This is an iterator, so the argument checks and the log line run only when enumeration
        /// starts, not when Deploy is called.
        /// </summary>
        public IEnumerable<RuntimeFile> Deploy(string baselibPath, Assembly origin) { 
            if (string.IsNullOrWhiteSpace(baselibPath))
                throw new ArgumentException($"Will not deploy as {baselibPath} name is not set up for deploying.", nameof(baselibPath));
            if (origin is null)
                throw new ArgumentNullException(nameof(origin), "Assembly is null, unable to locate embedded resource.");
            Logger.Log($"IronPdf: PlatformTarget: {RuntimeDetector.GetOsName()}, OS: {RuntimeDetector.GetArchitecture()}", ConsoleColor.Blue);
            foreach (string candidatePath in GetCandidatePaths(baselibPath))
            {
                yield return new IronSoftware.Deployment.EmbeddedResourceDeployment(candidatePath, origin, Sourcename, _currentVersion);
            }
        }
    }
}
