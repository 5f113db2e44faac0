/*
 * Abstracts operating-system services behind IRuntimePlatform: file removal and access rights,
 * memory clearing, byte protection with entropy, application exit and event pumping, process
 * lookup, registry keys, platform info, thread apartment setup, system log warnings and DLL
 * directory loading. Scope picks the current user or the local machine for protection and registry
 * calls.
 */
using System.Collections.Generic;
using System.Threading;

using IxtaVik;

namespace Obbenix.Fa.Legacy.Types.Shared.Services.Platforms
{
    public enum Scope
    {
        CurrentUser,
        LocalMachine,
        // The spelling the server's token helper uses.
        DataProtectionScopeLocalMachine = LocalMachine,
    }

    public interface IRuntimePlatform
    {
        void Initialize();
        void RemoveFile(string filePath);
        void SetDirectoryAccess(string path);
        void SetFileAccess(string path);
        void ClearMemory();
        byte[] ProtectBytes(byte[] bytes, byte[] enthropy, Scope scope);
        byte[] UnprotectBytes(byte[] bytes, byte[] enthropy, Scope scope);
        void PostApplicationExit(int threadId);
        void DoApplicationEvent();
        void ShowQueryMessage(TzQuery query);
        IReadOnlyList<ProcessInfo> GetProcess(string name);
        IRegistryKey OpenRegistryKey(string path, Scope scope, bool writable = false);
        IRegistryKey CreateRegistryKey(string path, Scope scope);
        void DeleteRegistryKey(string path, Scope scope);
        PlatformInfo GetPlatformInfo();
        void SetThreadSta(Thread thread);
        void WriteWarningToSystemLog(string message);
        void LoadDllDirectories(string obbenixSolutionsPath);
    }
}
