using System;
using System.Linq;
using System.Management;
using System.Diagnostics;
using System.Reflection;
using System.Text;
using System.Security.Cryptography;

namespace Iron.BarCode.Extensions
{
    /// <summary>
    /// Device ID generation.
    /// </summary>
    // ReSharper disable once InconsistentNaming
    static internal class DeviceIdProvider
    {
        /// <summary>
        /// Creete a new instance of DeviceId with the default configurations
        /// </summary>
        static public string ToString()
        {
            // Any failure while collecting the device parts is swallowed, so callers always get a
            // string and never an exception.
            try
            {
                return
                DeviceId.dzz
                .AddUserName(
                    DeviceId.dzz.AddOsVersion(
                        DeviceId.dzz.AddMachineName(
                            new DeviceId.dzy()
                ))).ToString();
            }
            catch
            {
            }
            // An empty string means the device ID could not be built.
            return "";
        }

        static public string RedactedMachineName()
        {
            var machine = new orrbec();
            return machine.ToString();
        }

        /// <summary>
        /// Derives a stable ID from the calling application's assembly name, public key token and
        /// GUID attribute, so the same application gets the same ID on every run and machine.
        /// </summary>
        static public string RedactedLicenseKey()
        {
            // The fast path skips the lock once the caller assembly is cached.
            if (_caller != null)
            {
                return deviceId(deviceString(_caller));
            }
            
            // The lock makes the stack walk happen once even under concurrent first calls. The
            // null-coalescing check inside keeps a value that another thread already stored.
            lock (_locker)
            {
                _caller = _caller ?? getFallbackCallerAssembly();
            }
            
            // The caller can still be null when every frame belongs to an excluded assembly. The
            // result is then an empty string.
            if (_caller != null)
            {
                return deviceId(deviceString(_caller));
            }
            return "";
        }

        /// <summary>
        /// Resolving the caller early, from a frame that belongs to the application, caches an
        /// assembly that later calls from library-only stacks could not find.
        /// </summary>
        static public void Precache()
        {
            if (_caller == null)
            {
                RedactedLicenseKey();
            }
        }

        /// <summary>
        /// Builds "Name__TOKENHEX__guid". Each part after the name is added only when present. For
        /// example, a token of 0xB7 0x7A becomes "B77A" once the dashes are removed.
        /// </summary>
        static string deviceString(Assembly caller)
        {
            var name = caller.GetName();
            var sb = new StringBuilder();
            sb.Append(name.Name);
            var publicKeyToken = name.GetPublicKeyToken();
            if (publicKeyToken != null && publicKeyToken.Length>0)
            {
                sb.Append("__");
                sb.Append(BitConverter.ToString(publicKeyToken).Replace("-", ""));
            }
            var guidAttribute =
                (System.Runtime.InteropServices.GuidAttribute)caller.GetCustomAttribute(
                    typeof(System.Runtime.InteropServices.GuidAttribute));
            if (guidAttribute != null)
            {
                sb.Append("__");
                sb.Append(guidAttribute.Value);
            }
            return sb.ToString();
        }

        /// <summary>
        /// The 16-byte digest fits the Guid constructor exactly. The "-Developer" suffix is added
        /// only when the input text contains "_CustomerSignature_".
        /// </summary>
        static string deviceId(string data)
        {
            var crypto = new Crypto();
            var licenseKeyBytes = crypto.GenerateKey(Encoding.UTF8.GetBytes(data));
            Guid guid = new Guid(licenseKeyBytes);
            return $"DeviceId-{guid}" + (data.Contains("_CustomerSignature_") ? "-Developer" : "");
        }
        static Assembly _caller = null;
        static readonly object _locker = new object();

        /// <summary>
        /// Walks the stack from the innermost frame and returns the first assembly that is not this
        /// library or one of the listed prefixes. Frames without a declaring type are skipped.
        /// </summary>
        static Assembly getFallbackCallerAssembly()
        {
            var stackTrace = new StackTrace();
            for (int i = 0; i < stackTrace.FrameCount; i++)
            {
                StackFrame frame = stackTrace.GetFrame(i);
                MethodBase method = frame.GetMethod();

                Type type = method.DeclaringType;

                if (type != null)
                {
                    Assembly assembly = type.Assembly;
                    string name = assembly.GetName().Name;
                    string fullName = assembly.FullName ?? "";

                    // The order of the checks does not matter. The first frame that passes all of
                    // them wins.
                    if (assembly != typeof(orrbcw).Assembly &&
                        !fullName.StartsWith("Microsoft.Extensions.Configuration") &&
                        name != "IronPdf.Tesseract.x64" &&
                        !name.StartsWith("IronSecureProject.Project") &&
                        !name.StartsWith("IronPdf.Binaries") &&
                        !name.StartsWith("IronPdf.Rendering.") &&
                        !name.StartsWith("IronPdf.Engines.") &&
                        !name.StartsWith("IronPdf.CoreEngines.") &&
                        !name.StartsWith("IronPdf.Extensions.") &&
                        !name.StartsWith("IronPdf.Imaging.") &&
                        !name.StartsWith("IronPdf.Loader")&&
                        !name.StartsWith("IronPdf.Rasterizer") &&
                        !name.StartsWith("IronPdf.Editing."))
                    {
                    // Found the calling assembly that is not 'excluded' or IronPdf. usage
                    return assembly;
                    }
                }
            }

            // Became a IronPdf only stack. Can't find owner of call.
            return null;
        }
    }
}
