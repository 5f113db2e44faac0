/*
 * Implements the runtime platform interface on Windows by passing most calls to a Win32, .NET
 * Framework or helper API: DPAPI for byte protection, the 32-bit registry view for keys, ACLs for
 * file rights, WMI for process lookup, the event log and the DLL search path. The class keeps no
 * state besides constants, so its methods need no call order, and Initialize does nothing.
 * Registry keys are returned wrapped in a private adapter that owns the underlying handle.
 */
using System;
using System.Collections.Generic;
using System.Management;
using System.Runtime.InteropServices;
using System.Security.AccessControl;
using System.Security.Cryptography;
using System.Security.Principal;
using Microsoft.Win32;
using Obbenix.Fa.Legacy.Types.Shared.Services.Platforms;
using IxtaVik;
using System.Windows.Forms;
using System.Threading;
using System.Diagnostics;
using System.IO;

namespace Obbenix.Fa.Legacy.Types.Windows.Services
{

    public class WindowsPlatform : IRuntimePlatform
    {
        private const uint LOAD_LIBRARY_SEARCH_DEFAULT_DIRS = 0x00001000;
        private const uint LOAD_LIBRARY_SEARCH_USER_DIRS = 0x00000400;
        private const int WM_QUIT = 0x0012;
        private const string ObbenixServerApp = "OBBENIX Server.exe";

        [DllImport("kernel32.dll", SetLastError = true, CharSet = CharSet.Unicode)]
        private static extern IntPtr AddDllDirectory(string NewDirectory);
        [DllImport("kernel32.dll", SetLastError = true)]
        private static extern bool SetDefaultDllDirectories(uint DirectoryFlags);

        public void Initialize()
        { }

        public void ClearMemory()
        {
            // Passing -1 for both the minimum and maximum size is the Win32 convention for
            // trimming as many pages as possible from the process working set.
            TzWindowsUtils.SetProcessWorkingSetSize(Process.GetCurrentProcess().Handle, -1, -1);
        }

        public void RemoveFile(string fileName)
        {
            // remove possible protection by moving file for delete. 
            TzWindowsUtils.MoveFileEx(
                fileName, 
                $"{fileName}.bak",
                MoveFileFlags.MOVEFILE_DELAY_UNTIL_REBOOT);
        }

        public void SetDirectoryAccess(string path)
        {       
            TzWindowsUtils.SetDirectoryAccess(null, path);
        }

        public byte[] ProtectBytes(byte[] bytes, byte[] enthropy, Scope scope)
        {
            // Any scope other than CurrentUser maps to LocalMachine; UnprotectBytes can only
            // recover the data with the same entropy and the same scope.
            return ProtectedData.Protect(bytes, enthropy, scope == Scope.CurrentUser ? DataProtectionScope.CurrentUser : DataProtectionScope.LocalMachine);
        }

        public byte[] UnprotectBytes(byte[] bytes, byte[] enthropy, Scope scope)
        {
            return ProtectedData.Unprotect(bytes, enthropy, scope == Scope.CurrentUser ? DataProtectionScope.CurrentUser : DataProtectionScope.LocalMachine);
        }

        public void SetFileAccess(string fileName)
        {
            // The rule is added to the FileSecurity object and then written back to the file.
            var rule = new FileSystemAccessRule(TzWindowsUtils.GetEveryoneAccount(), FileSystemRights.FullControl, AccessControlType.Allow);
            var fileSecurity = new FileSecurity(fileName, AccessControlSections.Access | AccessControlSections.Owner | AccessControlSections.Group);
            fileSecurity.AddAccessRule(rule);
            new FileInfo(fileName).SetAccessControl(fileSecurity);
        }

        public void PostApplicationExit(int threadId)
        {
            // WM_QUIT ends the message loop running on that thread; the zero wParam becomes the
            // loop's exit code.
            TzWindowsUtils.PostThreadMessage(threadId, WM_QUIT, 0, 0);
        }

        public void DoApplicationEvent()
        {
            Application.DoEvents();   
        }

        public void ShowQueryMessage(TzQuery query)
        {
            TzQueryWindowsHelper.ShowMessage(query);
        }

        public IReadOnlyList<ProcessInfo> GetProcess(string name)
        {
            var searcher = new ManagementObjectSearcher(
                string.Format("select ProcessId, CommandLine from Win32_Process where Name='{0}'", ObbenixServerApp));
            var searcherResult = searcher.Get();
            List<ProcessInfo> processInfo = new List<ProcessInfo>();

            foreach (ManagementObject result in searcherResult)
            {
                // Each WMI row becomes one ProcessInfo; a missing ProcessId turns into "0", a
                // missing CommandLine into "", and command lines are lowercased so callers can
                // match them without regard to case.
                processInfo.Add(new ProcessInfo(result["ProcessId"]?.ToString() ?? "0", result["CommandLine"]?.ToString().ToLower() ?? ""));
            }
            return processInfo;
        }

