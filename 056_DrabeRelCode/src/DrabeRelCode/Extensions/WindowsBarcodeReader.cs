/*
 * Identifies the running .NET runtime and derives version and folder strings from it.
 * GetDotNetFrameworkVersion checks .NET Framework, then .NET Core, then Mono through
 * RuntimeDetector, and returns the first non-null RuntimeInfo. GetVersionNames turns such a result
 * into shorter and shorter version strings. GetNetVersion picks a folder suffix from process
 * bitness, and the two name methods throw NotSupportedException when none of the three runtimes is
 * detected.
 */
using System;
using System.Collections.Generic;

namespace DrabeRelCode.Extensions
{
    internal abstract class WindowsBarcodeReader
    {
        public static string GetNetVersion()
        {
            if (Environment.Is64BitProcess)
                return "v4\\Client\\";
            else
                return "v4\\Client_32\\";
        }
        public static RuntimeInfo GetDotNetFrameworkVersion()
        {
            // .NET Framework
            if (RuntimeDetector.IsRunningOn(RuntimeKind.NetFramework))
            {
                var framework = RuntimeInfo.GetNetFramework();
                // A null result here does not stop the search; control falls through to the .NET
                // Core check.
                if (framework != null)
                    return framework;
            }

            // .NET Core
            if (RuntimeDetector.IsRunningOn(RuntimeKind.NetCore))
            {
                var core = RuntimeInfo.GetNetCore();
                if (core != null)
                    return core;
            }

            // Mono
            if (RuntimeDetector.IsRunningOn(RuntimeKind.Mono))
            {
                var mono = RuntimeInfo.GetMono();
                if (mono != null)
                    return mono;
            }

            // Reached when no check matched or every matching probe returned null.
            return null;
        }

        public static IEnumerable<string> GetVersionNames(RuntimeInfo runtime)
        {
            if (runtime == null)
                yield break;

            if (runtime.Version.Revision > 0)
                yield return runtime.Version.ToString(3);

            if (runtime.Version.Minor > 0)
                yield return runtime.Version.ToString(2);

            yield return runtime.Version.ToString(1);
        }

        public static string GetRuntimeFolderName()
        {
            if (RuntimeDetector.IsRunningOn(RuntimeKind.NetFramework))
                return "";

            if (RuntimeDetector.IsRunningOn(RuntimeKind.NetCore))
                return "";

            if (RuntimeDetector.IsRunningOn(RuntimeKind.Mono))
                return "";

            throw new NotSupportedException("");
        }

        public static string GetRuntimeName()
        {
            if (RuntimeDetector.IsRunningOn(RuntimeKind.NetFramework))
                return "";

            if (RuntimeDetector.IsRunningOn(RuntimeKind.NetCore))
                return "";

            if (RuntimeDetector.IsRunningOn(RuntimeKind.Mono))
                return "";

            throw new NotSupportedException("");
        }

        /// <summary>
        /// Being abstract with a protected constructor, the class cannot be created directly; its
        /// members are all static.
        /// </summary>
        protected WindowsBarcodeReader()
        {
        }
    }
}
