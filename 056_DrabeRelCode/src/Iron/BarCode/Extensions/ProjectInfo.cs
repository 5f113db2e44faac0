/*
 * Produces identifiers for the current device and for the calling application. GetDeviceId
 * combines machine name, OS version and user name through the DeviceId library. GetProjectId walks
 * the call stack to the first assembly outside this one and outside the excluded name prefix. It
 * builds a text identity from that assembly's name, public key token and Guid attribute, and
 * hashes the identity into a Guid string. Both return an empty string when no value can be
 * produced.
 */
using System;
using System.Diagnostics;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;

using DeviceId;

namespace Iron.BarCode.Extensions
{
    internal static class ProjectInfo
    {
        public static string GetDeviceId()
        {
            // Any exception from the builder yields an empty string instead of propagating.
            try
            {
                return new DeviceIdBuilder().AddMachineName().AddOsVersion().AddUserName().ToString();
            }
            catch
            {
            }
            return "";
        }

        public static string GetMachineKey()
        {
            HardwareFingerprint fingerprint = new HardwareFingerprint();
            return fingerprint.ToString();
        }

        public static string GetProjectId()
        {
            Assembly assembly = FindCallerAssembly();
            if (assembly != null)
            {
                return HashIdentity(BuildIdentity(assembly));
            }
            return "";
        }

        private static string BuildIdentity(Assembly assembly)
        {
            AssemblyName name = assembly.GetName();
            StringBuilder sbIdentity = new StringBuilder();
            sbIdentity.Append(name.Name);

            byte[] token = name.GetPublicKeyToken();
            if (token != null && token.Length != 0)
            {
                sbIdentity.Append(ResourceStrings.Get(49234));
                // BitConverter.ToString writes the token as hex pairs separated by hyphens, and
                // the looked-up piece is then removed from that text.
                sbIdentity.Append(BitConverter.ToString(token).Replace(ResourceStrings.Get(49240), ""));
            }

            GuidAttribute guidAttribute = assembly.GetCustomAttribute<GuidAttribute>();
            if (guidAttribute != null)
            {
                sbIdentity.Append(ResourceStrings.Get(49234));
                sbIdentity.Append(guidAttribute.Value);
            }
            return sbIdentity.ToString();
        }

        private static string HashIdentity(string identity)
        {
            IdentityHasher hasher = new IdentityHasher();
            byte[] hash = hasher.ComputeHash(Encoding.UTF8.GetBytes(identity));
            // new Guid(byte[]) needs exactly 16 bytes, so the hash must be 16 bytes long or this
            // throws.
            Guid guid = new Guid(hash);
            // The suffix is added only when the identity contains a given looked-up piece.
            string suffix = identity.Contains(ResourceStrings.Get(49324)) ? ResourceStrings.Get(49285) : "";
            return string.Format(ResourceStrings.Get(49246), guid, suffix);
        }

        private static Assembly FindCallerAssembly()
        {
            StackTrace stackTrace = new StackTrace();
            // Frame 0 is this method itself, which the assembly check skips. The scan stops at the
            // first frame whose type lives elsewhere, so the nearest outside caller wins.
            for (int i = 0; i < stackTrace.FrameCount; i++)
            {
                StackFrame frame = stackTrace.GetFrame(i);
                MethodBase method = frame.GetMethod();
                Type declaringType = method.DeclaringType;
                if (declaringType != null
                    && declaringType.Assembly != typeof(ProjectInfo).Assembly
                    && !declaringType.Assembly.FullName.StartsWith(ResourceStrings.Get(49307)))
                {
                    return declaringType.Assembly;
                }
            }
            // Reached when every frame is in this assembly, carries the excluded prefix, or has no
            // declaring type.
            return null;
        }
    }
}
