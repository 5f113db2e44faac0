using System;
using System.Reflection;
using System.Text;

using DeviceId;

namespace Iron.BarCode.Extensions
{
    internal static class MachineIdentifier
    {
        /// <summary>
        /// Generates an OS-based Machine ID using the DeviceId library.
        /// </summary>
        /// <returns>An OS-based Machine ID.</returns>
        public static string GetOsMachineId()
        {
            // Any failure from DeviceId yields an empty string, so callers must accept an empty
            // ID.
            try
            {
                // Using DeviceId to build an ID from machine name, OS version and user name
                return new DeviceIdBuilder()
                    .AddMachineName()
                    .AddOsVersion()
                    .AddUserName()
                    .ToString();
            }
            catch { }
            return string.Empty;
        }

        /// <summary>
        /// Generates a custom machine ID.
        /// </summary>
        /// <returns>A custom machine ID.</returns>
        public static string GetCustomMachineId()
        {
            var machineIdHelper = new aieure();

            // Creating the final machine identifier string
            return machineIdHelper.ToString();
        }

        /// <summary>
        /// Generates a TargetHardwareID based on specific assembly attributes (Name, PublicToken, Guid) and hashes it into a Guid string.
        /// This ID is unique to the assemblies being used
        /// </summary>
        /// <returns>A TargetHardwareID derived from assembly attributes.</returns>
        public static string GetTargetHardwareId()
        {
            var executingAssembly = FindCallingAssembly();
            // Empty when no stack frame lies outside this assembly.
            return executingAssembly is not null ? HashToGuidString(BuildAssemblyIdentity(executingAssembly)) : string.Empty;
        }
        #region Private Methods
        private static string BuildAssemblyIdentity(Assembly frAssembly)
        {
            var assemblyName = frAssembly.GetName();

            var name = new StringBuilder();
            name.Append(assemblyName.Name);

            // Unsigned assemblies give a null or empty token, and that part is then omitted. The
            // result reads Name,TOKENHEX,guid, with missing parts left out.
            var bytes = assemblyName.GetPublicKeyToken();
            if (bytes is not null && bytes.Length > 0)
            {
                name.Append(",");
                // BitConverter gives "AB-CD", which becomes "ABCD".
                name.Append(BitConverter.ToString(bytes).Replace("-", ""));
            }

            var attribute = (System.Runtime.InteropServices.GuidAttribute)
                frAssembly.GetCustomAttribute(typeof(System.Runtime.InteropServices.GuidAttribute));
            if (attribute is not null)
            {
                name.Append(",");
                name.Append(attribute.Value);
            }

            return name.ToString();
        }

        private static string HashToGuidString(string s)
        {
            // new Guid(byte[]) accepts exactly 16 bytes, so a hash of any other length throws
            // ArgumentException.
            var hashEncoder = new aieuqd();

            // Create hash
            byte[] bytes = hashEncoder.qexmvp(Encoding.UTF8.GetBytes(s));

            // Create a guid from 16 bytes
            var result = new Guid(bytes);
            // A trailing '-' is always appended. "SS" follows only when the identity string
            // contains the checked marker.
            return $"{result}-{(s.Contains("IronSoftware") ? "SS" : "")}";
        }

        /// <summary>
        /// Retrieves the first assembly on the call stack that is not this assembly
        /// </summary>
        private static Assembly FindCallingAssembly()
        {
            var stackTrace = new System.Diagnostics.StackTrace();

            // Walks outward from this method and skips frames lacking a method or declaring type.
            // It also skips this assembly and names with the given prefix.
            for (int i = 0; i < stackTrace.FrameCount; i += 1)
            {
                var fr = stackTrace.GetFrame(i); if (fr is null) continue;
                var mb = fr.GetMethod(); if (mb is null) continue;
                var dt = mb.DeclaringType; if (dt is null) continue;
                if (dt.Assembly != typeof(aieuqg).Assembly && !dt.Assembly.FullName.StartsWith("System.Runtime.MissingManifestResourceException"))
                {
                    return dt.Assembly;
                }
            }

            return null;
        }
        #endregion
    }
}
