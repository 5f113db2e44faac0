/*
 * Declares the kernel32 calls used for system information, named file mappings, memory copying and
 * error text, plus two small helpers. A mapping is created or opened, a view is mapped, flushed
 * and unmapped, and then the handle is closed. Win32Error turns a failure code into readable text.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;
using System.Security.Permissions;
using System.Text;

namespace DrabeRelCode.Extensions
{
    /// <summary>
    /// Skips the runtime's unmanaged-code permission check on each call into these imports.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [HostProtection(SecurityAction.LinkDemand, MayLeakOnAbort = true)]
    internal static class Win32
    {
        private const int CpuFeatureBase = 0x10000;
        private const int FormatMessageIgnoreInserts = 0x200;
        private const int FormatMessageFromSystem = 0x1000;

        /// <summary>
        /// SetLastError lets callers read the failure code through Marshal.GetLastWin32Error right
        /// after the call.
        /// </summary>
        [DllImport("kernel32", SetLastError = true)]
        internal static extern void GetSystemInfo(ref SYSTEM_INFO sysInfo);

        /// <summary>
        /// The maximum size is passed as two 32-bit halves, high then low.
        /// </summary>
        [DllImport("kernel32", SetLastError = true, CharSet = CharSet.Auto)]
        internal static extern IntPtr CreateFileMapping(IntPtr hFile, IntPtr lpFileMappingAttributes, int flProtect, uint dwMaxSizeHi, uint dwMaxSizeLow, string lpName);

        [DllImport("kernel32.dll", SetLastError = true, CharSet = CharSet.Auto)]
        internal static extern IntPtr OpenFileMapping(int dwDesiredAccess, bool bInheritHandle, string lpName);

        [DllImport("kernel32.dll", SetLastError = true, CharSet = CharSet.Auto)]
        internal static extern bool FlushViewOfFile(IntPtr lpBaseAddress, IntPtr dwNumBytesToFlush);

        [DllImport("kernel32", SetLastError = true, CharSet = CharSet.Auto)]
        internal static extern IntPtr MapViewOfFile(IntPtr hFileMappingObject, int dwDesiredAccess, uint dwFileOffsetHigh, uint dwFileOffsetLow, IntPtr dwNumBytesToMap);

        [DllImport("kernel32.dll", SetLastError = true, CharSet = CharSet.Auto)]
        internal static extern bool UnmapViewOfFile(IntPtr lpBaseAddress);

        [DllImport("kernel32", SetLastError = true)]
        internal static extern bool CloseHandle(IntPtr hObject);

        [DllImport("kernel32.dll")]
        internal static extern void RtlMoveMemory(IntPtr dest, IntPtr source, uint size);

        [DllImport("kernel32.dll", CharSet = CharSet.Auto)]
        internal static extern int FormatMessage(int dwFlags, IntPtr lpSource, int dwMessageId, int dwLanguageId, StringBuilder lpBuffer, int nSize, IntPtr argumentsArrayPointer);

        /// <summary>
        /// Sets bit 16 on the given value: 3 becomes 0x10003 (65539), and a value already holding
        /// that bit is unchanged.
        /// </summary>
        internal static int RaiseCpuFeature(int iSystemInfoCpuFeature) =>
            (CpuFeatureBase |
                iSystemInfoCpuFeature);

        internal static string Win32Error(int errorCode)
        {
            StringBuilder sb = new StringBuilder(64);
            // Asks for system message text with inserts not expanded, in the default language (0),
            // into a 64-character buffer. FormatMessage returns the character count, and 0 means
            // failure, such as a code with no message or text longer than the buffer.
            if (FormatMessage(FormatMessageFromSystem | FormatMessageIgnoreInserts, IntPtr.Zero, errorCode, 0, sb, sb.Capacity, IntPtr.Zero) != 0)
            {
                return sb.ToString();
            }
            else
            {
                return "Failed to retrieve OS error code description. Error: " + errorCode.ToString();
            }
        }

        /// <summary>
        /// Field order and sizes follow the native layout for ref marshalling. The IntPtr fields
        /// are 4 or 8 bytes depending on process bitness.
        /// </summary>
        internal struct SYSTEM_INFO
        {
            internal int dwOemId;
            internal int dwPageSize;
            internal IntPtr lpMinimumApplicationAddress;
            internal IntPtr lpMaximumApplicationAddress;
            internal IntPtr dwActiveProcessorMask;
            internal int dwNumberOfProcessors;
            internal int dwProcessorType;
            internal int dwAllocationGranularity;
            internal short wProcessorLevel;
            internal short wProcessorRevision;
        }
    }
}