        public IRegistryKey? OpenRegistryKey(string path, Scope scope, bool writable)
        {
            // The 32-bit registry view is used, so on 64-bit Windows LocalMachine paths resolve
            // under WOW6432Node; a key that does not exist yields null instead of an exception.
            RegistryKey? key = RegistryKey.OpenBaseKey(scope == Scope.CurrentUser ? RegistryHive.CurrentUser : RegistryHive.LocalMachine, RegistryView.Registry32).OpenSubKey(path, writable);

            if (key == null)
            {
                return null;
            }

            return new InnerRegistryKey(key);
        }

        public void DeleteRegistryKey(string path, Scope scope)
        {
            // The single-argument DeleteSubKeyTree throws when the key does not exist, so callers
            // must expect an exception for a missing path.
            RegistryKey.OpenBaseKey(scope == Scope.CurrentUser ? RegistryHive.CurrentUser : RegistryHive.LocalMachine, RegistryView.Registry32).DeleteSubKeyTree(path);
        }

        public IRegistryKey? CreateRegistryKey(string path, Scope scope)
        {
            // CreateSubKey opens the key if it already exists, so calling this twice for one path
            // returns the same key instead of failing.
            RegistryKey? key = RegistryKey.OpenBaseKey(scope == Scope.CurrentUser ? RegistryHive.CurrentUser : RegistryHive.LocalMachine, RegistryView.Registry32).CreateSubKey(path);

            if (key == null)
            {
                return null;
            }
            return new InnerRegistryKey(key);
        }

        public PlatformInfo GetPlatformInfo()
        {
            // Any failure while reading OS details is reported through the result rather than
            // thrown: the OS name becomes "Exception", the edition holds the exception text, and
            // the other fields are empty.
            try
            {
                var os = IxtaVik.OSVersionInfo.Name;
                var edition = IxtaVik.OSVersionInfo.Edition;
                var servicePack = IxtaVik.OSVersionInfo.ServicePack;
                var version = IxtaVik.OSVersionInfo.Version.ToString();
                var processorBits = IxtaVik.OSVersionInfo.ProcessorBits.ToString();
                var osBits = IxtaVik.OSVersionInfo.OSBits.ToString();

                return new PlatformInfo(os, edition, servicePack, version, processorBits, osBits, IxtaVik.OSVersionInfo.ProcessorBits.ToString());
            }
            catch (Exception e)
            {
                return new PlatformInfo("Exception", e.ToString(), string.Empty, string.Empty, string.Empty, string.Empty, string.Empty);
            }
        }

        public void SetThreadSta(Thread thread)
        {
            // SetApartmentState throws ThreadStateException once the thread has started, so this
            // must run before Start.
            thread.SetApartmentState(ApartmentState.STA);
        }

        public void WriteWarningToSystemLog(string message)
        {
            // Writes under the source name "Obbenix"; the event log needs this source to be
            // registered.
            EventLog.WriteEntry("Obbenix", message, EventLogEntryType.Warning);
        }

        public void LoadDllDirectories(string obbenixSolutionsPath)
        {
            // Including the user-directories flag makes folders added through AddDllDirectory part
            // of the default search, so the two calls below take effect for later library loads.
            SetDefaultDllDirectories(LOAD_LIBRARY_SEARCH_DEFAULT_DIRS | LOAD_LIBRARY_SEARCH_USER_DIRS);
            AddDllDirectory(System.IO.Path.Combine(obbenixSolutionsPath, "DevExpress"));
            AddDllDirectory(System.IO.Path.Combine(obbenixSolutionsPath, "LL31"));
        }

        /// <summary>
        /// Adapts a RegistryKey to IRegistryKey by passing every member straight to the wrapped
        /// key, which this wrapper owns and releases through Close or Dispose.
        /// </summary>
        private class InnerRegistryKey : IRegistryKey
        {
            private RegistryKey _registryKey;

            public InnerRegistryKey(RegistryKey registryKey)
            {
                _registryKey = registryKey;
            }

            public int ValueCount => _registryKey.ValueCount;

            public void Close()
            {
                _registryKey.Close();
            }

            public void Dispose()
            {
                _registryKey.Dispose();
            }

            public IEnumerable<string> GetSubKeyNames()
            {
                return _registryKey.GetSubKeyNames();
            }

            public object? GetValue(string name, object? defaultValue)
            {
                return _registryKey.GetValue(name, defaultValue);
            }

            public IEnumerable<string> GetValueNames()
            {
                return _registryKey.GetValueNames();
            }

            public void SetValue(string name, object? value)
            {
                _registryKey.SetValue(name, value);
            }

            public void DeleteValue(string name)
            {
                // Like the underlying call, this throws when the named value does not exist.
                _registryKey.DeleteValue(name);
            }

        }
    }

}
