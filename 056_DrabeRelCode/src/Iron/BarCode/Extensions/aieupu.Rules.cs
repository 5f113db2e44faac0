using System;
using System.Collections.Generic;

namespace Iron.BarCode.Extensions
{
    /// <summary>
    /// All three tables are keyed by the same names. IsDllAllowed needs a key in both DllRules and
    /// DllDirectoryNames, while RestrictedDirectories only decides whether the location check runs.
    /// </summary>
    internal static class LicenseRuleSet
    {
        /// <summary>
        /// Gets the set of known DLL namespaces and their rule values.
        /// </summary>
        public static Dictionary<string, int[]> DllRules { get; set; } = new Dictionary<string, int[]>
        {
            { "Iron.BarCode.Windows.IKVM", new[]{74, 5131, 4, 53} },
            { "Iron.BarCode.Windows.amd64", new[]{221, 975, 71, 37} },
            { "Iron.Barcode.MacOs.ARM64", new[]{157, 1273, 2, 87} },
            { "Iron.Barcode.MacOs.X64", new[]{226, 1026, 7, 91} },
            { "Iron.BarCode.linux.arm", new[]{172, 2173, 1, 92} },
            { "Iron.BarCode.linux.arm64", new[]{257, 4513, 5, 131} },
            { "Iron.BarCode.linux.x64", new[]{211, 755, 81, 55} },
            { "Iron.BarCode.windows.x64", new[]{123, 2137, 3, 76} },
            { "Iron.Barcode.linux.musl-x64", new[]{532, 633, 42, 12} },
            { "Iron.Barcode.linux.musl-arm64", new[]{54, 523, 221, 2} },
            { "D.LL.DIRECTORY.NAME", new[]{74, 5131, 4, 53} },
            { "COMPATIBLE.PACKAGES", new[]{345, 6789, 123, 456} },
            { "EXCLUDED.DEPENDENCIES", new[]{678, 2345, 890, 12} },
        };

        /// <summary>
        /// Gets the directory name rule for each known DLL namespace.
        /// </summary>
        public static Dictionary<string, string> DllDirectoryNames { get; set; } = new Dictionary<string, string>
        {
            { "Iron.BarCode.Windows.IKVM", "Iron.BarCode.Licensing" },
            { "Iron.BarCode.Windows.amd64", "Iron.BarCode.Licensing" },
            { "Iron.Barcode.MacOs.ARM64", "Iron.BarCode.Licensing" },
            { "Iron.Barcode.MacOs.X64", "Iron.BarCode.Licensing" },
            { "Iron.BarCode.linux.arm", "Iron.BarCode.Licensing" },
            { "Iron.BarCode.linux.arm64", "Iron.BarCode.Licensing" },
            { "Iron.BarCode.linux.x64", "Iron.BarCode.Licensing" },
            { "Iron.BarCode.windows.x64", "Iron.BarCode.Licensing" },
            { "Iron.Barcode.linux.musl-x64", "Iron.BarCode.Licensing" },
            { "Iron.Barcode.linux.musl-arm64", "Iron.BarCode.Licensing" },
            { "D.LL.DIRECTORY.NAME", "Iron.BarCode.Licensing" },
            { "COMPATIBLE.PACKAGES", "Iron.BarCode.Licensing" },
            { "EXCLUDED.DEPENDENCIES", "Iron.BarCode.Licensing" },
        };

        /// <summary>
        /// Gets whether the output directory is checked for each known DLL namespace.
        /// </summary>
        private static Dictionary<string, bool> RestrictedDirectories { get; set; } = new Dictionary<string, bool>
        {
            { "Iron.BarCode.Windows.IKVM", false },
            { "Iron.BarCode.Windows.amd64", false },
            { "Iron.Barcode.MacOs.ARM64", false },
            { "Iron.Barcode.MacOs.X64", false },
            { "Iron.BarCode.linux.arm", false },
            { "Iron.BarCode.linux.arm64", true },
            { "Iron.BarCode.linux.x64", false },
            { "Iron.BarCode.windows.x64", false },
            { "Iron.Barcode.linux.musl-x64", false },
            { "Iron.Barcode.linux.musl-arm64", false },
            { "D.LL.DIRECTORY.NAME", true },
            { "COMPATIBLE.PACKAGES", false },
            { "EXCLUDED.DEPENDENCIES", false },
        };

        /// <summary>
        /// Verifies if the given DLL name is known to the rule set.
        /// </summary>
        /// <param name="aDll">The DLL to check.</param>
        /// <param name="message">The description message of the error </param>
        /// <returns>True if it's valid, false if it's not.</returns>
        public static bool IsDllAllowed(aieuga aDll, out string message)
        {
            // Remove 'IronPdf' from the DLL name
            string noTrailingDllName = aDll.uqhewv.ToUpperInvariant().Trim().Replace("IRONPDF", "");

            // The key looked up is upper-cased and trimmed with every IRONPDF removed, using the
            // dictionary's default case-sensitive comparer.
            if (!DllRules.ContainsKey(noTrailingDllName))
            {
                IronSoftware.Logger.Log($"DLL doesn't exist in rule set", ConsoleColor.DarkYellow);

                // The reason carries the normalized name, so the log shows the exact key that was
                // looked up.
                var inMemoryCheck = $"dll : {noTrailingDllName} is not accounted for in the rule set";

                message = LicenseMessages.GetExpiredMessage(aDll, inMemoryCheck);
                return false;
            }


            // Both tables are public and settable, so a name can be present in DllRules yet
            // missing here.
            if (!DllDirectoryNames.ContainsKey(noTrailingDllName))
            {
                var reason = "dll directory name rule empty";

                message = LicenseMessages.GetExpiredMessage(aDll, reason);
                IronSoftware.Logger.Log(message, ConsoleColor.DarkYellow);
                return false;
            }

            message = null;
            return true;
        }

        /// <summary>
        /// Checks if the output directory of the current execution assembly is allowed based on predefined rules.
        /// </summary>
        /// <param name="currentExecAssemblyOutputDirectory">The output directory of the current execution assembly</param>
        /// <param name="aDll">The DLL to check.</param>
        /// <param name="message">The description message of the error </param>
        /// <returns>True if the output path is allowed; otherwise, false.</returns>
        public static bool IsOutputDirectoryAllowed(string currentExecAssemblyOutputDirectory, aieuga aDll, out string message)
        {
            aieuqg assemblyUtil = new aieuqg(currentExecAssemblyOutputDirectory, aDll);

            // Only restricted names are checked. A restricted directory still passes if any one of
            // paklgs, paklgp or paklgu is true.
            if (IsDirectoryRestricted(aDll) && !assemblyUtil.paklgs && !assemblyUtil.paklgp && !assemblyUtil.paklgu)
            {
                var reason = $"bad directory : {aDll.uqhewv} : location";

                message = LicenseMessages.GetExpiredMessage(aDll, reason);

                return false;
            }

            message = null;
            return true;
        }

        /// <summary>
        /// Checks whether the output directory of the given DLL must be verified.
        /// </summary>
        /// <param name="aDll">The DLL to check</param>
        /// <returns>True if the directory check applies, otherwise false </returns>
        public static bool IsDirectoryRestricted(aieuga aDll)
        {
            // Uses the same normalization as IsDllAllowed, and the two must stay in step. A name
            // absent from the table counts as unrestricted.
            string noTrailingDllName = aDll.uqhewv.ToUpperInvariant().Trim().Replace("IRONPDF", "");
            return RestrictedDirectories.ContainsKey(noTrailingDllName) && RestrictedDirectories[noTrailingDllName];

        }
    }
}
