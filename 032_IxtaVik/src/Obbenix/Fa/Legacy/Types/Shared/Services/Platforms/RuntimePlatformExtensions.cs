/*
 * Turns the platform's PlatformInfo into a readable multi-line report. The report has a title, a
 * dash rule, one "Name = value" line per field and a closing rule.
 */
using System;
using System.Text;
using IxtaVik;

namespace Obbenix.Fa.Legacy.Types.Shared.Services.Platforms
{
    /// <summary>
    /// Extensions that add to the Platform services
    /// </summary>
    public static class RuntimePlatformExtensions
    {
        /// <summary>
        /// Gets a formatted string with all platform information.
        /// </summary>
        public static string GetPlatformInfoString(this IRuntimePlatform runtimePlatform)
        {
            // GetPlatformInfo is called once, and every line reads from that single result.
            PlatformInfo osVersionInfo = runtimePlatform.GetPlatformInfo();
            // AppendLine ends each line with Environment.NewLine, so line endings follow the
            // running platform.
            var sb = new System.Text.StringBuilder();
            sb.AppendLine("Operation System Information");
            sb.AppendLine("----------------------------");
            sb.AppendLine(String.Format("Name = {0}", osVersionInfo.Name));
            sb.AppendLine(String.Format("Edition = {0}", osVersionInfo.Edition));
            // An empty service pack is reported as "None" rather than as a blank value.
            if (osVersionInfo.ServicePack != String.Empty)
                sb.AppendLine(String.Format("Service Pack = {0}", osVersionInfo.ServicePack));
            else
                sb.AppendLine("Service Pack = None");
            sb.AppendLine(String.Format("Version = {0}", osVersionInfo.VersionString));
            sb.AppendLine(String.Format("ProcessorBits = {0}", osVersionInfo.ProcessorBits));
            sb.AppendLine(String.Format("OSBits = {0}", osVersionInfo.OSBits));
            sb.AppendLine(String.Format("ProgramBits = {0}", osVersionInfo.ProgramBits));
            sb.AppendLine("----------------------------");
            return sb.ToString();
        }
    }
}
