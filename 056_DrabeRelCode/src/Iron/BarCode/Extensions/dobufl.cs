/*
 * Produces identifier strings for the current device, for a dobugq instance and for the calling
 * assembly. gutypa walks the stack to the first frame whose type lies outside this library's
 * assembly and outside assemblies whose full name starts with a lookup prefix. It builds an
 * identity string from that assembly's name, public key token and Guid attribute, then turns it
 * into a Guid-based string through a dobufp hash.
 */
using System;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using DeviceId;
namespace Iron.BarCode.Extensions
{
    internal static class dobufl
    {
        /// <summary>
        /// Combines the machine name, OS version and user name through the DeviceId builder; any
        /// exception yields an empty string, so callers must accept an empty id.
        /// </summary>
        public static string gutyoy()
        {
            try
            {
                return new DeviceIdBuilder().AddMachineName().AddOsVersion().AddUserName()
                    .ToString();
            }
            catch
            {
            }
            return string.Empty;
        }
        public static string gutyoz()
        {
            dobugq val = new dobugq();
            return val.ToString();
        }
        public static string gutypa()
        {
            Assembly assembly = FindCallingAssembly();
            if (assembly != null)
            {
                return ToIdentifier(BuildAssemblyIdentity(assembly));
            }
            return "";
        }
        /// <summary>
        /// BitConverter renders the public key token as separated hex, and the separator is then
        /// stripped. An unsigned assembly or one without a Guid attribute simply leaves those parts
        /// out.
        /// </summary>
        private static string BuildAssemblyIdentity(Assembly assembly)
        {
            AssemblyName name = assembly.GetName();
            StringBuilder stringBuilder = new StringBuilder();
            stringBuilder.Append(name.Name);
            byte[] publicKeyToken = name.GetPublicKeyToken();
            if (publicKeyToken != null && publicKeyToken.Length != 0)
            {
                stringBuilder.Append(dobulm.cqlxam(58181));
                stringBuilder.Append(BitConverter.ToString(publicKeyToken).Replace(dobulm.cqlxam(58187), ""));
            }
            GuidAttribute guidAttribute = (GuidAttribute)CustomAttributeExtensions.GetCustomAttribute(assembly, typeof(GuidAttribute));
            if (guidAttribute != null)
            {
                stringBuilder.Append(dobulm.cqlxam(58181));
                stringBuilder.Append(guidAttribute.Value);
            }
            return stringBuilder.ToString();
        }
        /// <summary>
        /// The Guid constructor throws unless fsriks returns exactly 16 bytes. A suffix is added
        /// only when the identity contains a particular lookup string.
        /// </summary>
        private static string ToIdentifier(string identity)
        {
            dobufp val = new dobufp();
            byte[] array = val.fsriks(Encoding.UTF8.GetBytes(identity));
            Guid guid = new Guid(array);
            return string.Format(dobulm.cqlxam(58192), guid, identity.Contains(dobulm.cqlxam(58283)) ? dobulm.cqlxam(58347) : "");
        }
        /// <summary>
        /// Frames without a declaring type are skipped. Returns null when every frame belongs to an
        /// excluded assembly, and gutypa then returns an empty string.
        /// </summary>
        private static Assembly FindCallingAssembly()
        {
            System.Diagnostics.StackTrace stackTrace = new System.Diagnostics.StackTrace();
            for (int i = dobuln.cqlxap(1); i < stackTrace.FrameCount; i = i + dobuln.cqlxap(0))
            {
                System.Diagnostics.StackFrame frame = stackTrace.GetFrame(i);
                MethodBase method = frame.GetMethod();
                Type declaringType = method.DeclaringType;
                if (declaringType != null && declaringType.Assembly != typeof(dobufs).Assembly && !declaringType.Assembly.FullName.StartsWith(dobulm.cqlxam(58331)))
                {
                    return declaringType.Assembly;
                }
            }
            return null;
        }
    }
}
