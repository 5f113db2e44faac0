using System;
using System.Diagnostics;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;

namespace Iron.BarCode.Extensions {
    /// <summary>
    /// Device ID helpers; caches the calling assembly
    /// </summary>
    internal static class cntibm {
        /// <summary>
        /// Get a device ID built from the user name, OS version and machine name
        /// </summary>
        public static string hifnqb() {
            // Any failure while reading the user name, OS version or machine name yields an empty
            // string instead of an exception, so callers must accept "" as a result.
            try {
                return DeviceId.eam.AddUserName(
                    DeviceId.eam.AddOsVersion(
                        DeviceId.eam.AddMachineName(new DeviceId.eal())))
                    .ToString();
            } catch {
                return "";
            }
        }

        /// <summary>
        /// Get a device ID from a new fingerprint object
        /// </summary>
        public static string hifnqc() {
            // A new fingerprint object is built on every call; nothing is cached here.
            var fingerprint = new cntict();
            return fingerprint.ToString();
        }

        /// <summary>
        /// Get a device ID based on the metadata of the calling assembly
        /// </summary>
        public static string hifnqd() {
            // Fast path without the lock once the assembly is known. The descriptor and its hash
            // are still recomputed on every call.
            if (_assemblyBasedDeviceId != null) return GenerateStableGuidFromString(GetAssemblyDescriptor(_assemblyBasedDeviceId));

            // Double-checked lookup: only one thread walks the stack, and the others reuse what it
            // stored.
            lock (_lockObject) {
                if (_assemblyBasedDeviceId == null) {
                    // If no frame qualifies, this stays null, so the next call walks the stack
                    // again.
                    _assemblyBasedDeviceId = GetCallingAssemblyInternal();
                }
            }

            // Returns an empty string when no calling assembly passed the filters.
            return _assemblyBasedDeviceId != null ? GenerateStableGuidFromString(GetAssemblyDescriptor(_assemblyBasedDeviceId)) : "";
        }

        /// <summary>
        /// Make sure the calling assembly has been looked up
        /// </summary>
        public static void hifnqe() {
            // Only warms the cache; the identifier itself is thrown away.
            if (_assemblyBasedDeviceId == null) hifnqd();
        }

        /// <summary>
        /// Build a stable text from assembly metadata
        /// </summary>
        private static string GetAssemblyDescriptor(Assembly asm) {
            var assemblyName = asm.GetName();
            var sb = new StringBuilder();

            // Use assembly name
            sb.Append(assemblyName.Name);

            // Add public key token if available
            var publicKeyToken = assemblyName.GetPublicKeyToken();
            // Unsigned assemblies give a null or empty token. They are skipped, so the descriptor
            // then holds only the name and perhaps the GUID.
            if (publicKeyToken != null && publicKeyToken.Length > 0) {
                sb.Append(cntiij.hvdwhf(60842));
                // BitConverter.ToString puts a separator between hex pairs; replacing it with ""
                // leaves the hex digits run together.
                sb.Append(BitConverter.ToString(publicKeyToken).Replace(cntiij.hvdwhf(60846), ""));
            }

            // Add GUID if available
            var guidAttribute = (GuidAttribute)asm.GetCustomAttribute(typeof(GuidAttribute));
            // GuidAttribute is optional; without it the descriptor holds only the name and the
            // token.
            if (guidAttribute != null) {
                sb.Append(cntiij.hvdwhf(60842));
                sb.Append(guidAttribute.Value);
            }

            // The same assembly metadata always yields the same text, so the derived identifier is
            // stable across runs.
            return sb.ToString();
        }

        /// <summary>
        /// Generate a GUID from a string using a stable algorithm (MD5-based)
        /// </summary>
        private static string GenerateStableGuidFromString(string input) {
            // The managed MD5 class is used, so no platform cryptography provider is needed.
            var hash = new cntibq();
            var inputBytes = System.Text.Encoding.UTF8.GetBytes(input);

            // Guid(byte[]) requires exactly 16 bytes and throws otherwise, so the hash length must
            // stay 16.
            var hashBytes = hash.lqrkis(inputBytes);

            // Create a GUID from the hash
            var guid = new Guid(hashBytes);

            // The Guid byte constructor reads its first three groups little-endian, so the text
            // differs from a plain hex dump of the hash. The suffix is added only when the input
            // contains the given substring.
            return string.Format(cntiij.hvdwhf(60850), guid, input.Contains(cntiij.hvdwhf(60809)) ? cntiij.hvdwhf(60821) : "");
        }

        /// <summary>
        /// Get the first assembly on the call stack that is not this library and not excluded by name
        /// </summary>
        private static Assembly GetCallingAssemblyInternal() {
            // The trace is captured inside this method, so the first frames belong to this library
            // and are dropped by the assembly check below.
            var stackTrace = new StackTrace();

            for (int i = cntiik.hvdwhi(1); i < stackTrace.FrameCount; i += cntiik.hvdwhi(0)) {
                var frame = stackTrace.GetFrame(i);
                var method = frame.GetMethod();
                var type = method.DeclaringType;

                // Frames of dynamic methods can have no declaring type; they are skipped.
                if (type == null) continue;

                var asm = type.Assembly;
                var asmName = asm.GetName().Name;
                var fullName = asm.FullName ?? "";

                // Frames from this library's own assembly are never chosen.
                if (asm == typeof(cntibt).Assembly) {
                    continue;
                }

                // Each filter below only skips the frame, so their order does not change the
                // result.
                if (fullName.StartsWith(cntiij.hvdwhf(60830))) {
                    continue;
                }

                if (asmName == cntiij.hvdwhf(60529)) {
                    continue;
                }

                if (asmName.StartsWith(cntiij.hvdwhf(60495))) {
                    continue;
                }

                if (asmName.StartsWith(cntiij.hvdwhf(60449))) {
                    continue;
                }

                if (asmName.StartsWith(cntiij.hvdwhf(60470))) {
                    continue;
                }

                if (asmName.StartsWith(cntiij.hvdwhf(60427))) {
                    continue;
                }

                if (asmName.StartsWith(cntiij.hvdwhf(60442))) {
                    continue;
                }

                if (asmName.StartsWith(cntiij.hvdwhf(60653))) {
                    continue;
                }

                if (asmName.StartsWith(cntiij.hvdwhf(60616))) {
                    continue;
                }

                if (asmName.StartsWith(cntiij.hvdwhf(60577))) {
                    continue;
                }

                if (asmName.StartsWith(cntiij.hvdwhf(60595))) {
                    continue;
                }

                if (asmName.StartsWith(cntiij.hvdwhf(61256))) {
                    continue;
                }

                // The first frame that passes every filter wins; callers further down the stack
                // are never looked at.
                return asm;
            }

            // Null when every frame on the stack was filtered out.
            return null;
        }

        // Cached calling assembly
        private static Assembly _assemblyBasedDeviceId = null;

        // Lock object for thread safety
        private static readonly object _lockObject = new object();
    }
}
